/*
 * Drives scripted per-frame events for the scenes, keyed on saveGame.scene, sceneArea, the
 * examined state and the frame counter of the running animation of kateHuman.
 * performActionDuringAnimation fires sounds, door swings, speech lines, pickups and camera moves
 * on exact animation frames. performActionHalfWayThroughTransitionOut puts Kate back to standing
 * and applies what an examination yields: items, flags and model swaps. moveCharacterIntoPosition
 * walks her to a per-area target over successive calls. doSceneSpecificStuff runs ambient effects
 * and starts automatic examinations through setSceneArea plus performActionAButtonPressed, gated
 * by flags that the transition-out method later sets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BlackstonePartI
{
	public partial class InGameControl : DrawableGameComponent
	{
		/// <summary>
		/// The leading chain is if/else-if, so at most one of those branches runs per call, while
		/// the separate if blocks after it can run as well. Most branches test an exact frame
		/// value, so they fire only on the call where animationLoopCounter equals it. When
		/// doEverything is true, several branches apply their end state at once, whatever the
		/// frame: a door set to a fixed rotation, or an item picked up without its sound.
		/// </summary>
		private static void performActionDuringAnimation(bool doEverything)
		{
			// Checked before every other branch, so in scene 2 area 1 with examined and
			// inventory[1] set, frame 70 shows the key child model, which the transition-out
			// method later removes when it adds item 10.
			if (saveGame.scene == 2 && sceneArea == 1 && examined && saveGame.inventory[1] && kateHuman.animationLoopCounter == 70)
			{
                kateHuman.activateChildModel(kateChildModelKey);
            }
			else if (saveGame.scene == 0 && sceneArea == 2 && doEverything == true)
			{
				// This doEverything branch comes before the frame-driven branch for the same area,
				// so with doEverything true the door goes straight to 0.9 minus π/2 and no sound,
				// follow-on animation or speech 10 is started.
				GameModelManager.models[CutSequences.doorModel2].rotate(0, 0.9f - (float)Math.PI / 2, 0);
			}
			else if (saveGame.scene == 0 && sceneArea == 2 && kateHuman.currentAnimation == kateAnimationOpenDoor)
			{
				// skipSequence gates only the sound; the door rotation and the chained animation
				// still run when skipSequence is nonzero.
				if (kateHuman.animationLoopCounter == 35 && skipSequence == 0)
				{
					Audio.playSoundEffect(CutSequences.doorOpenSoundEffect, 0.65f, 0.25f);
				}

				// Rotation runs from frame 20 up to 134, since the upper bound is exclusive. It
				// uses the same -π/2 base as the doEverything branch above.
				if (kateHuman.animationLoopCounter >= 20 && kateHuman.animationLoopCounter < 135)
				{
					GameModelManager.models[CutSequences.doorModel2].rotate(0, UsefulStuff.transition(20, 135, kateHuman.animationLoopCounter, false, true, 0.9f) - (float)Math.PI / 2, 0);
				}

				if (kateHuman.animationLoopCounter == 150)
				{
					kateHuman.startAnimation(kateAnimationLookInHouse, false, false);
					SubtitlesAndSpeech.startSpeech(10);
				}
			}
			else if (saveGame.scene == 0 && sceneArea == 3 && kateHuman.currentAnimation == kateAnimationTryToOpenLockedDoor && kateHuman.animationLoopCounter == 115)
			{
				kateHuman.startAnimation(kateAnimationRoseHouse, false, false);
				SubtitlesAndSpeech.startSpeech(11);
			}
			else if (((saveGame.scene == 0 && sceneArea == 4) && (kateHuman.animationLoopCounter == 330 || doEverything)) && (!saveGame.inventory[6] && !saveGame.inventory[1]))
			{
				// Needs both inventory[6] and inventory[1] to be empty, so once item 6 is held
				// this branch stops matching. It fires on frame 330 or at once under doEverything.
				// Scene 0 area 6 in the transition-out method makes the same pickup.
				pickUp(6);
				GameModelManager.deactivateModel(coinsModel);
			}
			else if (saveGame.scene == 1 && sceneArea == 1 && examined && kateHuman.currentAnimation == kateAnimationTryToOpenLockedDoor && kateHuman.animationLoopCounter == 119)
			{
				kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                SubtitlesAndSpeech.startSpeech(64);
			}
			else if (saveGame.scene == 1 && sceneArea == 3 && doEverything == true)
			{
				// The fixed 0.8 here is the same last argument given to transition in the
				// frame-driven branch below.
				GameModelManager.models[CutSequences.shopDoorModel].rotate(0, 0.8f, 0);
			}
			else if (saveGame.scene == 1 && sceneArea == 3 && kateHuman.currentAnimation == kateAnimationOpenShopDoor)
			{
				if (kateHuman.animationLoopCounter == 50 && skipSequence == 0)
				{
					Audio.playSoundEffect(CutSequences.doorOpenSoundEffect, 0.4f, -0.15f);
				}

				// The swing covers frames 50 to 159, starting on the same frame as the door sound.
				if (kateHuman.animationLoopCounter >= 50 && kateHuman.animationLoopCounter < 160)
				{
					GameModelManager.models[CutSequences.shopDoorModel].rotate(0, UsefulStuff.transition(50, 160, kateHuman.animationLoopCounter, false, true, 0.8f), 0);
				}

				if (kateHuman.animationLoopCounter == 170)
				{
					kateHuman.startAnimation(kateAnimationLookInHouseShort, false, false);
                    SubtitlesAndSpeech.startSpeech(20);
				}
			}
			else if (saveGame.scene == 2 && sceneArea == 2 && saveGame.inventory[1] && kateHuman.currentAnimation == kateAnimationPickUpKey)
			{
				// The inner else-if means the axe child model appears on frame 70 and the
				// picked-up animation with speech 27 starts on frame 158, never both in one call.
				if (kateHuman.animationLoopCounter == 70)
				{
					kateHuman.activateChildModel(kateChildModelAxe);
				}
				else if (kateHuman.animationLoopCounter == 158)
				{
					kateHuman.startAnimation(kateAnimationPickedUpAxe, false, false);
					SubtitlesAndSpeech.startSpeech(27);
				}
			}
			else if (saveGame.scene == 2 && sceneArea == 5)
			{
				if (doEverything == true)
				{
					// Performs the same door rotation, flag 8, item 13 pickup and cut sequence 2
					// as the frame-170 path below, but unlike that path it does not depend on
					// skipSequence.
					GameModelManager.models[CutSequences.shopDoorModel].rotate(0, 0.8f, 0);
					saveGame.flags[8] = true;
					pickUp(13);
					CutSequences.playCutSequence(2, false);
				}
				else
				{
					if (kateHuman.animationLoopCounter == 50 && skipSequence == 0)
					{
						Audio.playSoundEffect(CutSequences.doorOpenSoundEffect, 0.4f, -0.15f);
					}

					if (kateHuman.animationLoopCounter >= 50 && kateHuman.animationLoopCounter < 160)
					{
						GameModelManager.models[CutSequences.shopDoorModel].rotate(0, UsefulStuff.transition(50, 160, kateHuman.animationLoopCounter, false, true, 0.8f), 0);
					}

					if (kateHuman.animationLoopCounter >= 110 && kateHuman.animationLoopCounter <= 170)
					{
						// Fades summerSoundEffectInstance over frames 110 to 170 inclusive, which
						// overlaps the last 50 frames of the door swing.
						summerSoundEffectInstance.Volume = 1f - UsefulStuff.transition(110, 170, kateHuman.animationLoopCounter, false, false, 0.9f);
					}

					// Requires skipSequence == 0 as well as frame 170, so while skipSequence is
					// nonzero this path never sets flag 8 or starts cut sequence 2.
					if (kateHuman.animationLoopCounter == 170 && skipSequence == 0)
					{
						saveGame.flags[8] = true;
						pickUp(13);
						CutSequences.playCutSequence(2, false);
					}
				}
			}
			else if (saveGame.scene == 1 && sceneArea == 7)
			{
				if (doEverything == true)
				{
					// The doEverything value is its own fixed constant; the frame path below
					// instead subtracts 0.10472 from the transition result.
					GameModelManager.models[CutSequences.doorModel1].rotate(0, 0.84528f, 0);
				}
				else
				{
					if (kateHuman.animationLoopCounter == 50 && skipSequence == 0)
					{
						Audio.playSoundEffect(CutSequences.doorOpenSoundEffect, 0.4f, -0.15f);
					}

					// The door swings on frames 50 to 119, a shorter window than the shop door's.
					if (kateHuman.animationLoopCounter >= 50 && kateHuman.animationLoopCounter < 120)
					{
						GameModelManager.models[CutSequences.doorModel1].rotate(0, UsefulStuff.transition(50, 120, kateHuman.animationLoopCounter, false, true, 0.95f) - 0.10472f, 0);
					}
				}
			}
			else if (saveGame.scene == 3 && sceneArea == 4 && skipSequence == 0 && kateHuman.animationLoopCounter == 97)
			{
				// There is no currentAnimation check: any animation reaching frame 97 in scene 3
				// area 4 plays the chop sound when skipSequence is 0.
				Audio.playSoundEffect(woodChopSoundEffect);
			}
			else if (saveGame.scene == 3 && sceneArea == 7)
			{
				// Lighting the fire hides the match, sets flag 14, drops item 14, starts the
				// looping fire instance and turns on a point light. doSceneSpecificStuff uses flag
				// 14 afterwards to emit fireplace particles and cast shadows.
				if (kateHuman.animationLoopCounter == 90 || doEverything == true)
				{
					GameModelManager.deactivateModel(singleMatchModel);
					saveGame.flags[14] = true;
					drop(14);
					Audio.playSoundEffectInstance(CutSequences.fireSoundEffectInstance, 1.0f);
					GameModelManager.turnPointLightOn(new Vector3(0.008f, 0.106f, 0.013f), 0.8f, new Vector3(0.4f, 0.15f, 0), 0.005f, 0.06f, 0.03f, 0);
					// Only the one-shot start sound depends on the frame path and skipSequence;
					// the looping fire sound plays on both paths.
					if (doEverything == false && skipSequence == 0)
					{
						Audio.playSoundEffect(fireStartSoundEffect);
					}
				}
				else
				{
					if (kateHuman.animationLoopCounter < 90)
					{
						// Before frame 90 a fire particle is emitted on every call at a small
						// offset from the match's current world position.
						ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, GameModelManager.models[singleMatchModel].world.Translation + new Vector3(0.0025f, 0.009f, 0), 0.001f, 0.001f, 0.001f, 0.03f);
						if (kateHuman.animationLoopCounter >= 20)
						{
							// From frame 20 the match is moved on each call. X and Z call
							// transition with reversed bounds (90 to 20). Y uses two segments
							// split at frame 50, and the second segment's base of 0.1882925 equals
							// the first segment's base of 0.1682925 plus its 0.02 argument.
							GameModelManager.models[singleMatchModel].position(UsefulStuff.transition(90, 20, kateHuman.animationLoopCounter, false, false, -0.1094992f), kateHuman.animationLoopCounter < 50 ? UsefulStuff.transition(20, 50, kateHuman.animationLoopCounter, false, true, 0.02f) + 0.1682925f : UsefulStuff.transition(50, 90, kateHuman.animationLoopCounter, true, false, -0.1f) + 0.1882925f, UsefulStuff.transition(90, 20, kateHuman.animationLoopCounter, false, false, -0.004899983f));
						}
					}
				}
			}
			else if (saveGame.scene == 5 && sceneArea == 4 && doEverything == true)
			{
				// This is the end state for the door that the branch below swings from frame 40 up
				// to frame 144.
				GameModelManager.models[samVillageDoorModel2].rotate(0, -2.241593f, 0);
			}
			else if (saveGame.scene == 5 && sceneArea == 4 && kateHuman.currentAnimation == kateAnimationOpenShopDoor)
			{
				if (kateHuman.animationLoopCounter == 45 && skipSequence == 0)
				{
					Audio.playSoundEffect(CutSequences.doorOpenSoundEffect, 0.65f, 0.25f);
				}

				if (kateHuman.animationLoopCounter >= 40 && kateHuman.animationLoopCounter < 145)
				{
					// The base offset here is -π, where the scene 0 door uses -π/2.
					GameModelManager.models[samVillageDoorModel2].rotate(0, UsefulStuff.transition(40, 145, kateHuman.animationLoopCounter, false, true, 0.9f) - (float)Math.PI, 0);
				}

				if (kateHuman.animationLoopCounter == 150)
				{
					kateHuman.startAnimation(kateAnimationLookInHouseVeryShort, false, false);
                    SubtitlesAndSpeech.startSpeech(92);
				}
			}
			else if ((saveGame.scene == 4 && (sceneArea == 1 || sceneArea == 2 || sceneArea == 11) && kateHuman.currentAnimation == kateAnimationPickUpKey && kateHuman.animationLoopCounter == 80))
			{
				// In scene 4 areas 1, 2 and 11, the pick-up animation is frozen at frame 80.
				kateHuman.pauseAnimation();
			}
			else if (saveGame.scene == 4 && sceneArea == 9 && kateHuman.animationLoopCounter >= 230)
			{
				// Each positionTransition receives a start and an end x, y, z over frames 230 to
				// 420. There is no upper frame bound on this branch, so it keeps calling setView
				// for every later frame.
				Game1.cameras[0].setView(UsefulStuff.positionTransition(230, 420, kateHuman.animationLoopCounter, true, true, 1.2448f, 0.393f, -0.512f, 0.9423f, 0.4256f, -0.3398f), UsefulStuff.positionTransition(230, 420, kateHuman.animationLoopCounter, true, true, 0.5618f, 0.1047f, -0.2072f, 0.5243f, 0.277f, -0.2172f));
			}
			else if (saveGame.scene == 5 && sceneArea == 14 && (kateHuman.animationLoopCounter == 130 || doEverything == true))
			{
				// Frame 130 or doEverything sets flag 21, drops item 4, fixes the camera, resets
				// Sam and resumes his animation. The transition-out method repeats the drop, flag
				// and reset for scene 5 area 14.
				saveGame.flags[21] = true;
				drop(4);
				Game1.cameras[0].setView(new Vector3(-1.1525f, 0.09f, 0.2188f), new Vector3(-1.2477f, 0.0847f, 0.1878f));
				resetSamInHisOwnVillage();
				samHuman.unpauseAnimation();
			}
			else if (saveGame.scene == 5 && sceneArea == 14 && samHuman.animationLoopCounter == 60)
			{
                // Keyed on the counter of samHuman rather than kateHuman. Being in the else-if
                // chain, it is skipped on any call where the frame-130 branch above matched.
                SubtitlesAndSpeech.startSpeech(96);
			}
			
			// The blocks from here on are independent of the chain above and can run on the same
			// call.
			if (saveGame.scene == 5 && sceneArea == 14 && kateHuman.animationLoopCounter >= 130)
			{
				kateHuman.skipChecksForNextDrawCall = true;
			}
			
			if (saveGame.scene == 5 && sceneArea == 15)
			{
				kateHuman.skipChecksForNextDrawCall = true;
			}
			
			// The sound plays on every 60th frame strictly between 0 and 300, that is frames 60,
			// 120, 180 and 240, and never under doEverything.
			if (saveGame.scene == 4 && sceneArea == 10 && kateHuman.animationLoopCounter > 0 && kateHuman.animationLoopCounter < 300 && kateHuman.animationLoopCounter % 60 == 0 && doEverything == false)
			{
				Audio.playSoundEffect(saveSoundEffect);
			}
			
			if (saveGame.scene == 5 && sceneArea == 16 && kateHuman.animationLoopCounter == 60 && doEverything == false)
			{
                SubtitlesAndSpeech.startSpeech(64);
			}
			
			// Stops the summer sound, starts cut sequence 7 and saves. The fade in
			// doSceneSpecificStuff lowers the same sound's volume from frame 120 on, before this
			// stop at frame 179.
			if (saveGame.scene == 5 && sceneArea == 11 && saveGame.objectivesAvailable[12] && (kateHuman.animationLoopCounter == 179 || doEverything))
			{
				summerSoundEffectInstance.Stop();
				CutSequences.playCutSequence(7, false);
				saveGameStorage.save();
			}

            // Each of the remaining blocks starts one speech line or sound on a single frame. None
            // of them checks currentAnimation or doEverything.
            if (saveGame.scene == 6 && sceneArea == 1 && kateHuman.animationLoopCounter == 90)
            {
                SubtitlesAndSpeech.startSpeech(130);
            }

            if (saveGame.scene == 7 && sceneArea == 0 && kateHuman.animationLoopCounter == 90)
            {
                SubtitlesAndSpeech.startSpeech(140);
            }

            if (saveGame.scene == 8 && sceneArea == 1)
            {
                if (kateHuman.animationLoopCounter == 55)
                {
                    SubtitlesAndSpeech.startSpeech(142);
                }
                else if (kateHuman.animationLoopCounter == 125)
                {
                    SubtitlesAndSpeech.startSpeech(158);
                }
            }

            if (saveGame.scene == 10 && sceneArea == 4 && kateHuman.animationLoopCounter == 70)
            {
                Audio.playSoundEffect(CutSequences.doorCloseSoundEffect);
            }

            if (saveGame.scene == 10 && sceneArea == 6 && kateHuman.animationLoopCounter == 99)
            {
                SubtitlesAndSpeech.startSpeech(182);
            }

            if (saveGame.scene == 9 && sceneArea == 0 && kateHuman.animationLoopCounter == 320)
            {
                SubtitlesAndSpeech.startSpeech(161);
            }
		}

		/// <summary>
		/// First returns Kate to standing. It does so instantly when immediateCharacterReset is
		/// true or when the area's camera-move table for the current examined state is false, and
		/// otherwise over 20 frames. With immediateCharacterReset false the two conditions are
		/// exact complements, so exactly one of the two resets runs. It then steps her forward and
		/// applies the result of the current area through an if/else-if chain in which only the
		/// first match runs.
		/// </summary>
		private static void performActionHalfWayThroughTransitionOut(bool immediateCharacterReset)
		{
			if (immediateCharacterReset || (!examined && !sceneAreaTransitionCameraMoveBeforeExamination[saveGame.scene][sceneArea]) || (examined && !sceneAreaTransitionCameraMoveAfterExamination[saveGame.scene][sceneArea]))
			{
				kateHuman.resetHumanToStandingPosition(false);
				kateHuman.rotateRealTime(0, null, 0);
				// The height is read from collisionHeights for the current collisionTriangle, so
				// this must run before collisionTriangle is set to -1 below.
				kateHuman.positionRealTime(null, collisionHeights[saveGame.scene][collisionTriangle] + kateHeightOffGround, null);
			}
			else if ((!examined && sceneAreaTransitionCameraMoveBeforeExamination[saveGame.scene][sceneArea]) || (examined && sceneAreaTransitionCameraMoveAfterExamination[saveGame.scene][sceneArea]))
			{
				resetKateToStanding(20, true);
			}

			collisionTriangle = -1;
			running = false;
			// The yaw is captured before moveCharacterForward and reapplied after it, so she faces
			// afterwards where she faced before, and lastHumanAngle is kept equal to it.
			float nowFacingAngle = kateHuman.getYaw();
			moveCharacterForward(kateHuman, 1f, true);
			kateHuman.rotateRealTime(0f, nowFacingAngle, 0f);
			lastHumanAngle = nowFacingAngle;
			
			if (saveGame.scene == 2 && sceneArea == 1 && examined && saveGame.inventory[1])
			{
				// Removes the key child model shown at frame 70 during the animation, then adds
				// item 10.
				kateHuman.deactivateChildModel(kateChildModelKey, true);
				pickUp(10);
			}
			else if (saveGame.scene == 1 && sceneArea == 2 && saveGame.inventory[1])
			{
				kateHuman.deactivateChildModel(kateChildModelMatches, true);
				GameModelManager.deactivateModel(matchesModel);
				pickUp(14);
			}
			else if (saveGame.scene == 1 && sceneArea == 3)
			{
				saveGame.flags[7] = true;
			}
			else if (saveGame.scene == 2 && sceneArea == 2 && saveGame.inventory[1])
			{
				kateHuman.deactivateChildModel(kateChildModelAxe, true);
				pickUp(2);
			}
			else if (saveGame.scene == 1 && sceneArea == 5)
			{
				// Trades item 6 for item 1 and shows the bag child model, positioning child models
				// again after it is activated.
				drop(6);
				pickUp(1);
				kateHuman.activateChildModel(kateChildModelBag);
				kateHuman.positionChildModels();
			}
			else if (saveGame.scene == 0 && sceneArea == 0 && saveGame.inventory[1] && examined)
			{
				pickUp(3);
				GameModelManager.deactivateModel(braceletModel);
			}
			else if (saveGame.scene == 0 && sceneArea == 6 && !saveGame.inventory[17] && !saveGame.inventory[1] && !saveGame.inventory[6])
			{
				// Scene 0 area 6 has two outcomes. With items 1, 6 and 17 all absent, the coins
				// are taken. With item 1 held and item 17 absent, item 17 is taken. If item 6 is
				// held without item 1, neither branch matches.
				pickUp(6);
				GameModelManager.deactivateModel(coinsModel);
			}
			else if (saveGame.scene == 0 && sceneArea == 6 && !saveGame.inventory[17] && saveGame.inventory[1])
			{
				pickUp(17);
			}
			else if (saveGame.scene == 1 && sceneArea == 7)
			{
				drop(10);
				saveGame.flags[2] = true;
			}
			else if (saveGame.scene == 1 && sceneArea == 9)
			{
				pickUp(18);
				pickUp(9);
			}
            else if (saveGame.scene == 0 && sceneArea == 7)
            {
                saveGame.flags[10] = true;
            }
            else if (saveGame.scene == 3 && sceneArea == 2)
            {
                saveGame.flags[11] = true;
            }
            else if (saveGame.scene == 3 && sceneArea == 4)
			{
                kateHuman.deactivateChildModel(kateChildModelAxe, true);
                saveGame.flags[12] = true;
				GameModelManager.deactivateModel(logModel);
				GameModelManager.activateModel(choppedLogsModel);
                // Replaces the log with the chopped logs at a fixed position and rotation. Area 5
                // later picks them up as item 5, and the fireplace shadow in doSceneSpecificStuff
                // is cast from their position.
                GameModelManager.models[choppedLogsModel].position(-0.3f, 0.05f, 0.3f);
				GameModelManager.models[choppedLogsModel].rotate(0, -1.22f, 0);
			}
			else if (saveGame.scene == 3 && sceneArea == 5)
			{
				pickUp(5);
				GameModelManager.deactivateModel(choppedLogsModel);
			}
            else if (saveGame.scene == 4 && sceneArea == 0)
			{
				// Overrides the facing restored above with a fixed yaw of 0.576 and keeps
				// lastHumanAngle in step with it.
				kateHuman.rotateRealTime(0, 0.576f, 0);
				lastHumanAngle = 0.576f;
			}
			else if (saveGame.scene == 5 && sceneArea == 4)
			{
                saveGame.flags[18] = true;
			}
            else if (saveGame.scene == 5 && sceneArea == 5)
            {
                pickUp(12);
                GameModelManager.deactivateModel(lanternModel);
            }
            else if (saveGame.scene == 4 && sceneArea == 1 && examined)
            {
                pickUp(15);
                GameModelManager.deactivateModel(ropeModel);
            }
            else if (saveGame.scene == 4 && sceneArea == 2 && examined)
            {
                pickUp(4);
                GameModelManager.deactivateModel(brokenCompassModel);
            }
			else if (saveGame.scene == 4 && sceneArea >= 3 && sceneArea <= 7)
			{
				// Areas 3 to 7 map to fruit 0 to 4. For example, area 5 passes 2 to pickUp and
				// hides fruitModels[2].
				pickUp(8, sceneArea - 3);
				GameModelManager.deactivateModel(fruitModels[sceneArea - 3]);
			}
            else if (saveGame.scene == 5 && sceneArea >= 6 && sceneArea <= 10)
            {
                // Areas 6 to 10 pass sceneArea - 1 to pickUp, which is 5 to 9, but reuse
                // fruitModels 0 to 4. For example, area 8 gives pickUp(8, 7) and fruitModels[2].
                pickUp(8, sceneArea - 1);
                GameModelManager.deactivateModel(fruitModels[sceneArea - 6]);
            }
            else if (saveGame.scene == 5 && sceneArea == 12)
            {
                // Every fruit with status 1 moves to status 2; any other status is left unchanged.
                // Item 8 is then dropped.
                for (int i = 0; i < saveGame.fruitStatus.Length; i++)
                {
                    if (saveGame.fruitStatus[i] == 1)
                    {
                        saveGame.fruitStatus[i] = 2;
                    }
                }

                drop(8);
                resetSamInHisOwnVillage();
                kateHuman.activate();
                kateHuman.activateChildModel(kateChildModelBag);
                kateHuman.positionChildModels();
            }
            else if (saveGame.scene == 4 && sceneArea == 9)
            {
                saveGame.flags[20] = true;
            }
            else if (saveGame.scene == 5 && sceneArea == 14)
            {
                drop(4);
                saveGame.flags[21] = true;
                resetSamInHisOwnVillage();
            }
            else if (saveGame.scene == 4 && sceneArea == 11 && examined)
            {
                pickUp(16);
                GameModelManager.deactivateModel(screwdriverModel);
            }
			else if (saveGame.scene == 5 && sceneArea == 15)
			{
				pickUp(7);
				// Area 15 clears flag 21 again after item 7 is picked up, undoing what area 14
				// set.
				saveGame.flags[21] = false;
				resetSamInHisOwnVillage();
			}
            else if (saveGame.scene == 6 && sceneArea == 0)
            {
                saveGame.flags[flagMountainside1SaidFirstLine] = true;
            }
            else if (saveGame.scene == 8 && sceneArea == 1)
            {
                drop(12);
            }
            else if (saveGame.scene == 8 && sceneArea == 2)
            {
                saveGame.flags[flagMountainRoom1SaidInitialLine] = true;
            }
            else if (saveGame.scene == 9 && sceneArea == 0)
            {
                saveGame.flags[flagMountainRoom2SaidInitialLine] = true;
            }
            else if (saveGame.scene == 9 && sceneArea == 3)
            {
                drop(15);
            }
            else if (saveGame.scene == 10 && sceneArea == 3)
            {
                // Shows Kate with the bag again and puts Rose back into her dungeon pose. Her
                // animation is paused, her potion is removed, she is reset, the dungeon animation
                // is started, she is placed at X 0.09575 and frozen there, and she is then
                // deactivated. doSceneSpecificStuff then switches her active state by Kate's Z.
                kateHuman.activate();
                kateHuman.activateChildModel(kateChildModelBag);
                kateHuman.positionChildModels();
                CutSequences.roseHuman.pauseAnimation();
                CutSequences.roseHuman.deactivateChildModel(CutSequences.roseChildModelPotion, true);
                CutSequences.roseHuman.resetHumanToStandingPosition(true);
                CutSequences.roseHuman.startAnimation(CutSequences.roseAnimationInDungeon, true, false);
                CutSequences.roseHuman.positionRealTime(0.09575f, null, null);
                CutSequences.roseHuman.pauseAnimation();
                CutSequences.roseHuman.deactivate();
                drop(18);
            }
            else if (saveGame.scene == 10 && sceneArea == 4)
            {
                saveGame.flags[flagDungeonDoorUnlocked] = true;
            }
            else if (saveGame.scene == 10 && sceneArea == 6)
            {
                // Uses the same pose-restoring sequence as for Rose, without moving her.
                CutSequences.womanOnStoneHuman.pauseAnimation();
                CutSequences.womanOnStoneHuman.resetHumanToStandingPosition(true);
                CutSequences.womanOnStoneHuman.startAnimation(CutSequences.womanOnStoneAnimationInDungeon, true, false);
                CutSequences.womanOnStoneHuman.pauseAnimation();
                CutSequences.womanOnStoneHuman.deactivate();
            }
		}

		/// <summary>
		/// Must be called repeatedly, with characterMoveIntoPositionCounter counting the calls. The
		/// target and the final angle come from the before-examination or after-examination tables.
		/// movedCharacterIntoPosition is set true on arrival, or at once when the angle is the
		/// sentinel.
		/// </summary>
		private static void moveCharacterIntoPosition()
		{
			// If desired angle < -50, don't move into position
			Vector2 moveTarget = examined ? sceneAreaCharacterMoveAfterExamination[saveGame.scene][sceneArea] : sceneAreaCharacterMoveBeforeExamination[saveGame.scene][sceneArea];
			float characterRotationTarget = examined ? sceneAreaCharacterAngleAfterExamination[saveGame.scene][sceneArea] : sceneAreaCharacterAngleBeforeExamination[saveGame.scene][sceneArea];

			if (characterRotationTarget < -50)
			{
				movedCharacterIntoPosition = true;
				return;
			}

			// Reset animation if it is the start of the character moving into position (for example if the cut sequence just ended)
			if (characterMoveIntoPositionCounter == 0)
			{
				resetKateToStanding(10, true);

				// If Kate is already within 0.0125 of the target, she slides there over 10 frames,
				// turns to the final angle and is done. Otherwise she first turns by -atan2(dz,
				// dx) + π/2: a target straight along +X gives π/2, and a target straight along +Z
				// gives 0.
				if (Vector2.Distance(moveTarget, new Vector2(kateHuman.position.X, kateHuman.position.Z)) < 0.0125f)
				{
					kateHuman.addMeshPositionTransitionRealTime(moveTarget.X, null, moveTarget.Y, 10);
					kateHuman.addBoneRotationTransitionRealTime(3, null, characterRotationTarget, null, 10);
					movedCharacterIntoPosition = true;
				}
				else
				{
					// Rotate to face target
					kateHuman.addBoneRotationTransitionRealTime(3, null, (float)Math.Atan2(moveTarget.Y - kateHuman.position.Z, moveTarget.X - kateHuman.position.X) * -1f + MathHelper.PiOver2, null, 20);
					// Start walk animation
                    kateHuman.startAnimation(kateAnimationStartWalk, false, false);
				}
			}
			else if ((characterMoveIntoPositionCounter - 20) % 68 == 0)
			{
				// The walk cycle is restarted every 68 calls from call 20 on. For example, (88 -
				// 20) % 68 = 0, so calls 20, 88, 156 and so on start it; call 0 gives -20 and is
				// handled by the branch above.
				kateHuman.startAnimation(kateAnimationWalk, false, false); 
			}

			// From call 20 she moves 0.0015 per call. Overshoot is detected when the distance to
			// the target grows from one call to the next, and she is then snapped onto the target,
			// settled and turned to the final angle.
			if (characterMoveIntoPositionCounter >= 20)
			{
				// Account for exact walking pace
				float previousDistance = Vector2.Distance(moveTarget, new Vector2(kateHuman.position.X, kateHuman.position.Z));
				kateHuman.moveRealTime(0, 0, 0.0015f);
				float newDistance = Vector2.Distance(moveTarget, new Vector2(kateHuman.position.X, kateHuman.position.Z));

				// If moving past destination, move to it drectly
				if (newDistance > previousDistance)
				{
					kateHuman.positionRealTime(moveTarget.X, null, moveTarget.Y);
					resetKateToStanding(15, true);
					kateHuman.addBoneRotationTransitionRealTime(3, null, characterRotationTarget, null, 20);
					movedCharacterIntoPosition = true;
				}

				// Play character footstep sound
				if ((characterMoveIntoPositionCounter - 20) % 68 == 20 || (characterMoveIntoPositionCounter - 20) % 68 == 54)
				{
					// Footsteps fall at offsets 20 and 54 within each 68-call cycle, for example
					// on calls 40 and 74, then 108 and 142. They and setCameraPosition still run
					// on the call that finishes the move.
					playStepSoundEffect();
				}

				setCameraPosition();
			}
		}

		/// <summary>
		/// Runs every frame. All of its checks are independent ifs, apart from one early return.
		/// Each auto-examination sets an area and presses the action button only while
		/// cameraZoomToCounter is -1 and its gating flag is clear. The transition-out method sets
		/// many of those flags, for example flag 10 for scene 0 area 7, which stops the repeat.
		/// </summary>
		private static void doSceneSpecificStuff()
		{
			// Smoke above Shirum's shop
			if (saveGame.scene == 0 && Game1.globalAnimationLoopCounter % 10 == 0)
			{
				// Emits smoke on every 10th global animation frame.
				ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.383f, 0.1f, -0.355f), 0.001f, 0, 0.001f);
			}

            // Automatic examination on scene 0 
            if (saveGame.scene == 0 && !saveGame.flags[10] && cameraZoomToCounter == -1)
            {
                // This keeps firing whenever no zoom is running, until the examination of area 7
                // sets flag 10.
                setSceneArea(7);
                performActionAButtonPressed();
            }

			// Automatic examination on scene 3
			if (saveGame.scene == 3 && !saveGame.flags[11] && cameraZoomToCounter == -1)
			{
				setSceneArea(2);
				performActionAButtonPressed();
			}

			// Sparks coming from fireplace
			if (saveGame.scene == 3 && saveGame.flags[14] && Game1.globalAnimationLoopCounter % 5 == 0)
			{
				// Once flag 14 is set by lighting the fire, smoke and fire particles are emitted
				// every 5th frame.
				ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.028f, 0.206f, 0.013f), 0.001f, 0, 0.001f);
				ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.028f, 0.106f, 0.013f), 0.010f, 0.005f, 0.010f);
			}

			// Stops a few frames of the wrong thing being drawn when first entering the Samarkand village scene
			if (saveGame.scene == 5)
			{
				// Reset Sam after we're done moving him around and can't see him
				if (((sceneArea != 12 && sceneArea != 14 && sceneArea != 15) || (cameraZoomToCounter < 20 || cameraZoomToCounter > 60)))
				{
					// Sam is flagged unless the area is 12, 14 or 15 and the zoom counter is
					// between 20 and 60 inclusive.
					samHuman.skipChecksForNextDrawCall = true;
				}
			}

			// Cut sequence if entering shop early on Samarkand scene
			if (saveGame.scene == 5 && kateHuman.position.X < -0.7 && kateHuman.position.Z > -0.3)
			{
				// The first time Kate enters the region, flag 15 is set and cut sequence 5 plays,
				// and the return skips every later check for this frame. The next time, flag 16
				// triggers a one-off examination of area 0.
				if (!saveGame.flags[15])
				{
					saveGame.flags[15] = true;
					resetKateToStanding(15, true);
					CutSequences.playCutSequence(5, false);
					return;
				}
				// Automatic examination if now standing in front of shop
				else if (!saveGame.flags[16])
				{
					saveGame.flags[16] = true;
					setSceneArea(0);
					performActionAButtonPressed();
				}
			}

			// Auto examination outside Flailstone
			if (saveGame.scene == 4 && kateHuman.position.X > 0.3 && kateHuman.position.Z < -0.8 && cameraZoomToCounter == -1)
			{
				// No flag gates this check, so it fires on any frame Kate is inside the region
				// while no zoom is running.
				setSceneArea(0);
				performActionAButtonPressed();
			}
			
			// Auto examination outside brothel
			if (saveGame.scene == 4 && !saveGame.flags[20] && cameraZoomToCounter == -1)
			{
				setSceneArea(9);
				performActionAButtonPressed();
			}

			// Dialogue triggered when arriving at the top of Mountainside 1
			if (saveGame.scene == 6 && !saveGame.flags[flagMountainside1SaidFirstLine] && cameraZoomToCounter == -1)
			{
				setSceneArea(0);
				performActionAButtonPressed();
			}

			// Dialogue triggered upon approaching the servant at the top of Mountainside 1
			if (saveGame.scene == 6 && !saveGame.flags[flagMountainside1MetServant] && cameraZoomToCounter == -1 && kateHuman.position.Z > 0.38f)
			{
				setSceneArea(2);
				performActionAButtonPressed();
			}

			// Mountainside flames
			if (saveGame.scene == 6)
			{
				mountainsideFlamesFromPlinths(saveGame.scene);
			}

			// Fade Summer out at the end of the Golden Orchard cut sequence
			if (saveGame.scene == 5 && sceneArea == 11 && saveGame.objectivesAvailable[12] && kateHuman.currentAnimation == kateAnimationReady && kateHuman.animationLoopCounter > 120)
			{
				// Passes reversed bounds (180 to 120) for frames after 120, ahead of the stop on
				// frame 179 in performActionDuringAnimation.
				summerSoundEffectInstance.Volume = UsefulStuff.transition(180, 120, kateHuman.animationLoopCounter, false, false, 1f);
			}
			
			// Mountain room 1 initial dialogue
			if (saveGame.scene == 8 && !saveGame.flags[flagMountainRoom1SaidInitialLine] && cameraZoomToCounter == -1)
			{
				setSceneArea(2);
				performActionAButtonPressed();
			}

			// Mountain room 2 initial dialogue
			if (saveGame.scene == 9 && !saveGame.flags[flagMountainRoom2SaidInitialLine] && cameraZoomToCounter == -1)
			{
				setSceneArea(0);
				performActionAButtonPressed();
			}

			// Dialogue triggered in mountain room 2 when approaching the Rose potion
			if (saveGame.scene == 9 && saveGame.inventory[15] && cameraZoomToCounter == -1 && kateHuman.position.Z > 0.18f)
			{
				// Gated only by inventory[15], the camera state and Kate's Z position, not by any
				// flag.
				setSceneArea(1);
				performActionAButtonPressed();
			}

			// Mountain room 2 solved
			if (saveGame.scene == 9 && saveGame.flags[flagMountainRoom2PuzzleSolved] && puzzleCounter == 0)
			{
				// Starts cut sequence 11 and saves while the puzzle flag is set and puzzleCounter
				// is 0.
				CutSequences.playCutSequence(11, false);
				saveGameStorage.save();
			}
			
			// Save Rose and WomanOnStone if out of view
			if (saveGame.scene == 10)
			{
				// Reset Rose after we're done moving her around and can't see her
				if (sceneArea != 3 || cameraZoomToCounter < 20 || cameraZoomToCounter > 60)
				{
					// Uses the same zoom-window rule as for Sam, applied to Rose in area 3 and to
					// the woman on the stone in area 6.
					CutSequences.roseHuman.skipChecksForNextDrawCall = true;
				}
				if (sceneArea != 6 || cameraZoomToCounter < 20 || cameraZoomToCounter > 60)
				{
					CutSequences.womanOnStoneHuman.skipChecksForNextDrawCall = true;
				}

                // Rose is kept active only while Kate's Z is below 0.11, and the woman only while
                // it is above 0.11. At exactly 0.11 neither one changes state.
                if (CutSequences.roseHuman.active)
                {
                    if (kateHuman.position.Z > 0.11)
                    {
                        CutSequences.roseHuman.deactivate();
                    }
                }
                else if (kateHuman.position.Z < 0.11)
                {
                    // Reactivating Rose also attaches her cut child model. It clears the skip flag
                    // that may have been set just above in this same call, so she is drawn
                    // normally.
                    CutSequences.roseHuman.activate();
                    CutSequences.roseHuman.activateChildModel(CutSequences.roseChildModelCut);
                    CutSequences.roseHuman.positionChildModels();
                    CutSequences.roseHuman.skipChecksForNextDrawCall = false;
                }

                if (CutSequences.womanOnStoneHuman.active)
                {
                    if (kateHuman.position.Z < 0.11)
                    {
                        CutSequences.womanOnStoneHuman.deactivate();
                    }
                }
                else if (kateHuman.position.Z > 0.11)
                {
                    CutSequences.womanOnStoneHuman.activate();
                    CutSequences.womanOnStoneHuman.skipChecksForNextDrawCall = false;
                }
			}

			// Shader blocks light on Scene 3
			if (saveGame.scene == 3 && saveGame.flags[14])
			{
				// Shadows are cast from a point 0.15 above the chopped logs toward Kate, and
				// Kate's own shadow rendering is turned off for the next draw.
				GameModelManager.turnShadowsOn(GameModelManager.models[choppedLogsModel].world.Translation + new Vector3(0, 0.15f, 0), kateHuman.position, Camera.ProjectionMode.Normal);
				kateHuman.disableRenderingShadowsForNextDrawCall = true;
			}

			// Broken Sam reporting that his village has been attacked
			if (saveGame.scene == 6 || saveGame.scene == 7)
			{
				// In scenes 6 and 7 Sam is flagged on every frame.
				samHuman.skipChecksForNextDrawCall = true;
			}
		}

	}
}
