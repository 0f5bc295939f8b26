#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace BlackstonePartI
{
    public partial class InGameControl : DrawableGameComponent
    {
        private static void sceneChange(byte nextScene)
        {
            // Going from scene 2 to scene 3 never changes the scene directly. Depending on flag 8
            // and the five inventory items checked below, it either plays an area's explanation or
            // plays cut sequence 1 and saves.
            if ((saveGame.scene == 2) && (nextScene == 3))
            {
                // scene change where player couldn't exit without first trying the door
                if (!saveGame.flags[8])
                {
                    // failed to open the door the first time
                    setSceneArea(3);
                    // setSceneArea has already set sceneArea, so the zoom-in tables here are read
                    // for the new area.
                    performActionAButtonPressed();
                }
                else
                {
                    // All five inventory items 2, 3, 14, 18 and 17 are needed. Missing any one of
                    // them gives area 4.
                    if (!(saveGame.inventory[2] && saveGame.inventory[3] && saveGame.inventory[14] && saveGame.inventory[18] && saveGame.inventory[17]))
                    {
                        // player doesn't have all essentail inventory for this task yet
                        setSceneArea(4);
                        performActionAButtonPressed();
                    }
                    else
                    {
                        // player has all essentail inventory :)
                        CutSequences.playCutSequence(1, false);
                        // Progress is saved straight after the cut sequence is started.
                        saveGameStorage.save();
                    }
                }
            }
            else
            {
                // normal scene change request

                // pause animations
                kateHuman.pauseAnimation();
                // The scene change itself does not happen here. It waits for the transition that
                // sceneChangeCounter drives, using the nextScene recorded below.
                ParticleEngine3D.pause();

                // behaviour to do with the transition between scenes is driven by sceneChangeCounter
                sceneChangeCounter = 1;

                // record the destination scene
                InGameControl.nextScene = nextScene;
            }
        }

        /// <summary>
        /// Area values of 99 and above skip the examination lookup, so examined keeps its old value
        /// for them. Smaller values must be valid indices into the tables for the current scene.
        /// </summary>
        private static void setSceneArea(int newSceneArea)
        {
            // set the new scene area
            sceneArea = newSceneArea;

            // record whether this area needs examining first
            if (newSceneArea < 99) examined = (sceneAreaTextBeforeExamination[saveGame.scene][sceneArea] == "");

            // behaviour to do with the transition between scene areas is driven by sceneAreaChangeCounter
            sceneAreaChangeCounter = -30;
        }

        /// <summary>
        /// Sets sceneArea to -1, so nothing that indexes the per-area tables with sceneArea should
        /// run until an area is set again.
        /// </summary>
        private static void clearSceneArea()
        {
            // store the previous scene area to be used at the conclusion of the clearing onscreen transition effects
            previousSceneArea = sceneArea;

            // clear the scene area
            sceneArea = -1;

            // behaviour to do with the transition between scene areas is driven by sceneAreaChangeCounter
            sceneAreaChangeCounter = 1;
        }

        /// <summary>
        /// Expects a valid sceneArea for saveGame.scene, because every per-area table below is
        /// indexed with it.
        /// </summary>
        private static void performActionAButtonPressed()
        {
            // always set cameraZoomToCounter counter to zero to ensure that the camera animation always starts the animation at the beginning
            cameraZoomToCounter = 0;

            // characterMoveIntoPositionCounter driver behaviour where character text causes movement into position
            // always set characterMoveIntoPositionCounter to zero to ensure that the character always starts moving into position at the beginning
            characterMoveIntoPositionCounter = 0;

            // Despite its name, this is true when the matching walk-into-position table entry is
            // false for the current examined state. The same test decides the move in
            // performActionHalfWayThroughTransitionIn.
            movedCharacterIntoPosition = (((!examined) && (!sceneAreaWalkIntoPositionBeforeExamination[saveGame.scene][sceneArea])) || ((examined) && (!sceneAreaWalkIntoPositionAfterExamination[saveGame.scene][sceneArea])));

            // Kate is reset to standing before the zoom begins, so she starts the move from a
            // known pose.
            if (movedCharacterIntoPosition)
            {
                // if there's going to be a position, reset to standing in preparation for moving the character 
                resetKateToStanding(15, true);
            }

            // zoom the camera in
            cameraPositionZoomTo = (!examined) ? sceneAreaCameraPositionsBeforeExamination[saveGame.scene][sceneArea] : sceneAreaCameraPositionsAfterExamination[saveGame.scene][sceneArea];
            // The camera position and target both come from the same examined state, so they
            // always belong to the same shot.
            cameraTargetZoomTo = (!examined) ? sceneAreaCameraTargetsBeforeExamination[saveGame.scene][sceneArea] : sceneAreaCameraTargetsAfterExamination[saveGame.scene][sceneArea];

            // clear the record of the last puzzle
            lastActionWasPuzzle = false;

            // kill any arrows
            ParticleEngine3D.deactivateAllParticles(Particle3D.ParticleType.Arrow);
        }

        /// <summary>
        /// Called while cameraZoomToCounter counts through the first half of the zoom. The volume
        /// follows that counter from 1 down to 0 over 30 steps.
        /// </summary>
        private static void performActionFirstHalfOfTransitionIn()
        {
            // adjust sound effects etc.
            if ((saveGame.scene == 3) && (sceneArea == 10))
            {
                // fade sound effect instance as we zoom out
                CutSequences.fireSoundEffectInstance.Volume = UsefulStuff.transition(30, 0, cameraZoomToCounter, false, false, 1.0f);
            }
            else if ((saveGame.scene == 5) && (sceneArea == 2))
            {
                // fade sound effect instance as we zoom out
                summerSoundEffectInstance.Volume = UsefulStuff.transition(30, 0, cameraZoomToCounter, false, false, 1.0f);
            }
        }

        /// <summary>
        /// Runs once halfway through the zoom. Kate's pose and position are set here so she is in
        /// place by the time the camera arrives.
        /// </summary>
        private static void performActionHalfWayThroughTransitionIn()
        {
            // move character into position if necessary
            if (!examined && !sceneAreaWalkIntoPositionBeforeExamination[saveGame.scene][sceneArea]
                || examined && !sceneAreaWalkIntoPositionAfterExamination[saveGame.scene][sceneArea])
            {
                // The X and Y of the stored 2D move go to the X and Z of the world. Y is passed as
                // null.
                kateHuman.positionRealTime(examined ? sceneAreaCharacterMoveAfterExamination[saveGame.scene][sceneArea].X : sceneAreaCharacterMoveBeforeExamination[saveGame.scene][sceneArea].X, null, examined ? sceneAreaCharacterMoveAfterExamination[saveGame.scene][sceneArea].Y : sceneAreaCharacterMoveBeforeExamination[saveGame.scene][sceneArea].Y);
                // Only the Y rotation is set. X and Z are passed as null.
                kateHuman.rotateRealTime(null, examined ? sceneAreaCharacterAngleAfterExamination[saveGame.scene][sceneArea] : sceneAreaCharacterAngleBeforeExamination[saveGame.scene][sceneArea], null);
            }

            if ((saveGame.scene == 1) && (sceneArea == 2))
            {
                // Daffodils clearing - pick up matches
                if (saveGame.inventory[1])
                {
                    // pick up the matches
                    kateHuman.activateChildModel(kateChildModelMatches);
                    // Each animation here is started and then paused straight away. This holds
                    // Kate on the first frame until performActionEndTransitionIn resumes it.
                    kateHuman.startAnimation(kateAnimationPickUpMatches, false, false);
                    kateHuman.pauseAnimation();
                }
                else
                {
                    // Without inventory slot 1 the pick-up is replaced by the nothingToCarry
                    // response.
                    nothingToCarry();
                }
            }
            else if ((saveGame.scene == 3) && (sceneArea == 4))
            {
                // forest clearing - chop branches from fallen tree
                kateHuman.activateChildModel(kateChildModelAxe);
                // Paused on the first frame here, then resumed by scene 3 area 4 at the end of the
                // transition.
                kateHuman.startAnimation(kateAnimationChopWood, false, false);
                kateHuman.pauseAnimation();
            }
            else if ((saveGame.scene == 3) && (sceneArea == 5))
            {
                // forest clearing - pick up branches
                kateHuman.moveRealTime(0.02875f, -0.008f, 0.0115f);
                // Paused here, then resumed by scene 3 area 5 at the end of the transition.
                kateHuman.startAnimation(kateAnimationPickUpChoppedWood, false, false);
                kateHuman.pauseAnimation();
            }
            else if ((saveGame.scene == 3) && (sceneArea == 6))
            {
                // forest clearing - first pick up branches
                GameModelManager.activateModel(choppedLogsModel);

                // player needs model in this position before displaying otherwise shadows are incorrect
                GameModelManager.models[choppedLogsModel].position(-0.002f, 0.0722f, 0.0191f);

                // make the player return to the forest clearing if he drops the wood at once
                saveGame.flags[13] = true;

                // actually drop the wood
                drop(5);
            }
            else if ((saveGame.scene == 3) && (sceneArea == 7))
            {
                // forest clearing - player starts throwing match onto fire
                GameModelManager.activateModel(singleMatchModel);
                // The match is placed before it becomes visible. The fire particle in
                // performActionSecondHalfOfTransitionIn is spawned relative to this position.
                GameModelManager.models[singleMatchModel].position(-0.1094992f, 0.1682925f, -0.004899983f);
                // Paused here and resumed later. This branch has its own pause rather than sharing
                // one with the others.
                kateHuman.startAnimation(kateAnimationThrowMatchOntoFire, false, false);
                kateHuman.pauseAnimation();
            }
            else if ((saveGame.scene == 3) && (sceneArea == 10))
            {
                // player spotted Sam's crashed plane
                CutSequences.playCutSequence(4, false);
                // Progress is saved straight after the cut sequence is started.
                saveGameStorage.save();
            }
            else if ((saveGame.scene == 5) && (sceneArea == 2))
            {
                // Sam found Kate at Conker's fruit store

                // force the scene change
                drop(9);
                // The drop comes before the cut sequence, as the "force the scene change" comment
                // says.
                CutSequences.playCutSequence(6, false);
            }
            else if ((saveGame.scene == 5) && (sceneArea == 5))
            {
                // Sam village - pick up sticks
                kateHuman.translateRealTime(0.05325f, 0.021f, 0.02725f);
                // Paused here, then resumed by scene 5 area 5 at the end of the transition.
                kateHuman.startAnimation(kateAnimationPickUpChoppedWood, false, false);
                kateHuman.pauseAnimation();
            }
            else if ((saveGame.scene == 5) && (sceneArea == 15))
            {
                // Sam village - Sam sat against the rock
                samHuman.startAnimation(samAnimationFixCompass, false, false);
                // Sam's animation starts playing without a pause, unlike Kate's hand-held actions.
                samHuman.activateChildModel(samChildModelScrewdriver);
            }
            else if ((saveGame.scene == 6) && (sceneArea == 2))
            {
                // Windy mountainside servant hatch - Kate discovered mountain pass is blocked
                saveGame.flags[flagMountainside1MetServant] = true;

                // force the scene change
                pickUp(11);
                // The flag is set and pickUp(11) runs before the cut sequence plays.
                CutSequences.playCutSequence(8, false);
            }
            else if ((saveGame.scene == 6) && (sceneArea == 3))
            {
                // Windy mountainside servant hatch - Kate told half the grain
                CutSequences.playCutSequence(9, false);
                // Progress is saved straight after the cut sequence is started.
                saveGameStorage.save();
            }
            else if (((saveGame.scene == 7) && (sceneArea == 1)) || ((saveGame.scene == 8) && (sceneArea == 6)) && (saveGame.mountainRoom1PuzzlesSolved == 8))
            {
                // Remote Mountain gateway
                CutSequences.playCutSequence(10, false);
                // Progress is saved straight after the cut sequence is started.
                saveGameStorage.save();
            }
            else if ((saveGame.scene == 9) && (sceneArea == 3))
            {
                // Lost Mountain - fix the rope
                GameModelManager.deactivateModel(mountainRoom2WeakRopeModel);
                // The weak rope is deactivated before the strong rope is activated, so the two are
                // never active together here.
                GameModelManager.activateModel(mountainRoom2StrongRopeModel);
            }
            else if ((saveGame.scene == 10) && (sceneArea == 3))
            {
                // Dungeon(paused animation) ready to give Rose the potion
                CutSequences.roseHuman.activateChildModel(CutSequences.roseChildModelPotion);
                CutSequences.roseHuman.startAnimation(CutSequences.roseAnimationThanksICouldReallyUseThat, false, false);
                // Rose is held on the first frame here and unpaused by scene 10 area 3 at the end
                // of the transition.
                CutSequences.roseHuman.pauseAnimation();
            }
            else if ((saveGame.scene == 10) && (sceneArea == 4))
            {
                // Dungeon(paused animation) - operating lever which unlocks door to other half
                // force kate back to standing position to work around this bug: if player presses d-pad down or right on the walk into position (straight after previous pause animation)
                kateHuman.resetHumanToStandingPosition(true);

                // Paused here, then resumed by scene 10 area 4 at the end of the transition.
                kateHuman.startAnimation(kateAnimationActivateDungeonSwitch, true, false);
                kateHuman.pauseAnimation();
            }
            else if ((saveGame.scene == 10) && (sceneArea == 5))
            {
                // Dungeon(paused animation) - Finale
                saveGame.flags[flagGameComplete] = true;
                // The completion flag is set before the cut sequence plays and the save runs.
                CutSequences.playCutSequence(12, false);
                saveGameStorage.save();
            }
            else if ((saveGame.scene == 10) && (sceneArea == 7))
            {
                // Dungeon(paused animation) - found and wild princess
                drop(3);
                // The drop happens before the final cut sequence plays.
                CutSequences.playCutSequence(14, false);
            }
        }

        /// <summary>
        /// Runs near the end of the zoom. The fire is spawned just above the placed match.
        /// </summary>
        private static void performActionSecondHalfOfTransitionIn()
        {
            // add any last second animated things that are required near the end of the zoom in
            if ((saveGame.scene == 3) && (sceneArea == 7))
            {
                // make the match spark into flames at the end transition
                ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, GameModelManager.models[singleMatchModel].world.Translation + new Vector3(0.0025f, 0.009f, 0.0f), 0.001f, 0.001f, 0.001f, 0.03f);
            }
        }

        /// <summary>
        /// Runs once the zoom has finished. It starts the area's speech and Kate's animation, and
        /// resumes any pose that was paused halfway through the transition.
        /// </summary>
        private static void performActionEndTransitionIn()
        {
            // activate speech which displays as subtitles
            if (saveGame.scene == 0)
            {
                // In scene 0, area 0 shows the bracelet before examination and picks it up
                // afterwards, if there is nothing in inventory slot 1.
                if (sceneArea == 0)
                {
                    if (!examined)
                    {
                        SubtitlesAndSpeech.startSpeech(0);
                        kateHuman.startAnimation(kateAnimationLookAtBracelet, false, false);
                    }
                    else
                    {
                        if (!saveGame.inventory[1])
                        {
                            nothingToCarry();
                        }
                        else
                        {
                            kateHuman.startAnimation(kateAnimationPickUpBracelet, false, false);
                        }
                    }
                }
                else if (sceneArea == 1)
                {
                    SubtitlesAndSpeech.startSpeech(9);
                }
                else if (sceneArea == 2)
                {
                    kateHuman.startAnimation(kateAnimationOpenDoor, false, false);

                    // kick conker off the village now if necessary
                    saveGame.flags[3] = true;
                }
                else if (sceneArea == 3)
                {
                    kateHuman.startAnimation(kateAnimationTryToOpenLockedDoor, false, false);
                }
                else if (sceneArea == 4)
                {
                    // Coins count as all still held only when neither inventory slot 6 nor slot 1
                    // is set.
                    if (!(saveGame.inventory[6] || saveGame.inventory[1]))
                    {
                        // player still has all coins
                        kateHuman.startAnimation(kateAnimationPickUpCoins, false, false);
                        SubtitlesAndSpeech.startSpeech(12);
                    }
                    else
                    {
                        // player dropped some coins
                        kateHuman.startAnimation(kateAnimationWalkAwayFromOwnHouse, false, false);
                        SubtitlesAndSpeech.startSpeech(13);
                    }
                }
                else if (sceneArea == 5)
                {
                    kateHuman.startAnimation(kateAnimationLookInHouse, false, false);
                    SubtitlesAndSpeech.startSpeech(10);
                }
                else if (sceneArea == 6)
                {
                    if (!saveGame.inventory[17])
                    {
                        // still don't have key from house above - they'll come back during the game so we need two different text descriptions
                        kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                        // The speech depends on whether inventory slot 1 is set.
                        SubtitlesAndSpeech.startSpeech(saveGame.inventory[1] ? 14 : 65);
                    }
                    else
                    {
                        // already collected key from house above - no need to come back for it
                        kateHuman.startAnimation(kateAnimationWalkAwayFromOwnHouseShort, false, false);
                        SubtitlesAndSpeech.startSpeech(15);
                    }
                }
                else if (sceneArea == 7)
                {
                    // conker's shop front
                    SubtitlesAndSpeech.startSpeech(63);
                    kateHuman.startAnimation(kateAnimationFirstLine, false, false);
                }
            }
            // This is an if rather than an else if, but saveGame.scene cannot be both 0 and 1, so
            // at most one of these blocks runs.
            if (saveGame.scene == 1)
            {
                if (sceneArea == 0)
                {
                    // starting a puzzle
                    if (!saveGame.flags[5])
                    {
                        saveGame.flags[5] = true;
                        // Flag 4 is shared by the puzzles in scene 1 and scene 2. Only the first
                        // of those puzzle areas gets speech 16, and later ones get 17.
                        SubtitlesAndSpeech.startSpeech(saveGame.flags[4] ? 17 : 16);
                        saveGame.flags[4] = true;
                    }
                    // The puzzle starts on every visit. Only the speech is limited to the first
                    // visit, by flag 5.
                    startPuzzle(1);
                }
                else if (sceneArea == 1)
                {
                    if (!examined)
                        SubtitlesAndSpeech.startSpeech(23);
                    else
                    {
                        // try to unlock the door with the rucksack key (for some reason this door is treated differently to other closed doors)
                        kateHuman.startAnimation(kateAnimationTryToOpenLockedDoor, false, false);
                    }
                }
                else if ((sceneArea == 2) && (saveGame.inventory[1]))
                {
                    // Resumes the matches pick-up that was paused halfway through the transition.
                    // Without inventory slot 1, nothing happens here.
                    kateHuman.unpauseAnimation();
                    SubtitlesAndSpeech.startSpeech(18);
                }
                else if (sceneArea == 3)
                {
                    kateHuman.startAnimation(kateAnimationOpenShopDoor, false, false);
                }
                else if (sceneArea == 4)
                {
                    kateHuman.startAnimation(kateAnimationLookInHouseShort, false, false);
                    SubtitlesAndSpeech.startSpeech(20);
                }
                else if (sceneArea == 5)
                {
                    // get house rucksack
                    SubtitlesAndSpeech.startSpeech(21);
                    kateHuman.startAnimation(kateAnimationPayForRucksack, false, false);
                }
                else if (sceneArea == 6)
                {
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                    SubtitlesAndSpeech.startSpeech(22);
                }
                else if (sceneArea == 7)
                {
                    // see wooden lever console closer
                    kateHuman.startAnimation(kateAnimationTryToOpenLockedDoor, false, false);
                }
                else if (sceneArea == 8)
                {
                    kateHuman.startAnimation(kateAnimationLookInHouseShort, false, false);
                    SubtitlesAndSpeech.startSpeech(24);
                }
                else if (sceneArea == 9)
                {
                    kateHuman.startAnimation(kateAnimationLookInHouseShort, false, false);
                    SubtitlesAndSpeech.startSpeech(25);
                }
                else if (sceneArea == 10)
                {
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                    SubtitlesAndSpeech.startSpeech(22);
                }
            }
            else if (saveGame.scene == 2)
            {
                if (sceneArea == 0)
                {
                    // starting a puzzle
                    if (!saveGame.flags[6])
                    {
                        // Flag 6 limits the speech to the first visit. The puzzle still starts
                        // every time.
                        saveGame.flags[6] = true;
                        SubtitlesAndSpeech.startSpeech(saveGame.flags[4] ? 17 : 16);
                        saveGame.flags[4] = true;
                    }
                    // Starts puzzle 3 on every visit to this area.
                    startPuzzle(3);
                }
                else if (sceneArea == 1)
                {
                    if (!examined)
                        SubtitlesAndSpeech.startSpeech(26);
                    else
                    {
                        if (!saveGame.inventory[1])
                        {
                            nothingToCarry();
                        }
                        else
                        {
                            kateHuman.startAnimation(kateAnimationPickUpKey, false, false);
                        }
                    }
                }
                else if (sceneArea == 2)
                {
                    // mountain lough (locked clam)
                    if (!saveGame.inventory[1])
                    {
                        nothingToCarry();
                    }
                    else
                    {
                        kateHuman.startAnimation(kateAnimationPickUpKey, false, false);
                    }
                }
                else if (sceneArea == 3)
                {
                    // mountain lough (dungeon door unlocked after putting out fire)
                    SubtitlesAndSpeech.startSpeech(28);
                    kateHuman.startAnimation(kateAnimationWhereWouldIGo, false, false);
                }
                else if (sceneArea == 4)
                {
                    // mountain lough (game complete)
                    SubtitlesAndSpeech.startSpeech(29);
                    kateHuman.startAnimation(kateAnimationSureThereAreStillSomeThings, false, false);
                }
                else if (sceneArea == 5)
                {
                    // mountain lough (conker's shop front)
                    kateHuman.startAnimation(kateAnimationOpenShopDoor, false, false);
                }
                else if (sceneArea == 6)
                {
                    // mountain lough (shed)
                    SubtitlesAndSpeech.startSpeech(61);
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                }
            }
            else if (saveGame.scene == 3)
            {
                if (sceneArea == 0)
                {
                    // by ruined barn
                    SubtitlesAndSpeech.startSpeech(67);
                    kateHuman.startAnimation(kateAnimationWishFireWasLit, false, false);
                }
                else if (sceneArea == 1)
                {
                    // fallen tree trunk
                    SubtitlesAndSpeech.startSpeech(70);
                    kateHuman.startAnimation(kateAnimationLogTooHeavyToPickUp, false, false);
                }
                else if (sceneArea == 2)
                {
                    // forest clearing
                    SubtitlesAndSpeech.startSpeech(66);
                    kateHuman.startAnimation(kateAnimationFirstLineInForestClearing, false, false);
                }
                else if (sceneArea == 3)
                {
                    // fire dump
                    SubtitlesAndSpeech.startSpeech(68);
                }
                else if (sceneArea == 4)
                {
                    // post cauldron chopping off branches
                    kateHuman.unpauseAnimation();
                }
                else if (sceneArea == 5)
                {
                    // postcauldron after chopping (respond to player moving off the end) - hark back to "player has chopped firewood before" test during walk in phase
                    kateHuman.unpauseAnimation();
                }
                else if (sceneArea == 6)
                {
                    // returning to forest clearing
                    kateHuman.startAnimation(kateAnimation60FrameBlank, false, false);
                }
                else if (sceneArea == 7)
                {
                    // post cauldron after failing to set fire (respond to player moving off the end)
                    kateHuman.unpauseAnimation();
                }
                else if (sceneArea == 8)
                {
                    // cauldron was lit and player pressed B
                    SubtitlesAndSpeech.startSpeech(71);
                }
                else if (sceneArea == 9)
                {
                    // forest clearing with no fire
                    SubtitlesAndSpeech.startSpeech(69);
                    kateHuman.startAnimation(kateAnimationTooColdToSleep, false, false);
                }
            }
            else if (saveGame.scene == 4)
            {
                if (sceneArea == 0)
                {
                    // tried to head east beyond the room - replaces text preceding this event for the first time
                    SubtitlesAndSpeech.startSpeech(84);
                    kateHuman.startAnimation(kateAnimationDirectionICameFrom, false, false);
                }
                else if ((sceneArea == 1) || (sceneArea == 2))
                {
                    if (!examined)
                    {
                        // nothing on pedastals
                        SubtitlesAndSpeech.startSpeech((sceneArea == 1) ? 89 : 90);
                    }
                    else
                    {
                        // pick up key
                        kateHuman.startAnimation(kateAnimationPickUpKey, false, false);
                    }
                }
                else if ((sceneArea >= 3) && (sceneArea <= 7))
                {
                    kateHuman.startAnimation(kateAnimation60FrameBlank, false, false);
                }
                else if (sceneArea == 8)
                {
                    // Starts puzzle 7.
                    startPuzzle(7);
                }
                else if (sceneArea == 9)
                {
                    // discovered Sam's village
                    kateHuman.startAnimation(kateAnimationSamVillageFirstLine, false, false);
                    SubtitlesAndSpeech.startSpeech(88);
                }
                else if (sceneArea == 10)
                {
                    kateHuman.startAnimation(kateAnimationLookAtLightsOnDoor, false, false);

                    // Sam - choose random set
                    for (int i = 0; i < 4; i++)
                    {
                        // set the lever target 
                        do
                        {
                            // set the lever target 
                            saveGame.leverPuzzleSolution[i] = (byte)(UsefulStuff.random.Next(4));
                        }
                        while ((i == 3) && (saveGame.leverPuzzleSolution[3] == saveGame.leverPuzzleSolution[0]) && (saveGame.leverPuzzleSolution[3] == saveGame.leverPuzzleSolution[1]) && (saveGame.leverPuzzleSolution[3] == saveGame.leverPuzzleSolution[2]));

                        // set the initial lever state
                        do
                        {
                            // set the initial lever state
                            saveGame.leverState[i] = (byte)(UsefulStuff.random.Next(4));
                        }
                        while (saveGame.leverState[i] == saveGame.leverPuzzleSolution[i]);
                    }
                    // Runs only after all four targets and states are set, so the levers are drawn
                    // from the new random values.
                    rotateLevers();
                }
                else if (sceneArea == 11)
                {
                    // Sam studio - pick up minigun
                    if (!examined)
                        SubtitlesAndSpeech.startSpeech(126);
                    else
                        kateHuman.startAnimation(kateAnimationPickUpKey, false, false);
                }
            }
            else if (saveGame.scene == 5)
            {
                if ((sceneArea == 0) || (sceneArea == 1))
                {
                    // Sam village - Sam discovered
                    SubtitlesAndSpeech.startSpeech(85);
                    kateHuman.startAnimation(kateAnimationDiscoveredSam, false, false);
                }
                else if (sceneArea == 3)
                {
                    // starting a puzzle
                    if (!saveGame.flags[19])
                    {
                        // Flag 19 limits speech 91 to the first visit. Puzzle 2 starts on every
                        // visit.
                        saveGame.flags[19] = true;
                        SubtitlesAndSpeech.startSpeech(91);
                    }
                    startPuzzle(2);
                }
                else if (sceneArea == 4)
                {
                    // Sam village - Conker's shop front
                    kateHuman.startAnimation(kateAnimationOpenShopDoor, false, false);
                }
                else if (sceneArea == 5)
                {
                    // Sam village - something's preventing Sam getting through - player dropped wood at wrong time
                    kateHuman.unpauseAnimation();
                }
                else if (sceneArea >= 6 && sceneArea <= 10)
                {
                    // Sam village - returning to the rock
                    kateHuman.startAnimation(kateAnimation60FrameBlank, false, false);
                }
                else if (sceneArea == 11)
                {
                    // Sam village - Sam sat against the rock
                    if (saveGame.objectivesAvailable[12])
                    {
                        kateHuman.startAnimation(kateAnimationReady, false, false);
                        SubtitlesAndSpeech.startSpeech(128);
                    }
                    else
                    {
                        kateHuman.startAnimation(kateAnimationLetHimRest, false, false);
                        SubtitlesAndSpeech.startSpeech(93);
                    }
                }
                else if (sceneArea == 12)
                {
                    // Kate is deactivated, so only Sam's reaction is shown.
                    kateHuman.deactivate();

                    // finishing the puzzle
                    bool stillFruit = false;
                    // Stops at the first fruit whose status is 0. If any fruit is still 0, Sam
                    // asks for more.
                    for (int i = 0; i < saveGame.fruitStatus.Length; i++)
                    {
                        // if there are any fruit not catalogued, Sam can write more
                        if (saveGame.fruitStatus[i] == 0)
                        {
                            stillFruit = true;
                            break;
                        }
                    }
                    if (stillFruit)
                    {
                        samHuman.startAnimation(samAnimationThanksAreThereAnyMore, false, false);
                        SubtitlesAndSpeech.startSpeech(86);
                    }
                    else
                    {
                        // no fruit remaining
                        samHuman.startAnimation(samAnimationThanksKateHadEnough, false, false);
                        SubtitlesAndSpeech.startSpeech(87);
                    }
                }
                else if (sceneArea == 13)
                {
                    // Conker's store in Sam's village
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                    SubtitlesAndSpeech.startSpeech(94);
                }
                else if (sceneArea == 14)
                {
                    // Sam studio - open drawers
                    kateHuman.startAnimation(kateAnimationDoYouThinkYouCouldFixThis, false, false);
                    SubtitlesAndSpeech.startSpeech(95);
                }
                else if (sceneArea == 15)
                {
                    // Sam studio - minigun
                    SubtitlesAndSpeech.startSpeech(127);
                }
                else if (sceneArea == 16)
                {
                    // Sam studio - open door
                    kateHuman.startAnimation(kateAnimationOpenShopDoor, false, false);
                }
            }
            else if (saveGame.scene == 6)
            {
                if (sceneArea == 0)
                {
                    // Windy mountainside servant hatch - examined
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                    SubtitlesAndSpeech.startSpeech(129);
                }
                else if (sceneArea == 1)
                {
                    // Remote Mountain gateway - failing to open
                    kateHuman.startAnimation(kateAnimationTryToOpenMountainDoor, false, false);
                }
            }
            else if (saveGame.scene == 7)
            {
                if (sceneArea == 0)
                {
                    // Remote Mountain gateway - opening
                    kateHuman.startAnimation(kateAnimationTryToOpenMountainDoor, false, false);
                }
            }
            else if (saveGame.scene == 8)
            {
                if ((sceneArea == 0) || (sceneArea == 2))
                {
                    // Lost Mountain room 1 after brick wall open - non-examined console
                    SubtitlesAndSpeech.startSpeech(141);
                }
                else if ((sceneArea == 1) || (sceneArea == 3))
                {
                    // Lost Mountain room 1 after numbers puzzle introduction
                    kateHuman.startAnimation(kateAnimation180FrameBlank, false, false);

                    // set the consoles target value
                    if (saveGame.mountainRoom1PuzzlesSolved == 0)
                    {
                        do
                        {
                            // Random.Next's upper bound is exclusive, so the first target lies in
                            // 10..31 and skips 12, 16, 17, 18, 20 and 24.
                            saveGame.numberPuzzleTarget = (byte)(UsefulStuff.random.Next(10, 32));
                        }
                        while ((saveGame.numberPuzzleTarget == 12) || (saveGame.numberPuzzleTarget == 16) || (saveGame.numberPuzzleTarget == 17) || (saveGame.numberPuzzleTarget == 18) || (saveGame.numberPuzzleTarget == 20) || (saveGame.numberPuzzleTarget == 24));
                    }
                    else if (saveGame.mountainRoom1PuzzlesSolved == 1)
                    {
                        do
                        {
                            // The second target lies in 35..63 and skips 36, 40 and 48.
                            saveGame.numberPuzzleTarget = (byte)(UsefulStuff.random.Next(35, 64));
                        }
                        while ((saveGame.numberPuzzleTarget == 36) || (saveGame.numberPuzzleTarget == 40) || (saveGame.numberPuzzleTarget == 48));
                    }
                    else if ((saveGame.mountainRoom1PuzzlesSolved == 4) || (saveGame.mountainRoom1PuzzlesSolved == 5))
                    {
                        // Start from zero because the chosen powers are added onto this value
                        // below.
                        saveGame.numberPuzzleTarget = 0;
                        // The new array already starts all false. The loop below sets it to false
                        // again anyway.
                        bool[] powersOf2UsedAlready = new bool[6];
                        for (int i = 0; i < 6; i++)
                            powersOf2UsedAlready[i] = false;
                        int powersUsed = 0;
                        // With 4 puzzles solved this picks 3 distinct powers of 2 from 2^0..2^5,
                        // and with 5 solved it picks 4. The count always stays below 6, so the
                        // do/while below can always find an unused power and ends.
                        while (powersUsed < saveGame.mountainRoom1PuzzlesSolved - 1)
                        {
                            // find a new power of 2
                            int newPower;
                            // Redraw until the power is one not picked yet, so no power of 2 is
                            // counted twice in the target.
                            do
                                newPower = UsefulStuff.random.Next(0, 6);
                            while (powersOf2UsedAlready[newPower]);

                            powersOf2UsedAlready[newPower] = true;
                            powersUsed++;
                        }
                        for (int i = 0; i < 6; i++)
                        {
                            if (powersOf2UsedAlready[i])
                            {
                                byte power = 1;
                                for (int j = 0; j < i; j++)
                                    power *= 2;
                                saveGame.numberPuzzleTarget += power;
                            }
                        }
                    }
                    else
                    {
                        // solved all puzzles already
                        saveGame.numberPuzzleTarget = 0xFE;
                    }

                    // Call this only after numberPuzzleTarget has been set, since the call comes
                    // straight after the target is chosen on every branch.
                    setMountainRoom1ConsoleVertexIndicesAndLeverRotations(true);
                }
                else if (sceneArea == 4)
                {
                    // Lost Mountain room 1 - mazes puzzle intoduction
                    startPuzzle(8);
                }
                else if (sceneArea == 5)
                {
                    // Lost Mountain room 1 - code tile intoduction
                    startPuzzle(9);
                }
                else if (sceneArea == 6)
                {
                    // Lost Mountain room 1 - assembling all artifacts
                    SubtitlesAndSpeech.startSpeech(159);
                }
            }
            else if (saveGame.scene == 9)
            {
                if (sceneArea == 0)
                {
                    // patio 
                    SubtitlesAndSpeech.startSpeech(160);
                    kateHuman.startAnimation(kateAnimation360FrameBlank, false, false);
                }
                else if (sceneArea == 1)
                {
                    // blank doorway
                    SubtitlesAndSpeech.startSpeech(162);
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                }
                else if (sceneArea == 2)
                {
                    // swing rope introduction
                    SubtitlesAndSpeech.startSpeech(163);
                    kateHuman.startAnimation(kateAnimationLookAtWeakRope, false, false);
                }
                else if (sceneArea == 3)
                {
                    // women on rock
                    SubtitlesAndSpeech.startSpeech(164);
                }
                else if (sceneArea == 4)
                {
                    startPuzzle(10);
                }
            }
            else if (saveGame.scene == 10)
            {
                if (sceneArea == 0)
                {
                    // Dungeon - blank doorway
                    SubtitlesAndSpeech.startSpeech(148);
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                }
                else if (sceneArea == 1)
                {
                    // Dungeon - bridge room blank doorway half way across
                    SubtitlesAndSpeech.startSpeech(149);
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                }
                else if (sceneArea == 2)
                {
                    // Dungeon - bridge room blank doorway at other side
                    SubtitlesAndSpeech.startSpeech(151);
                    kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                }
                else if (sceneArea == 3)
                {
                    // Dungeon - entering the other half with pissed off Rose
                    kateHuman.deactivate();

                    // Resumes Rose's animation, which was paused in
                    // performActionHalfWayThroughTransitionIn.
                    CutSequences.roseHuman.unpauseAnimation();
                    SubtitlesAndSpeech.startSpeech(113);
                }
                else if (sceneArea == 4)
                {
                    // Dungeon (paused animation) - operating lever which unlocks door to other half
                    kateHuman.unpauseAnimation();
                }
                else if (sceneArea == 6)
                {
                    // Dungeon - Rose's potion giving effect has worn off - rose will ask for another
                    SubtitlesAndSpeech.startSpeech(150);
                    kateHuman.startAnimation(kateAnimationDoYouKnowHowToUnlockTheDoor, false, false);
                    CutSequences.womanOnStoneHuman.startAnimation(CutSequences.womanOnStoneAnimationWhyWouldITellYou, false, false);
                }
            }
        }
    }
}
