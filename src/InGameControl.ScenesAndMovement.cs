/*
 * Rebuilds one scene from the save state, then keeps the camera and Kate's walking in step with
 * that scene's collision mesh. resetScene records the new scene, clears every model, human and
 * transition counter, and activates the scene's models at fixed spots. Which pieces appear depends
 * on inventory and flag entries, and for some scenes Kate's entry spot depends on the scene she
 * came from. It then calls moveCharacterForward with zero scale to find her collision triangle and
 * floor height, and after that calls setCameraPosition and the lighting setup. setCameraPosition
 * works out the camera from Kate's position each time it is called, while moveCharacterForward and
 * pointInTriangle share the static collisionTriangle, previousCollisionTriangle and Kate's
 * last-frame positions.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlackstonePartI
{
    public partial class InGameControl : Microsoft.Xna.Framework.DrawableGameComponent
    {

        /// <summary>
        /// The scene byte indexes the per-scene tables used near the end (collisionHeights,
        /// collisionTriangles, savePointPositions) and is also what setCameraPosition and
        /// moveCharacterForward switch on, so those tables must have an entry for it; a value with
        /// no case below still gets Kate, the save point, camera and lighting, but no scenery.
        /// </summary>
        public static void resetScene(byte scene)
        {
            // Read before saveGame.scene is overwritten, so the switch can choose Kate's entry
            // spot by origin: scene 0 when coming from 1, scene 1 when coming from 0, and scene 4
            // when coming from 5.
            byte previousScene = saveGame.scene;

            saveGame.scene = scene;

            // Everything is switched off first, so only what the switch turns on is shown; Kate is
            // switched back on explicitly below and Sam stays off unless a case turns him on.
            GameModelManager.deactivateAllModels();
            Human.deactivateAllHumans();
            GameModelManager.turnPointLightOff();

            // These -1 values mean no area or triangle yet; moveCharacterForward turns a -1
            // previous triangle into 0 before searching, so the call below always starts its
            // search from index 0's neighbourhood.
            previousSceneArea = -1;
            sceneArea = -1;
            // Counters set to 30 seem to mark "not running", since the camera code treats
            // counters at or above 30 as a finished state.
            sceneAreaChangeCounter = 30;
            animatingHuman = 0;
            onSteps = 0;
            stepsIndex = -1;
            previousCollisionTriangle = -1;
            collisionTriangle = -1;
            // A counter of -1 keeps the zoom blend in setCameraPosition off, since that code only
            // blends when cameraZoomToCounter is above zero; sceneArea being -1 at the same time
            // is consistent with that, because the blend indexes tables by sceneArea.
            cameraZoomToCounter = -1;
            characterMoveIntoPositionCounter = -1;
            cameraPositionZoomTo = Vector3.Zero;
            cameraTargetZoomTo = Vector3.Zero;
            // Only camera 0 stays in use; setCameraPosition writes its view to Game1.cameras[0].
            Camera.activeCameras = 1;
            inventoryCounter = -1;
            sceneChangeCounter = 30;
            objectiveCounter = 0;
            kateHuman.activate();
            kateHuman.pauseAnimation();
            // The same inventory entry 1 also hides bagModel in scene 1 and the coins in scene 0,
            // so having it both adds the child model here and removes those props.
            if (saveGame.inventory[1])
            {
                kateHuman.activateChildModel(kateChildModelBag);
            }
            // Kate is reset to standing before any case sets her position and rotation, so the
            // per-scene placement is applied to a clean pose.
            kateHuman.resetHumanToStandingPosition(true);
            samHuman.deactivate();

            // Each case activates the base scenery, then places props with fixed coordinates;
            // position and rotate are called only after activateModel. Props are skipped when the
            // matching inventory entry is held, and door angles take an extra turn when a flag is
            // set.
            switch (scene)
            {
                case 0:
                    GameModelManager.activateModel(villageModel);
                    GameModelManager.activateModel(skyModel);
                    GameModelManager.activateModel(CutSequences.doorModel1);
                    GameModelManager.models[CutSequences.doorModel1].position(0f, 0.0030675f, 0.5078125f);
                    GameModelManager.models[CutSequences.doorModel1].rotate(0f, 0.7f, 0f);
                    GameModelManager.activateModel(CutSequences.doorModel2);
                    GameModelManager.models[CutSequences.doorModel2].position(-1.3095864f, 0.1945807f, -0.3277778f);
                    // The base angle is -PiOver2, plus 0.9 radians when flags[3] is set; with it
                    // set the door sits at about -1.571 + 0.9 = -0.671 radians.
                    GameModelManager.models[CutSequences.doorModel2].rotate(0f, -(MathHelper.PiOver2) + (saveGame.flags[3] ? 0.9f : 0f), 0f);
                    GameModelManager.activateModel(CutSequences.doorModel3);
                    GameModelManager.models[CutSequences.doorModel3].position(0.692975f, 0.0017143f, 0.010098f);
                    GameModelManager.models[CutSequences.doorModel3].rotate(0f, MathHelper.Pi, 0f);
                    // The bracelet is placed only while inventory[3] is not held.
                    if (!saveGame.inventory[3])
                    {
                        GameModelManager.activateModel(braceletModel);
                        GameModelManager.models[braceletModel].position(0.0487915f, 0.257809f, -0.8353934f);
                    }
                    // Entering from scene 1 puts Kate at (0.462, 0, 0.528) facing -2.69; any other
                    // previous scene, including the same scene or a load, uses the origin facing 1
                    // radian.
                    if (previousScene == 1)
                    {
                        kateHuman.positionRealTime(0.462f, 0f, 0.528f);
                        kateHuman.rotateRealTime(0f, -2.69f, 0f);
                    }
                    else
                    {
                        kateHuman.positionRealTime(0f, 0f, 0f);
                        kateHuman.rotateRealTime(0f, 1f, 0f);
                    }
                    // The coins appear only when neither inventory[6] nor inventory[1] is held.
                    if ((!saveGame.inventory[6]) && (!saveGame.inventory[1]))
                    {
                        GameModelManager.activateModel(coinsModel);
                        GameModelManager.models[coinsModel].position(-0.0559421f, 0.1016905f, 0.4010386f);
                    }
                    // Scenes 0, 1, 2, 4 and 5 start this loop at full volume; cases 3 and 6 to 10
                    // do not start it.
                    Audio.playSoundEffectInstance(summerSoundEffectInstance, 1f);
                    break;
                case 1:
                    GameModelManager.activateModel(village2Model);
                    GameModelManager.activateModel(skyModel);
                    GameModelManager.activateModel(CutSequences.shopDoorModel);
                    GameModelManager.models[CutSequences.shopDoorModel].position(-0.135427f, -0.0010017f, -1.059207f);
                    GameModelManager.models[CutSequences.shopDoorModel].rotate(0f, saveGame.flags[7] ? 0.8f : 0f, 0f);
                    GameModelManager.activateModel(CutSequences.doorModel1);
                    GameModelManager.models[CutSequences.doorModel1].position(-0.7915952f, 0.2024506f, -0.4182198f);
                    // The base angle is -0.10472, and flags[2] adds 0.95, giving about 0.845
                    // radians when set.
                    GameModelManager.models[CutSequences.doorModel1].rotate(0f, -0.10472f + (saveGame.flags[2] ? 0.95f : 0f), 0f);
                    if (!saveGame.inventory[14])
                    {
                        GameModelManager.activateModel(matchesModel);
                        GameModelManager.models[matchesModel].position(-0.061f, 0.02f, -0.477f);
                    }
                    // Mirrors scene 0: arriving from scene 0 puts Kate near Z -1.36 facing 0, and
                    // anything else puts her near the origin facing Pi.
                    if (previousScene == 0)
                    {
                        kateHuman.positionRealTime(0.1f, 0f, -1.36f);
                        kateHuman.rotateRealTime(0f, 0f, 0f);
                    }
                    else
                    {
                        kateHuman.positionRealTime(0.02f, 0f, 0.05f);
                        kateHuman.rotateRealTime(0f, MathHelper.Pi, 0f);
                    }
                    if (!saveGame.inventory[1])
                    {
                        GameModelManager.activateModel(bagModel);
                        GameModelManager.models[bagModel].position(-0.2188888f, 0.0066167f, -1.1965f);
                        GameModelManager.models[bagModel].rotate(0f, MathHelper.Pi, 0f);
                    }
                    Audio.playSoundEffectInstance(summerSoundEffectInstance, 1f);
                    break;
                case 2:
                    GameModelManager.activateModel(village3Model);
                    GameModelManager.activateModel(skyModel);
                    GameModelManager.activateModel(CutSequences.shopDoorModel);
                    GameModelManager.models[CutSequences.shopDoorModel].position(-0.6081393f, -0.0032989f, -1.133256f);
                    GameModelManager.models[CutSequences.shopDoorModel].rotate(0f, saveGame.flags[8] ? 0.8f : 0f, 0f);
                    // The key needs both inventory[10] not held and flags[2] not set; flags[2] is
                    // the same flag that swings door 1 open in scene 1.
                    if ((!saveGame.inventory[10]) && (!saveGame.flags[2]))
                    {
                        GameModelManager.activateModel(keyModel);
                        GameModelManager.models[keyModel].position(-0.0822556f, -0.044882f, -0.166f);
                    }
                    if (!saveGame.inventory[2])
                    {
                        GameModelManager.activateModel(axeModel);
                        GameModelManager.models[axeModel].position(-0.56f, -0.0425f, -0.45f);
                    }
                    kateHuman.positionRealTime(-0.39f, 0f, -1.45f);
                    kateHuman.rotateRealTime(0f, 0f, 0f);
                    Audio.playSoundEffectInstance(summerSoundEffectInstance, 1f);
                    break;
                case 3:
                    GameModelManager.activateModel(CutSequences.forestClearingModel);
                    // Three outcomes: with flags[12] clear the whole log lies at (-0.3, 0.05,
                    // 0.3). With flags[12] and flags[13] set, chopped logs sit near the centre.
                    // With flags[12] set but flags[13] clear, chopped logs take the whole log's
                    // spot and angle, unless inventory[5] is held.
                    if (!saveGame.flags[12])
                    {
                        GameModelManager.activateModel(logModel);
                        GameModelManager.models[logModel].position(-0.3f, 0.05f, 0.3f);
                        GameModelManager.models[logModel].rotate(0f, -1.22f, 0f);
                    }
                    else
                    {
                        if (saveGame.flags[13])
                        {
                            GameModelManager.activateModel(choppedLogsModel);
                            GameModelManager.models[choppedLogsModel].position(-0.002f, 0.0722f, 0.0191f);
                        }
                        else
                            if (!saveGame.inventory[5])
                            {
                                GameModelManager.activateModel(choppedLogsModel);
                                GameModelManager.models[choppedLogsModel].position(-0.3f, 0.05f, 0.3f);
                                GameModelManager.models[choppedLogsModel].rotate(0f, -1.22f, 0f);
                            }
                    }
                    // The fire sound and a point light at a fixed spot come on only with
                    // flags[14]; the light was turned off for every scene above, so no other case
                    // is lit by it.
                    if (saveGame.flags[14])
                    {
                        Audio.playSoundEffectInstance(CutSequences.fireSoundEffectInstance, 1f);
                        GameModelManager.turnPointLightOn(new Vector3(0.008f, 0.106f, 0.013f), 0.8f, new Vector3(0.4f, 0.15f, 0f), 0.005f, 0.06f, 0.03f, 0f);
                    }
                    kateHuman.positionRealTime(0f, 0f, 0.36f);
                    kateHuman.rotateRealTime(0f, 2.63f, 0f);
                    break;
                case 4:
                    GameModelManager.activateModel(samVillage1Model);
                    GameModelManager.activateModel(samVillage1LeavesModel);
                    GameModelManager.activateModel(skyModel);
                    GameModelManager.activateModel(samVillageDoorLightsModel);
                    GameModelManager.models[samVillageDoorLightsModel].position(-0.54f, 0f, 0.188f);
                    // The bool becomes 1 or 0 radians of yaw, so the door-lights model turns by
                    // exactly one radian once the lever-puzzle door flag is set.
                    GameModelManager.models[samVillageDoorLightsModel].rotate(0f, (saveGame.flags[flagSamVillageLeverPuzzleDoorOpen] ? 1 : 0), 0f);
                    if (!saveGame.inventory[15])
                    {
                        GameModelManager.activateModel(ropeModel);
                        GameModelManager.models[ropeModel].position(-0.4255f, 0.0126f, -0.8619f);
                    }
                    // The broken compass needs inventory[4], inventory[7] and flags[21] all clear;
                    // the screwdriver below also disappears once inventory[7] is held.
                    if ((!saveGame.inventory[4]) && (!saveGame.inventory[7]) && (!saveGame.flags[21]))
                    {
                        GameModelManager.activateModel(brokenCompassModel);
                        GameModelManager.models[brokenCompassModel].position(-0.3997f, 0.0304f, 0.81f);
                        GameModelManager.models[brokenCompassModel].rotate(1.2f, 0.4f, 0f);
                    }
                    if ((!saveGame.inventory[16]) && (!saveGame.inventory[7]))
                    {
                        GameModelManager.activateModel(screwdriverModel);
                        GameModelManager.models[screwdriverModel].position(-0.4617918f, -0.05976243f, 0.07538958f);
                        GameModelManager.models[screwdriverModel].rotate(0.4f, 0f, 0f);
                    }
                    // fruitStatus entries 0 to 4 belong to this scene and 5 to 9 to scene 5, but
                    // both scenes reuse the same five fruitModels, which works because only one
                    // scene's models are active at a time; a status of 0 means the fruit is shown.
                    for (int f = 0; f < 5; f++)
                    {
                        if (saveGame.fruitStatus[f] == 0)
                        {
                            GameModelManager.activateModel(fruitModels[f]);
                            GameModelManager.models[fruitModels[f]].position(fruitPositions[f]);
                        }
                    }
                    // Four levers in a row, each 0.0899816 further down Z from 0.5198448; for l =
                    // 3 that gives 0.5198448 - 0.2699448 = 0.2499. They are all placed before
                    // rotateLevers is called.
                    for (int l = 0; l < 4; l++)
                    {
                        GameModelManager.activateModel(leverModels[l]);
                        GameModelManager.models[leverModels[l]].position(0.57589614f, 0.033202946f, 0.5198448f - (0.0899816f * l));
                    }
                    rotateLevers();
                    // Arriving from scene 5 puts Kate near (0.92, 0, 0.79); every other origin
                    // uses (0.636, 0, -0.761).
                    if (previousScene == 5)
                    {
                        kateHuman.positionRealTime(0.92f, 0f, 0.7876f);
                        kateHuman.rotateRealTime(0f, -2.52f, 0f);
                    }
                    else
                    {
                        kateHuman.positionRealTime(0.636f, 0f, -0.761f);
                        kateHuman.rotateRealTime(0f, 0.576f, 0f);
                    }
                    Audio.playSoundEffectInstance(summerSoundEffectInstance, 1f);
                    break;
                case 5:
                    GameModelManager.activateModel(samVillage2Model);
                    GameModelManager.activateModel(samVillage2LeavesModel);
                    GameModelManager.activateModel(skyModel);
                    GameModelManager.activateModel(samVillageDoorModel1);
                    GameModelManager.models[samVillageDoorModel1].position(-0.9361029f, 0f, -0.5166552f);
                    GameModelManager.activateModel(samVillageDoorModel2);
                    GameModelManager.models[samVillageDoorModel2].position(0.8536f, 0f, -0.16203f);
                    GameModelManager.models[samVillageDoorModel2].rotate(0f, saveGame.flags[18] ? -2.241593f : MathHelper.Pi, 0f);
                    if (!saveGame.inventory[12])
                    {
                        GameModelManager.activateModel(lanternModel);
                        GameModelManager.models[lanternModel].position(0.9414f, 0.044125f, 0.047f);
                        GameModelManager.models[lanternModel].rotate(0f, 0.6f, 0f);
                    }
                    // Indexes fruitStatus and fruitPositions with f + 5, so entries 5 to 9 drive
                    // the same five models used in scene 4.
                    for (int f = 0; f < 5; f++)
                    {
                        if (saveGame.fruitStatus[f + 5] == 0)
                        {
                            GameModelManager.activateModel(fruitModels[f]);
                            GameModelManager.models[fruitModels[f]].position(fruitPositions[f + 5]);
                        }
                    }
                    kateHuman.positionRealTime(0.589f, 0f, 0.6536f);
                    kateHuman.rotateRealTime(0f, -2.3f, 0f);
                    // Called after Kate is placed, so Sam is set up for this scene as well.
                    resetSamInHisOwnVillage();
                    Audio.playSoundEffectInstance(summerSoundEffectInstance, 1f);
                    break;
                case 6:
                    GameModelManager.activateModel(mountainside1Model);
                    kateHuman.positionRealTime(0.5535f, 0f, 0.084f);
                    kateHuman.rotateRealTime(0f, -1.95f, 0f);
                    // Scenes 6 and 7 bring Sam back with his bag child model; every other scene
                    // leaves him deactivated from the start of this method.
                    samHuman.activate();
                    samHuman.activateChildModel(samChildModelBag);
                    samHuman.resetHumanToStandingPosition(true);
                    samHuman.positionChildModels();
                    samHuman.pauseAnimation();
                    samHuman.rotateRealTime(0f, -1.85f, 0f);
                    samHuman.positionRealTime(0.6462f, 0.08295f, 0.1218f);
                    break;
                case 7:
                    GameModelManager.activateModel(mountainside2Model);
                    kateHuman.positionRealTime(-0.0247f, 0f, -0.1956f);
                    kateHuman.rotateRealTime(0f, 0.6f, 0f);
                    samHuman.activate();
                    samHuman.activateChildModel(samChildModelBag);
                    samHuman.resetHumanToStandingPosition(true);
                    samHuman.positionChildModels();
                    samHuman.pauseAnimation();
                    samHuman.rotateRealTime(0f, 2.84f, 0f);
                    samHuman.positionRealTime(-0.0533f, 0.0842f, 0.2298f);
                    break;
                case 8:
                    GameModelManager.activateModel(mountainRoom1Model);
                    GameModelManager.activateModel(mountainRoom1ConsoleModel);
                    GameModelManager.activateModel(lanternLitModel);
                    GameModelManager.models[lanternLitModel].position(-0.2796318f, 0.03493131f, 0.04109182f);
                    // Six levers and six dials share the loop, with levers spaced 0.04839995 and
                    // dials 0.05 apart in Z. For l = 5 the lever is at Z 0.40344825 and the dial
                    // at 0.4051782. This reuses leverModels 0 to 5, while scene 4 uses only 0 to
                    // 3.
                    for (int l = 0; l < 6; l++)
                    {
                        GameModelManager.activateModel(leverModels[l]);
                        GameModelManager.models[leverModels[l]].position(-0.2406974f, -0.005f, 0.1614485f + (l * 0.04839995f));
                        GameModelManager.activateModel(dialModels[l]);
                        GameModelManager.models[dialModels[l]].position(0.26239556f, 0.072f, 0.1551782f + (l * 0.05f));
                    }
                    // Set to 255 on every entry to this room, before the console setup call that
                    // follows.
                    saveGame.numberPuzzleTarget = 255;
                    setMountainRoom1ConsoleVertexIndicesAndLeverRotations(true);
                    kateHuman.positionRealTime(0f, 0f, -0.143f);
                    kateHuman.rotateRealTime(0f, 0f, 0f);
                    break;
                case 9:
                    GameModelManager.activateModel(mountainRoom2Model);
                    // inventory[15] picks the weak rope model over the strong one; the same entry
                    // hides ropeModel in scene 4.
                    GameModelManager.activateModel(saveGame.inventory[15] ? mountainRoom2WeakRopeModel : mountainRoom2StrongRopeModel);
                    GameModelManager.activateModel(lanternLitModel);
                    GameModelManager.models[lanternLitModel].position(-0.2796318f, 0.03493131f, 0.04109182f);
                    kateHuman.positionRealTime(0f, 0f, -0.143f);
                    kateHuman.rotateRealTime(0f, 0f, 0f);
                    break;
                case 10:
                    GameModelManager.activateModel(CutSequences.dungeonModel);
                    kateHuman.positionRealTime(0f, 0f, 0f);
                    kateHuman.rotateRealTime(0f, 0f, 0f);
                    // Rose and the woman on the stone are each activated, posed by starting and
                    // pausing their dungeon animation, then deactivated again, so they are ready
                    // but hidden when the scene opens.
                    CutSequences.roseHuman.activate();
                    CutSequences.roseHuman.activateChildModel(CutSequences.roseChildModelCut);
                    CutSequences.roseHuman.resetHumanToStandingPosition(true);
                    CutSequences.roseHuman.startAnimation(CutSequences.roseAnimationInDungeon, true, false);
                    CutSequences.roseHuman.positionRealTime(0.09575f, null, null);
                    CutSequences.roseHuman.pauseAnimation();
                    CutSequences.roseHuman.positionChildModels();
                    CutSequences.roseHuman.deactivate();
                    CutSequences.womanOnStoneHuman.activate();
                    CutSequences.womanOnStoneHuman.resetHumanToStandingPosition(true);
                    CutSequences.womanOnStoneHuman.startAnimation(CutSequences.womanOnStoneAnimationInDungeon, true, false);
                    CutSequences.womanOnStoneHuman.pauseAnimation();
                    CutSequences.womanOnStoneHuman.deactivate();
                    break;
            }

            // Taken after the switch, so it holds the yaw the case just set.
            lastHumanAngle = kateHuman.getYaw();
            // With scale 0 the step is zero, so Kate stays put while the search fills
            // collisionTriangle. If she is outside every triangle, the function restores
            // collisionTriangle to previousCollisionTriangle, which was clamped from -1 to 0, so
            // the lookup on the next line always has a valid index.
            moveCharacterForward(kateHuman, 0f, false);
            // Kate was placed at Y 0 (Sam aside), so this lifts her to the found triangle's floor
            // height plus kateHeightOffGround.
            kateHuman.moveRealTime(0f, (collisionHeights[saveGame.scene][collisionTriangle] + kateHeightOffGround), 0f);

            // The camera depends on Kate's final position and the sceneArea and zoom state reset
            // above, so it is set only after placement.
            setCameraPosition();
            setLightingAndShadows(saveGame.scene);

            GameModelManager.activateModel(savePointModel);
            GameModelManager.models[savePointModel].position(savePointPositions[saveGame.scene]);

            // Volumes are reset after the cases have started their loops.
            Audio.resetVolumes();
            ParticleEngine3D.unpause();

            Input.setPresence(GamerPresenceMode.SinglePlayer);

            // Garbage from tearing down the old scene is collected here, before play resumes in
            // the new one.
            System.GC.Collect();
        }

        /// <summary>
        /// The view is rebuilt from scratch on each call from Kate's current position, with the
        /// look-at point defaulting to her position; no earlier camera state carries over except
        /// the zoom counter and targets.
        /// </summary>
        public static void setCameraPosition()
        {

            Vector3 cameraPosition = Vector3.Zero;
            Vector3 lookAtTarget = kateHuman.position;

            switch (saveGame.scene)
            {
                case 0:
                    // The Z test comes first, so near the far side it wins even when X would also
                    // match. The position is multiplied by -10000 to match the integer range, so
                    // 3500 to 5130 covers Z from -0.35 to -0.513. At t = 1 the offset becomes
                    // (0.075, 0.16525, 0.2).
                    if (kateHuman.position.Z < -0.35)
                    {
                        float t = UsefulStuff.transition(3500, 5130, (int)(kateHuman.position.Z * -10000), true, true);
                        cameraPosition = kateHuman.position + new Vector3(0.25f - (t * 0.175f), 0.16525f, 0.25f - (t * 0.05f));
                    }
                    else
                        if (kateHuman.position.X > 0.45)
                        {
                            // Same scaling on X: 4500 to 6400 covers X from 0.45 to 0.64. At t = 1
                            // the X offset falls to 0 and the Z offset to 0.2.
                            float transition = UsefulStuff.transition(4500, 6400, (int)(kateHuman.position.X * 10000), true, true);
                            cameraPosition = kateHuman.position + new Vector3(0.25f - (transition * 0.25f), 0.16525f, 0.25f - (transition * 0.05f));
                        }
                        else if (kateHuman.position.X < -0.25)
                        {
                            // X is negated, so 2500 to 5500 covers X from -0.25 to -0.55. At t = 1
                            // the offset is (0.23, 0.10525, 0.03).
                            float transition = UsefulStuff.transition(2500, 5500, (int)(kateHuman.position.X * -10000), true, true);
                            cameraPosition = kateHuman.position + new Vector3(0.25f - (transition * 0.02f), 0.16525f - (transition * 0.06f), 0.25f - (transition * 0.22f));
                        }
                        else
                        {
                            cameraPosition = kateHuman.position + new Vector3(0.25f, 0.16525f, 0.25f);
                        }
                    break;
                case 1:
                    cameraPosition = kateHuman.position + new Vector3(0.35f, 0.16525f, 0f);
                    // The offset is only along X and the target takes the camera's clamped Z, so
                    // the view always points straight down -X. Kate at Z -1.4 gives a camera and
                    // target Z of -1.25.
                    cameraPosition.Z = MathHelper.Clamp(cameraPosition.Z, -1.25f, -0.05f);
                    lookAtTarget.Z = cameraPosition.Z;
                    break;
                case 2:
                    // The branch tests X, but the blend inside uses -Z scaled by 10000, with 11000
                    // to 14000 covering Z from -1.1 to -1.4. At t = 1 the offset becomes (0,
                    // 0.16525, -0.35).
                    if (kateHuman.position.X < 0.25)
                    {
                        cameraPosition = kateHuman.position + new Vector3(0.3f, 0.16525f, -0.175f);
                    }
                    else
                    {
                        float transition = UsefulStuff.transition(11000, 14000, (int)(-kateHuman.position.Z * 10000), true, true);
                        cameraPosition = kateHuman.position + new Vector3(0.3f - (0.3f * transition), 0.16525f, -0.175f - (0.175f * transition));
                    }
                    break;
                case 3:
                    // The split at Z 0.0425, which is 425 in the scaled units, picks one of two
                    // mirrored blends. They differ only in the far end of the range (-5800 or
                    // 6650) and the sign of the last Z value (-0.1375 or 0.1375).
                    if (kateHuman.position.Z < 0.0425f)
                    {
                        cameraPosition = kateHuman.position + UsefulStuff.positionTransition(425, -5800, (int)(kateHuman.position.Z * 10000), false, false, 0.45f, 0.3f, 0f, 0.1875f, 0.125f, -0.1375f);
                    }
                    else
                    {
                        cameraPosition = kateHuman.position + UsefulStuff.positionTransition(425, 6650, (int)(kateHuman.position.Z * 10000), false, false, 0.45f, 0.3f, 0f, 0.1875f, 0.125f, 0.1375f);
                    }
                    break;
                case 4:
                    // Only the region with X above 0.3 and Z below -0.52 shifts the camera's Z.
                    // The blend covers Z from -0.52 to -1.12 and is scaled by 0.26 before being
                    // taken off the 0.1 offset.
                    if ((kateHuman.position.X > 0.3) && (kateHuman.position.Z < -0.52))
                    {
                        cameraPosition = kateHuman.position + new Vector3(0.35f, 0.125f, 0.1f - UsefulStuff.transition(-5200, -11200, (int)(kateHuman.position.Z * 10000), false, false, 0.26f));
                    }
                    else
                    {
                        cameraPosition = kateHuman.position + new Vector3(0.35f, 0.125f, 0.1f);
                    }
                    break;
                case 5:
                    cameraPosition = kateHuman.position + new Vector3(-0.06f, 0.125f, 0.3f);
                    break;
                case 6:
                    cameraPosition = kateHuman.position + new Vector3(0.6f, 0.14f, 0f);
                    // Camera X is capped at 1.12 and the target X at 0.52, and both Z values are
                    // held within -0.06 to 0.09, so near the edges the camera stops following
                    // Kate.
                    if (cameraPosition.X > 1.12) cameraPosition.X = 1.12f;
                    if (lookAtTarget.X > 0.52) lookAtTarget.X = 0.52f;
                    if (cameraPosition.Z < -0.06) cameraPosition.Z = -0.06f;
                    else if (cameraPosition.Z > 0.09) cameraPosition.Z = 0.09f;
                    if (lookAtTarget.Z < -0.06) lookAtTarget.Z = -0.06f;
                    else if (lookAtTarget.Z > 0.09) lookAtTarget.Z = 0.09f;
                    break;
                case 7:
                    cameraPosition = kateHuman.position + new Vector3(0, 0.08f, -0.3f);
                    break;
                case 8:
                case 9:
                    cameraPosition = kateHuman.position + new Vector3(0, 0.15f, -0.3f);
                    // The camera sits 0.3 behind Kate in Z but never below -0.4137. At her start Z
                    // of -0.143 the raw value -0.443 is clamped to -0.4137.
                    cameraPosition.Z = Math.Max(cameraPosition.Z, -0.4137f);
                    break;
                case 10:
                    cameraPosition = kateHuman.position + new Vector3(0.24f, 0.075f, 0);
                    break;
            }

            if (cameraZoomToCounter > 0)
            {
                // Both tables are indexed by sceneArea, so a positive counter needs a valid scene
                // area. The examined flag chooses which table decides whether this area blends
                // smoothly or snaps.
                if ((!examined && sceneAreaTransitionCameraMoveBeforeExamination[saveGame.scene][sceneArea]) || (examined && sceneAreaTransitionCameraMoveAfterExamination[saveGame.scene][sceneArea]))
                {
                    float transition;

                    // Counts below 60 blend in over 0 to 60. From 60 on, the counter is negated so
                    // 60 maps to the range end -60 and 120 to the start -120, making the second
                    // half mirror the first on the way back.
                    if (cameraZoomToCounter < 60)
                    {
                        transition = UsefulStuff.transition(0, 60, cameraZoomToCounter, true, true);
                    }
                    else
                    {
                        transition = UsefulStuff.transition(-60 * 2, -60, -cameraZoomToCounter, true, true);
                    }

                    // A straight linear mix: with transition at 0.5 the camera sits halfway
                    // between the normal position and cameraPositionZoomTo, and the target
                    // likewise.
                    cameraPosition = (cameraPosition * (1f - transition)) + (cameraPositionZoomTo * transition);

                    lookAtTarget = (lookAtTarget * (1f - transition)) + (cameraTargetZoomTo * transition);
                }
                else
                    if (cameraZoomToCounter >= 30 && cameraZoomToCounter < (60 + 30))
                    {
                        cameraPosition = cameraPositionZoomTo;
                        lookAtTarget = cameraTargetZoomTo;
                    }
            }

            Game1.cameras[0].setView(cameraPosition, lookAtTarget);

            // Takes the camera-to-target heading in the X/Z plane, subtracts PiOver2, wraps it to
            // -Pi..Pi and negates it, reading back from camera 0 after setView. A camera looking
            // straight along +Z gives Atan2(d, 0) = PiOver2, so the difference is 0.
            leftStickAngleDifference = -MathHelper.WrapAngle((float)Math.Atan2(Game1.cameras[0].target.Z - Game1.cameras[0].position.Z, Game1.cameras[0].target.X - Game1.cameras[0].position.X) - MathHelper.PiOver2);

        }

        /// <summary>
        /// The step is 0.002 or 0.004 when running, times scale; a scale of 0 only locates the
        /// triangle. Yaw, the last-frame positions and the restore on failure all use kateHuman,
        /// whichever human is passed.
        /// </summary>
        public static void moveCharacterForward(Human human, float scale, bool forceMovement)
        {
            float moveForward;

            if (running)
            {
                moveForward = 0.004f * scale;
            }
            else
            {
                moveForward = 0.002f * scale;
            }

            // The triangle found on the last call becomes the starting point of this search, since
            // Kate is most likely in the same or a nearby triangle.
            previousCollisionTriangle = collisionTriangle;

            Vector3 humanLastPosition = human.position;

            float humanRotation = kateHuman.getYaw();

            // Position history shifts before any move, so kateLastFrameButOnePosition is two calls
            // old when the stuck check reads it.
            kateLastFrameButOnePosition = kateLastFramePosition;
            kateLastFramePosition = kateHuman.position;

            collisionTriangle = -1;

            bool done;

            // Without forceMovement this runs once. With it, each failed pass doubles the step and
            // tries again, and it only leaves through a return once some heading lands in a
            // triangle.
            do
            {
                done = true;
                // i = 0 tries straight ahead once, since j starts and stops at -1. Each later i
                // tries turning by -Pi*i/8, then +Pi*i/8, so the order is 0, -22.5, +22.5, -45,
                // +45 degrees and so on up to 157.5, fifteen headings in all.
                for (int i = 0; i < 8; i++)
                {
                    for (int j = -1; j <= (i == 0 ? -1 : 1); j += 2)
                    {
                        if (i > 0)
                        {
                            human.turnRealTime(0, MathHelper.Pi * (i / 8f) * j, 0);
                        }
                        // The step is scaled from 0 up to full as animatingHuman rises towards
                        // 25, so walking eases in rather than
                        // starting at full speed.
                        float easeInMultiplier = UsefulStuff.transition(0, 25, animatingHuman, true, true);
                        human.moveRealTime(0, 0, (easeInMultiplier * moveForward));
                        // A -1 from a fresh scene becomes 0 so the index arithmetic below stays
                        // non-negative.
                        if (previousCollisionTriangle < 0) previousCollisionTriangle = 0;
                        for (int k = 0; k < collisionTriangles[saveGame.scene].Length; k++)
                        {
                            // The search begins one before the last triangle and wraps. With 10
                            // triangles and a previous triangle of 0, the order is 9, 0, 1 and so
                            // on up to 8, so the neighbours are checked first.
                            int collisionTriangleToCheck = (previousCollisionTriangle + k + collisionTriangles[saveGame.scene].Length - 1) % collisionTriangles[saveGame.scene].Length;
                            // The triangle's stored Y component is compared with the human's world
                            // Z, so the mesh is a floor plan in X/Z.
                            if (pointInTriangle(
                                                  collisionTriangles[saveGame.scene][collisionTriangleToCheck][0].X,
                                                  collisionTriangles[saveGame.scene][collisionTriangleToCheck][0].Y,
                                                  collisionTriangles[saveGame.scene][collisionTriangleToCheck][1].X,
                                                  collisionTriangles[saveGame.scene][collisionTriangleToCheck][1].Y,
                                                  collisionTriangles[saveGame.scene][collisionTriangleToCheck][2].X,
                                                  collisionTriangles[saveGame.scene][collisionTriangleToCheck][2].Y,
                                                  human.position.X,
                                                  human.position.Z
                                                ))
                            {
                                if (i > 0)
                                {
                                    // The trial turn is undone while the moved position is kept,
                                    // so Kate slides sideways past an edge but still faces where
                                    // the player pointed her.
                                    human.turnRealTime(0, MathHelper.Pi * (i / 8f) * -j, 0);
                                }
                                collisionTriangle = collisionTriangleToCheck;

                                // Only for full-scale moves once animatingHuman has reached 5: if
                                // Kate has moved less than easeInMultiplier * 0.001 since the frame
                                // before last, she is treated as stuck against an edge. She then
                                // keeps her old facing and swaps back to last frame's position,
                                // which stops her from jittering between two spots.
                                if ((scale == 1.0f) && (animatingHuman >= 5) && (Vector3.Distance(kateHuman.position, kateLastFrameButOnePosition) < (easeInMultiplier * 0.001f)))
                                {
                                    // A value below -50 is the -99 marker for not stuck; otherwise
                                    // her facing must stay within PiOver4 of the angle recorded
                                    // when she stuck. The angle is recorded only on the first
                                    // stuck call.
                                    if ((kateAngleWhenStoppedMoving < -50) || (UsefulStuff.angleDifference(kateHuman.getYaw(), kateAngleWhenStoppedMoving) < MathHelper.PiOver4))
                                    {
                                        kateHuman.rotateRealTime(0, humanRotation, 0);
                                        Vector3 currentPosition = kateHuman.position;
                                        kateHuman.position = kateLastFramePosition;
                                        kateHuman.positionChildModels();
                                        kateLastFramePosition = currentPosition;
                                        kateLastFrameButOnePosition = kateHuman.position;
                                        if (kateAngleWhenStoppedMoving < -50)
                                        {
                                            kateAngleWhenStoppedMoving = kateHuman.getYaw();
                                        }
                                        return;
                                    }
                                }

                                // must have stopped for collision in another collision triangle - so is moving normally
                                kateAngleWhenStoppedMoving = -99;

                                return;
                            }
                        }
                        // Steps back along the same facing by the eased negative step, before the
                        // trial turn is undone, so the next heading starts from where this one
                        // began.
                        human.moveRealTime(0, 0, UsefulStuff.transition(0, 25, animatingHuman, true, true, -moveForward));
                        if (i > 0)
                        {
                            human.turnRealTime(0, MathHelper.Pi * (i / 8f) * -j, 0);
                        }
                        else break;
                    }
                }
                // Forced movement keeps the current position and triangle state and retries with a
                // step twice as long.
                if (forceMovement)
                {
                    moveForward *= 2f;
                    done = false;
                }
                else
                {
                    // An unforced move that found no triangle puts Kate back where she started.
                    // The triangle returns to previousCollisionTriangle, which is 0 if it started
                    // at -1.
                    collisionTriangle = previousCollisionTriangle;
                    kateHuman.position = humanLastPosition;
                    kateHuman.positionChildModels();
                }
            } while (!done);
            return;
        }

        /// <summary>
        /// The triangle points are given as three (x, y) pairs and the tested point as (xPos,
        /// yPos). There is no bounding-box pre-check, so every call does the full three cross
        /// products.
        /// </summary>
        private static bool pointInTriangle(float x1, float y1, float x2, float y2, float x3, float y3, float xPos, float yPos)
        {
            float d1, d2, d3;
            // Each value is the cross product of the vectors from the point to two vertices. For
            // the triangle (0,0), (1,0), (0,1) and the point (0.25, 0.25), the results are 0.25,
            // 0.5 and 0.25, all positive, so it is inside. For the point (1, 1) they are 1, -1 and
            // 1, which are mixed, so it is outside.
            d1 = (x1 - xPos) * (y2 - yPos) - (x2 - xPos) * (y1 - yPos);
            d2 = (x2 - xPos) * (y3 - yPos) - (x3 - xPos) * (y2 - yPos);
            d3 = (x3 - xPos) * (y1 - yPos) - (x1 - xPos) * (y3 - yPos);
            // Each cross product gives the side of one edge the point lies on; the point is inside
            // when all three signs agree, so triangles of either winding order pass. A zero sign
            // means the point is on that edge's line and agrees with any sign, so points on edges
            // and corners count as inside.
            return !((d1 < 0 || d2 < 0 || d3 < 0) && (d1 > 0 || d2 > 0 || d3 > 0));
        }

    }
}
