/*
 * Advances the in-game side of the game by one frame, keeping its timing in integer counters that
 * each rise by one per call. On the title screen, and only while its loop counter is inside a set
 * window, it runs just the puzzle counter. In game, with no message box or cut sequence up, it
 * runs a fixed chain of stages in this order: end of trial, saving, scene flags, quit fade, the
 * message queue, the pause, inventory, objectives, options and controls screens, hints, sequence
 * skipping, scene changes, puzzles, camera cut scenes, Kate's walking and steps, scene-area
 * triggers, and opening the pause menu. Many stages return early, so a busy stage stops every
 * later one for that frame. base.Update is reached only on frames that get to the end, and on
 * frames where neither branch applies nothing runs at all.
 */
namespace BlackstonePartI
{
    #region Using Statements
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Storage;
    #endregion


    public partial class InGameControl : DrawableGameComponent
    {
        /// <summary>
        /// Runs once per frame, and all durations below are counted in calls to it. Values such as
        /// 30, 60 and 240 are frame counts, not seconds.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // The loop counter bounds are compared as they stand. Outside that window on the title
            // screen, this method does nothing.
            if (Game1.gameState == Game1.GameState.TitleScreen && TitleScreen.animationLoopCounter2 >= 8000000000061L &&
                TitleScreen.animationLoopCounter2 < 9000000000000L)
            {
                // puzzleCounter holds at 30 while the puzzle is active. Something else must
                // push it past 30 so that it counts on to 60 and resets.
                if (puzzleCounter != 30) puzzleCounter++;

                // Frames 1 to 30 drive the puzzle. Frames 31 to 59 only count on, so the puzzle
                // stops updating while it closes.
                if (puzzleCounter <= 30) updatePuzzle();

                if (puzzleCounter >= 60)
                {
                    puzzleCounter = 0;
                    // Together with the zero counter, an index of -1 leaves no puzzle selected,
                    // and the same pair is reset in the in-game puzzle block below.
                    puzzleIndex = -1;
                }
            }
            else if (Game1.gameState == Game1.GameState.InGame && !Message.isActive() && !CutSequences.cutSequencePlaying())
            {
                // Check for end of trial
                if (endOfTrialCounter > 0)
                {
                    // While the counter sits at the value in flagCount in trial mode, it stops and
                    // waits for a button. Outside trial mode it never stops there and runs
                    // straight on to 60.
                    if (endOfTrialCounter != flagCount || !Guide.IsTrialMode)
                        endOfTrialCounter++;
                    else if (Guide.IsTrialMode)
                    {
                        // Start or A goes to the purchase flow and leaves the counter where it is.
                        // Back or B moves it to 31, so it then counts the remaining frames up to
                        // 60 and the game carries on.
                        if (Input.stateStart() || Input.stateA())
                            TitleScreen.purchaseGame();
                        else if (Input.stateBack() || Input.stateB())
                            endOfTrialCounter = 31;
                    }

                    // On the single frame whose count equals flagGameComplete, Kate is
                    // repositioned and the camera follows her, so the view is already correct when
                    // play resumes.
                    if (endOfTrialCounter == flagGameComplete)
                    {
                        kateHuman.positionRealTime(null, null, 0.05f);
                        setCameraPosition();
                    }

                    // Every frame of the end-of-trial sequence before 60 returns here, so nothing
                    // else in the game updates. At 60 the counter clears and this same frame goes
                    // on into the normal update.
                    if (endOfTrialCounter == 60)
                        endOfTrialCounter = 0;
                    else
                        return;
                }




                // Every in-game frame outside the end-of-trial sequence reaches this call,
                // including frames that later stop for menus or cut scenes.
                updateSaveGame();


                // Trigger scene-specific flags
                doSceneSpecificStuff();
                // If after calling doSceneSpecificStuff the scene-specific flags have triggered a new cut sequence, exit.
                if (CutSequences.cutSequencePlaying())
                    return;




                // Runs before the quit fade, so highlights are still refreshed while the game
                // fades out.
                addItemHighlights();




                // If the quitGameCounter is greater than 0, fade the sound effect volume and media player volume out and exit.
                if (quitGameCounter > 0)
                {
                    // The counter starts at 1 when a quit is confirmed in the pause menu further
                    // down. Because this block comes before the pause block, the fade begins on
                    // the next frame.
                    quitGameCounter++;

                    // Both volumes are faded toward 0 over frames up to 60, using the current
                    // counter as the position in that fade.
                    UsefulStuff.fadeMasterSoundEffectVolume(0, 60, quitGameCounter, true);
                    UsefulStuff.fadeMediaPlayer(0, 60, quitGameCounter, true);

                    if (quitGameCounter == 59)
                    {
                        // The looping sounds are stopped one frame before the title screen takes
                        // over at 60, so they are silent before the switch.
                        summerSoundEffectInstance.Stop();
                        CutSequences.fireSoundEffectInstance.Stop();
                    }
                    else if (quitGameCounter == 60)
                        TitleScreen.returnToTitleScreen(false, true);

                    // Every quit frame ends here, so objectives, menus and movement stay frozen
                    // while the game fades.
                    return;
                }




                setObjectives();


                // messages, messageColours and messageSoundEffects form a queue with matching
                // entries at each index. The front entry is shown for 240 frames, and the next one
                // starts on the frame after it is removed.
                if (messages.Count > 0 && messageCounter == 0)
                {
                    messageCounter = 1;


                    // A null sound entry makes the message silent. The sound plays only on the
                    // first frame of each message.
                    if (messageSoundEffects[0] != null)
                        Audio.playSoundEffect(messageSoundEffects[0]);
                }
                else if (messageCounter == 240)
                {
                    // The front entry is removed from all three lists together, so their indices
                    // stay matched. A list shorter than the others would make one of these
                    // removals fail.
                    messages.RemoveAt(0);
                    messageColours.RemoveAt(0);

                    messageSoundEffects.RemoveAt(0);
                    messageCounter = 0;
                }
                else if (messageCounter > 0)
                    messageCounter++;




                // Each open screen below sets this flag. It is checked after the hints block,
                // where it ends the frame before skipping, puzzles, the camera or movement can
                // run.
                bool doNotUpdateKateOrCamera = false;




                // Pause screen

                if (pauseMenu > 0)
                {
                    // Every screen counter here follows the same rule: it rises from 1 to
                    // 30 while opening, holds at 30 while open, then counts on to 60
                    // and resets to 0.
                    if (pauseMenu != 30) pauseMenu++;

                    // Checked after the increment, so a menu that is closing resets to 0 on the
                    // same frame it reaches 60.
                    if (pauseMenu == 60) pauseMenu = 0;

                    if (pauseMenu > 0 && pauseMenu <= 30)
                    {
                        // Pause menu navigation works only when no sub-screen is up. An inventory
                        // value of -1 or 60 counts as closed, as do zero objectives, options and
                        // controls counters.
                        if ((inventoryCounter == -1 || inventoryCounter == 60) && objectiveCounter == 0 && optionsMenuCounter == 0 && controlsCounter == 0)
                        {
                            if (Input.movingDown())
                            {
                                // Down wraps from the last option (5) back to 0.
                                pauseMenuOption = (pauseMenuOption + 1) % 6;
                                Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);
                            }
                            else if (Input.movingUp())
                            {
                                // Up adds 5 instead of subtracting 1, so the modulo never sees a
                                // negative number: option 0 becomes 5.
                                pauseMenuOption = (pauseMenuOption + 5) % 6;
                                Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);
                            }

                            if (Input.stateA())
                            {
                                // Exit pause menu
                                if (pauseMenuOption == 0)
                                {
                                    // Puts the presence back to single player, undoing the Paused
                                    // presence set when the menu opened at the end of this method.
                                    Input.setPresence(GamerPresenceMode.SinglePlayer);


                                    // Mirrors the opening progress into the closing half. A menu
                                    // fully open at 30 closes over the same number of
                                    // frames, and one still opening at frame 10 jumps to 51.
                                    pauseMenu = 61 - pauseMenu;


                                    // Pairs with ParticleEngine3D.pause() in the pause-opening
                                    // block, so particles resume as the menu starts to close.
                                    ParticleEngine3D.unpause();


                                    Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);
                                }
                                // Objectives screen
                                else if (pauseMenuOption == 1)
                                    showObjectives();
                                // Inventory screen
                                else if (pauseMenuOption == 2)
                                    showInventory(true);
                                // Options screen
                                else if (pauseMenuOption == 3)
                                {
                                    // The frame ends straight after the options screen is
                                    // requested, so the options block further down does not run on
                                    // the frame this A press was read.
                                    showOptionsMenu();

                                    Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                                    return;
                                }
                                // Controls screen
                                else if (pauseMenuOption == 4)
                                {
                                    // Starting the controls counter at 1 lets the controls block
                                    // below advance it on this same frame. That block reacts only
                                    // to Back or B, so this A press does nothing more there.
                                    controlsCounter = 1;

                                    Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);
                                }
                                // Quit game
                                else if (pauseMenuOption == 5)
                                    Message.setMessage("Quit Game", (Storage.disableSaving ? "Are you sure you want to quit the game?" :
                                        "Are you sure you want to save and quit the game?"), "Yes", "No", 0, true, true);
                            }
                            else if (Input.stateStart() || Input.stateB() || Input.stateBack())
                            {
                                // Start, B or Back closes the menu the same way as option 0,
                                // mirroring the counter so it closes from its current point.
                                Input.setPresence(GamerPresenceMode.SinglePlayer);

                                Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                                pauseMenu = 61 - pauseMenu;
                                ParticleEngine3D.unpause();
                            }
                        }
                    }


                    // Checked on every frame the pause menu is up, whether or not input was
                    // handled above. A response of 1 to the box titled Quit Game starts the quit.
                    if (Message.getTitle() == "Quit Game" && Message.getResponse() == 1)
                    {
                        // The pause menu begins closing while the quit fade runs. The fade block
                        // near the top of this method returns early on each later frame, so this
                        // menu counter stops there.
                        pauseMenu = 61 - pauseMenu;


                        // The game is saved on this frame with save(), whatever text the dialog
                        // showed. From the next frame on, the quit block near the top handles the
                        // fade and the return to the title screen.
                        quitGameCounter = 1;
                        saveGameStorage.save();
                        return;
                    }

                    // Movement stays blocked for the menu's whole life from 1 to 59, closing
                    // frames included.
                    doNotUpdateKateOrCamera = true;
                }




                // Inventory screen

                if ((inventoryCounter > 0 && inventoryCounter < 60) || inventoryCounter >= 1000000)
                {
                    // Inventory values of 1000000 and above mark the details view. It holds at
                    // 1000015 while open and at 1000030 returns to 30, the open inventory.
                    if (inventoryCounter != 30 && inventoryCounter != 1000015)
                        inventoryCounter++;

                    // Once the details view has fully closed it rejoins the grid at its held value
                    // of 30, and grid input is handled again on this same frame.
                    if (inventoryCounter == 1000030)
                        inventoryCounter = 30;

                    // Grid input is read while the grid is opening or open, and also while the
                    // details view is closing (above 1000015). Frames 1000000 to 1000015 only
                    // accept Back or B, and the grid's closing frames 31 to 59 take no input.
                    if (inventoryCounter <= 30 || inventoryCounter > 1000015)
                    {
                        bool changed = false;
                        // The previous index is kept so that a move which lands on the same slot
                        // plays no sound and leaves changed false.
                        int previousSelectedInventoryIndex;


                        if (Input.movingRight())
                        {
                            previousSelectedInventoryIndex = selectedInventoryIndex;
                            // Right wraps from the last item back to index 0.
                            selectedInventoryIndex = (selectedInventoryIndex + 1) % totalInventoryItems;

                            if (selectedInventoryIndex != previousSelectedInventoryIndex)
                            {
                                Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);
                                changed = true;
                            }
                        }
                        else if (Input.movingLeft())
                        {
                            previousSelectedInventoryIndex = selectedInventoryIndex;
                            // Adding totalInventoryItems before subtracting keeps the value from
                            // going negative, so left from index 0 wraps to the last item.
                            selectedInventoryIndex = (selectedInventoryIndex + totalInventoryItems - 1) % totalInventoryItems;

                            if (selectedInventoryIndex != previousSelectedInventoryIndex)
                            {
                                Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);
                                changed = true;
                            }
                        }
                        else if (Input.movingDown())
                        {
                            previousSelectedInventoryIndex = selectedInventoryIndex;
                            // The grid is 8 items wide, so down moves one row. With 10 items,
                            // index 9 gives 17, which is past the end, so the loop steps back to
                            // -7 and adding 8 lands on 1, the top of the same column.
                            selectedInventoryIndex += 8;

                            if (selectedInventoryIndex >= totalInventoryItems)
                            {
                                // If the column has no lower row, this returns to the same index.
                                // With 10 items, index 5 gives 13, the loop reaches -3 and 8 is
                                // added back to give 5, so nothing changes and no sound plays.
                                do
                                {
                                    selectedInventoryIndex -= 8;

                                } while (selectedInventoryIndex >= 0);

                                selectedInventoryIndex += 8;
                            }

                            if (selectedInventoryIndex != previousSelectedInventoryIndex)
                            {
                                Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);
                                changed = true;
                            }
                        }
                        else if (Input.movingUp())
                        {
                            previousSelectedInventoryIndex = selectedInventoryIndex;
                            selectedInventoryIndex -= 8;

                            if (selectedInventoryIndex < 0)
                            {
                                // Above the top row, the index jumps far past the end and steps
                                // back up to the lowest item in that column. For example, with 10
                                // items, index 1 becomes -7, then 81, and stepping down by 8 stops
                                // at 9.
                                selectedInventoryIndex += (totalInventoryItems + 1) * 8;

                                do
                                {
                                    selectedInventoryIndex -= 8;

                                } while (selectedInventoryIndex >= totalInventoryItems);
                            }

                            // The same column search can return to the starting index when the
                            // column holds a single item, and then nothing changes.
                            if (selectedInventoryIndex != previousSelectedInventoryIndex)
                            {
                                Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);
                                changed = true;
                            }
                        }

                        // The selected item is read from inventoryItems only when the index has
                        // actually moved.
                        if (changed)
                            selectedInventoryItem = inventoryItems[selectedInventoryIndex];


                        // Items are used only when the inventory was opened outside the pause menu
                        // (pauseMenu is 0). From the pause menu, A does nothing here.
                        if (Input.stateA() && pauseMenu == 0)
                            useInventoryItem();


                        if (Input.stateBack() || Input.stateB())
                        {
                            Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                            hideInventory();


                            // The scene-area block further down opens the inventory on B, and the
                            // input states are reset here right after that same button closed it.
                            Input.setKeyboardAndGamePadStates();
                        }
                        else if (Input.stateX())
                        {
                            Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                            // X opens the details view. That uses the inventory values from
                            // 1000000 up, handled by the branches above.
                            showInventoryDetails();
                        }
                    }
                    else if (inventoryCounter >= 1000000)
                    {
                        if (Input.stateBack() || Input.stateB())
                        {
                            Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                            // Closing the details view drives the counter on past 1000015, and at
                            // 1000030 it returns to the grid.
                            hideInventoryDetails();
                        }
                    }

                    // Movement is blocked while the grid is opening or open and while details are
                    // shown. During the grid's closing frames 31 to 59, Kate and the camera update
                    // again.
                    if (inventoryCounter <= 30 || inventoryCounter >= 1000000)
                        doNotUpdateKateOrCamera = true;
                }




                // Objectives screen

                if (objectiveCounter > 0)
                {
                    if (objectiveCounter != 30)
                        objectiveCounter++;

                    if (objectiveCounter == 60) objectiveCounter = 0;


                    if (objectiveCounter > 0 && objectiveCounter <= 30)
                    {
                        if (Input.stateBack() || Input.stateB())
                        {
                            Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                            // Back mirrors the counter into the closing half. Navigation below is
                            // still read on that same frame.
                            objectiveCounter = 61 - objectiveCounter;
                        }


                        if (Input.movingDown())
                        {
                            Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);

                            // The list holds completed and incomplete objectives together. Down
                            // wraps from the last entry to 0, and the highlighted text is rebuilt
                            // after each move.
                            currentlyHighlightedObjective = (currentlyHighlightedObjective + 1) %
                                (totalObjectivesComplete + totalObjectivesIncomplete);

                            setCurrentlyHighlightedObjectiveString();
                        }
                        else if (Input.movingUp())
                        {
                            Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);

                            // Adding the full total before subtracting 1 keeps the modulo
                            // positive, so up from entry 0 goes to the last entry.
                            currentlyHighlightedObjective = (currentlyHighlightedObjective + totalObjectivesComplete +
                                totalObjectivesIncomplete - 1) % (totalObjectivesComplete + totalObjectivesIncomplete);

                            setCurrentlyHighlightedObjectiveString();
                        }
                    }


                    // Unlike the inventory, this screen blocks movement for its whole life,
                    // closing frames included.
                    doNotUpdateKateOrCamera = true;
                }




                // Options menu

                if (optionsMenuCounter > 0)
                {
                    if (optionsMenuCounter != 30) optionsMenuCounter++;

                    if (optionsMenuCounter == 60) optionsMenuCounter = 0;


                    if (optionsMenuCounter > 0 && optionsMenuCounter <= 30)
                    {
                        // Change selection
                        if (Input.movingDown())
                        {
                            Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);

                            // There are four entries: music, sound effects, subtitles and a final
                            // entry that exits. Down wraps from 3 to 0, and up adds 3 so that 0
                            // wraps to 3.
                            optionsMenuOption = (optionsMenuOption + 1) % 4;
                        }
                        else if (Input.movingUp())
                        {
                            Audio.playSoundEffect(TitleScreen.menuMoveSoundEffect);

                            optionsMenuOption = (optionsMenuOption + 3) % 4;
                        }


                        // Change option
                        if (Input.stateStart() || Input.stateA())
                        {
                            if (optionsMenuOption == 0)
                            {
                                // The flag on saveGame is flipped first, then the shared on/off
                                // routine applies the new music and sound state.
                                saveGame.gameMusicTurnedOn = !saveGame.gameMusicTurnedOn;

                                TitleScreen.setMusicAndSoundEffectsOnOrOff(true);


                                Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);


                                optionsChanged = true;
                            }
                            else if (optionsMenuOption == 1)
                            {
                                saveGame.gameSoundEffectsTurnedOn = !saveGame.gameSoundEffectsTurnedOn;

                                TitleScreen.setMusicAndSoundEffectsOnOrOff(true);

                                // The confirm sound plays only after the new state has been
                                // applied, so turning sound effects off is silent and turning them
                                // on plays it.
                                if (saveGame.gameSoundEffectsTurnedOn)
                                    Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);


                                optionsChanged = true;
                            }
                            else if (optionsMenuOption == 2)
                            {
                                Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);


                                // Subtitles need no audio change, so only the flag on saveGame
                                // flips, after the confirm sound has played.
                                saveGame.subtitlesTurnedOn = !saveGame.subtitlesTurnedOn;


                                optionsChanged = true;
                            }
                            else
                            {
                                Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);


                                // Entry 3 behaves the same as pressing Back or B.
                                hideOptionsMenu();
                            }
                        }


                        // Back button (exit)
                        else if (Input.stateBack() || Input.stateB())
                        {
                            Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                            hideOptionsMenu();
                        }
                    }


                    // The options screen blocks movement for its whole life, like the objectives
                    // screen.
                    doNotUpdateKateOrCamera = true;
                }




                // Controls screen

                if (controlsCounter > 0)
                {
                    if (controlsCounter != 30) controlsCounter++;

                    if (controlsCounter == 60) controlsCounter = 0;


                    if (controlsCounter > 0 && controlsCounter <= 30)
                    {
                        if (Input.stateBack() || Input.stateB())
                        {
                            Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                            // Back mirrors the counter, so the controls screen closes over the
                            // same number of frames it took to open.
                            controlsCounter = 61 - controlsCounter;
                        }
                    }



                    doNotUpdateKateOrCamera = true;
                }




                // Instructions

                if (instructionsCounter != -1 && !SubtitlesAndSpeech.subtitlesShown() && cameraZoomToCounter == -1 && skipSequence == 0 && !doNotUpdateKateOrCamera)
                {
                    // Hints count only on frames with no menu, subtitle, camera move or skip. The
                    // first hint appears when the counter reaches 30.
                    if (instructionsCounter < 30)
                        instructionsCounter++;
                    else if (instructionsCounter == 30)
                    {
                        // Showing this message makes Message.isActive true, which holds the whole
                        // in-game branch until the player dismisses it.
                        Message.setMessage("Walking/Running", "Press the left stick {ls} to move Kate around. Hold the right trigger " +
                            "{rt} at the same time to make her run.", "OK", "", 0, true, true);


                        // One past 30, the counter then advances only while Kate is moving
                        // (see the movement block), so the pause hint waits until she has walked
                        // for a while.
                        instructionsCounter = 31;


                        // Kate is stopped under each hint so she is not caught mid-stride while
                        // the message is up.
                        resetKateToStanding(15, true);


                        // Setting the flag ends this frame at the check below, before movement can
                        // run.
                        doNotUpdateKateOrCamera = true;
                    }
                    else if (instructionsCounter == 180)
                    {
                        // The counter is then held at 181 until Kate stands in a scene area below
                        // 99, where the scene-area block moves it to 182 and the last hint fires.
                        Message.setMessage("Pause/Options", "Press start {start} to pause and view details of your current game.", "OK", "", 0, true, true);


                        instructionsCounter = 181;


                        resetKateToStanding(15, true);


                        doNotUpdateKateOrCamera = true;
                    }
                    else if (instructionsCounter == 182)
                    {
                        Message.setMessage("Action/Use Item", "When an indication appears in the bottom-left of the screen, press {a} to " +
                            "perform an action or press {b} to use an item.", "OK", "", 0, true, true);


                        // -1 turns the hints off for good, because the block above runs only for
                        // values other than -1.
                        instructionsCounter = -1;
                        resetKateToStanding(15, true);


                        doNotUpdateKateOrCamera = true;
                    }
                }




                // Returning here skips skipping, scene changes, puzzles, the camera, movement,
                // scene areas, opening the pause menu, scene-change checks and base.Update.
                if (doNotUpdateKateOrCamera)
                    return;




                // Skip the current sequence.
                if (skipSequence > 0)
                {
                    skipSequence++;

                    // Over frames 1 to 19 the speech volume is faded using the skip counter's
                    // position.
                    if (skipSequence < 20)
                        SubtitlesAndSpeech.setVolume(UsefulStuff.transition(20, 0, skipSequence));
                    else if (skipSequence == 20)
                    {
                        kateHuman.pauseAnimation();
                        // Jumping the camera counter to 91 skips the rest of the hold at 60 and
                        // the step at 90. The two actions are called here with true instead, and
                        // the camera block then runs on from 91 to 120.
                        cameraZoomToCounter = 91;
                        performActionDuringAnimation(true);
                        performActionHalfWayThroughTransitionOut(true);
                        SubtitlesAndSpeech.stopSpeech();
                    }
                    else if (skipSequence == 40)
                        skipSequence = 0;
                }



                // A scene change lasts 60 frames. The new scene is loaded at 30, and every
                // frame returns so nothing else runs meanwhile.
                if (sceneChangeCounter > 0)
                {
                    sceneChangeCounter++;


                    if (sceneChangeCounter == 30) resetScene(nextScene);
                    else if (sceneChangeCounter == 60) sceneChangeCounter = 0;


                    return;
                }



                // Update current puzzle.
                if (puzzleCounter > 0)
                {
                    // While subtitles are shown the puzzle is frozen, and Start cuts the speech
                    // short.
                    if (SubtitlesAndSpeech.subtitlesShown())
                    {
                        if (Input.stateStart())
                            SubtitlesAndSpeech.stopSpeech();
                    }
                    else
                    {
                        if (puzzleCounter != 30) puzzleCounter++;


                        if (puzzleCounter <= 30)
                        {
                            // The summer loop's volume follows the puzzle counter only in scenes
                            // up to 2 and in scenes 4 and 5. The closing half passes 60 as the end
                            // point, so the volume moves back the other way.
                            if (saveGame.scene <= 2 || saveGame.scene == 4 || saveGame.scene == 5)
                                summerSoundEffectInstance.Volume = UsefulStuff.transition(30, 0, puzzleCounter, false, false, 0.9f) + 0.1f;


                            updatePuzzle();
                        }
                        else if (puzzleCounter > 30)
                        {
                            if (saveGame.scene <= 2 || saveGame.scene == 4 || saveGame.scene == 5)
                                summerSoundEffectInstance.Volume = UsefulStuff.transition(30, 60, puzzleCounter, false, false, 0.9f) + 0.1f;
                        }


                        // Every puzzle frame before 60 returns, so the camera, movement and scene
                        // areas wait. At 60 the puzzle is cleared and the rest of this frame runs.
                        if (puzzleCounter >= 60)
                        {
                            puzzleCounter = 0;
                            puzzleIndex = -1;
                        }
                        else
                            return;
                    }
                }



                // Update the sceneAreaChangeCounter which changes the message displayed to the player.
                if (sceneAreaChangeCounter != 0 && sceneAreaChangeCounter < 30)
                    sceneAreaChangeCounter++;



                // If an examination/transition cut scene is playing, zoom the camera to the desired area and perform any cut scene
                // actions as and when required...
                if (cameraZoomToCounter >= 0)
                {
                    // First move the second character into the correct position for the examination/transition...
                    if (!movedCharacterIntoPosition)
                    {
                        // The frame ends here until the second character is in place.
                        // characterMoveIntoPositionCounter counts each frame spent trying.
                        moveCharacterIntoPosition();
                        characterMoveIntoPositionCounter++;


                        if (!movedCharacterIntoPosition)
                            return;
                    }


                    // Then gradually zoom the camera in to the desired position.
                    if (cameraZoomToCounter != 60)
                    {
                        // The counter rises every frame except at 60, where it holds until the
                        // release check below moves it to 61.
                        cameraZoomToCounter++;


                        // The camera moves on every frame below 60 and above 90. Between 61 and 90
                        // it moves only if the table for this scene and area allows it, using the
                        // table that matches whether the area has been examined yet.
                        if (cameraZoomToCounter < 60 || cameraZoomToCounter > 90 || (!examined && sceneAreaTransitionCameraMoveBeforeExamination[
                                saveGame.scene][sceneArea]) || (examined && sceneAreaTransitionCameraMoveAfterExamination[(int)
                                saveGame.scene][sceneArea]))
                            setCameraPosition();
                    }


                    // Perform the action(s) (e.g. start firing animation of fireplace, move character into new position etc.).
                    if (cameraZoomToCounter <= 30)
                        performActionFirstHalfOfTransitionIn();
                    // Actions are split around 30, the midpoint of the move in, and frame
                    // 59, the last frame before the hold.
                    if (cameraZoomToCounter == 30)
                        performActionHalfWayThroughTransitionIn();
                    if (cameraZoomToCounter >= 30 && cameraZoomToCounter < 60)
                        performActionSecondHalfOfTransitionIn();
                    if (cameraZoomToCounter == 59)
                        performActionEndTransitionIn();


                    // The hold at 60 ends once subtitles are fading, neither Kate nor Sam is
                    // animating, and no skip or puzzle is running.
                    if (cameraZoomToCounter == 60 && SubtitlesAndSpeech.subtitlesAreFading() && !kateHuman.isAnimating() &&
                        !samHuman.isAnimating() && skipSequence == 0 && puzzleCounter == 0)
                        cameraZoomToCounter = 61;
                    else if (cameraZoomToCounter == 60)
                    {
                        // Runs on every held frame. Start can begin a skip only when no puzzle is
                        // running, and the skip block above then takes over from the next frame.
                        performActionDuringAnimation(false);


                        if (Input.stateStart() && puzzleCounter == 0 && skipSequence == 0)
                            skipSequence = 1;
                        else
                            return;
                    }
                    else if (cameraZoomToCounter == 90)
                        performActionHalfWayThroughTransitionOut(false);
                    else if (cameraZoomToCounter == 120)
                    {
                        // Reset Kate to standing position and return the camera to its original position.
                        lastHumanAngle = kateHuman.getYaw();
                        // The first pass through an area sets examined. The next full pass clears
                        // the area and sets sceneAreaChangeCounter to 30.
                        cameraZoomToCounter = -1;

                        if (examined)
                        {
                            // Clearing both area values makes the scene-area block detect the area
                            // afresh. With sceneAreaChangeCounter at 30, the counting step above
                            // stays idle.
                            sceneArea = -1;
                            previousSceneArea = -1;
                            sceneAreaChangeCounter = 30;
                        }
                        else
                            examined = true;
                    }

                    // Every frame of a camera cut scene ends here, so Kate cannot move and the
                    // pause menu cannot open during one.
                    return;
                }



                // Kate's movement around the scene.
                if (onSteps == 0 && (Math.Abs(Input.amountLeftThumbstickXPlayer()) > 0.2f || Math.Abs(Input.amountLeftThumbstickYPlayer()) > 0.2f ||
                        Input.stateDPadUp() || Input.stateDPadDown() || Input.stateDPadLeft() || Input.stateDPadRight()) &&
                        (saveGame.scene != 8 || !saveGame.inventory[(int)InventoryItems.PowerCable]))
                {
                    float moveAmount = 1f;

                    // The stick angle is offset by leftStickAngleDifference and wrapped. Wrapping
                    // the difference to the range -π to π makes Kate turn the short way.
                    float leftThumbstickAngle = MathHelper.WrapAngle(Input.leftThumbstickAngle() + leftStickAngleDifference);
                    float angleDifference = MathHelper.WrapAngle(leftThumbstickAngle - lastHumanAngle);
                    // Turning is capped at 0.075 radians per frame, so a half turn of π takes
                    // about 42 frames.
                    lastHumanAngle = MathHelper.WrapAngle(lastHumanAngle +
                        MathHelper.Clamp(angleDifference, -0.075f, 0.075f));
                    kateHuman.rotateRealTime(null, lastHumanAngle, null);


                    // animatingHuman counts Kate's frames of movement, and 0 means she is just
                    // starting. The right trigger at that moment picks between the start-run and
                    // start-walk animations.
                    if (animatingHuman == 0)
                    {
                        if (Input.stateRightTrigger())
                        {
                            kateHuman.startAnimation(kateAnimationStartRun);
                            running = true;
                        }
                        else
                        {
                            kateHuman.startAnimation(kateAnimationStartWalk);
                            running = false;
                        }
                    }
                    else if (!running && (animatingHuman - 20) % 68 == 0)
                        kateHuman.startAnimation(kateAnimationWalk);
                    else if (running && (animatingHuman - 11) % 43 == 0)
                        kateHuman.startAnimation(kateAnimationRun);

                    // Footsteps fall at phases 20 and 54 of the walk cycle, which are frames 40
                    // and 74. In the run cycle they fall at phases 10 and 31, which are frames 21
                    // and 42.
                    if ((!running && ((animatingHuman - 20) % 68 == 20 || (animatingHuman - 20) % 68 == 54)) ||
                        (running && ((animatingHuman - 11) % 43 == 10 || (animatingHuman - 11) % 43 == 31)))
                        playStepSoundEffect();
                    // Switching between running and walking mid-stride resets Kate and starts the
                    // matching start animation again.
                    if (running && !Input.stateRightTrigger())
                    {
                        resetKateToStanding(15, true);

                        kateHuman.startAnimation(kateAnimationStartWalk);
                        running = false;
                    }
                    else if (!running && Input.stateRightTrigger() && onSteps == 0)
                    {
                        resetKateToStanding(15, true);

                        kateHuman.startAnimation(kateAnimationStartRun);
                        running = true;
                    }


                    animatingHuman++;


                    // After the move, collisionTriangle is checked against each step entry's two
                    // triangles for this scene. The first match puts Kate on those steps.
                    moveCharacterForward(kateHuman, moveAmount, false);

                    for (int i = 0; i < steps[saveGame.scene].Count; i++)
                    {
                        if (collisionTriangle == steps[saveGame.scene][i].stepsTriangle1 ||
                            collisionTriangle == steps[saveGame.scene][i].stepsTriangle2)
                        {
                            resetKateToStanding(15, false);

                            onSteps = 1;
                            stepsIndex = i;

                            break;
                        }
                    }



                    // The hint counter advances only while Kate moves, so the pause hint comes
                    // after 150 frames of movement.
                    if (instructionsCounter > 30 && instructionsCounter < 180)
                        instructionsCounter++;
                }
                else if (onSteps == 0 && animatingHuman > 0)
                    resetKateToStanding(15, true);




                // Kate on/walking up or down steps

                if (onSteps == 1)
                {
                    // Start walking up or down steps

                    animatingHuman = 25;
                    running = false;


                    // The direction comes from the collision heights of the current and previous
                    // triangles: a higher triangle means going up. Bone 3 turns over 15 frames to
                    // the stored angle, or to the opposite angle (π away) when going down.
                    if (collisionHeights[saveGame.scene][collisionTriangle] > collisionHeights[saveGame.scene]
                        [previousCollisionTriangle])
                    {
                        // Going up steps.
                        kateHuman.addBoneRotationTransitionRealTime(3, null, steps[saveGame.scene][stepsIndex].angleGoingUp,
                            null, 15);
                        stepsGoingUp = true;
                    }
                    else
                    {
                        // Going down steps.
                        kateHuman.addBoneRotationTransitionRealTime(3, null, MathHelper.WrapAngle(
                            steps[saveGame.scene][stepsIndex].angleGoingUp - MathHelper.Pi), null, 15);
                        stepsGoingUp = false;
                    }
                }
                else if (onSteps == 2)
                    kateHuman.startAnimation((stepsGoingUp ? kateAnimationStartWalkUpSteps : kateAnimationStartWalkDownSteps));
                else if ((onSteps - 22) % 68 == 0)
                    kateHuman.startAnimation((stepsGoingUp ? kateAnimationWalkUpSteps : kateAnimationWalkDownSteps));



                if (onSteps > 0)
                {
                    // Double speed is allowed only on even counts. Once doubled, the count stays
                    // even, so the even loop points 22 and 90 and the footstep points 42 and 76
                    // are still hit.
                    kateHuman.doubleSpeedAnimationForNextUpdate = ((onSteps % 2 == 0) && Input.stateRightTrigger());
                    float moveAmount = 0.3529413f * (kateHuman.doubleSpeedAnimationForNextUpdate ? 2 : 1);


                    // Two parts of each 68-frame cycle move Kate 2.333… times further: phases 17
                    // to 33 and phases from 51. For counts below 22 the remainder is negative, so
                    // only an upward climb moves during the lead-in.
                    if (((onSteps - 22) % 68 >= 17 && (onSteps - 22) %
                            68 < 34) || (onSteps - 22) % 68 >= 51)
                        moveCharacterForward(kateHuman, moveAmount * 2.333333333333333f, true);
                    else if (stepsGoingUp || onSteps > 22)
                        moveCharacterForward(kateHuman, moveAmount, true);


                    if ((onSteps - 22) % 68 == 20 || (onSteps - 22) % 68 == 54)
                        playStepSoundEffect();


                    // Leaving both of the entry's triangles ends the climb. Kate's facing is then
                    // taken from her yaw, so stick turning resumes from where she actually faces.
                    if (collisionTriangle != steps[saveGame.scene][stepsIndex].stepsTriangle1 &&
                        collisionTriangle != steps[saveGame.scene][stepsIndex].stepsTriangle2)
                    {
                        // Reached end of steps.

                        onSteps = 0;

                        lastHumanAngle = kateHuman.getYaw();

                        resetKateToStanding(15, true);
                    }
                    else
                        onSteps += kateHuman.doubleSpeedAnimationForNextUpdate ? 2 : 1;
                }


                // Reached on every frame that gets this far, so the camera follows Kate whether
                // she is walking, on steps or standing.
                setCameraPosition();


                // Check for scene area change.
                if (sceneArea < 99)
                {
                    // Areas numbered 99 and above are handled by the save branch below, and they
                    // are not rechecked here while Kate is in one.
                    bool onTrigger = false;


                    // Each area has six values in sceneAreaCollisions: minimum and maximum X, then
                    // Y, then Z.
                    for (int i = 0; i < sceneAreaCollisions[saveGame.scene].Length / 6; i++)
                    {
                        // All three tests must pass. Each uses the same code: 0 means no test, a
                        // value from 1000000 up needs that flag minus 1000000 to be set, and a
                        // value of -1000000 or below needs that flag to be clear. Other positive
                        // values need that inventory item held, and other negative values need it
                        // not held.
                        bool trigger;

                        // Only the first test has two extra cases. A value from 1000 to 10000
                        // checks the fruit status at index (value − 1000) / 1000 instead, so 3000
                        // checks index 2 for 0. int.MaxValue never triggers.
                        if ((sceneAreaInventoryOrFlagTests[saveGame.scene][i] >= 1000 && sceneAreaInventoryOrFlagTests[
                                saveGame.scene][i] <= 10000) ?
                                // If test 1 is for a fruit (meaning that it has to be collected before the transition is triggered)...
                                saveGame.fruitStatus[(sceneAreaInventoryOrFlagTests[saveGame.scene][i] - 1000) / 1000] == 0 :

                                // Otherwise if test 1 either doesn't require an item or flag to trigger a certain transition, or there are item/flag tests and they evaluate to true...
                                sceneAreaInventoryOrFlagTests[saveGame.scene][i] != int.MaxValue && (sceneAreaInventoryOrFlagTests[saveGame.scene][i] == 0 ||
                                (sceneAreaInventoryOrFlagTests[saveGame.scene][i] <= -1000000 && !saveGame.flags[Math.Abs(sceneAreaInventoryOrFlagTests[(int)
                                saveGame.scene][i]) - 1000000]) || (sceneAreaInventoryOrFlagTests[saveGame.scene][i] >= 1000000 && saveGame.flags[
                                sceneAreaInventoryOrFlagTests[saveGame.scene][i] - 1000000]) || (sceneAreaInventoryOrFlagTests[saveGame.scene][i] >
                                -1000000 && sceneAreaInventoryOrFlagTests[saveGame.scene][i] < 0 && !saveGame.inventory[Math.Abs(sceneAreaInventoryOrFlagTests[(int)
                                saveGame.scene][i])]) || (sceneAreaInventoryOrFlagTests[saveGame.scene][i] > 0 && sceneAreaInventoryOrFlagTests[saveGame.scene][i] <
                                1000000 && saveGame.inventory[sceneAreaInventoryOrFlagTests[saveGame.scene][i]])) &&
                                (sceneAreaInventoryOrFlagTests2[saveGame.scene][i] == 0 ||
                                (sceneAreaInventoryOrFlagTests2[saveGame.scene][i] <= -1000000 && !saveGame.flags[Math.Abs(sceneAreaInventoryOrFlagTests2[
                                saveGame.scene][i]) - 1000000]) || (sceneAreaInventoryOrFlagTests2[saveGame.scene][i] >= 1000000 && saveGame.flags[
                                sceneAreaInventoryOrFlagTests2[saveGame.scene][i] - 1000000]) || (sceneAreaInventoryOrFlagTests2[saveGame.scene][i] >
                                -1000000 && sceneAreaInventoryOrFlagTests2[saveGame.scene][i] < 0 && !saveGame.inventory[Math.Abs(sceneAreaInventoryOrFlagTests2[
                                saveGame.scene][i])]) || (sceneAreaInventoryOrFlagTests2[saveGame.scene][i] > 0 && sceneAreaInventoryOrFlagTests2[
                                saveGame.scene][i] < 1000000 && saveGame.inventory[sceneAreaInventoryOrFlagTests2[saveGame.scene][i]])) &&
                                (sceneAreaInventoryOrFlagTests3[saveGame.scene][i] == 0 ||
                                (sceneAreaInventoryOrFlagTests3[saveGame.scene][i] <= -1000000 && !saveGame.flags[Math.Abs(sceneAreaInventoryOrFlagTests3[
                                saveGame.scene][i]) - 1000000]) || (sceneAreaInventoryOrFlagTests3[saveGame.scene][i] >= 1000000 && saveGame.flags[
                                sceneAreaInventoryOrFlagTests3[saveGame.scene][i] - 1000000]) || (sceneAreaInventoryOrFlagTests3[saveGame.scene][i] >
                                -1000000 && sceneAreaInventoryOrFlagTests3[saveGame.scene][i] < 0 && !saveGame.inventory[Math.Abs(sceneAreaInventoryOrFlagTests3[
                                saveGame.scene][i])]) || (sceneAreaInventoryOrFlagTests3[saveGame.scene][i] > 0 && sceneAreaInventoryOrFlagTests3[saveGame.scene][i] <
                                1000000 && saveGame.inventory[sceneAreaInventoryOrFlagTests3[saveGame.scene][i]])))
                            trigger = true;
                        else
                            trigger = false;


                        // Kate's position must lie strictly inside the box. The first matching
                        // area in index order wins, because the loop breaks.
                        if (trigger && kateHuman.position.X > sceneAreaCollisions[saveGame.scene][i * 6] &&
                            kateHuman.position.X < sceneAreaCollisions[saveGame.scene][i * 6 + 1] &&
                            kateHuman.position.Y > sceneAreaCollisions[saveGame.scene][i * 6 + 2] &&
                            kateHuman.position.Y < sceneAreaCollisions[saveGame.scene][i * 6 + 3] &&
                            kateHuman.position.Z > sceneAreaCollisions[saveGame.scene][i * 6 + 4] &&
                            kateHuman.position.Z < sceneAreaCollisions[saveGame.scene][i * 6 + 5])
                        {
                            // setSceneArea runs only when the area changes, not on every frame
                            // spent inside it.
                            if (sceneArea != i)
                                setSceneArea(i);


                            onTrigger = true;
                            break;
                        }
                    }


                    // An area is cleared only when no box matched this frame and an area was set.
                    if (!onTrigger && sceneArea != -1)
                        clearSceneArea();
                }


                // Perform scene area-specific tasks.
                if (sceneArea > -1)
                {
                    // In a normal area, A runs the area's action and B opens the inventory outside
                    // the pause menu, so A can use items there.
                    if (sceneArea < 99)
                    {
                        // Perform action (e.g. look at majestic fireplace, flip switch etc.), if the A button is pressed.
                        if (Input.stateA())
                            performActionAButtonPressed();
                        // Open inventory screen if the B button is pressed.
                        else if (Input.stateB())
                        {
                            showInventory(false);


                            resetKateToStanding(15, true);


                            doNotUpdateKateOrCamera = true;
                        }


                        // Being in any normal area is what releases the last hint held at 181.
                        if (instructionsCounter == 181)
                            instructionsCounter = 182;
                    }
                    // Save the game.
                    else if (!waitingForSave && Input.stateA())
                    {
                        // In a save area, A saves once. waitingForSave stays true in this method,
                        // so repeated presses do not start more saves while it is set.
                        saveGameStorage.save();


                        waitingForSave = true;
                    }
                }


                // Pause menu
                if (Input.stateStart() || !Program.game.IsActive || !Input.controllerConnected())
                {
                    // Start, loss of window focus or a disconnected controller opens the pause
                    // menu. This happens only when no camera cut scene, subtitles or skip is
                    // running, the inventory is closed (below 0 or at 60 or more) and Kate is not
                    // on steps.
                    if (cameraZoomToCounter == -1 && !SubtitlesAndSpeech.subtitlesShown() && skipSequence == 0)
                    {
                        if (inventoryCounter < 0 || inventoryCounter >= 60)
                        {
                            if (onSteps == 0)
                            {
                                resetKateToStanding(15, true);

                                pauseMenu = 1;
                                pauseMenuOption = 0;

                                // Both totals are refreshed before the menu opens. The inventory
                                // and objectives screens wrap their selection with these totals.
                                setTotalInventoryItems();
                                setTotalObjectives();


                                ParticleEngine3D.pause();

                                // The confirm sound plays only for a Start press, not when the
                                // menu opens because focus or the controller was lost.
                                if (Input.stateStart())
                                    Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);


                                Input.setPresence(GamerPresenceMode.Paused);

                                // Returning on the opening frame leaves scene-change checks and
                                // base.Update for a later frame.
                                return;
                            }
                        }
                    }
                }


                // Runs only on frames where Kate was free to move and no earlier stage returned.
                checkForSceneChanges();


                base.Update(gameTime);
            }
        }
    }
}
