using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using BlackstonePartI;

namespace BlackstonePartI
{
    public partial class CutSequences : DrawableGameComponent
    {
        /// <summary>
        /// Runs once per game update and does all of its work on the shared fields. Inside, the
        /// order matters: the subtitle timer ticks first, then the counter is advanced or the
        /// sequence ended, then the particle purge, then the current script, and last the skip
        /// fade. The fade's jump of the counter to the sequence length is only acted on by the end
        /// block on the following call. base.Update is reached only when no early return fires.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // No script step runs while the game is loading or loading content, or when
            // cutSequencePlaying reports nothing to play. Returning here also leaves the subtitle
            // timer, the frame counter and any skip fade frozen where they are until play resumes,
            // so none of them advances during a load.
            if (Game1.gameState == Game1.GameState.Loading || Game1.gameState == Game1.GameState.LoadingContent || !cutSequencePlaying())
                return;
            #region subtitles
            // subtitlesCounter doubles as an on/off switch: any negative value means no subtitle
            // is being timed and this block is skipped, while values from 0 upward count frames of
            // the message currently shown.
            if (subtitlesCounter >= 0)
            {
                // One frame is added per call, so a message is held for 240 calls before the queue
                // is examined.
                subtitlesCounter++;
                // The equality test fires once per message, because inside the block the counter
                // is either restarted at 0 or switched off with -1, and neither value reaches 240
                // again without counting up from scratch.
                if (subtitlesCounter == 240)
                {
                    // A queued message replaces the shown one only when it is non-empty and
                    // differs from it. A queued copy of the text already on screen counts as
                    // nothing queued, so the timer stops instead of showing the same text for
                    // another 240 frames.
                    if (queuedSubtitlesMessage != "" && queuedSubtitlesMessage != subtitlesMessage)
                    {
                        subtitlesMessage = queuedSubtitlesMessage;
                        // Restarting at 0 gives the new message its own full 240 frames. For
                        // example, a line queued while another is showing appears when the old
                        // counter reaches 240 and then stays until the restarted counter reaches
                        // 240 again.
                        subtitlesCounter = 0;
                    }
                    else
                        subtitlesCounter = -1;
                    // The queue is emptied in both branches, so a queued line is used at most
                    // once. While the timer sits at -1 this whole block no longer runs, so nothing
                    // queued during that time is picked up here.
                    queuedSubtitlesMessage = "";
                }
            }
            #endregion
            // The counter is incremented before the script below runs. A setup keyed to frame 1
            // therefore runs on the first call after a counter of 0, and the call that brings the
            // counter up to cutSequenceLengths[cutSequence] still runs its script; only the next
            // call, finding the counter no longer below the length, takes the end branch.
            if (animationLoopCounter < cutSequenceLengths[cutSequence])
                animationLoopCounter++;
            else
            {
                // A sequence replayed from the main menu ends without restoring any gameplay
                // scene. It clears the sequence and returns to the title screen at once, leaving
                // before the sound instances below are stopped and before the per-sequence end
                // actions are chosen.
                if (cutSequencePlayedFromMainMenu)
                {
                    // -1 is the value written to cutSequence whenever a sequence finishes.
                    // cutSequenceFade is zeroed with it so a later sequence does not begin with a
                    // fade already counting.
                    cutSequence = -1;
                    cutSequenceFade = 0;
                    TitleScreen.returnToTitleScreen(false, true);
                    return;
                }
                // Looping instances that the scripts start, namely fire, sparkling stone,
                // earthquake and the summer ambience held by InGameControl, are stopped so none of
                // them carries on into gameplay. Kate's animation is paused before any scene reset
                // or hand placement below moves her.
                fireSoundEffectInstance.Stop();
                sparklingStoneSoundEffectInstance.Stop();
                earthquakeSoundEffectInstance.Stop();
                InGameControl.summerSoundEffectInstance.Stop();
                InGameControl.kateHuman.pauseAnimation();
                // Stays true for every case except the one that chains into another sequence; that
                // case must keep cutSequence and the fade value instead of having them overwritten
                // below.
                bool resetCutSequenceNow = true;
                // Picks what to restore from the number of the sequence that just ended. Each case
                // either resets a scene by number, resets the whole game, returns to the title,
                // starts another sequence, or resets a scene and then places Kate by hand.
                // Sequence numbers and scene numbers do not match one to one.
                switch (cutSequence)
                {
                    // After sequence 0 the game returns to the title screen. The second argument
                    // is true exactly when the sequence was skipped: a skip leaves cutSequenceFade
                    // at 60 when this branch runs on the call after the counter jump, while a
                    // natural end leaves it at 0.
                    case 0: TitleScreen.returnToTitleScreen(true, cutSequenceFade == 60); break;
                    // Sequence 1 leads into scene 3 while sequence 2 leads into scene 2, so the
                    // scene number cannot be worked out from the sequence number.
                    case 1: InGameControl.resetScene(3); break;
                    // Sequence 2 resets scene 2 and then sets Kate's position and yaw directly.
                    // The placement calls come after resetScene, so they take effect over whatever
                    // position and rotation that reset leaves her in.
                    case 2: InGameControl.resetScene(2);
                        InGameControl.kateHuman.positionRealTime(-0.4672f, 0.08701129f, -1.217342f);
                        InGameControl.kateHuman.rotateRealTime(0f, (float)Math.PI / 2, 0f);
                        // lastHumanAngle is given the same yaw, pi/2, that was just passed to
                        // rotateRealTime. Every case that places Kate by hand writes the two
                        // together in this way.
                        InGameControl.lastHumanAngle = (float)Math.PI / 2;
                        // moveCharacterForward is called with a distance argument of 0, followed
                        // by setCameraPosition. The same pair closes every hand-placed case,
                        // always after Kate's position and yaw are final, so the camera is placed
                        // against her new spot.
                        InGameControl.moveCharacterForward(InGameControl.kateHuman, 0f, false);
                        InGameControl.setCameraPosition();
                        break;
                    // Sequence 3 is the only one whose end resets the whole game, passing true,
                    // rather than a single scene.
                    case 3: InGameControl.resetGame(true); break;
                    case 4: InGameControl.resetScene(4); break;
                    // Case 5 has no body and falls through into case 6, so both sequences end in
                    // scene 5 with Kate at the same point and yaw -1.54. That point and yaw are
                    // also where sequences 5 and 6 put her during their scripts.
                    case 5:
                    case 6: InGameControl.resetScene(5);
                        InGameControl.kateHuman.positionRealTime(-1.1068f, 0.0929f, 0.1963f);
                        InGameControl.kateHuman.rotateRealTime(0f, -1.54f, 0f);
                        InGameControl.lastHumanAngle = -1.54f;
                        // Unlike case 2, this exit resets Kate to her standing pose before the
                        // zero-distance move, as cases 8 and 14 also do.
                        InGameControl.kateHuman.resetHumanToStandingPosition(false);
                        InGameControl.moveCharacterForward(InGameControl.kateHuman, 0f, false);
                        InGameControl.setCameraPosition();
                        break;
                    case 7: InGameControl.resetScene(6); break;
                    // Sequences 7 and 8 both end in scene 6, but only sequence 8 moves Kate
                    // afterwards, to a point facing yaw pi.
                    case 8: InGameControl.resetScene(6);
                        InGameControl.kateHuman.positionRealTime(0.277f, 0.0829f, 0.3336f);
                        InGameControl.kateHuman.rotateRealTime(0f, (float)Math.PI, 0f);
                        InGameControl.lastHumanAngle = (float)Math.PI;
                        InGameControl.kateHuman.resetHumanToStandingPosition(false);
                        InGameControl.moveCharacterForward(InGameControl.kateHuman, 0f, false);
                        InGameControl.setCameraPosition();
                        break;
                    case 9: InGameControl.resetScene(7); break;
                    // Sequence 10 names no scene: it goes to the scene after the one stored in the
                    // save game. The sum is cast to byte for resetScene, so in the default
                    // unchecked context a stored 255 would become 0.
                    case 10: InGameControl.resetScene((byte)(InGameControl.saveGame.scene + 1)); break;
                    case 11: InGameControl.resetScene(10); break;
                    // Sequence 12 chains into sequence 13 instead of ending. playCutSequence(13,
                    // false) is called and resetCutSequenceNow cleared, so the reset below is
                    // skipped and this same call carries on to the particle check and the script
                    // with whatever state playCutSequence has set.
                    case 12: playCutSequence(13, false); resetCutSequenceNow = false; break;
                    // Sequence 13, reached only through the chain from 12, returns to the title
                    // screen with fixed arguments instead of the fade-dependent one used after
                    // sequence 0.
                    case 13: TitleScreen.returnToTitleScreen(false, true); break;
                    // Sequence 14 ends in scene 10, the scene sequence 11 also leads to, but in
                    // addition puts Kate at a fixed point with yaw 0 and a standing pose.
                    case 14: InGameControl.resetScene(10);
                        InGameControl.kateHuman.positionRealTime(0.0565f, -0.1017f, 0.281f);
                        InGameControl.kateHuman.rotateRealTime(0f, 0f, 0f);
                        InGameControl.lastHumanAngle = 0f;
                        InGameControl.kateHuman.resetHumanToStandingPosition(false);
                        InGameControl.moveCharacterForward(InGameControl.kateHuman, 0f, false);
                        InGameControl.setCameraPosition();
                        break;
                }
                // For every case but 12 the sequence is cleared and the call returns, so on the
                // call that ends a sequence nothing below runs: no particle purge, no script and
                // no fade step.
                if (resetCutSequenceNow)
                {
                    cutSequence = -1;
                    cutSequenceFade = 0;
                    return;
                }
            }
            // deactivateParticlesFrame holds one frame per sequence on which every particle is
            // removed and a garbage collection forced. The equality test fires once, and only if
            // the counter passes through that exact value; a skip that jumps the counter past it
            // also passes over the purge.
            if (animationLoopCounter == deactivateParticlesFrame[cutSequence])
            {
                ParticleEngine3D.deactivateAllParticles();
                GC.Collect();
            }
            #region cut sequences
            // Sequence 0 is the longest script. One-off events are keyed to exact frames with ==,
            // while camera moves, fades and particle emission are keyed to ranges. Within one call
            // the blocks run from top to bottom, so a setup block and a range starting on the same
            // frame always run in the order written.
            if (cutSequence == 0)
            {
                #region lighting
                // First frame: every model and human is cleared and the opening village shot is
                // built. The fire loop is started at volume 1, but the fade-in further down runs
                // on the same call and overwrites that volume before the frame ends.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();

                    GameModelManager.activateModel(InGameControl.village3Model);
                    GameModelManager.activateModel(InGameControl.nightSkyModel);
                    GameModelManager.activateModel(shopDoorModel);
                    // Models are addressed by index in GameModelManager.models; each one is
                    // activated before it is positioned and rotated, the order used throughout the
                    // scripts.
                    GameModelManager.models[shopDoorModel].position(-0.6081393f, -0.0032989f, -1.133256f);
                    GameModelManager.models[shopDoorModel].rotate(0f, 0.6f, 0f);
                    Audio.playSoundEffectInstance(fireSoundEffectInstance, 1f);

                    // turnShadowsOn and turnPointLightOn receive the same first vector, and the
                    // smoke and fire emitters below share its x coordinate of 0.0525.
                    GameModelManager.turnShadowsOn(new Vector3(0.0525f, 0.1075f, -1.2875f), 0.0025f, new Vector3(-0.0375f, 0.065f, -1.2f), Camera.ProjectionMode.WideFieldOfView);

                    GameModelManager.turnPointLightOn(new Vector3(0.0525f, 0.1075f, -1.2875f), 0.8f, new Vector3(0.4f, 0.15f, 0f), 0.005f, 0.06f, 0.03f, 0f);
                    // diffuseLightingMultiplier is a global setting with no reset of its own here.
                    // Later setup frames write it again (0.7 at 900, 0.6 at 8000), so its value at
                    // any moment is the last one written.
                    GameModelManager.diffuseLightingMultiplier = 0.65f;
                }
                #endregion
                #region music
                // The same song is started three times, 600 frames apart, each time with the false
                // flag.
                if (animationLoopCounter == 400 || animationLoopCounter == 1000 || animationLoopCounter == 1600)
                    Audio.playSong(stringsOctave1, false);
                #endregion
                #region smoke fire fadein
                // Fades the fire loop in over the first 600 frames. From frame 601 the block stops
                // running, so the volume stays at the last value written until frame 3210 pauses
                // the loop.
                if (animationLoopCounter <= 600)
                    fireSoundEffectInstance.Volume = UsefulStuff.transition(0, 600, animationLoopCounter, false, false);
                #endregion
                #region first camera transition
                // Camera position and target are both driven by positionTransition over frames 0
                // to 800; the first three floats after the two flags are the start coordinates and
                // the next three the end. Both calls get the same 0-800 span, so position and
                // target share one timing.
                if (animationLoopCounter <= 800)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(0, 800, animationLoopCounter, true, true,
                         0.1475f, 0.1375f, -1.51f, -0.275f, 0.1425f, -1.23f), UsefulStuff.positionTransition(0, 800, animationLoopCounter, true, true,
                         -0.32f, 0f, -0.9375f, -0.65f, 0.125f, -1.186f));
                }
                #endregion
                #region smoke fire
                // Gated on Game1.globalAnimationLoopCounter, not on the sequence counter, so which
                // frames emit depends on the global counter's phase. Over the range one smoke and
                // one fire particle are added on every fifth global value, and emission ends at
                // frame 900 when the scene changes to the house.
                if (animationLoopCounter < 900 && Game1.globalAnimationLoopCounter % 5 == 0)
                {
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.0525f, 0.1775f, -1.273f), 0.001f, 0f, 0.001f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.0525f, 0.0775f, -1.273f), 0.0025f, 0f, 0.0025f);
                }
                #endregion
                #region icon bounce
                // Frame 900 switches from the outside village to the house interior: the village
                // model goes, the interior and Ebenezer come in, and the point light is moved to
                // the new scene with a diffuse multiplier of 0.7. Ebenezer's shadows are set with
                // setIntroInHouseShadows(false).
                if (animationLoopCounter == 900)
                {
                    GameModelManager.deactivateModel(InGameControl.village3Model);
                    GameModelManager.activateModel(insideHouseModel);
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.startAnimation(ebenezerAnimationIntro, true, false);
                    // Across the house scenes setIntroInHouseShadows is called with false on every
                    // cut to Ebenezer (900, 1850, 2215, 2665, 3130) and with true on every cut to
                    // Rose (1700, 2075, 2565, 3000).
                    setIntroInHouseShadows(false);
                    GameModelManager.turnPointLightOn(new Vector3(0.01f, 0.54f, 0.043f), 0.7f, new Vector3(0.4f, 0.35f, 0f), 0.0025f, 0.06f, 0.03f, 0f);
                    GameModelManager.diffuseLightingMultiplier = 0.7f;
                }
                // The range stops one frame short of 1550, so on frame 1550 itself the else-if
                // below places a fixed shot instead of the moving one.
                if (animationLoopCounter >= 900 && animationLoopCounter < 1550)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(900, 1550, animationLoopCounter, false, true,
                        0.01f, 0.54f, 0.143f, 0.01f, 0.4125f, 0.143f), new Vector3(0.007f, 0.317f, 0.403f));
                }
                else if (animationLoopCounter == 1550)
                {
                    Game1.cameras[0].setView(new Vector3(-0.08f, 0.403f, 0.316f), new Vector3(-0.002f, 0.3935f, 0.3423f));
                }
                // A second fire emitter, every fourth global frame, runs for the whole house
                // portion from 900 to 3699. It passes a trailing 0.14 argument that the village
                // emitter does not.
                if (animationLoopCounter >= 900 && animationLoopCounter < 3700 && Game1.globalAnimationLoopCounter % 4 == 0)
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.009f, 0.3935f, 0.3954f), 0.00125f, 0f, 0.00125f, 0.14f);
                #endregion
                #region ebenezer start walking and footsteps
                // Footsteps fall on multiples of 22 between 1000 and 1300, that is 1012, 1034 and
                // so on up to 1298, with volume from transition(980, 1300). They are left out once
                // a skip fade has reached 30, since cutSequenceFade must be below 30. The else-if
                // for the door sound at 1350 hangs on this test.
                if (animationLoopCounter >= 1000 && animationLoopCounter <= 1300 && animationLoopCounter % 22 == 0 && cutSequenceFade < 30)
                    InGameControl.playStepSoundEffect(UsefulStuff.transition(980, 1300, animationLoopCounter, false, false), false);
                else if (animationLoopCounter == 1350)
                    Audio.playSoundEffectInstance(doorOpenSoundEffectInstance, 1f);
                #endregion
                #region ebenezer and rose discuss page
                // Frame 1700 cuts to Rose. Only the camera target is set in this block; the camera
                // position comes from the range below, which starts on the same frame and runs
                // after it.
                if (animationLoopCounter == 1700)
                {
                    setIntroInHouseShadows(true);
                    Game1.cameras[0].setViewTarget(new Vector3(0.01f, 0.262f, -0.237f));
                    ebenezerHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationIntro, true, false);
                }
                // Only setViewPosition is called, so the target set at 1700 stays fixed while the
                // position moves in z from 0.3505 to 0.2235 over 150 frames. The else-if for 1850
                // and the scary sound at 1975 both hang on this range.
                if (animationLoopCounter >= 1700 && animationLoopCounter < 1850)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(1700, 1850, animationLoopCounter, false, true,
                        0f, 0.4125f, 0.3505f, 0f, 0.4125f, 0.2235f));
                }
                else if (animationLoopCounter == 1850)
                {
                    // Back to Ebenezer at 1850 with a new animation. No
                    // resetHumanToStandingPosition comes first here, so his pose is not reset
                    // before ebenezerAnimationIntro2 starts.
                    setIntroInHouseShadows(false);
                    roseHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.startAnimation(ebenezerAnimationIntro2, false, false);
                }
                else if (animationLoopCounter == 1975 && cutSequenceFade == 0)
                    Audio.playSoundEffect(ebenezerScarySoundEffect);
                // Two moves in a row, 1850-1974 and 1975-2024; the second starts at the first
                // one's end coordinates, so the camera does not jump between them. The scary sound
                // keyed to 1975 above plays only when cutSequenceFade is 0, so it cannot start
                // under a skip fade.
                if (animationLoopCounter >= 1850 && animationLoopCounter < 1975)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1850, 1975, animationLoopCounter, true, true,
                        -0.08f, 0.445f, 0.316f, 0.01f, 0.445f, 0.23f), UsefulStuff.positionTransition(1850, 1975, animationLoopCounter, true, true,
                        -0.002f, 0.342f, 0.3423f, 0.007f, 0.354f, 0.403f));
                }
                if (animationLoopCounter >= 1975 && animationLoopCounter < 2025)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1975, 2025, animationLoopCounter, true, true,
                        0.01f, 0.445f, 0.23f, 0.01f, 0.42f, 0.281f), UsefulStuff.positionTransition(1975, 2025, animationLoopCounter, true, true,
                        0.007f, 0.354f, 0.403f, 0.007f, 0.3625f, 0.403f));
                }
                #endregion
                #region rose refrains page and ebenezers second talk to rose
                // Frames 2075, 2215, 2565 and 2665 alternate between Rose and Ebenezer. Each cut
                // deactivates the other human, so only one of the two is drawn in these shots, and
                // each cut's speech line starts a few frames after it.
                if (animationLoopCounter == 2075)
                {
                    setIntroInHouseShadows(true);
                    Game1.cameras[0].setView(new Vector3(0f, 0.3932f, 0.1664f), new Vector3(0.01f, 0.367f, -0.237f));
                    ebenezerHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationIntro2, false, false);
                }
                else if (animationLoopCounter == 2125)
                    SubtitlesAndSpeech.startSpeech(3);
                // Ebenezer's pose is reset with false here before his third animation; the camera
                // is set as a fixed shot in the same block.
                if (animationLoopCounter == 2215)
                {
                    setIntroInHouseShadows(false);
                    roseHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(false);
                    ebenezerHuman.startAnimation(ebenezerAnimationIntro3, false, false);
                    Game1.cameras[0].setView(new Vector3(0.01f, 0.4075f, 0.26f), new Vector3(0.007f, 0.376f, 0.403f));
                }
                else if (animationLoopCounter == 2250)
                    SubtitlesAndSpeech.startSpeech(4);
                // Rose's third shot sets only the target. Her camera position comes from the range
                // below, which starts on the same frame and pulls back in z from 0.22 to 0.1725
                // over 100 frames.
                if (animationLoopCounter == 2565)
                {
                    setIntroInHouseShadows(true);
                    ebenezerHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.resetHumanToStandingPosition(false);
                    roseHuman.startAnimation(roseAnimationIntro3, false, false);
                    Game1.cameras[0].setViewTarget(new Vector3(0.01f, 0.367f, -0.237f));
                }
                else if (animationLoopCounter == 2570)
                    SubtitlesAndSpeech.startSpeech(5);
                if (animationLoopCounter >= 2565 && animationLoopCounter < 2665)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(2565, 2665, animationLoopCounter, true, true,
                        0f, 0.3932f, 0.22f, 0f, 0.3932f, 0.1725f));
                }
                #endregion
                #region ebenezer shows rose stone and earthquake
                // Ebenezer is given the stone child model here. It is activated again at each
                // later shot that shows the stone with him (3130 and 5425), each time after he has
                // been reactivated.
                if (animationLoopCounter == 2665)
                {
                    setIntroInHouseShadows(false);
                    roseHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    ebenezerHuman.resetHumanToStandingPosition(false);
                    ebenezerHuman.startAnimation(ebenezerAnimationIntro4, false, false);
                    Game1.cameras[0].setView(new Vector3(0.01f, 0.4075f, 0.2645f), new Vector3(0.007f, 0.376f, 0.403f));
                }
                else if (animationLoopCounter == 2680)
                    SubtitlesAndSpeech.startSpeech(6);
                else if (animationLoopCounter == 2915)
                {
                    // Ebenezer's animation is frozen at 2915 and stays paused through Rose's shot
                    // from 3000; it is only resumed at 3130 with unpauseAnimation, so his pose
                    // carries on from where it stopped.
                    ebenezerHuman.pauseAnimation();
                }
                // This range includes frame 2865 because it uses <=, unlike most ranges in this
                // script, which leave out their end frame.
                if (animationLoopCounter >= 2785 && animationLoopCounter <= 2865)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(2785, 2865, animationLoopCounter, true, true,
                        0.01f, 0.4075f, 0.2645f, -0.045f, 0.385f, 0.252f), UsefulStuff.positionTransition(2785, 2865, animationLoopCounter, true, true,
                        0.007f, 0.376f, 0.403f, 0.072f, 0.1385f, 0.5855f));
                }
                // animateStone is called on every frame of the range, not once. It overlaps the
                // camera move above and stops after 3299, the frame before the music changes.
                if (animationLoopCounter >= 2785 && animationLoopCounter < 3300)
                    animateStone();
                #endregion
                #region discussion about old japanese page
                // Two views are set in this block; the one after Rose's animation starts is the
                // last write on this frame. From 3015 the range below moves the position on from
                // that view's z of 0.2571.
                if (animationLoopCounter == 3000)
                {
                    setIntroInHouseShadows(true);
                    Game1.cameras[0].setView(new Vector3(0f, 0.3932f, 0.1664f), new Vector3(0.01f, 0.367f, -0.237f));
                    ebenezerHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationIntro4, false, false);
                    Game1.cameras[0].setView(new Vector3(0f, 0.3932f, 0.2571f), new Vector3(0.01f, 0.367f, -0.237f));
                }
                else if (animationLoopCounter == 3025)
                    SubtitlesAndSpeech.startSpeech(7);
                // The range starts 15 frames after the cut, so the camera holds still from 3000 to
                // 3014 and then moves back in z to 0.2875.
                if (animationLoopCounter >= 3015 && animationLoopCounter < 3130)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(3015, 3130, animationLoopCounter, true, false,
                        0f, 0.3932f, 0.2571f, 0f, 0.3932f, 0.2875f));
                }
                #endregion
                #region stone lights up and rose lowered
                // Ebenezer's animation, paused since 2915, resumes here while Rose's is paused and
                // she is hidden. Rose is unpaused at 3190, so her animation also carries on from
                // where it stopped.
                if (animationLoopCounter == 3130)
                {
                    setIntroInHouseShadows(false);
                    ebenezerHuman.activate();
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    ebenezerHuman.unpauseAnimation();
                    roseHuman.deactivate();
                    roseHuman.pauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0f, 0.4107f, 0.2642f), new Vector3(0.06f, 0.3095f, 0.6255f));
                }
                // At 3190 Rose is shown again while Ebenezer stays active, so for this shot both
                // are drawn together. Only the target changes; the range below moves the position
                // from 3190 to 3235 inclusive.
                if (animationLoopCounter == 3190)
                {
                    roseHuman.activate();
                    roseHuman.unpauseAnimation();
                    Game1.cameras[0].setViewTarget(new Vector3(0.06f, 0.247f, 0.6405f));
                }
                else if (animationLoopCounter == 3210)
                {
                    // The stone-light sound starts and the fire loop is paused rather than
                    // stopped, so at 3700 it can be resumed with its volume first set to 0 and
                    // then ramped back up.
                    Audio.playSoundEffectInstance(stoneLightSoundEffectInstance, 1f);
                    fireSoundEffectInstance.Pause();
                }
                else if (animationLoopCounter == 3250)
                    SubtitlesAndSpeech.startSpeech(8);
                if (animationLoopCounter >= 3190 && animationLoopCounter <= 3235)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(3190, 3235, animationLoopCounter, true, false,
                        -0.04f, 0.4532f, 0.05474f, -0.0375f, 0.4232f, 0.1497f));
                }
                #endregion
                #region leave village to icon and music change
                if (animationLoopCounter == 3300)
                    Audio.playSong(intro1Song, false);
                // Frame 3700 builds a new outdoor scene from nothing: all models off, the village,
                // night sky, two doors and the stone tablet placed, all humans off, then the four
                // characters for the scene activated. Both riders run the same animation,
                // manOnStoneAnimationOnStone.
                if (animationLoopCounter == 3700)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(InGameControl.village2Model);
                    GameModelManager.activateModel(InGameControl.nightSkyModel);
                    GameModelManager.activateModel(shopDoorModel);
                    GameModelManager.models[shopDoorModel].position(-0.135427f, -0.0010017f, -1.059207f);
                    GameModelManager.activateModel(doorModel1);
                    GameModelManager.models[doorModel1].position(-0.7915952f, 0.2024506f, -0.4182198f);
                    GameModelManager.models[doorModel1].rotate(0f, -0.10472f, 0f);
                    GameModelManager.activateModel(stoneTabletModel);
                    GameModelManager.models[stoneTabletModel].position(0.075f, 0.058f, -0.4388f);
                    GameModelManager.models[stoneTabletModel].rotate(0f, MathHelper.PiOver2, 0f);
                    Human.deactivateAllHumans();
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.startAnimation(ebenezerAnimationIntro5, true, false);
                    nathanielHuman.activate();
                    nathanielHuman.resetHumanToStandingPosition(true);
                    nathanielHuman.startAnimation(nathanielAnimationWalkIntoVillage2, true, false);
                    manOnStoneHuman.activate();
                    manOnStoneHuman.startAnimation(manOnStoneAnimationOnStone, true, true);
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.startAnimation(manOnStoneAnimationOnStone, true, true);
                    // The village shadows are set with setIntroVillageShadows(true), the same
                    // value used when this scene comes back at 6800.
                    setIntroVillageShadows(true);

                    Game1.cameras[0].setView(new Vector3(0.3625f, 0.1575f, -0.385f), new Vector3(-0.32f, -0.0125f, -0.1075f));
                    // The fire loop paused at 3210 is resumed at volume 0; the range from 3700
                    // then ramps it toward 0.4 over 100 frames.
                    fireSoundEffectInstance.Volume = 0f;
                    fireSoundEffectInstance.Resume();
                }
                // Starts at 3701, one frame after the riders are activated, and ends before 5850,
                // the frame they are removed. The flag is written on every call of the range
                // rather than once.
                if (animationLoopCounter >= 3701 && animationLoopCounter < 5850)
                {
                    manOnStoneHuman.skipChecksForNextDrawCall = true;
                    womanOnStoneHuman.skipChecksForNextDrawCall = true;
                }
                // Only the target moves, in z from -0.1075 to -0.6075 over 350 frames, while the
                // camera position placed at 3700 stays.
                if (animationLoopCounter >= 3950 && animationLoopCounter < 4300)
                {
                    Game1.cameras[0].setViewTarget(UsefulStuff.positionTransition(3950, 4300, animationLoopCounter, true, true,
                        -0.32f, -0.0125f, -0.1075f, -0.32f, -0.0125f, -0.6075f));
                }
                // Two steps per 65-frame cycle, at offsets 20 and 54 from 3700: 3720, 3754, 3785,
                // 3819 and so on, the last being 4339. The volume comes from transition(3700,
                // 4300, ..., 0.3) with a scale of 0.3.
                if (animationLoopCounter >= 3700 && animationLoopCounter < 4368)
                {
                    if ((animationLoopCounter - 3700) % 65 == 20 || (animationLoopCounter - 3700) % 65 == 54)
                        InGameControl.playStepSoundEffect(UsefulStuff.transition(3700, 4300, animationLoopCounter, false, false, 0.3f), false);
                }
                // Fade-in of the resumed fire loop over 3700-3799 with a 0.4 scale; after that the
                // volume is left unchanged until the loop is paused again at 7660.
                if (animationLoopCounter >= 3700 && animationLoopCounter < 3800)
                    fireSoundEffectInstance.Volume = UsefulStuff.transition(3700, 3800, animationLoopCounter, false, false, 0.4f);
                // The bobbing runs from 3700 up to 7999, long after the riders leave at 5850. Only
                // y is passed by name in each positioning call.
                if (animationLoopCounter >= 3700 && animationLoopCounter < 8000)
                {
                    // Bobs the stone tablet from a height of 0.058 down to 0.01 and back every 660
                    // frames. The two riders follow with fixed offsets so they stay seated on it.
                    float tabletHeight = UsefulStuff.wave(330, animationLoopCounter, 0.01f, 0.058f);
                    GameModelManager.models[stoneTabletModel].position(y: tabletHeight);
                    manOnStoneHuman.positionRealTime(y: tabletHeight + 0.02374f);
                    womanOnStoneHuman.positionRealTime(y: tabletHeight + 0.025f);
                }
                #endregion
                #region page turn and disappear
                // At 4300 Nathaniel and both riders leave the shot. The riders' skipChecks flag is
                // still written every frame until 5849 even while they are inactive.
                if (animationLoopCounter == 4300)
                {
                    Game1.cameras[0].setView(new Vector3(0.045f, 0.1575f, -0.6f), new Vector3(-0.3305f, 0.0975f, -0.918f));
                    nathanielHuman.deactivate();
                    manOnStoneHuman.deactivate();
                    womanOnStoneHuman.deactivate();
                }
                #endregion
                #region ned and kate discusses church
                if (animationLoopCounter == 4750)
                    SubtitlesAndSpeech.startSpeech(30);
                // Nathaniel is reactivated for the first time since 4300, with his pose reset
                // using false before the new animation starts.
                if (animationLoopCounter == 4900)
                {
                    nathanielHuman.activate();
                    nathanielHuman.resetHumanToStandingPosition(false);
                    Game1.cameras[0].setView(new Vector3(0.095f, 0.1575f, -0.685f), new Vector3(-0.3505f, 0.0975f, -0.398f));
                    nathanielHuman.startAnimation(nathanielAnimationFirstTalkToEbenezer, true, false);
                }
                if (animationLoopCounter == 4930)
                    SubtitlesAndSpeech.startSpeech(31);
                #endregion
                #region page turn and ned and eb leave kate to examine
                // At 5100 Ebenezer is removed and both riders are brought back for one shot; at
                // 5330 the reverse happens and Nathaniel's pose is reset for his next animation.
                if (animationLoopCounter == 5100)
                {
                    ebenezerHuman.deactivate();
                    manOnStoneHuman.activate();
                    womanOnStoneHuman.activate();
                    Game1.cameras[0].setView(new Vector3(0.0848f, 0.3675f, -0.3747f), new Vector3(0.111f, -4.5725f, -1.2467f));
                }
                else if (animationLoopCounter == 5140)
                    SubtitlesAndSpeech.startSpeech(32);
                else if (animationLoopCounter == 5270)
                    SubtitlesAndSpeech.startSpeech(33);
                if (animationLoopCounter == 5330)
                {
                    manOnStoneHuman.deactivate();
                    womanOnStoneHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(false);
                    nathanielHuman.resetHumanToStandingPosition(false);
                    nathanielHuman.startAnimation(nathanielAnimationSecondTalkToEbenezer, false, false);
                    Game1.cameras[0].setView(new Vector3(0.095f, 0.1575f, -0.685f), new Vector3(-0.3505f, 0.0975f, -0.398f));
                }
                else if (animationLoopCounter == 5390)
                    ebenezerHuman.startAnimation(ebenezerAnimationLookAtStone, false, false);
                #endregion
                #region stone glows and kate talks
                // Nathaniel leaves, Ebenezer gets the stone child model again, and animateStone
                // runs on every frame from 5425 to 5899.
                if (animationLoopCounter == 5425)
                {
                    nathanielHuman.deactivate();
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    Game1.cameras[0].setView(new Vector3(0.1282f, 0.129f, -0.5765f), new Vector3(-0.3555f, 0.0978f, -0.928f));
                }
                else if (animationLoopCounter == 5525)
                    SubtitlesAndSpeech.startSpeech(34);
                if (animationLoopCounter >= 5425 && animationLoopCounter < 5900)
                    animateStone();
                #endregion
                #region kate lifted up by ned and eb
                // All three extra figures return for one wide shot. The riders are faded out from
                // 5750 to 5849 and removed at 5850; Nathaniel is removed at 5900.
                if (animationLoopCounter == 5625)
                {
                    nathanielHuman.activate();
                    nathanielHuman.startAnimation(nathanielAnimationTurnToStone, false, false);
                    manOnStoneHuman.activate();
                    womanOnStoneHuman.activate();
                    Game1.cameras[0].setView(new Vector3(0.1257f, 0.234f, -0.7315f), new Vector3(-0.9405f, -1.5297f, 1.057f));
                }
                if (animationLoopCounter == 5725)
                    Audio.playSoundEffectInstance(stoneLightSoundEffectInstance, 1f);
                // The alpha uses transition with reversed bounds, 5850 then 5750, the opposite
                // order to fade-ins such as the fire at frame 0. It is set anew on every frame of
                // the range. Each frame also adds four particles, smoke and a blue spark at each
                // rider's current position.
                if (animationLoopCounter >= 5750 && animationLoopCounter < 5850)
                {
                    float alpha = UsefulStuff.transition(5850, 5750, animationLoopCounter, true, true);
                    manOnStoneHuman.setAlphaForNextDrawCall(alpha);
                    womanOnStoneHuman.setAlphaForNextDrawCall(alpha);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, manOnStoneHuman.position, 0.04f, 0.02f, 0.08f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, womanOnStoneHuman.position, 0.04f, 0.02f, 0.08f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.BlueSpark, manOnStoneHuman.position, 0.04f, 0.02f, 0.08f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.BlueSpark, womanOnStoneHuman.position, 0.04f, 0.02f, 0.08f);
                }
                else if (animationLoopCounter == 5850)
                {
                    // The riders are gone for the rest of the sequence. The range above ends at
                    // 5849, so no alpha or particles are applied on this frame or after.
                    manOnStoneHuman.deactivate();
                    womanOnStoneHuman.deactivate();
                    Audio.playSoundEffectInstance(stoneLightSoundEffectInstance2, 1f);
                }
                #endregion
                #region eb looks at rose and sees she is alive
                if (animationLoopCounter == 5900)
                {
                    nathanielHuman.deactivate();
                    ebenezerHuman.startAnimation(ebenezerAnimationTurnToRose, false, false);
                    Game1.cameras[0].setView(new Vector3(0.045f, 0.1575f, -0.6f), new Vector3(-0.3305f, 0.0975f, -0.918f));
                }
                else if (animationLoopCounter == 5930)
                    SubtitlesAndSpeech.startSpeech(35);
                #endregion
                #region rose prone realises she is tied up and asks ebenezer for help both glance at kate after she has spoken
                // Rose's tied-up shot. The rope's position is worked out from roseHuman.position
                // after she has been activated and started on this frame, minus a fixed offset, so
                // the rope is placed relative to wherever Rose currently stands.
                if (animationLoopCounter == 6000)
                {
                    ebenezerHuman.deactivate();
                    roseHuman.activate();
                    // roseChildModelCut is activated on every shot that shows Rose from here on:
                    // 6000, 6350, 6800 and 7040.
                    roseHuman.activateChildModel(roseChildModelCut);
                    roseHuman.startAnimation(roseAnimationTiedUp, true, true);
                    GameModelManager.activateModel(ropeModel);
                    GameModelManager.models[ropeModel].position(roseHuman.position - new Vector3(-0.0005000005f, -0.03474997f, -0.037f));
                    Game1.cameras[0].setView(new Vector3(0.185f, 0.055f, -0.82f), new Vector3(-1.2555f, -0.1125f, -1.7505f));
                }
                else if (animationLoopCounter == 6100)
                    SubtitlesAndSpeech.startSpeech(36);
                // Cut back to Ebenezer at 6210 with the same fixed view used at 5900, 6910 and
                // 7380.
                if (animationLoopCounter == 6210)
                {
                    roseHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.startAnimation(ebenezerAnimationTurnAwayFromRose, false, false);
                    Game1.cameras[0].setView(new Vector3(0.045f, 0.1575f, -0.6f), new Vector3(-0.3305f, 0.0975f, -0.918f));
                }
                else if (animationLoopCounter == 6240)
                    SubtitlesAndSpeech.startSpeech(37);
                #endregion
                #region rose turns around and notices kate
                // Rose's turn shot starts her animation and her speech on the same frame; further
                // lines follow at 6590 and 6750 while the camera moves over 6350-6609.
                if (animationLoopCounter == 6350)
                {
                    ebenezerHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    roseHuman.startAnimation(roseAnimationDiscoverKate, false, false);
                    SubtitlesAndSpeech.startSpeech(38);
                }
                else if (animationLoopCounter == 6590)
                    SubtitlesAndSpeech.startSpeech(39);
                else if (animationLoopCounter == 6750)
                    SubtitlesAndSpeech.startSpeech(40);
                if (animationLoopCounter >= 6350 && animationLoopCounter < 6610)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(6350, 6610, animationLoopCounter, true, true,
                        0.1335f, 0.07875f, -0.8985f, 0.1335f, 0.0835f, -0.937f), UsefulStuff.positionTransition(6350, 6610, animationLoopCounter, true, true,
                        -1.373f, -0.2f, -1.878f, -1.338f, -0.2f, -0.943f));
                }
                #endregion
                #region proper intro village model
                // Frame 6620 swaps village2Model and its two doors for villageModel and shows
                // Kate. Her intro animation is started and then paused in the same block, so she
                // is posed but still.
                if (animationLoopCounter == 6620)
                {
                    roseHuman.deactivate();
                    GameModelManager.deactivateModel(InGameControl.village2Model);
                    GameModelManager.deactivateModel(shopDoorModel);
                    GameModelManager.deactivateModel(doorModel1);

                    GameModelManager.activateModel(InGameControl.villageModel);
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.startAnimation(kateAnimationIntro, true, true);
                    InGameControl.kateHuman.pauseAnimation();
                    setIntroVillageShadows(false);
                }
                // Camera move for the Kate shot, ending at 6799 so it does not write over the
                // fixed view set at 6800.
                if (animationLoopCounter >= 6620 && animationLoopCounter < 6800)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(6620, 6800, animationLoopCounter, true, true,
                        0.1485f, 0.1535f, 0.1505f, 0.1268f, 0.137f, 0.1298f), UsefulStuff.positionTransition(6620, 6800, animationLoopCounter, true, true,
                        -1.338f, -0.745f, -0.943f, -1.338f, -0.825f, -0.943f));
                }
                #endregion
                #region kate comments
                // Reverses the swap made at 6620: Kate and villageModel go out, Rose,
                // village2Model and both doors come back in, and setIntroVillageShadows is given
                // true again.
                if (animationLoopCounter == 6800)
                {
                    InGameControl.kateHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    GameModelManager.deactivateModel(InGameControl.villageModel);
                    GameModelManager.activateModel(InGameControl.village2Model);
                    GameModelManager.activateModel(shopDoorModel);
                    GameModelManager.activateModel(doorModel1);

                    setIntroVillageShadows(true);
                    Game1.cameras[0].setView(new Vector3(0.1335f, 0.0835f, -0.937f), new Vector3(-1.338f, -0.2f, -0.943f));
                }
                else if (animationLoopCounter == 6850)
                    SubtitlesAndSpeech.startSpeech(41);
                #endregion
                #region kate tries to say goodbye but eb interjects
                // Ebenezer, Rose and Ebenezer again take turns at 6910, 7040 and 7380, each cut
                // deactivating the other character and setting a fixed view.
                if (animationLoopCounter == 6910)
                {
                    roseHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.startAnimation(ebenezerAnimationWhatDidYouSay, false, false);
                    Game1.cameras[0].setView(new Vector3(0.045f, 0.1575f, -0.6f), new Vector3(-0.3305f, 0.0975f, -0.918f));
                }
                else if (animationLoopCounter == 6930)
                    SubtitlesAndSpeech.startSpeech(42);
                #endregion
                #region kate tries to say goodbye again
                if (animationLoopCounter == 7040)
                {
                    ebenezerHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    roseHuman.startAnimation(roseAnimationJustSayingGoodbye, false, false);
                    Game1.cameras[0].setView(new Vector3(0.185f, 0.055f, -0.82f), new Vector3(-1.2555f, -0.1125f, -1.7505f));
                }
                else if (animationLoopCounter == 7100)
                    SubtitlesAndSpeech.startSpeech(43);
                #endregion
                #region eb gets more impatient this time
                // At 7660 the stone-light sound plays and the fire loop is paused again; it is
                // resumed at 8000 with its volume reset to 0 and then ramped.
                if (animationLoopCounter == 7380)
                {
                    roseHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.startAnimation(ebenezerAnimationComeOnLetsGo, false, false);
                    Game1.cameras[0].setView(new Vector3(0.045f, 0.1575f, -0.6f), new Vector3(-0.3305f, 0.0975f, -0.918f));
                }
                else if (animationLoopCounter == 7540)
                    SubtitlesAndSpeech.startSpeech(44);
                else if (animationLoopCounter == 7660)
                {
                    Audio.playSoundEffectInstance(stoneLightSoundEffectInstance, 1f);
                    fireSoundEffectInstance.Pause();
                }
                #endregion
                #region threaten to kill kate and fade out
                // Frame 8000 is another full rebuild: all models and humans off, then
                // villageModel, the night sky and three placed doors, Kate activated, and a
                // diffuse multiplier of 0.6. Sequence 12 repeats the same door placements at its
                // frame 7900.
                if (animationLoopCounter == 8000)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();

                    GameModelManager.activateModel(InGameControl.villageModel);
                    GameModelManager.activateModel(InGameControl.nightSkyModel);
                    GameModelManager.activateModel(doorModel1);
                    GameModelManager.models[doorModel1].position(0f, 0.22f - 0.2169325f, 0.22f + 0.2878125f);
                    GameModelManager.models[doorModel1].rotate(0f, 0.7f, 0f);
                    GameModelManager.activateModel(doorModel2);
                    GameModelManager.models[doorModel2].position(-0.3095864f - 1f, 0.22f - 0.0254193f, 0.22f - 0.5477778f);
                    GameModelManager.models[doorModel2].rotate(0f, -MathHelper.PiOver2, 0f);
                    GameModelManager.activateModel(doorModel3);
                    GameModelManager.models[doorModel3].position(0.692975f, 0.0017143f, 0.010098f);
                    GameModelManager.models[doorModel3].rotate(0f, MathHelper.Pi, 0f);
                    // Kate is activated without a new startAnimation, so she keeps the intro
                    // animation started and paused at 6620 until it is unpaused at 10000.
                    InGameControl.kateHuman.activate();
                    setIntroVillageShadows(false);
                    GameModelManager.diffuseLightingMultiplier = 0.6f;
                    fireSoundEffectInstance.Volume = 0f;
                    fireSoundEffectInstance.Resume();
                }
                else if (animationLoopCounter == 8100)
                    Audio.playSong(intro2Song, false);
                // No upper bound: smoke and fire are emitted on every fifth global frame from 8000
                // until the sequence ends, at the new fire position.
                if (animationLoopCounter >= 8000 && Game1.globalAnimationLoopCounter % 5 == 0)
                {
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.383f, 0.2f, -0.355f), 0.001f, 0f, 0.001f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.383f, 0.1f, -0.355f), 0.0025f, 0f, 0.0025f);
                }
                // The fade-in range begins at 8000, but the transition is given 7950 as its start
                // frame and a 0.7 scale.
                if (animationLoopCounter >= 8000 && animationLoopCounter < 8400)
                    fireSoundEffectInstance.Volume = UsefulStuff.transition(7950, 8400, animationLoopCounter, false, false, 0.7f);
                // At 8600 shadows and the point light are both placed at the new fire position. At
                // 9200 only turnShadowsOn is called again, with a different third vector, so the
                // light keeps its 8600 settings.
                if (animationLoopCounter == 8600)
                {
                    GameModelManager.turnShadowsOn(new Vector3(0.433f, 0.15f, -0.405f), 0.0025f, new Vector3(0.075f, 0.065f, 0f), Camera.ProjectionMode.WideFieldOfView);
                    GameModelManager.turnPointLightOn(new Vector3(0.433f, 0.15f, -0.405f), 0.8f, new Vector3(0.4f, 0.15f, 0f), 0.005f, 0.06f, 0.03f, 0f);
                }
                else if (animationLoopCounter == 9200)
                {
                    GameModelManager.turnShadowsOn(new Vector3(0.433f, 0.15f, -0.405f), 0.0025f, new Vector3(0.075f, 0.065f, -0.22f), Camera.ProjectionMode.WideFieldOfView);
                }
                // Chained camera phases: a target pan with fixed position over 8000-8599, another
                // over 8600-9199, a position move onto a fixed target over 9200-10299, a fixed
                // view at 10300, a 100-frame hold, and a final move from that fixed view over
                // 10400-10999. The final move begins at the 10300 view's coordinates.
                if (animationLoopCounter >= 8000 && animationLoopCounter < 8600)
                {
                    Game1.cameras[0].setView(new Vector3(0.751f, 0.197f, -0.1f), UsefulStuff.positionTransition(8000, 8600, animationLoopCounter, false, false,
                        0.3f, 0.085f, -0.5875f, 0.07f, 0.085f, -0.5875f));
                }
                else if (animationLoopCounter >= 8600 && animationLoopCounter < 9200)
                {
                    Game1.cameras[0].setView(new Vector3(-0.9475f, 0.4259f, 0.07607f), UsefulStuff.positionTransition(8600, 9200, animationLoopCounter, false, false,
                        -0.895f, 0.38275f, 0.043f, -0.895f, 0.38275f, 0.0845f));
                }
                else if (animationLoopCounter >= 9200 && animationLoopCounter < 10300)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(9200, 10300, animationLoopCounter, false, true,
                        0.885f, 0.746f, -0.167f, 0.116f, 0.102f, 0f), (new Vector3(0.075f, 0.08f, 0f)));
                }
                else if (animationLoopCounter == 10300)
                {
                    Game1.cameras[0].setView(new Vector3(0.0333f, 0.045f, -0.0375f), new Vector3(-0.0232f, 0.0245f, -0.0545f));
                }
                else if (animationLoopCounter >= 10400 && animationLoopCounter < 11000)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(10400, 11000, animationLoopCounter, true, true,
                        0.0333f, 0.045f, -0.0375f, 0.736f, 0.1595f, -0.24f), UsefulStuff.positionTransition(10400, 11000, animationLoopCounter, true, true,
                        -0.0232f, 0.0245f, -0.0545f, 0.075f, 0.08f, -0.1925f));
                }
                // Kate's intro animation, paused since 6620, runs from 10000, and her speech
                // starts as the last camera move begins at 10400.
                if (animationLoopCounter == 10000)
                    InGameControl.kateHuman.unpauseAnimation();
                else if (animationLoopCounter == 10400)
                    SubtitlesAndSpeech.startSpeech(59);
                // The fire fades out over 10800-10999 with reversed bounds and a 0.7 scale, during
                // the last 200 frames of the final camera move.
                if (animationLoopCounter >= 10800 && animationLoopCounter < 11000)
                    fireSoundEffectInstance.Volume = UsefulStuff.transition(11000, 10800, animationLoopCounter, false, false, 0.7f);
                // Only a replay from the main menu fades the music over 10800-10999 and stops it
                // at 11000. In play the music is left running, and the end branch does not stop
                // MediaPlayer.
                if (cutSequencePlayedFromMainMenu)
                {
                    if (animationLoopCounter >= 10800 && animationLoopCounter < 11000)
                        UsefulStuff.fadeMediaPlayer(10800, 11000, animationLoopCounter);
                    else if (animationLoopCounter == 11000)
                        MediaPlayer.Stop();
                }
                #endregion
            }
            else if (cutSequence == 1)
            {
                #region kate leaves village
                // Sequence 1 opens by easing Kate into a standing pose over 30 frames while the
                // summer ambience fades out across the first 60 frames; only at 60 is the scene
                // rebuilt.
                if (animationLoopCounter == 1)
                {
                    InGameControl.kateHuman.pauseAnimation();
                    InGameControl.kateHuman.transitionHumanToStandingPosition(30, false);
                }
                // Reversed bounds, 60 then 0, give the fade-out; the loop is then stopped outright
                // in the frame-60 block, once the song has been started.
                if (animationLoopCounter < 60)
                    InGameControl.summerSoundEffectInstance.Volume = UsefulStuff.transition(60, 0, animationLoopCounter, false, false);
                else if (animationLoopCounter == 60)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(InGameControl.village3Model);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    GameModelManager.activateModel(shopDoorModel);
                    GameModelManager.models[shopDoorModel].position(-0.6081393f, -0.0032989f, -1.133256f);
                    GameModelManager.models[shopDoorModel].rotate(0f, 0.8f, 0f);
                    Human.deactivateAllHumans();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    // setLightingAndShadows takes a preset number. This sequence uses 2 for the
                    // village and 3 for the forest clearing at 3400.
                    InGameControl.setLightingAndShadows(2);
                    InGameControl.kateHuman.startAnimation(kateAnimationLeaveVillage, true, false);

                    Audio.playSong(leaveVillageSong, false);
                    InGameControl.summerSoundEffectInstance.Stop();
                }
                // Camera chain: a move over 60-849, a fixed view at 850, a hold until 1025, then a
                // position-only move from 1026 to 1174, since that test is strictly greater than
                // 1025. The target set at 850 stays through that last move.
                if (animationLoopCounter >= 60 && animationLoopCounter < 850)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(60, 850, animationLoopCounter, false, true,
                        0.805f, 0.141f, -1.337f, 0.892f, 0.156f, -1.532f), UsefulStuff.positionTransition(60, 850, animationLoopCounter, false, true,
                        0.542f, 0.0832f, -1.107f, 0.542f, 0.08075f, -1.3115f));
                }
                else if (animationLoopCounter == 850)
                    Game1.cameras[0].setView(new Vector3(0.687f, 0.166f, -1.444f), new Vector3(0.547f, 0.1433f, -1.2565f));
                else if (animationLoopCounter > 1025 && animationLoopCounter < 1175)
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(1025, 1175, animationLoopCounter, true, true,
                        0.687f, 0.166f, -1.444f, 0.6745f, 0.156f, -1.429f));
                // Each of these two moves begins at the end coordinates of the phase before:
                // 1300-1399, then after a 100-frame hold 1500-1799.
                if (animationLoopCounter >= 1300 && animationLoopCounter < 1400)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1300, 1400, animationLoopCounter, true, true,
                        0.6745f, 0.156f, -1.429f, 0.7895f, 0.156f, -1.432f), UsefulStuff.positionTransition(1300, 1400, animationLoopCounter, true, true,
                        0.547f, 0.1433f, -1.2565f, 0.547f, 0.1433f, -1.329f));
                }
                else if (animationLoopCounter >= 1500 && animationLoopCounter < 1800)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1500, 1800, animationLoopCounter, true, true,
                        0.7895f, 0.156f, -1.432f, -0.143f, 0.106f, -1.55f), UsefulStuff.positionTransition(1500, 1800, animationLoopCounter, true, true,
                        0.547f, 0.1433f, -1.329f, -1.2055f, 0.1683f, -0.6365f));
                }
                // Kate is removed at 1550, partway through the move toward the door. The door then
                // opens: sound at 1790, rotation from 1770 to 1919, and a closing sound at 1900
                // unless a skip fade has started.
                if (animationLoopCounter == 1550)
                    InGameControl.kateHuman.deactivate();
                if (animationLoopCounter == 1790)
                    Audio.playSoundEffectInstance(doorOpenSoundEffectInstance, 1f);
                // The door's yaw uses reversed bounds, 1920 then 1770, with a 0.8 scale; 0.8 is
                // also the yaw the door was given at frame 60.
                if (animationLoopCounter >= 1770 && animationLoopCounter < 1920)
                    GameModelManager.models[shopDoorModel].rotate(0f, UsefulStuff.transition(1920, 1770, animationLoopCounter, true, true, 0.8f), 0f);
                if (animationLoopCounter == 1900 && cutSequenceFade == 0)
                    Audio.playSoundEffect(doorCloseSoundEffect, 1f);
                #endregion
                #region walk up path
                // Path scene: rocky terrain and sky only, an orthographic shadow projection with
                // size 5.28, and Kate re-activated with her bag and a new animation. The camera
                // position is set here and its target from the next frame on.
                if (animationLoopCounter == 2100)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(rockyTerrainModel);
                    GameModelManager.activateModel(InGameControl.skyModel);

                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    GameModelManager.turnShadowsOn(new Vector3(2.587f, 3.056f, 3.015f), new Vector3(2.06f, 2.482f, 2.387f), Camera.ProjectionMode.Orthographic, 5.28f);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationLeaveVillage2, true, false);
                    Game1.cameras[0].setViewPosition(new Vector3(0.4595f, 0.566f, 1.1f));
                }
                // The target follows Kate's live position every frame until 2974, while the
                // position is moved separately from 2250.
                if (animationLoopCounter >= 2100 && animationLoopCounter < 2975)
                    Game1.cameras[0].setViewTarget(InGameControl.kateHuman.position);
                // The transition spans 2250-3000, but the range stops at 2974, 26 frames before
                // that end frame, when the next shot takes over.
                if (animationLoopCounter >= 2250 && animationLoopCounter < 2975)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(2250, 3000, animationLoopCounter, true, true,
                        0.4595f, 0.566f, 1.1f, -0.923f, 3.4685f, 1.107f));
                }
                else if (animationLoopCounter >= 2975 && animationLoopCounter < 3400)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(2975, 3400, animationLoopCounter, false, false,
                        -0.572f, 0.5785f, -0.1395f, -0.967f, 0.5785f, -0.671045f), UsefulStuff.positionTransition(2975, 3400, animationLoopCounter, false, false,
                        -0.5275f, 0.5645f, -0.0633f, -0.9225f, 0.5645f, -0.594845f));
                }
                // Kate's shadow is turned off on every frame of the path scene from 2100 to 3399.
                if (animationLoopCounter >= 2100 && animationLoopCounter < 3400)
                    InGameControl.kateHuman.disableRenderingShadowsForNextDrawCall = true;
                // Forest clearing with the log placed and rotated, lighting preset 3, camera aimed
                // at the origin, and Kate restarted on her third leaving animation.
                if (animationLoopCounter == 3400)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(forestClearingModel);
                    GameModelManager.activateModel(InGameControl.logModel);
                    GameModelManager.models[InGameControl.logModel].position(-0.3f, 0.05f, 0.3f);
                    GameModelManager.models[InGameControl.logModel].rotate(0f, -1.22f, 0f);
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.setLightingAndShadows(3);
                    Game1.cameras[0].setView(new Vector3(1.0175f, 0.54f, 0), Vector3.Zero);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationLeaveVillage3, true, false);
                }
                #endregion
                #region footsteps
                // Seven footsteps at hand-picked frames, spaced alternately 42 and 43 frames
                // apart: 3450, 3492, 3535, 3577, 3620, 3662, 3705.
                if (animationLoopCounter == 3450 || animationLoopCounter == 3492 ||
                    animationLoopCounter == 3535 || animationLoopCounter == 3577 || animationLoopCounter == 3620 ||
                    animationLoopCounter == 3662 || animationLoopCounter == 3705)
                {
                    InGameControl.playStepSoundEffect(3);
                }
                #endregion
                #region enter office for first time
                // Office scene, also used in sequences 3, 7 and 12. Models and humans are cleared,
                // Ebenezer and Nathaniel placed, and three helpers then set the floor height, put
                // the stone on the table and set the office lighting, in that order.
                if (animationLoopCounter == 3750)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    ebenezerHuman.activate();
                    ebenezerHuman.startAnimation(ebenezerAnimationInOffice, true, true);
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    nathanielHuman.activate();
                    nathanielHuman.startAnimation(nathanielAnimationIDidSir, true, true);
                    nathanielHuman.resetHumanToStandingPosition(false);
                    // Nathaniel is started on his animation and paused in the same block, so he
                    // holds its first pose.
                    nathanielHuman.pauseAnimation();
                    GameModelManager.activateModel(ebenezerOfficeModel);
                    GameModelManager.activateModel(ebenezerOfficeFloorModel);

                    setEbenezerOfficeFloorModelHeight();
                    putStoneOnTable();
                    setEbenezerOfficeLighting();
                    Audio.playSong(leaveVillageSong2, false);
                }
                // No upper bound: from 3750 until the sequence ends both men are drawn without
                // shadows, the flags being written on every call.
                if (animationLoopCounter >= 3750)
                {
                    ebenezerHuman.disableRenderingShadowsForNextDrawCall = true;
                    nathanielHuman.disableRenderingShadowsForNextDrawCall = true;
                }
                // The same office move, with the same coordinates, is used in sequence 3 over
                // 1350-1669.
                if (animationLoopCounter >= 3750 && animationLoopCounter < 4000)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(3750, 4000, animationLoopCounter, true, true,
                        0.0025f, 0.2825f, 0.1225f, 0.009f, 0.2225f, 0.04f), UsefulStuff.positionTransition(3750, 4000, animationLoopCounter, true, true,
                        0.055f, -2.485f, -3.5325f, -0.081f, -2.653f, -3.522f));
                }
                if (animationLoopCounter >= 3750 && animationLoopCounter < 4800)
                    animateStone();
                #endregion
                #region nathaniel looks in bag
                // Close shot: Nathaniel is removed and the sparkling loop started at volume 0. It
                // is then faded up over 4000-4199, faded down over 4600-4799 with reversed bounds,
                // and stopped at 4800.
                if (animationLoopCounter == 4000)
                {
                    Game1.cameras[0].setView(new Vector3(0.013f, 0.105f, -0.2062f), new Vector3(0.05325f, -0.911f, 0.9955f));
                    nathanielHuman.deactivate();
                    Audio.playSoundEffectInstance(sparklingStoneSoundEffectInstance, 0f);
                }
                if (animationLoopCounter >= 4000 && animationLoopCounter < 4200)
                    sparklingStoneSoundEffectInstance.Volume = UsefulStuff.transition(4000, 4200, animationLoopCounter, false, false, 1f);
                else if (animationLoopCounter >= 4600 && animationLoopCounter < 4800)
                    sparklingStoneSoundEffectInstance.Volume = UsefulStuff.transition(4800, 4600, animationLoopCounter, false, false, 1f);
                else if (animationLoopCounter == 4800)
                {
                    sparklingStoneSoundEffectInstance.Stop(); 
                    Game1.cameras[0].setView(new Vector3(0.0135f, 0.085f, -0.21895f), new Vector3(0f, 0.0453f, -0.717f));
                    // Ebenezer's new animation starts at 4800 with a fixed view; the speech
                    // follows 20 frames later and a song change at 5075, all in one else-if chain
                    // with the volume tests.
                    ebenezerHuman.startAnimation(ebenezerAnimationFoundLetter, false, false);
                }
                else if (animationLoopCounter == 4820)
                    SubtitlesAndSpeech.startSpeech(60);
                else if (animationLoopCounter == 5075)
                    Audio.playSong(leaveVillageSong3, false);
                #endregion
            }
            else if (cutSequence == 2)
            {
                #region kate goes home
                // Setup at frame 1: interior, sky and letter placed, Kate posed with her animation
                // paused, point light off and orthographic shadows on with size 1.11. Her
                // animation then runs from 80 to 300 and again from 700.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(insideHouseModel);
                    GameModelManager.activateModel(InGameControl.skyModel);

                    GameModelManager.activateModel(letterModel);
                    GameModelManager.models[letterModel].position(-0.0818232f, 0.28969806f, 0.3058889f);
                    Human.deactivateAllHumans();
                    InGameControl.kateHuman.activate();
                    // The bag child model is attached only when
                    // InGameControl.saveGame.inventory[1] is true, so this shot depends on the
                    // save game.
                    if (InGameControl.saveGame.inventory[1])
                        InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationGoIntoMysteryHouse, true, false);
                    InGameControl.kateHuman.pauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0.02f, 0.435f, 0.4283f), new Vector3(0.07825f, 0f, -1.025f));
                    GameModelManager.turnPointLightOff();
                    GameModelManager.turnShadowsOn(new Vector3(0.6f, 0.9675f, 0.6583f), new Vector3(0.07346f, 0.3939f, 0.0308f), Camera.ProjectionMode.Orthographic, 1.11f);
                }
                else if (animationLoopCounter == 80)
                    InGameControl.kateHuman.unpauseAnimation();
                else if (animationLoopCounter == 300)
                    InGameControl.kateHuman.pauseAnimation();
                else if (animationLoopCounter == 575)
                    Audio.playSong(mysteryHouseSong, false);
                // Camera move over 300-699 while Kate is paused. At 700 her pose is reset and her
                // animation unpaused under a fixed view, and at 955 she is eased into standing
                // over 20 frames.
                if (animationLoopCounter >= 300 && animationLoopCounter < 700)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(300, 700, animationLoopCounter, true, true,
                        -0.0775f, 0.39f, 0.1115f, -0.0805f, 0.4058f, 0.1925f), UsefulStuff.positionTransition(300, 700, animationLoopCounter, true, true,
                        0.0082f, -0.131f, 1.45f, -0.07425f, -0.798f, 1.4267f));
                }
                else if (animationLoopCounter == 700)
                {
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.unpauseAnimation();
                    Game1.cameras[0].setView(new Vector3(-0.05548f, 0.439f, 0.1245f), new Vector3(0.4913f, -0.4686f, 1.4868f));
                }
                else if (animationLoopCounter == 955)
                    InGameControl.kateHuman.transitionHumanToStandingPosition(20, false);
                // At 1080 Kate's pose is reset and a new animation started; the letter is moved to
                // a new position and tilted -0.65 about x, and the camera target changes.
                if (animationLoopCounter == 1080)
                {
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationReadMysteryHouseLetter, true, false);
                    GameModelManager.models[letterModel].position(-0.0118232f, 0.3896049f, 0.2913178f);
                    GameModelManager.models[letterModel].rotate(-0.65f, 0f, 0f);
                    Game1.cameras[0].setViewTarget(new Vector3(1.0088f, -0.4686f, 1.6f));
                }
                else if (animationLoopCounter == 1120)
                    SubtitlesAndSpeech.startSpeech(19);
                // The else-if for 1480 that follows sits in the next region but hangs on this
                // range, so frame 1480 is handled only because it lies outside the range; changing
                // either bound changes which branch fires.
                if (animationLoopCounter >= 1080 && animationLoopCounter < 1480)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(1080, 1480, animationLoopCounter, true, true,
                        -0.04773f, 0.4237f, 0.2232f, -0.04423f, 0.4237f, 0.2281f));
                }
                #endregion
                #region kate inspects bracelet
                else if (animationLoopCounter == 1480)
                {
                    GameModelManager.deactivateModel(letterModel);
                    InGameControl.kateHuman.resetHumanToStandingPosition(false);
                    Game1.cameras[0].setView(new Vector3(-0.0195f, 0.4085f, 0.3295f), new Vector3(0.455f, 0.2064f, -0.725f));
                }
                else if (animationLoopCounter == 1520)
                    SubtitlesAndSpeech.startSpeech(62);
                #endregion
            }
            else if (cutSequence == 3)
            {
                #region go back into office for second time and ebenezer sees honey pot
                // Sequence 3 turns off shadows for three humans on every call, whether or not they
                // are active at the time.
                ebenezerHuman.disableRenderingShadowsForNextDrawCall = true;
                nathanielHuman.disableRenderingShadowsForNextDrawCall = true;
                roseHuman.disableRenderingShadowsForNextDrawCall = true;
                // Office setup as in sequence 1, with the sparkling loop started at volume 0 and
                // the pre-game song begun on the same frame.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.activateModel(ebenezerOfficeModel);
                    GameModelManager.activateModel(ebenezerOfficeFloorModel);
                    setEbenezerOfficeFloorModelHeight();
                    putStoneOnTable();
                    setEbenezerOfficeLighting();
                    Game1.cameras[0].setView(new Vector3(0.013f, 0.105f, -0.2062f), new Vector3(0.08525f, -0.957f, 0.9955f));
                    Audio.playSoundEffectInstance(sparklingStoneSoundEffectInstance, 0f);
                    Audio.playSong(preGameSong, false);
                }
                // The sparkling loop stays at volume 0 until 300, ramps up to 499, holds, ramps
                // down over 1200-1349 with reversed bounds, and is stopped at 1350.
                if (animationLoopCounter >= 300 && animationLoopCounter < 500)
                    sparklingStoneSoundEffectInstance.Volume = UsefulStuff.transition(300, 500, animationLoopCounter, false, false, 1f);
                else if (animationLoopCounter >= 1200 && animationLoopCounter < 1350)
                    sparklingStoneSoundEffectInstance.Volume = UsefulStuff.transition(1350, 1200, animationLoopCounter, false, false, 1f);
                else if (animationLoopCounter == 1350)
                    sparklingStoneSoundEffectInstance.Stop();
                // && binds tighter than ||, so this reads as (counter < 1670) || (counter >= 3600
                // && counter < 4300): the stone is animated for the opening and again over the
                // honey shot.
                if (animationLoopCounter < 1670 || animationLoopCounter >= 3600 && animationLoopCounter < 4300)
                    animateStone();
                if (animationLoopCounter >= 1350 && animationLoopCounter < 1670)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1350, 1670, animationLoopCounter, true, true,
                        0.0025f, 0.2825f, 0.1225f, 0.009f, 0.2225f, 0.04f), UsefulStuff.positionTransition(1350, 1670, animationLoopCounter, true, true,
                        0.055f, -2.485f, -3.5325f, -0.081f, -2.653f, -3.522f));
                }
                // Two animations are started on Ebenezer in the same frame,
                // ebenezerAnimationInOffice and then a dialogue animation. The same pair appears
                // at 2620 and in sequence 7 at 3850 and 5115.
                if (animationLoopCounter == 1350)
                {
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.startAnimation(ebenezerAnimationInOffice, true, false);
                    ebenezerHuman.startAnimation(ebenezerAnimationIThoughtIAskedYouToTripleCheck, false, false);
                    nathanielHuman.activate();
                    nathanielHuman.startAnimation(nathanielAnimationIDidSir, true, true);
                    nathanielHuman.resetHumanToStandingPosition(false);
                    putStoneOnTable();
                }
                else if (animationLoopCounter == 1400)
                    SubtitlesAndSpeech.startSpeech(45);
                // At 1670, 1790, 2730, 2900 and 3300 one of the two men is paused while the other
                // runs or is unpaused, and each cut sets one of two fixed views.
                if (animationLoopCounter == 1670)
                {
                    ebenezerHuman.pauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0.056f, 0.08625f, -0.2232f), new Vector3(0.499f, -0.0532f, -0.7045f));
                }
                else if (animationLoopCounter == 1700)
                    SubtitlesAndSpeech.startSpeech(46);
                if (animationLoopCounter == 1790)
                {
                    nathanielHuman.pauseAnimation();
                    ebenezerHuman.unpauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0.05025f, 0.09125f, -0.22245f), new Vector3(-0.65f, -0.0532f, -1.496f));
                }
                else if (animationLoopCounter == 1800)
                    SubtitlesAndSpeech.startSpeech(47);
                // From 1940 a single else-if chain runs through the next five regions up to the
                // song at 4730. Only one of its frames can match per call, and the listed order,
                // with 4840 before 4730, does not matter because every test is an exact equality.
                if (animationLoopCounter == 1940)
                {
                    Game1.cameras[0].setView(new Vector3(0.056f, 0.08625f, -0.2232f), new Vector3(0.499f, -0.0532f, -0.7045f));
                    nathanielHuman.unpauseAnimation();
                }
                else if (animationLoopCounter == 2370)
                    SubtitlesAndSpeech.startSpeech(48);
                #endregion
                #region ned confused
                else if (animationLoopCounter == 2620)
                {
                    // Ebenezer is moved to the origin before his pose reset and the restart of his
                    // two animations; this is the only place in sequence 3 that sets his position.
                    ebenezerHuman.positionRealTime(0f, 0f, 0f);
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.startAnimation(ebenezerAnimationInOffice, false, false);
                    ebenezerHuman.startAnimation(ebenezerAnimationAreYouCallingMeALiar, false, false);
                    Game1.cameras[0].setView(new Vector3(0.05025f, 0.09125f, -0.22245f), new Vector3(-0.65f, -0.0532f, -1.496f));
                }
                else if (animationLoopCounter == 2635)
                    SubtitlesAndSpeech.startSpeech(49);
                #endregion
                #region ebenezer confused
                else if (animationLoopCounter == 2730)
                {
                    ebenezerHuman.pauseAnimation();
                    nathanielHuman.resetHumanToStandingPosition(false);
                    nathanielHuman.startAnimation(nathanielAnimationNoNoNo, false, false);
                    Game1.cameras[0].setView(new Vector3(0.056f, 0.08625f, -0.2232f), new Vector3(0.499f, -0.0532f, -0.7045f));
                }
                else if (animationLoopCounter == 2735)
                    SubtitlesAndSpeech.startSpeech(50);
                #endregion
                #region ned angry
                else if (animationLoopCounter == 2900)
                {
                    // Frame 2900 swaps which man is paused; the bang sound at 2995 below is played
                    // only when cutSequenceFade is 0, like the other one-off effects that test it.
                    nathanielHuman.pauseAnimation();
                    ebenezerHuman.unpauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0.0135f, 0.09175f, -0.2142f), new Vector3(0f, 0.0453f, -0.717f));
                }
                else if (animationLoopCounter == 2910)
                    SubtitlesAndSpeech.startSpeech(51);
                else if (animationLoopCounter == 2995 && cutSequenceFade == 0)
                    Audio.playSoundEffect(bangOnTableSoundEffect);
                else if (animationLoopCounter == 3140)
                    SubtitlesAndSpeech.startSpeech(52);
                #endregion
                #region nathaniel and nod
                else if (animationLoopCounter == 3300)
                {
                    Game1.cameras[0].setView(new Vector3(0.056f, 0.08625f, -0.2232f), new Vector3(0.499f, -0.0532f, -0.7045f));
                    ebenezerHuman.pauseAnimation();
                    nathanielHuman.unpauseAnimation();
                }
                else if (animationLoopCounter == 3330)
                    SubtitlesAndSpeech.startSpeech(53);
                #endregion
                #region nathaniel sees symbol in honey
                else if (animationLoopCounter == 3600)
                    putStoneOnTable();
                else if (animationLoopCounter == 3630)
                    SubtitlesAndSpeech.startSpeech(54);
                else if (animationLoopCounter == 4030)
                    SubtitlesAndSpeech.startSpeech(58);
                else if (animationLoopCounter == 4370)
                    SubtitlesAndSpeech.startSpeech(55);
                else if (animationLoopCounter == 4550)
                    SubtitlesAndSpeech.startSpeech(56);
                else if (animationLoopCounter == 4840)
                    SubtitlesAndSpeech.startSpeech(57);
                else if (animationLoopCounter == 4730)
                    Audio.playSong(preGameSong2, false);
                // Close-up camera move over 3600-4299 while animateStone runs over the same
                // frames; the else-if for 4300 hangs on this range.
                if (animationLoopCounter >= 3600 && animationLoopCounter < 4300)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(3600, 4300, animationLoopCounter, true, true,
                        0.015f, 0.12125f, -0.0867f, 0.015f, 0.1517f, -0.1102f), UsefulStuff.positionTransition(3600, 4300, animationLoopCounter, true, true,
                        0.024f, -0.5372f, -0.7045f, 0.024f, -0.5532f, -0.4162f));
                }
                #endregion
                #region pre game music
                else if (animationLoopCounter == 4300)
                {
                    // Dungeon cut at 4300: only Rose, with the cut child model and her dungeon
                    // animation paused until 4690, lit by an orthographic shadow projection with
                    // size 0.94.
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.activateModel(dungeonModel);
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationInDungeon, true, false);
                    roseHuman.pauseAnimation();
                    GameModelManager.turnShadowsOn(new Vector3(-0.01f, 0.1232f, 0.5325f), new Vector3(0.024f, -0.1232f, -0.4162f), Camera.ProjectionMode.Orthographic, 0.94f);
                }
                else if (animationLoopCounter == 4690)
                    roseHuman.unpauseAnimation();
                if (animationLoopCounter >= 4300 && animationLoopCounter < 5050)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(4300, 5050, animationLoopCounter, true, true,
                        -0.0225f, -0.0018f, 0.28f, -0.11f, -0.0343f, 0.00755f), UsefulStuff.positionTransition(4300, 5050, animationLoopCounter, true, true,
                        -1.5135f, -0.2357f, -0.2912f, -0.6685f, -0.2357f, -2.0987f));
                }
                #endregion
            }
            else if (cutSequence == 4)
            {
                #region go and lie in sleeping bag at campfire
                // Campfire setup: diffuse multiplier 0.45, the clearing, sleeping bag, chopped
                // logs and bag placed, Kate started in the sleeping bag animation and paused until
                // frame 100, and a point light near the fire.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.diffuseLightingMultiplier = 0.45f;
                    GameModelManager.activateModel(forestClearingModel);
                    GameModelManager.activateModel(sleepingBagModel);
                    GameModelManager.models[sleepingBagModel].position(0.025f, 0.0675f, 0.25f);
                    GameModelManager.models[sleepingBagModel].rotate(0f, 2.7f, 0f);
                    GameModelManager.activateModel(InGameControl.choppedLogsModel);
                    GameModelManager.models[InGameControl.choppedLogsModel].position(-0.002f, 0.0722f, 0.0191f);
                    Human.deactivateAllHumans();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.startAnimation(kateAnimationInSleepingBag, true, true);
                    InGameControl.kateHuman.pauseAnimation();
                    GameModelManager.activateModel(InGameControl.bagModel);
                    GameModelManager.models[InGameControl.bagModel].position(0.0685f, 0.0264f, 0.217f);
                    GameModelManager.turnShadowsOn(new Vector3(0.0145f, 0.135f, -0.0122f), 0.0025f, new Vector3(-0.2877f, -2.281f, 5.758f), Camera.ProjectionMode.Normal);
                    GameModelManager.turnPointLightOn(new Vector3(0.008f, 0.106f, 0.013f), 0.75f, new Vector3(0.4f, 0.15f, 0f), 0.005f, 0.06f, 0.03f, 0f);
                    Game1.cameras[0].setViewTarget(new Vector3(-0.575f, -0.531f, 0.72f));
                    Audio.playSong(leaveForestSong, false);
                    Audio.playSoundEffectInstance(fireSoundEffectInstance, 1f);
                }
                else if (animationLoopCounter == 100)
                    InGameControl.kateHuman.unpauseAnimation();
                // The fire fades in over the first 200 frames, fades out over 950-1149 with
                // reversed bounds, and is stopped at 1150, before the daylight scene at 1200.
                if (animationLoopCounter < 200)
                    fireSoundEffectInstance.Volume = UsefulStuff.transition(0, 200, animationLoopCounter, false, false);
                else if (animationLoopCounter >= 950 && animationLoopCounter < 1150)
                    fireSoundEffectInstance.Volume = UsefulStuff.transition(1150, 950, animationLoopCounter, false, false);
                else if (animationLoopCounter == 1150)
                    fireSoundEffectInstance.Stop();
                // The position moves over the first 500 frames while the target set at frame 1
                // stays.
                if (animationLoopCounter < 500)
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(0, 500, animationLoopCounter, true, true,
                        0.2f, 0.225f, -0.1175f, 0.1675f, 0.2125f, -0.09f));
                // Unlike sequence 0, emission here is gated on the sequence counter, every fifth
                // frame below 500. The else-if for 500 hangs on this emission test, not on the
                // camera range above.
                if (animationLoopCounter < 500 && animationLoopCounter % 5 == 0)
                {
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.028f, 0.206f, 0.005f), 0.001f, 0f, 0.001f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.028f, 0.106f, 0.005f), 0.015f, 0.005f, 0.015f);
                }
                else if (animationLoopCounter == 500)
                {
                    Game1.cameras[0].setView(new Vector3(-0.029f, 0.107f, 0.134f), new Vector3(-0.536f, -0.389f, 0.72f));
                }
                #endregion
                #region wake up and walk
                // Daylight walk: point light and shadows off, multiplier back to 1, and Kate
                // placed at y 0.2856, half of 0.5712, with yaw pi/2.
                if (animationLoopCounter == 1200)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.turnPointLightOff();
                    GameModelManager.turnShadowsOff();
                    GameModelManager.diffuseLightingMultiplier = 1f;
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationStartWalk, true, true);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.positionRealTime(0.425f, 0.5712f / 2, 0f);
                    InGameControl.kateHuman.rotateRealTime(0f, (float)Math.PI / 2, 0f);
                    Game1.cameras[0].setView(new Vector3(0.495f, 0.3745f, 0f), new Vector3(0f, 0.171f, 0f));
                }
                // The walk restarts every 68 frames from 1220: 1220, 1288, 1356 and on. C#'s %
                // keeps the dividend's sign, so frames 1201-1219 give negative remainders and
                // never match; they stay on the start-walk animation set at 1200.
                if (animationLoopCounter > 1200 && (animationLoopCounter - 1220) % 68 == 0)
                    InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationWalk, false, false);
                // At 1440 and 1920 bones 165 to 168 get rotation transitions over 6 frames. Eight
                // frames later, at 1448 and 1928, the same bones are given one fifth of those
                // angles, for example 0.4 becomes 0.08 and -0.125 becomes -0.025.
                if (animationLoopCounter == 1440 || animationLoopCounter == 1920)
                {
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(165, 0.4f, 0.125f, 0f, 6, false);
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(166, -0.125f, 0f, 0f, 6, false);
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(167, 0.4f, -0.125f, 0f, 6, false);
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(168, -0.125f, 0f, 0f, 6, false);
                }
                else if (animationLoopCounter == 1440 + 8 || animationLoopCounter == 1920 + 8)
                {
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(165, 0.4f / 5, 0.125f / 5, 0f, 6, false);
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(166, -0.125f / 5, 0f, 0f, 6, false);
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(167, 0.4f / 5, -0.125f / 5, 0f, 6, false);
                    InGameControl.kateHuman.addBoneRotationTransitionRealTime(168, -0.125f / 5, 0f, 0f, 6, false);
                }
                #endregion
                #region campsite disappear
                // The clearing returns at 1400. Its alpha comes from doubleTransition scaled by
                // 1.25 and capped at 1 with Math.Min, its x from transition(..., -1) plus 0.5, and
                // it is removed at 1700.
                if (animationLoopCounter == 1400)
                    GameModelManager.activateModel(forestClearingModel);
                if (animationLoopCounter >= 1400 && animationLoopCounter < 1700)
                {
                    GameModelManager.models[forestClearingModel].alphaForNextDrawCall = Math.Min(UsefulStuff.doubleTransition(1400, 1700, animationLoopCounter, false, 1.25f), 1f);
                    GameModelManager.models[forestClearingModel].position(UsefulStuff.transition(1400, 1700, animationLoopCounter, false, false, -1) + 0.5f, 0f, 0f);
                }
                else if (animationLoopCounter == 1700)
                    GameModelManager.deactivateModel(forestClearingModel);
                #endregion
                #region rocky terrain appear
                else if (animationLoopCounter == 1800)
                {
                    // The rocky terrain follows the same pattern 100 frames after the clearing
                    // goes, with a -0.4 rotation about z, y of -0.6 and a 1.5 alpha factor, and is
                    // removed at 2100.
                    GameModelManager.activateModel(rockyTerrainModel);
                    GameModelManager.models[rockyTerrainModel].rotate(0f, 0f, -0.4f);
                }
                if (animationLoopCounter >= 1800 && animationLoopCounter < 2100)
                {
                    GameModelManager.models[rockyTerrainModel].alphaForNextDrawCall = Math.Min(UsefulStuff.doubleTransition(1800, 2100, animationLoopCounter, false, 1.5f), 1f);
                    GameModelManager.models[rockyTerrainModel].position(UsefulStuff.transition(1800, 2100, animationLoopCounter, false, false, -1) + 0.5f, -0.6f, 0f);
                }
                else if (animationLoopCounter == 2100)
                    GameModelManager.deactivateModel(rockyTerrainModel);
                #endregion
            }
            else if (cutSequence == 5)
            {
                // From frame 201 on, Kate's and Sam's shadows are turned off on every call,
                // starting one frame after the village is built at 200.
                if (animationLoopCounter > 200)
                    InGameControl.kateHuman.disableRenderingShadowsForNextDrawCall = InGameControl.samHuman.disableRenderingShadowsForNextDrawCall = true;
                #region walk up to discover sam
                // The summer ambience fades out over the first 100 frames with reversed bounds and
                // is stopped at 100 as the song starts; the scene stays empty until the village is
                // built at 200.
                if (animationLoopCounter < 100)
                    InGameControl.summerSoundEffectInstance.Volume = UsefulStuff.transition(100, 0, animationLoopCounter, false, false);
                if (animationLoopCounter == 100)
                {
                    InGameControl.summerSoundEffectInstance.Stop();
                    Audio.playSong(kateDiscoversSamSong, false);
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 200)
                {
                    GameModelManager.activateModel(InGameControl.samVillage2Model);
                    GameModelManager.activateModel(InGameControl.samVillage2LeavesModel);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    GameModelManager.activateModel(InGameControl.samVillageDoorModel1);
                    GameModelManager.models[InGameControl.samVillageDoorModel1].position(-0.9361029f, 0f, -0.5166552f);
                    GameModelManager.activateModel(InGameControl.samVillageDoorModel2);
                    GameModelManager.models[InGameControl.samVillageDoorModel2].position(0.8536f, 0f, -0.16203f);
                    // The second door's yaw depends on save flag 18: -2.241593 when it is set, pi
                    // when not. Sequence 6 repeats this test, while sequence 7 always uses
                    // -2.241593.
                    GameModelManager.models[InGameControl.samVillageDoorModel2].rotate(0f, InGameControl.saveGame.flags[18] ? -2.241593f : MathHelper.Pi, 0f);
                    InGameControl.setLightingAndShadows(5);
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    // Kate's point and yaw here match those the end branch uses after sequences 5
                    // and 6.
                    InGameControl.kateHuman.positionRealTime(-1.1068f, 0.0929f, 0.1963f);
                    InGameControl.kateHuman.rotateRealTime(0f, -1.54f, 0f);
                    InGameControl.kateHuman.startAnimation(kateAnimationDiscoverSam, false, false);
                }
                // Two moves in a row, 200-399 and 400-599, the second starting at the first's end
                // coordinates. Sam is added at 400, paused in his village floor animation, and a
                // fixed view follows at 700.
                if (animationLoopCounter >= 200 && animationLoopCounter < 400)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(200, 400, animationLoopCounter, true, true,
                        -1.167f, 0.1804f, 0.2445f, -1.174f, 0.1687f, 0.2355f), UsefulStuff.positionTransition(200, 400, animationLoopCounter, true, true,
                        -1.1068f, 0.1554f, 0.19629f, -1.0948f, 0.1554f, 0.1683f));
                }
                else if (animationLoopCounter == 400)
                {
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.startAnimation(InGameControl.samAnimationVillageFloor, true, true);
                    InGameControl.samHuman.pauseAnimation();
                }
                if (animationLoopCounter >= 400 && animationLoopCounter < 600)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(400, 600, animationLoopCounter, true, true,
                        -1.174f, 0.1687f, 0.2355f, -0.969f, 0.1812f, 0.408f), UsefulStuff.positionTransition(400, 600, animationLoopCounter, true, true,
                        -1.0948f, 0.1554f, 0.1683f, -1.2423f, 0.0704f, 0.1658f));
                }
                else if (animationLoopCounter == 700)
                {
                    Game1.cameras[0].setView(new Vector3(-1.1615f, 0.0737f, 0.1405f), new Vector3(-1.2498f, -0.002f, 0.1288f));
                }
                #endregion
            }
            else if (cutSequence == 6)
            {
                // Shadows for Kate, Sam and the letter model are turned off on every call; the
                // letter is addressed in GameModelManager.models from frame 1, though it is only
                // activated at 1700.
                InGameControl.kateHuman.disableRenderingShadowsForNextDrawCall = InGameControl.samHuman.disableRenderingShadowsForNextDrawCall =
                    GameModelManager.models[letterModel].disableRenderingShadowsForNextDrawCall = true;
                #region sam wakes up, introduces himselg
                // Same village build as sequence 5 frame 200, including the door yaw tied to save
                // flag 18, but with Sam in his wake-up animation instead of Kate.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.activateModel(InGameControl.samVillage2Model);
                    GameModelManager.activateModel(InGameControl.samVillage2LeavesModel);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    GameModelManager.activateModel(InGameControl.samVillageDoorModel1);
                    GameModelManager.models[InGameControl.samVillageDoorModel1].position(-0.9361029f, 0f, -0.5166552f);
                    GameModelManager.activateModel(InGameControl.samVillageDoorModel2);
                    GameModelManager.models[InGameControl.samVillageDoorModel2].position(0.8536f, 0f, -0.16203f);
                    GameModelManager.models[InGameControl.samVillageDoorModel2].rotate(0f, InGameControl.saveGame.flags[18] ? -2.241593f : MathHelper.Pi, 0f);
                    InGameControl.setLightingAndShadows(5);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.startAnimation(samAnimationWakeUp, true, true);
                }
                // Camera move over 0-149; the else-if chain then runs through 150, 300, 320, 500
                // and 570.
                if (animationLoopCounter < 150)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(0, 150, animationLoopCounter, true, true,
                        -1.0633f, 0.0969f, 0.2395f, -1.1525f, 0.07315f, 0.2188f), UsefulStuff.positionTransition(0, 150, animationLoopCounter, true, true,
                        -1.1835f, 0.0762f, 0.1908f, -1.2477f, 0.0847f, 0.1878f));
                }
                else if (animationLoopCounter == 150)
                    SubtitlesAndSpeech.startSpeech(72);
                else if (animationLoopCounter == 300)
                {
                    InGameControl.samHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    // Kate is placed at the same point and yaw as in sequence 5.
                    InGameControl.kateHuman.positionRealTime(-1.1068f, 0.0929f, 0.1963f);
                    InGameControl.kateHuman.rotateRealTime(0f, -1.54f, 0f);
                    InGameControl.kateHuman.resetHumanToStandingPosition(false);
                    InGameControl.kateHuman.startAnimation(kateAnimationTalkToSam, false, false);
                    Game1.cameras[0].setView(new Vector3(-1.174f, 0.1687f, 0.2355f), new Vector3(-1.0948f, 0.1554f, 0.1683f));
                }
                else if (animationLoopCounter == 320)
                    SubtitlesAndSpeech.startSpeech(73);
                else if (animationLoopCounter == 500)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.activate();
                }
                else if (animationLoopCounter == 570)
                    SubtitlesAndSpeech.startSpeech(74);
                // Sam's close-up rises in y from 0.073 plus up to 0.027 over 500-639, with a fixed
                // target. The else-if for 640 that follows hangs on this range.
                if (animationLoopCounter >= 500 && animationLoopCounter < 640)
                {
                    Game1.cameras[0].setView(new Vector3(-1.1525f, UsefulStuff.transition(500, 640, animationLoopCounter, true, true, 0.027f) + 0.073f, 0.2188f), new Vector3(-1.2477f, 0.0847f, 0.1878f));
                }
                #endregion
                #region kate talks
                else if (animationLoopCounter == 640)
                {
                    InGameControl.samHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    Game1.cameras[0].setView(new Vector3(-1.174f, 0.1687f, 0.2355f), new Vector3(-1.0948f, 0.1554f, 0.1683f));
                }
                else if (animationLoopCounter == 660)
                    SubtitlesAndSpeech.startSpeech(75);
                else if (animationLoopCounter == 970)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.activate();
                    Game1.cameras[0].setView(new Vector3(-1.1525f, 0.09f, 0.2188f), new Vector3(-1.2477f, 0.0847f, 0.1878f));
                }
                else if (animationLoopCounter == 1070)
                    SubtitlesAndSpeech.startSpeech(76);
                // Kate is activated at 1340 alongside Sam, who has been active since 970, for the
                // two-shot whose camera moves over 1340-1699.
                if (animationLoopCounter == 1340)
                {
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                }
                else if (animationLoopCounter == 1390)
                    SubtitlesAndSpeech.startSpeech(77);
                if (animationLoopCounter >= 1340 && animationLoopCounter < 1700)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1340, 1700, animationLoopCounter, true, true,
                        -1.1525f, 0.09f, 0.2188f, -0.8f, 0.1625f, 0.555f), UsefulStuff.positionTransition(1340, 1700, animationLoopCounter, true, true,
                        -1.2477f, 0.0847f, 0.1878f, -1.2477f, 0.0547f, 0.1303f));
                }
                #endregion
                #region sam hands paper and leaves
                else if (animationLoopCounter == 1700)
                {
                    // The letter appears at 1700, rotated by -2.4, -1.2 and pi, on the frame Sam
                    // is removed.
                    GameModelManager.activateModel(letterModel);
                    GameModelManager.models[letterModel].position(-1.1482f, 0.0918f, 0.1796f);
                    GameModelManager.models[letterModel].rotate(-2.4f, -1.2f, (float)Math.PI);
                    InGameControl.samHuman.deactivate();
                }
                else if (animationLoopCounter == 1800)
                    SubtitlesAndSpeech.startSpeech(78);
                // The else-if chain from 2000 through 2550 hangs on this range and runs across the
                // next three regions.
                if (animationLoopCounter >= 1700 && animationLoopCounter < 2000)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1700, 2000, animationLoopCounter, true, true,
                        -1.2463f, 0.1125f, 0.2285f, -1.20176f, 0.1125f, 0.1978f), UsefulStuff.positionTransition(1700, 2000, animationLoopCounter, true, true,
                        -1.1102f, 0.0822f, 0.1638f, -1.1122f, 0.0692f, 0.1633f));
                }
                #endregion
                #region kate says she already has bracelet
                else if (animationLoopCounter == 2000)
                {
                    InGameControl.kateHuman.resetHumanToStandingPosition(false);
                    InGameControl.kateHuman.startAnimation(kateAnimationTalkToSam2, false, false);
                    Game1.cameras[0].setView(new Vector3(-1.174f, 0.1687f, 0.2355f), new Vector3(-1.0948f, 0.1554f, 0.1683f));
                }
                else if (animationLoopCounter == 2010)
                    SubtitlesAndSpeech.startSpeech(79);
                #endregion
                #region sam asks to see bracelet and comments
                else if (animationLoopCounter == 2150)
                {
                    // Sam's wake-up animation is started again and then replaced by its second
                    // part in the same frame.
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.startAnimation(samAnimationWakeUp, true, true);
                    InGameControl.samHuman.startAnimation(samAnimationWakeUp2, false, false);
                    Game1.cameras[0].setView(new Vector3(-1.1525f, 0.09f, 0.2188f), new Vector3(-1.2477f, 0.0847f, 0.1878f));
                }
                else if (animationLoopCounter == 2225)
                    SubtitlesAndSpeech.startSpeech(80);
                #endregion
                #region kate puzzled
                else if (animationLoopCounter == 2450)
                {
                    InGameControl.samHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    Game1.cameras[0].setView(new Vector3(-1.174f, 0.1687f, 0.2355f), new Vector3(-1.0948f, 0.1554f, 0.1683f));
                }
                else if (animationLoopCounter == 2550)
                    SubtitlesAndSpeech.startSpeech(81);
                #endregion
                #region sam pursues you
                // After 2700 no human is active; the last move pans over the empty village while
                // speeches 82 and 83 play.
                if (animationLoopCounter == 2700)
                    InGameControl.kateHuman.deactivate();
                else if (animationLoopCounter == 2820)
                    SubtitlesAndSpeech.startSpeech(82);
                else if (animationLoopCounter == 3060)
                    SubtitlesAndSpeech.startSpeech(83);
                if (animationLoopCounter >= 2700 && animationLoopCounter < 3250)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(2700, 3250, animationLoopCounter, true, true,
                        -0.4365f, 0.2862f, 0.9155f, 0.5985f, 0.2537f, 1.06f), UsefulStuff.positionTransition(2700, 3250, animationLoopCounter, true, true,
                        -0.4448f, 0.1554f, 0.4733f, 0.4727f, 0.1179f, 0.5008f));
                }
                #endregion
            }
            else if (cutSequence == 7)
            {
                #region done talking, but hides letter
                // Same village build as sequences 5 and 6, except the second door's yaw is fixed
                // at -2.241593 whatever save flag 18 holds, and the mountain song starts.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.activateModel(InGameControl.samVillage2Model);
                    GameModelManager.activateModel(InGameControl.samVillage2LeavesModel);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    GameModelManager.activateModel(InGameControl.samVillageDoorModel1);
                    GameModelManager.models[InGameControl.samVillageDoorModel1].position(-0.9361029f, 0f, -0.5166552f);
                    GameModelManager.activateModel(InGameControl.samVillageDoorModel2);
                    GameModelManager.models[InGameControl.samVillageDoorModel2].position(0.8536f, 0f, -0.16203f);
                    GameModelManager.models[InGameControl.samVillageDoorModel2].rotate(0f, -2.241593f, 0f);
                    InGameControl.setLightingAndShadows(5);
                    Audio.playSong(mountainSong, false);

                }
                // The range covers frames 1-599, but the transition is given 100-600 as its span.
                if (animationLoopCounter < 600)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(100, 600, animationLoopCounter, true, true,
                        -1.3445f, 0.4804f, 0.312f, -0.8395f, 0.4954f, -0.1705f), UsefulStuff.positionTransition(100, 600, animationLoopCounter, true, true,
                        -1f, 0.3229f, 0.0513f, -0.5743f, 0.2454f, -0.4662f));
                }
                #endregion
                #region setting up for walk towards forest
                else if (animationLoopCounter == 600)
                {
                    // At 600 Kate is posed and paused until 750, Sam starts his leaving animation,
                    // and Sam's bag model is placed.
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationLeaveSamVillage, true, false);
                    InGameControl.kateHuman.pauseAnimation();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.startAnimation(samAnimationLeaveSamVillage, true, false);
                    GameModelManager.activateModel(InGameControl.samBagModel);
                    GameModelManager.models[InGameControl.samBagModel].position(-0.8316594f, -0.02695116f, 0.2771019f);
                    GameModelManager.models[InGameControl.samBagModel].rotate(0f, MathHelper.PiOver2, 0f);
                }
                else if (animationLoopCounter == 750)
                    InGameControl.kateHuman.unpauseAnimation();
                if (animationLoopCounter >= 600 && animationLoopCounter < 900)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(600, 900, animationLoopCounter, true, true,
                        -0.987f, 0.2754f, 0.5795f, -0.9272f, 0.2629f, 0.524f), UsefulStuff.positionTransition(600, 900, animationLoopCounter, true, true,
                        -0.2743f, -0.6471f, -0.8737f, -0.357f, -0.79f, -0.8737f));
                }
                else if (animationLoopCounter == 900)
                    InGameControl.samHuman.deactivate();
                #endregion
                #region walk towards forest
                if (animationLoopCounter >= 900 && animationLoopCounter < 1200)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(900, 1200, animationLoopCounter, true, true,
                        -0.8337f, 0.1894f, 0.429f, -0.8537f, 0.2569f, 0.6185f), UsefulStuff.positionTransition(900, 1200, animationLoopCounter, true, true,
                        -0.327f, -0.02f, -0.1017f, -0.442f, -0.125f, 0.0908f));
                }
                // Kate's walk restarts every 68 frames (990, 1058, 1126, 1194) and Sam's every 85
                // (965, 1050, 1135, 1220, 1305), the same periods used by the modulo tests later
                // in this sequence.
                if (animationLoopCounter == 990 || animationLoopCounter == 1058 || animationLoopCounter == 1126 || animationLoopCounter == 1194)
                    InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationWalk, false, false);
                #endregion
                #region move kate
                // Kate moves along z on every frame from 960 to 1259 by transition(960, 1000, ...,
                // 0.0015) and is removed at 1260. Sam's move below uses 940-1000 and runs until
                // 1389.
                if (animationLoopCounter >= 960 && animationLoopCounter < 1260)
                    InGameControl.kateHuman.moveRealTime(0f, 0f, UsefulStuff.transition(960, 1000, animationLoopCounter, true, true, 0.0015f));
                else if (animationLoopCounter == 1260)
                    InGameControl.kateHuman.deactivate();
                #endregion
                #region move sam
                if (animationLoopCounter == 940)
                {
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.positionRealTime(-0.8812f, 0.0935f, 0.1325f);
                    InGameControl.samHuman.rotateRealTime(0f, 0.5f, 0f);
                    InGameControl.samHuman.startAnimation(samAnimationStartWalk, false, false);
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                }
                else if (animationLoopCounter == 965 ||
                    animationLoopCounter == 1050 ||
                    animationLoopCounter == 1135 || 
                    animationLoopCounter == 1220 || 
                    animationLoopCounter == 1305)
                    InGameControl.samHuman.startAnimation(samAnimationWalk, false, false);
                if (animationLoopCounter >= 940 && animationLoopCounter < 1390)
                    InGameControl.samHuman.moveRealTime(0f, 0f, UsefulStuff.transition(940, 1000, animationLoopCounter, true, true, 0.0015f));
                else if (animationLoopCounter == 1390)
                    InGameControl.samHuman.deactivate();
                // The target moves up to y 1.84 over 1300-1799, and the scene is emptied at 1800.
                if (animationLoopCounter >= 1300 && animationLoopCounter < 1800)
                {
                    Game1.cameras[0].setViewTarget(UsefulStuff.positionTransition(1300, 1800, animationLoopCounter, true, true,
                        -0.442f, -0.125f, 0.0908f, -0.442f, 1.84f, 0.0908f));
                }
                #endregion
                #region appear mountain path
                // A 50-frame empty gap, 1800-1849, comes before the mountain path is built.
                if (animationLoopCounter == 1800)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 1850)
                {
                    GameModelManager.activateModel(mountainPathModel);
                    GameModelManager.activateModel(mountainPathExtras1Model);
                    GameModelManager.activateModel(mountainPathLeaves1Model);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    GameModelManager.turnShadowsOn(new Vector3(0.2905f, 0.8779f, 0.7695f), new Vector3(-0.236f, 0.3043f, 0.142f), Camera.ProjectionMode.Orthographic, 2.02f);
                    GameModelManager.turnPointLightOff();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.positionRealTime(-0.998f, 0.316f, 0.42f);
                    InGameControl.kateHuman.rotateRealTime(0f, (float)Math.PI / 2, 0f);
                    InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationStartWalk, false, false);
                }
                if (animationLoopCounter >= 1850 && animationLoopCounter < 2300)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1850, 2300, animationLoopCounter, true, true,
                        -0.4518f, 0.7f, 0.882f, -0.502f, 0.7825f, 0.8645f), UsefulStuff.positionTransition(1850, 2300, animationLoopCounter, true, true,
                        -0.491f, 0.064f, 0.142f, -0.3535f, 0.2315f, 0.1795f));
                }
                // The walk restarts where (counter - 1870) % 68 == 0: 1870, 1938, 2006 and on.
                // Kate also moves 0.0015 along z on every frame until 2499.
                if (animationLoopCounter >= 1850 && animationLoopCounter < 2500)
                {
                    if ((animationLoopCounter - 1870) % 68 == 0)
                        InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationWalk, false, false);
                    InGameControl.kateHuman.moveRealTime(0f, 0f, 0.0015f);
                }
                // Kate's yaw is pi/2 plus a transition toward 0.75 that spans 2220-2650, but it is
                // only applied until 2499 when the scene changes. Her height below is 0.316 plus
                // up to 0.07 in the same way.
                if (animationLoopCounter >= 2220 && animationLoopCounter < 2500)
                    InGameControl.kateHuman.rotateRealTime(0f, UsefulStuff.transition(2220, 2650, animationLoopCounter, true, true, 0.75f) + MathHelper.PiOver2, 0f);
                if (animationLoopCounter >= 2300 && animationLoopCounter < 2500)
                    InGameControl.kateHuman.positionRealTime(y: UsefulStuff.transition(2300, 2800, animationLoopCounter, true, false, 0.07f) + 0.316f);
                #endregion
                #region sam first time
                // Sam starts 70 frames after Kate at the same point and yaw. His walk restarts
                // every 85 frames from 1945, and his turn and climb windows are hers moved 70
                // frames later: 2290 against 2220, 2370 against 2300.
                if (animationLoopCounter == 1920)
                {
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.positionRealTime(-0.998f, 0.316f, 0.42f);
                    InGameControl.samHuman.rotateRealTime(0f, (float)Math.PI / 2, 0f);
                    InGameControl.samHuman.startAnimation(samAnimationStartWalk, false, false);
                }
                if (animationLoopCounter >= 1920 && animationLoopCounter < 2500)
                {
                    if ((animationLoopCounter - 1945) % 85 == 0)
                        InGameControl.samHuman.startAnimation(samAnimationWalk, false, false);
                    InGameControl.samHuman.moveRealTime(0f, 0f, 0.0015f);
                }
                if (animationLoopCounter >= 2290 && animationLoopCounter < 2500)
                    InGameControl.samHuman.rotateRealTime(0f, UsefulStuff.transition(2290, 2720, animationLoopCounter, true, true, 0.75f) + MathHelper.PiOver2, 0f);
                if (animationLoopCounter >= 2370 && animationLoopCounter < 2500)
                    InGameControl.samHuman.positionRealTime(y: UsefulStuff.transition(2370, 2870, animationLoopCounter, true, false, 0.07f) + 0.31956252f);
                #endregion
                #region change to wider mountain path
                // Wider path at 2500: Kate and Sam restart at the same point with yaw -0.8, and
                // Kate is then moved 0.15 along z.
                if (animationLoopCounter == 2500)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(mountainPathModel);
                    GameModelManager.activateModel(mountainPathExtras2Model);
                    GameModelManager.activateModel(mountainPathLeaves2Model);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    Human.deactivateAllHumans();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.positionRealTime(0.5825f, 0.4888f, -0.17f);
                    InGameControl.kateHuman.rotateRealTime(0f, -0.8f, 0f);
                    InGameControl.kateHuman.moveRealTime(0f, 0f, 0.15f);
                    InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationStartWalk, false, false);
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.positionRealTime(0.5825f, 0.4888f, -0.17f);
                    InGameControl.samHuman.rotateRealTime(0f, -0.8f, 0f);
                    InGameControl.samHuman.startAnimation(samAnimationStartWalk, false, false);
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    Game1.cameras[0].setView(new Vector3(0.743f, 0.64f, -0.253f), new Vector3(-0.3535f, -0.16f, 0.017f));
                }
                #endregion
                #region walk towards mansion
                // Kate's height uses two pieces joined at 2900: 0.4888 plus up to -0.155 over
                // 2400-2900, then 0.3338 plus up to -0.03. 0.3338 is 0.4888 - 0.155, so the second
                // piece starts from the first piece's base plus its full offset.
                if (animationLoopCounter >= 2500 && animationLoopCounter < 3050)
                {
                    if ((animationLoopCounter - 2520) % 68 == 0)
                        InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationWalk, false, false);
                    InGameControl.kateHuman.moveRealTime(0f, 0f, 0.0015f);
                    InGameControl.kateHuman.rotateRealTime(0f, UsefulStuff.transition(2400, 3300, animationLoopCounter, true, true, -0.62f) - 0.8f, 0f);
                    if (animationLoopCounter <= 2900)
                        InGameControl.kateHuman.positionRealTime(y: UsefulStuff.transition(2400, 2900, animationLoopCounter, false, false, -0.155f) + 0.4888f);
                    else
                        InGameControl.kateHuman.positionRealTime(y: UsefulStuff.transition(2900, 3150, animationLoopCounter, false, true, -0.03f) + 0.3338f);
                }
                // Sam has one height piece over 2500-3000 and a yaw span of 2500-3400, each
                // starting 100 frames after Kate's 2400.
                if (animationLoopCounter >= 2500 && animationLoopCounter < 3050)
                {
                    if ((animationLoopCounter - 2520) % 85 == 0)
                        InGameControl.samHuman.startAnimation(samAnimationWalk, false, false);
                    InGameControl.samHuman.moveRealTime(0f, 0f, 0.0015f);
                    InGameControl.samHuman.rotateRealTime(0f, UsefulStuff.transition(2500, 3400, animationLoopCounter, true, true, -0.62f) - 0.8f, 0f);
                    InGameControl.samHuman.positionRealTime(y: UsefulStuff.transition(2500, 3000, animationLoopCounter, false, false, -0.155f) + 0.4888f);
                }
                #endregion
                #region appear house inside
                // Office scene at 3050 with the same helper order as sequences 1 and 3; the
                // sparkling loop is started at volume 0 and ramped below.
                if (animationLoopCounter == 3050)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.activateModel(ebenezerOfficeModel);
                    GameModelManager.activateModel(ebenezerOfficeFloorModel);

                    setEbenezerOfficeFloorModelHeight();
                    putStoneOnTable();
                    setEbenezerOfficeLighting();
                    Game1.cameras[0].setView(new Vector3(0.013f, 0.105f, -0.2062f), new Vector3(0.05325f, -0.911f, 0.9955f));
                    Audio.playSoundEffectInstance(sparklingStoneSoundEffectInstance, 0f);
                }
                // No upper bound: both men are drawn without shadows on every call from 3050 on.
                if (animationLoopCounter >= 3050)
                {
                    ebenezerHuman.disableRenderingShadowsForNextDrawCall = true;
                    nathanielHuman.disableRenderingShadowsForNextDrawCall = true;
                }
                // The sparkling loop fades up over 3050-3249 and down over 3650-3849 with reversed
                // bounds, and is stopped at 3850.
                if (animationLoopCounter >= 3050 && animationLoopCounter < 3250)
                    sparklingStoneSoundEffectInstance.Volume = UsefulStuff.transition(3050, 3250, animationLoopCounter, false, false, 1f);
                else if (animationLoopCounter >= 3650 && animationLoopCounter < 3850)
                    sparklingStoneSoundEffectInstance.Volume = UsefulStuff.transition(3850, 3650, animationLoopCounter, false, false, 1f);
                if (animationLoopCounter >= 3050 && animationLoopCounter < 3850)
                    animateStone();
                #endregion
                #region ebenezer notices bracelet missing
                // The else-if chain begun here runs through 3675, 3850, 3925, 4120 and 4140,
                // across five regions.
                if (animationLoopCounter == 3525)
                    SubtitlesAndSpeech.startSpeech(97);
                #endregion
                #region sam asks if all as planned
                else if (animationLoopCounter == 3675)
                    SubtitlesAndSpeech.startSpeech(98);
                #endregion
                #region eb explains that they have no use for kate but will sacrifice her anyway
                else if (animationLoopCounter == 3850)
                {
                    sparklingStoneSoundEffectInstance.Stop();
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.startAnimation(ebenezerAnimationInOffice, true, false);
                    ebenezerHuman.startAnimation(ebenezerAnimationWellYouObviously, false, false);
                    Game1.cameras[0].setView(new Vector3(0.0385f, 0.105f, -0.196f), new Vector3(-0.1375f, -0.0922f, -0.795f));
                }
                else if (animationLoopCounter == 3925)
                    SubtitlesAndSpeech.startSpeech(99);
                #endregion
                #region ned makes eb call him dr shakiki
                else if (animationLoopCounter == 4120)
                {
                    // Ebenezer's cut is replaced by Nathaniel, whose base animation is started,
                    // his pose reset, and a dialogue animation started on top.
                    ebenezerHuman.deactivate();
                    nathanielHuman.activate();
                    nathanielHuman.startAnimation(nathanielAnimationIDidSir, true, true);
                    nathanielHuman.resetHumanToStandingPosition(false);
                    nathanielHuman.startAnimation(nathanielAnimationShallWeStickToOurPlan, false, false);
                    Game1.cameras[0].setView(new Vector3(0.056f, 0.08625f, -0.2232f), new Vector3(0.499f, -0.0532f, -0.7045f));
                }
                else if (animationLoopCounter == 4140)
                    SubtitlesAndSpeech.startSpeech(100);
                #endregion
                #region back to mountain path
                // Back on the path at 4360: scene rebuilt, Kate and Sam posed sitting and paused
                // until 4800, and both bags placed.
                if (animationLoopCounter == 4360)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(mountainPathModel);
                    GameModelManager.activateModel(mountainPathExtras2Model);
                    GameModelManager.activateModel(mountainPathLeaves2Model);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    GameModelManager.turnShadowsOn(new Vector3(0.2905f, 0.8779f, 0.7695f), new Vector3(-0.236f, 0.3043f, 0.142f), Camera.ProjectionMode.Orthographic, 2.02f);
                    Human.deactivateAllHumans();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationSittingOnPath, true, false);
                    InGameControl.kateHuman.pauseAnimation();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.startAnimation(samAnimationSittingOnPath, true, false);
                    InGameControl.samHuman.pauseAnimation();
                    GameModelManager.activateModel(InGameControl.samBagModel);
                    GameModelManager.models[InGameControl.samBagModel].rotate(0f, -1.2f, 0f);
                    GameModelManager.models[InGameControl.samBagModel].position(-0.06515057f, 0.2031983f, 0.494551f);
                    GameModelManager.activateModel(InGameControl.bagModel);
                    GameModelManager.models[InGameControl.bagModel].rotate(0f, 1f, 0f);
                    GameModelManager.models[InGameControl.bagModel].position(0.1372007f, 0.2594003f, 0.4037563f);
                    Game1.cameras[0].setViewTarget(new Vector3(-0.1335f, -0.015f, 0.027f));
                }
                // Position-only move over 4360-5114 toward the target set at 4360.
                if (animationLoopCounter >= 4360 && animationLoopCounter < 5115)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(4360, 5115, animationLoopCounter, true, true,
                        0.2805f, 0.5225f, 0f, 0.188f, 0.4225f, 0.702f));
                }
                #endregion
                #region kate frightened
                // The else-if chain from 4460 runs through 4550, 4610, 4800, 4855, 5115 and 5175.
                if (animationLoopCounter == 4460)
                    SubtitlesAndSpeech.startSpeech(101);
                #endregion
                #region kate takes bag, sam unpauses
                else if (animationLoopCounter == 4550)
                    Audio.playSong(killThemSong, false);
                #endregion
                #region sam says to kate that she is leaving too
                else if (animationLoopCounter == 4610)
                    SubtitlesAndSpeech.startSpeech(102);
                #endregion
                #region kate asks him why
                else if (animationLoopCounter == 4800)
                {
                    InGameControl.kateHuman.unpauseAnimation();
                    InGameControl.samHuman.unpauseAnimation();
                }
                else if (animationLoopCounter == 4855)
                    SubtitlesAndSpeech.startSpeech(103);
                #endregion
                #region kate stabbed to maintain the illusion
                else if (animationLoopCounter == 5115)
                {
                    // The office is rebuilt at 5115 without putStoneOnTable. Two views are set in
                    // this block; the second, after Ebenezer's animations start, is the one left
                    // on this frame.
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.activateModel(ebenezerOfficeModel);
                    GameModelManager.activateModel(ebenezerOfficeFloorModel);
                    setEbenezerOfficeFloorModelHeight();
                    setEbenezerOfficeLighting();
                    Game1.cameras[0].setView(new Vector3(0.013f, 0.105f, -0.2062f), new Vector3(0.05325f, -0.911f, 0.9955f));
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.startAnimation(ebenezerAnimationInOffice, true, false);
                    ebenezerHuman.startAnimation(ebenezerAnimationKillThem, false, false);
                    Game1.cameras[0].setView(new Vector3(0.01025f, 0.0915f, -0.2118f), new Vector3(0.0303f, -0.0077f, -0.785f));
                }
                else if (animationLoopCounter == 5175)
                    SubtitlesAndSpeech.startSpeech(104);
                #endregion
            }
            else if (cutSequence == 8)
            {
                // Shadows for the servant, Kate and Sam are turned off on every call of sequence
                // 8.
                servantHuman.disableRenderingShadowsForNextDrawCall = true;
                InGameControl.kateHuman.disableRenderingShadowsForNextDrawCall = true;
                InGameControl.samHuman.disableRenderingShadowsForNextDrawCall = true;
                #region appear house outside and walking
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(InGameControl.mountainside1Model);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    InGameControl.setLightingAndShadows(6);
                    Human.deactivateAllHumans();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.positionRealTime(0.2125f, 0.0835f, 0.18f);
                    InGameControl.kateHuman.rotateRealTime(0f, 0.44f, 0f);
                    InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationStartWalk, false, false);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.positionRealTime(0.2625f, 0.0835f, 0.15f);
                    InGameControl.samHuman.rotateRealTime(0f, 0.44f, 0f);
                    InGameControl.samHuman.startAnimation(samAnimationStartWalk, false, false);
                    Game1.cameras[0].setView(new Vector3(0.4325f, 0.1895f, 0.519f), new Vector3(-0.0625f, -0.0975f, -0.21f));
                }
                // From 1 to 224 both walkers move along z by transition(225, 180, ..., 0.0012),
                // with the bounds given in reverse order.
                if (animationLoopCounter >= 1 && animationLoopCounter < 225)
                {
                    InGameControl.kateHuman.moveRealTime(0f, 0f, UsefulStuff.transition(225, 180, animationLoopCounter, false, false, 0.0012f));
                    InGameControl.samHuman.moveRealTime(0f, 0f, UsefulStuff.transition(225, 180, animationLoopCounter, false, false, 0.0012f));
                }
                // Kate's walk restarts at 20, 88 and 156, 68 apart; Sam's at 25, 113 and 198, 88
                // then 85 apart. At 200 Kate is paused and eased to standing over 15 frames, and
                // Sam 15 frames later over 10.
                if (animationLoopCounter == 20 || animationLoopCounter == 20 + 68 || animationLoopCounter == 20 + 136)
                    InGameControl.kateHuman.startAnimation(InGameControl.kateAnimationWalk, false, false);
                else if (animationLoopCounter == 25 || animationLoopCounter == 25 + 88 || animationLoopCounter == 25 + 173)
                    InGameControl.samHuman.startAnimation(samAnimationWalk, false, false);
                else if (animationLoopCounter == 200)
                {
                    InGameControl.kateHuman.pauseAnimation();
                    InGameControl.kateHuman.transitionHumanToStandingPosition(15, false);
                }
                else if (animationLoopCounter == 200 + 15)
                {
                    InGameControl.samHuman.pauseAnimation();
                    InGameControl.samHuman.transitionHumanToStandingPosition(10, false);
                }
                #endregion
                #region footsteps
                // Nine step frames listed out of order; sorted they are 40, 50, 64, 92, 108, 138,
                // 142, 176 and 180.
                if (animationLoopCounter == 40 || animationLoopCounter == 64 || animationLoopCounter == 108 || 
                    animationLoopCounter == 142 || animationLoopCounter == 176 || 
                    animationLoopCounter == 50 || animationLoopCounter == 92 || 
                    animationLoopCounter == 138 || animationLoopCounter == 180)
                    InGameControl.playStepSoundEffect(6);
                #endregion
                #region kate ponders green door
                // The else-if chain from 140 runs through 225, 375 and 400.
                if (animationLoopCounter == 140)
                    SubtitlesAndSpeech.startSpeech(121);
                #endregion
                #region servant 1
                else if (animationLoopCounter == 225)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    servantHuman.activate();
                    servantHuman.resetHumanToStandingPosition(true);
                    servantHuman.startAnimation(servantAnimationFirstTalkToKate, true, false);
                    Game1.cameras[0].setView(new Vector3(0.3575f, 0.1475f, 0.3425f), new Vector3(0.5f, 0.0025f, 1.58f));
                }
                #endregion
                #region you are
                else if (animationLoopCounter == 375)
                {
                    servantHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    // positionChildModels is called after the bag child models are activated each
                    // time Kate and Sam return to the shot in this sequence.
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.kateHuman.startAnimation(kateAnimationAndYouAre, false, false);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.positionChildModels();
                    Game1.cameras[0].setView(new Vector3(0.346f, 0.1662f, 0.4562f), new Vector3(-0.038f, -0.0525f, -0.24f));
                }
                else if (animationLoopCounter == 400)
                    SubtitlesAndSpeech.startSpeech(131);
                // Sam's checks are skipped over each two-shot window: 375-475, 575-675 and
                // 975-1100, each including both end frames.
                if (animationLoopCounter >= 375 && animationLoopCounter <= 475)
                    InGameControl.samHuman.skipChecksForNextDrawCall = true;
                #endregion
                #region servant 2
                if (animationLoopCounter == 475)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    servantHuman.activate();
                    Game1.cameras[0].setView(new Vector3(0.3475f, 0.1617f, 0.47f), new Vector3(1.0675f, 0.1525f, 2.1025f));
                }
                else if (animationLoopCounter == 490)
                    SubtitlesAndSpeech.startSpeech(122);
                #endregion
                #region kate seen
                else if (animationLoopCounter == 575)
                {
                    servantHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.positionChildModels();
                    Game1.cameras[0].setView(new Vector3(0.346f, 0.1662f, 0.4562f), new Vector3(-0.038f, -0.0525f, -0.24f));
                }
                else if (animationLoopCounter == 590)
                    SubtitlesAndSpeech.startSpeech(132);
                if (animationLoopCounter >= 575 && animationLoopCounter <= 675)
                    InGameControl.samHuman.skipChecksForNextDrawCall = true;
                #endregion
                #region you are 2
                if (animationLoopCounter == 675)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    servantHuman.activate();
                    Game1.cameras[0].setView(new Vector3(0.3475f, 0.1617f, 0.47f), new Vector3(1.0675f, 0.1525f, 2.1025f));
                }
                else if (animationLoopCounter == 690)
                    SubtitlesAndSpeech.startSpeech(123);
                #endregion
                #region shiftiness 3
                else if (animationLoopCounter == 975)
                {
                    servantHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.positionChildModels();
                    Game1.cameras[0].setView(new Vector3(0.346f, 0.1662f, 0.4562f), new Vector3(-0.038f, -0.0525f, -0.24f));
                }
                else if (animationLoopCounter == 990)
                    SubtitlesAndSpeech.startSpeech(133);
                if (animationLoopCounter >= 975 && animationLoopCounter <= 1100)
                    InGameControl.samHuman.skipChecksForNextDrawCall = true;
                #endregion
                #region servant 3
                if (animationLoopCounter == 1035)
                    SubtitlesAndSpeech.startSpeech(124);
                else if (animationLoopCounter == 1100)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    servantHuman.activate();
                    servantHuman.activateChildModel(servantChildModelKey);
                    Game1.cameras[0].setView(new Vector3(0.315f, 0.1367f, 0.3775f), new Vector3(1.0675f, 0.1525f, 2.1025f));
                }
                // Inclusive range 1200-1275. The else-if for 1350 hangs on it across the region
                // boundary.
                if (animationLoopCounter >= 1200 && animationLoopCounter <= 1275)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1200, 1275, animationLoopCounter, true, true,
                        0.315f, 0.1367f, 0.3775f, 0.3417f, 0.1352f, 0.4557f), UsefulStuff.positionTransition(1200, 1275, animationLoopCounter, true, true,
                        1.0675f, 0.1525f, 2.1025f, -0.193f, -0.1925f, 3.061f));
                }
                #endregion
                #region go into green door
                else if (animationLoopCounter == 1350)
                {
                    servantHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.startAnimation(samAnimationTalkToServant, false, false);
                    Game1.cameras[0].setView(new Vector3(0.401f, 0.1852f, 0.4254f), new Vector3(-0.0287f, -0.0155f, -0.275f));
                }
                else if (animationLoopCounter == 1370)
                    SubtitlesAndSpeech.startSpeech(134);
                if (animationLoopCounter >= 1350 && animationLoopCounter <= 1470)
                    InGameControl.kateHuman.skipChecksForNextDrawCall = true;
                // The servant's pose is reset, his yaw set to 1 and a start-walk animation begun,
                // then he walks 0.0011 along z per frame until 1649.
                if (animationLoopCounter == 1470)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    servantHuman.activate();
                    Game1.cameras[0].setView(new Vector3(0.315f, 0.1367f, 0.3775f), new Vector3(1.0675f, 0.1525f, 2.1025f));
                    servantHuman.resetHumanToStandingPosition(true);
                    servantHuman.rotateRealTime(0f, 1, 0f);
                    servantHuman.startAnimation(servantAnimationStartWalk, false, false);
                }
                else if (animationLoopCounter == 1500)
                    SubtitlesAndSpeech.startSpeech(135);
                // The walk animation restarts at 1495 and 1580, 85 frames apart.
                if (animationLoopCounter == 1495 || animationLoopCounter == 1580)
                    servantHuman.startAnimation(servantAnimationWalk, false, false);
                if (animationLoopCounter >= 1470 && animationLoopCounter < 1650)
                    servantHuman.moveRealTime(0f, 0f, 0.0011f);
                // Four steps with volume from transition(1700, 1520, ...), the bounds given in
                // reverse, and a trailing 6, the value passed to playStepSoundEffect elsewhere in
                // this sequence.
                if (animationLoopCounter == 1520 || animationLoopCounter == 1562 || animationLoopCounter == 1608 || animationLoopCounter == 1649)
                    InGameControl.playStepSoundEffect(UsefulStuff.transition(1700, 1520, animationLoopCounter, false, false), false, 6);
                #endregion
                #region inside servants room
                if (animationLoopCounter == 1650)
                {
                    servantHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.positionChildModels();
                    // Sam is paused at 1650 and unpaused at 1690, after Kate's new animation has
                    // started at 1670.
                    InGameControl.samHuman.pauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0.48f, 0.1692f, 0.4425f), new Vector3(-1.657f, -0.25f, -0.435f));
                }
                else if (animationLoopCounter == 1670)
                    InGameControl.kateHuman.startAnimation(kateAnimationDidHeMeanThisDoor, false, false);
                else if (animationLoopCounter == 1690)
                    InGameControl.samHuman.unpauseAnimation();
                else if (animationLoopCounter == 1700)
                    SubtitlesAndSpeech.startSpeech(136);
                #endregion
            }
            else if (cutSequence == 9)
            {
                #region house outside and roof
                // Sequence 9 setup: mountainside, compass placed, lighting preset 6, and Kate and
                // Sam posed in their door animations.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(InGameControl.mountainside1Model);
                    GameModelManager.activateModel(InGameControl.compassModel);
                    GameModelManager.models[InGameControl.compassModel].position(0.1445019f, 0.1370017f, 0.02039997f);
                    GameModelManager.models[InGameControl.compassModel].rotate(0f, 0f, 0.5f);
                    InGameControl.setLightingAndShadows(6);
                    Human.deactivateAllHumans();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationSouthDoor, true, false);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.startAnimation(samAnimationSouthDoor, true, false);
                }
                // Camera move over 0-319; the else-if chain from 125 runs through 320, 340, 400,
                // 420 and 540.
                if (animationLoopCounter < 320)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(0, 320, animationLoopCounter, true, true,
                        0.302f, 0.165f, 0.0142f, 0.273f, 0.165f, 0.01495f), UsefulStuff.positionTransition(0, 320, animationLoopCounter, true, true,
                        0.055f, 0.1179f, -0.0185f, 0.0182f, 0.1179f, 0f));
                }
                #endregion
                #region lighting and speech and back to first person
                if (animationLoopCounter == 125)
                    SubtitlesAndSpeech.startSpeech(137);
                else if (animationLoopCounter == 320)
                {
                    InGameControl.kateHuman.deactivate();
                    GameModelManager.deactivateModel(InGameControl.compassModel);
                    Game1.cameras[0].setView(new Vector3(0.1125f, 0.165f, 0.0322f), new Vector3(0.0732f, 0.1679f, -0.062f));
                }
                else if (animationLoopCounter == 340)
                    SubtitlesAndSpeech.startSpeech(138);
                else if (animationLoopCounter == 400)
                {
                    InGameControl.samHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(false);
                    Game1.cameras[0].setView(new Vector3(0.1475f, 0.16f, -0.022f), new Vector3(0.0507f, 0.1479f, 0.0677f));
                }
                else if (animationLoopCounter == 420)
                    SubtitlesAndSpeech.startSpeech(139);
                #endregion
                #region mountainside 2
                else if (animationLoopCounter == 540)
                {
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(InGameControl.mountainside2Model);
                    InGameControl.setLightingAndShadows(7);
                    Human.deactivateAllHumans();
                }
                // From 540 until the sequence ends, mountainsideFlamesFromPlinths(7) runs on every
                // call, with the same 7 as the lighting preset set at 540.
                if (animationLoopCounter >= 540)
                    InGameControl.mountainsideFlamesFromPlinths(7);
                #endregion
                #region music and speech
                // The same song is started at 600, 1050 and 1700.
                if (animationLoopCounter == 600 || animationLoopCounter == 1050)
                    Audio.playSong(stringsOctave1, false);
                if (animationLoopCounter == 650)
                    SubtitlesAndSpeech.startSpeech(185);
                else if (animationLoopCounter == 1100)
                    SubtitlesAndSpeech.startSpeech(186);
                else if (animationLoopCounter == 1750)
                    SubtitlesAndSpeech.startSpeech(157);
                #endregion
                #region camera transitions
                // Two moves with different coordinates, 540-989 and 990-1439, over the
                // mountainside.
                if (animationLoopCounter >= 540 && animationLoopCounter < 990)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(540, 990, animationLoopCounter, true, true,
                        -0.133f, 0.387f, -0.703f, 0.297f, 0.465f, -0.713f), UsefulStuff.positionTransition(540, 990, animationLoopCounter, true, true,
                        -0.095f, 0.1479f, 0.0715f, 0.107f, 0.27f, 0.059f));
                }
                else if (animationLoopCounter >= 990 && animationLoopCounter < 1440)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(990, 1440, animationLoopCounter, true, true,
                        -0.158f, 0.252f, -0.15f, 0.082f, 0.252f, -0.051f), UsefulStuff.positionTransition(990, 1440, animationLoopCounter, true, true,
                        0.107f, 0.1879f, 0.4765f, 0.187f, 0.1354f, 0.429f));
                }
                #endregion
                #region both walk up to door
                // The compass comes back at 1440 with a new rotation and position, and Kate and
                // Sam are placed and paused in their door animations.
                if (animationLoopCounter == 1440)
                {
                    GameModelManager.activateModel(InGameControl.compassModel);
                    GameModelManager.models[InGameControl.compassModel].rotate(0.5f, 0.5f, 0f);
                    GameModelManager.models[InGameControl.compassModel].position(0.1769997f, 0.1366509f, 0.1641993f);
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationSouthDoor, true, false);
                    InGameControl.kateHuman.pauseAnimation();

                    InGameControl.kateHuman.positionRealTime(0.1975f, 0.08275f, 0.205f);
                    InGameControl.kateHuman.rotateRealTime(0f, -2.71f, 0f);

                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.startAnimation(samAnimationSouthDoor, true, false);
                    InGameControl.samHuman.pauseAnimation();

                    InGameControl.samHuman.positionRealTime(0.15075f, 0.083f, 0.2415f);
                    InGameControl.samHuman.rotateRealTime(0f, -2.87f, 0f);
                    
                }
                // Both humans skip checks and the camera moves over 1440-1639; at 1640 a fixed
                // view is set and Sam is removed.
                if (animationLoopCounter >= 1440 && animationLoopCounter < 1640)
                {
                    InGameControl.kateHuman.skipChecksForNextDrawCall = InGameControl.samHuman.skipChecksForNextDrawCall = true;

                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1440, 1640, animationLoopCounter, true, true,
                        -0.0355f, 0.252f, -0.3285f, -0.0355f, 0.252f, -0.266f), UsefulStuff.positionTransition(1440, 1640, animationLoopCounter, true, true,
                        0.187f, 0.1354f, 0.359f, 0.207f, 0.11f, 0.344f));
                }
                else if (animationLoopCounter == 1640)
                {
                    Game1.cameras[0].setView(new Vector3(0.1902f, 0.189f, 0.1922f), new Vector3(0.1457f, 0.02525f, 0.1073f));
                    InGameControl.samHuman.deactivate();
                }
                else if (animationLoopCounter == 1700)
                    Audio.playSong(stringsOctave1, false);
                #endregion
            }
            else if (cutSequence == 10)
            {
                // Sequence 10 only plays sounds: the scene is cleared at 1, the door closes at 50
                // with a -0.2 argument and opens at 135. Its end moves to the scene after the
                // saved one.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 50)
                    Audio.playSoundEffect(doorCloseSoundEffect, 1f, -0.2f);
                else if (animationLoopCounter == 135)
                    Audio.playSoundEffectInstance(doorOpenSoundEffectInstance);
            }
            else if (cutSequence == 11)
            {
                // Shadows for Kate, Sam, Rose and the woman on the stone are turned off on every
                // call of sequence 11.
                InGameControl.kateHuman.disableRenderingShadowsForNextDrawCall = InGameControl.samHuman.disableRenderingShadowsForNextDrawCall =
                    roseHuman.disableRenderingShadowsForNextDrawCall = womanOnStoneHuman.disableRenderingShadowsForNextDrawCall = true;
                // The screen is empty from 100, with two door sounds and the dungeon song before
                // the dungeon is built at 400.
                if (animationLoopCounter == 100)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 150)
                    Audio.playSoundEffect(doorCloseSoundEffect, 1f, -0.2f);
                else if (animationLoopCounter == 235)
                    Audio.playSoundEffectInstance(doorOpenSoundEffectInstance);
                else if (animationLoopCounter == 350)
                    Audio.playSong(dungeonSong, false);
                else if (animationLoopCounter == 400)
                {
                    GameModelManager.activateModel(dungeonModel);
                    InGameControl.setLightingAndShadows(10);
                    Game1.cameras[0].setViewTarget(new Vector3(-0.1087f, 0f, -1f));
                }
                // Position-only move over 400-749 toward the target set at 400; at 750 Kate and
                // Sam are placed with yaw -pi/2 and a fixed view is set.
                if (animationLoopCounter >= 400 && animationLoopCounter < 750)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(400, 750, animationLoopCounter, true, true,
                        0.147f, 0f, 0f, 0.13f, 0f, 0f));
                }
                else if (animationLoopCounter == 750)
                {
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.positionRealTime(0.2199999f, -0.1022499f, 0.1127499f);
                    InGameControl.kateHuman.rotateRealTime(0f, -(float)Math.PI / 2, 0f);
                    InGameControl.kateHuman.startAnimation(kateAnimationEnterDungeon, false, false);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.positionRealTime(0.22f, -0.1022f, 0.166f);
                    InGameControl.samHuman.rotateRealTime(0f, -(float)Math.PI / 2, 0f);
                    InGameControl.samHuman.startAnimation(samAnimationEnterDungeon, false, false);
                    InGameControl.samHuman.pauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0.092f, -0.034f, 0.141f),
                        new Vector3(3.74f, -0.09f, 0.227f));
                }
                else if (animationLoopCounter == 770)
                    InGameControl.samHuman.unpauseAnimation();
                else if (animationLoopCounter == 850)
                    InGameControl.kateHuman.pauseAnimation();
                else if (animationLoopCounter == 870)
                    InGameControl.samHuman.pauseAnimation();
                // Most ranges in this sequence use <= and so include both end frames; this one
                // overlaps the 940 cut, which runs above it in the same call.
                if (animationLoopCounter >= 850 && animationLoopCounter <= 950)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(850, 950, animationLoopCounter, true, true,
                        0.092f, -0.034f, 0.141f,
                        0.05775f, -0.014f, 0.20875f),

                        UsefulStuff.positionTransition(850, 950, animationLoopCounter, true, true,
                        3.74f, -0.09f, 0.227f,
                        0.062f, -0.045f, 0.317f));
                }
                if (animationLoopCounter == 940)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.resetHumanToStandingPosition(true);
                    womanOnStoneHuman.startAnimation(womanOnStoneAnimationInDungeon, true, false);
                    womanOnStoneHuman.pauseAnimation();
                }
                else if (animationLoopCounter == 950)
                    womanOnStoneHuman.unpauseAnimation();
                else if (animationLoopCounter == 1050)
                    womanOnStoneHuman.pauseAnimation();
                // Goes back along the 850-950 move: the start and end triples are swapped, ending
                // on the first shot.
                if (animationLoopCounter >= 1050 && animationLoopCounter <= 1180)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1050, 1180, animationLoopCounter, true, true,
                        0.05775f, -0.014f, 0.20875f,
                        0.092f, -0.034f, 0.141f),

                        UsefulStuff.positionTransition(1050, 1180, animationLoopCounter, true, true,
                        0.062f, -0.045f, 0.317f,
                        3.74f, -0.09f, 0.227f));
                }
                // Kate and Sam return at 1060 with their bags repositioned, and the woman on the
                // stone is removed; the else-if chain runs through 1130, 1155, 1230, 1255, 1300
                // and 1400.
                if (animationLoopCounter == 1060)
                {
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.positionChildModels();
                    womanOnStoneHuman.deactivate();
                }
                else if (animationLoopCounter == 1130)
                    InGameControl.kateHuman.unpauseAnimation();
                else if (animationLoopCounter == 1155)
                    InGameControl.samHuman.unpauseAnimation();
                else if (animationLoopCounter == 1230)
                    InGameControl.kateHuman.pauseAnimation();
                else if (animationLoopCounter == 1255)
                    InGameControl.samHuman.pauseAnimation();
                else if (animationLoopCounter == 1300)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationInDungeon, true, false);
                    roseHuman.startAnimation(roseAnimationInDungeonSeesKate, false, false);
                }
                else if (animationLoopCounter == 1400)
                {
                    roseHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.pauseAnimation();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.positionChildModels();
                }

                // Starts at 1181, strictly after 1180, because the reverse move above already
                // covers 1180.
                if (animationLoopCounter > 1180 && animationLoopCounter <= 1310)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1180, 1310, animationLoopCounter, true, true,
                        0.092f, -0.034f, 0.141f,
                        -0.1107f, -0.049f, 0.0285f),

                        UsefulStuff.positionTransition(1180, 1310, animationLoopCounter, true, true,
                        3.74f, -0.09f, 0.227f,
                        -0.145f, -0.077f, -0.143f));
                }
                else if (animationLoopCounter >= 1390 && animationLoopCounter <= 1490)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(1390, 1490, animationLoopCounter, true, true,
                        -0.1107f, -0.049f, 0.0285f,
                        0.161f, -0.03475f, 0.094f),

                        UsefulStuff.positionTransition(1390, 1490, animationLoopCounter, true, true,
                        -0.145f, -0.077f, -0.143f,
                        3.589f, -0.0895f, 1.1525f));
                }

                // Sam's checks are skipped for 1400-1580 inclusive, while he is active and paused.
                if (animationLoopCounter >= 1400 && animationLoopCounter <= 1580)
                    InGameControl.samHuman.skipChecksForNextDrawCall = true;

                // The else-if chain from 1480 runs through every cut and speech up to 2090.
                if (animationLoopCounter == 1480)
                    InGameControl.kateHuman.unpauseAnimation();
                else if (animationLoopCounter == 1490)
                    SubtitlesAndSpeech.startSpeech(143);
                else if (animationLoopCounter == 1580)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.unpauseAnimation();
                    Game1.cameras[0].setView(new Vector3(0.05775f, -0.014f, 0.20875f),
                        new Vector3(0.062f, -0.045f, 0.317f));
                }
                else if (animationLoopCounter == 1590)
                    SubtitlesAndSpeech.startSpeech(181);

                else if (animationLoopCounter == 1730)
                {
                    womanOnStoneHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    Game1.cameras[0].setView(new Vector3(-0.1107f, -0.049f, 0.0285f),
                        new Vector3(-0.145f, -0.077f, -0.143f));
                }
                else if (animationLoopCounter == 1740)
                    SubtitlesAndSpeech.startSpeech(105);
                else if (animationLoopCounter == 1900)
                    roseHuman.pauseAnimation();
                else if (animationLoopCounter == 1940)
                {
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionRealTime(-0.1417499f, -0.1037502f, -0.04325006f);
                    InGameControl.kateHuman.rotateRealTime(0f, -2.94f, 0f);
                    roseHuman.unpauseAnimation();
                    InGameControl.kateHuman.unpauseAnimation();
                    Game1.cameras[0].setView(new Vector3(-0.0439f, -0.024f, 0.029f), new Vector3(-0.1575f, -0.052f, -0.078f));
                }
                else if (animationLoopCounter == 1970)
                    SubtitlesAndSpeech.startSpeech(144);

                else if (animationLoopCounter == 2090)
                    InGameControl.kateHuman.deactivate();
                // Move over 2090-2240 inclusive, while Kate is off screen.
                if (animationLoopCounter >= 2090 && animationLoopCounter <= 2240)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(2090, 2240, animationLoopCounter, true, true,
                        -0.0504f, -0.024f, -0.107f,
                        -0.0799f, -0.0355f, -0.105f),

                        UsefulStuff.positionTransition(2090, 2240, animationLoopCounter, true, true,
                        -0.1575f, -0.057f, -0.1307f,
                        -0.1575f, -0.0555f, -0.1307f));
                }

                // The chain from 2120 runs through 2240, 2260, 2440, 2470, 2535, 2540 and 2560.
                if (animationLoopCounter == 2120)
                    SubtitlesAndSpeech.startSpeech(106);

                else if (animationLoopCounter == 2240)
                {
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    Game1.cameras[0].setView(new Vector3(-0.0439f, -0.024f, 0.029f),
                        new Vector3(-0.1575f, -0.052f, -0.078f));
                }
                else if (animationLoopCounter == 2260)
                    SubtitlesAndSpeech.startSpeech(145);

                else if (animationLoopCounter == 2440)
                {
                    InGameControl.kateHuman.deactivate();
                    Game1.cameras[0].setView(new Vector3(-0.1189f, -0.0412f, -0.019f),
                        new Vector3(-0.146f, -0.0512f, -0.1155f));
                }
                else if (animationLoopCounter == 2470)
                    SubtitlesAndSpeech.startSpeech(107);

                else if (animationLoopCounter == 2535)
                {
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                }

                else if (animationLoopCounter == 2540)
                {
                    roseHuman.deactivate();
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.pauseAnimation();
                    GameModelManager.activateModel(letterModel);
                    GameModelManager.models[letterModel].position(-0.1662503f, -0.05984946f, -0.05335022f);
                    GameModelManager.models[letterModel].rotate(-MathHelper.PiOver2, 0f, 0f);
                    Game1.cameras[0].setView(new Vector3(-0.135f, -0.0317f, -0.1075f), new Vector3(-0.151f, -0.0512f, 0.0795f));
                }
                else if (animationLoopCounter == 2560)
                    SubtitlesAndSpeech.startSpeech(146);

                // The target's start and end triples are the same, so only the position moves over
                // 2640-2690.
                if (animationLoopCounter >= 2640 && animationLoopCounter <= 2690)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(2640, 2690, animationLoopCounter, true, true,
                        -0.135f, -0.0317f, -0.1075f,
                        -0.1747f, -0.0527f, -0.1212f),

                        UsefulStuff.positionTransition(2640, 2690, animationLoopCounter, true, true,
                        -0.151f, -0.0512f, 0.0795f,
                        -0.151f, -0.0512f, 0.0795f));
                }

                // Over 2540-2740 the woman's checks are skipped and the letter's shadow turned off
                // on every call.
                if (animationLoopCounter >= 2540 && animationLoopCounter <= 2740)
                {
                    womanOnStoneHuman.skipChecksForNextDrawCall = GameModelManager.models[letterModel].disableRenderingShadowsForNextDrawCall = true;
                }
                // The chain from 2740 runs through 2790, 2950 and the speeches every 300 frames or
                // so up to 4300.
                if (animationLoopCounter == 2740)
                {
                    GameModelManager.deactivateModel(letterModel);
                    InGameControl.kateHuman.deactivate();
                    womanOnStoneHuman.deactivate();
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    Game1.cameras[0].setView(new Vector3(-0.1189f, -0.0412f, -0.019f),
                        new Vector3(-0.146f, -0.0512f, -0.1155f));
                }
                else if (animationLoopCounter == 2790)
                    SubtitlesAndSpeech.startSpeech(108);

                else if (animationLoopCounter == 2950)
                    roseHuman.deactivate();

                else if (animationLoopCounter == 3090)
                    SubtitlesAndSpeech.startSpeech(109);

                else if (animationLoopCounter == 3390)
                    SubtitlesAndSpeech.startSpeech(110);

                else if (animationLoopCounter == 3690)
                    SubtitlesAndSpeech.startSpeech(111);

                else if (animationLoopCounter == 3990)
                    SubtitlesAndSpeech.startSpeech(112);

                else if (animationLoopCounter == 4300)
                    SubtitlesAndSpeech.startSpeech(147);

                // Three moves in a row: 2950-3599, 3600-3925 inclusive and 3925-4275 inclusive. At
                // 3925 both later ranges match, but the else-if gives it to the middle one.
                if (animationLoopCounter >= 2950 && animationLoopCounter < 3600)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(2950, 3600, animationLoopCounter, true, true,
                        -0.0739f, -0.0387f, 0.0635f,
                        -0.0739f, -0.0387f, 0.2107f),

                       UsefulStuff.positionTransition(2950, 3600, animationLoopCounter, true, true,
                        -0.1735f, -0.0512f, 0.057f,
                        -0.1735f, -0.0512f, 0.203f));
                }
                else if (animationLoopCounter >= 3600 && animationLoopCounter <= 3925)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(3600, 3925, animationLoopCounter, true, true,
                        0.1171f, -0.0212f, 0.1855f,
                        0.1333f, -0.0212f, 0.1197f),

                        UsefulStuff.positionTransition(3600, 3925, animationLoopCounter, true, true,
                        0.284f, -0.0187f, 0.1705f,
                        0.284f, -0.0187f, 0.208f));
                }
                else if (animationLoopCounter >= 3925 && animationLoopCounter <= 4275)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(3925, 4275, animationLoopCounter, true, true,
                        0.0029f, -0.0137f, 0.25295f,
                        0.0546f, -0.0137f, 0.25295f));
                }

                // At 3600, 3925 and 4275 the subject changes to Sam, the woman on the stone and
                // Kate in turn; the ranges above supply the position, and only at 4275 is a full
                // view set.
                if (animationLoopCounter == 3600)
                {
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.unpauseAnimation();
                    Game1.cameras[0].setViewTarget(new Vector3(0.284f, -0.0187f, 0.1705f));
                }
                else if (animationLoopCounter == 3925)
                {
                    InGameControl.samHuman.deactivate();
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.unpauseAnimation();
                    Game1.cameras[0].setViewTarget(new Vector3(0.0615f, -0.0412f, 0.4155f));
                }
                else if (animationLoopCounter == 4275)
                {
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(false);
                    InGameControl.kateHuman.startAnimation(kateAnimationOKButLetMeHelpYou, false, false);
                    Game1.cameras[0].setView(new Vector3(-0.15565f, -0.0354f, -0.1058f),
                        new Vector3(0.09f, -0.0412f, 1.111f));
                }

                // No upper bound: the woman's checks are skipped on every call after 4275.
                if (animationLoopCounter > 4275)
                    womanOnStoneHuman.skipChecksForNextDrawCall = true;
            }
            else if (cutSequence == 12)
            {
                // Ebenezer's shadow is turned off only before 6600, when he is placed in the house
                // scene; the other four figures have shadows turned off on every call.
                if (animationLoopCounter < 6600)
                    ebenezerHuman.disableRenderingShadowsForNextDrawCall = true;
                nathanielHuman.disableRenderingShadowsForNextDrawCall = true;
                servantHuman.disableRenderingShadowsForNextDrawCall = InGameControl.kateHuman.disableRenderingShadowsForNextDrawCall
                    = InGameControl.samHuman.disableRenderingShadowsForNextDrawCall = true;
                #region setup
                // The scene is cleared at 1, the door sound plays at 100, and the office is built
                // at 200 with Ebenezer, Nathaniel and the servant placed and paused.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 100)
                {
                    Audio.playSoundEffectInstance(doorOpenSoundEffectInstance);
                }
                else if (animationLoopCounter == 200)
                {
                    GameModelManager.activateModel(ebenezerOfficeModel);
                    GameModelManager.activateModel(ebenezerOfficeFloorModel);
                    setEbenezerOfficeFloorModelHeight();
                    setEbenezerOfficeLighting();
                    ebenezerHuman.activate();
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.positionRealTime(0.005500001f, 0.02250002f, -0.05750001f);
                    ebenezerHuman.pauseAnimation();

                    nathanielHuman.activate();
                    nathanielHuman.resetHumanToStandingPosition(true);
                    nathanielHuman.positionRealTime(-0.07075004f, 0.02250002f, -0.05325001f);
                    nathanielHuman.rotateRealTime(0f, 0.28f, 0f);
                    nathanielHuman.pauseAnimation();
                    servantHuman.activate();
                    servantHuman.resetHumanToStandingPosition(true);
                    servantHuman.positionRealTime(0.07124994f, 0.03775001f, -0.04275002f);
                    servantHuman.rotateRealTime(0f, -0.28f, 0f);
                    servantHuman.pauseAnimation();
                    Game1.cameras[0].setViewTarget(new Vector3(0f, -0.27f, -1f));
                }
                // Checks for the three men are skipped over 201-399.
                if (animationLoopCounter > 200 && animationLoopCounter < 400)
                {
                    ebenezerHuman.skipChecksForNextDrawCall = nathanielHuman.skipChecksForNextDrawCall
                        = servantHuman.skipChecksForNextDrawCall = true;
                }
                // The range stops at 350, 100 frames before the transition's end frame of 450.
                if (animationLoopCounter >= 250 && animationLoopCounter <= 350)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(250, 450, animationLoopCounter, true, false,
                        0.01f, 0.179f, 0.4325f, 0.01f, 0.079f, -0.1925f));
                }
                // The chain from 330 goes on through 400, 450, 500, 580 and 620.
                if (animationLoopCounter == 330)
                    Audio.playSoundEffect(ebenezerScarySoundEffect);
                #endregion
                #region walk and talk part 1
                else if (animationLoopCounter == 400)
                {
                    ebenezerHuman.deactivate();
                    nathanielHuman.deactivate();
                    servantHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.positionRealTime(0.02675001f, 0.0235f, 0.2649998f);
                    InGameControl.kateHuman.rotateRealTime(0f, (float)Math.PI, 0f);
                    InGameControl.kateHuman.pauseAnimation();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.positionRealTime(-0.03574999f, 0.02475001f, 0.2649998f);
                    InGameControl.samHuman.rotateRealTime(0f, (float)Math.PI, 0f);
                    InGameControl.samHuman.pauseAnimation();
                    Game1.cameras[0].setViewTarget(new Vector3(-0.015f, -0.735f, 3.563f));
                }
                // The range stops at 500, 100 frames before the transition's end frame of 600.
                if (animationLoopCounter >= 400 && animationLoopCounter <= 500)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(400, 600, animationLoopCounter, true, false,
                        -0.012f, 0.1055f, 0.002f, -0.012f, 0.1355f, 0.2576f));
                }
                if (animationLoopCounter >= 400 && animationLoopCounter < 450)
                {
                    InGameControl.kateHuman.skipChecksForNextDrawCall = InGameControl.samHuman.skipChecksForNextDrawCall
                        = true;
                }
                else if (animationLoopCounter == 450)
                {
                    InGameControl.kateHuman.startAnimation(kateAnimationEnterEbenezerOffice, false, false);
                    InGameControl.samHuman.startAnimation(samAnimationEnterEbenezerOffice, false, false);
                }
                else if (animationLoopCounter == 500)
                    SubtitlesAndSpeech.startSpeech(153);
                else if (animationLoopCounter == 580)
                {
                    Game1.cameras[0].setView(new Vector3(0.0605f, 0.12825f, 0.02075f),
                        new Vector3(0.19f, -0.2765f, -0.9975f));
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    ebenezerHuman.activate();
                    servantHuman.activate();
                    servantHuman.startAnimation(servantAnimationInEbenezerOffice, false, false);
                }
                else if (animationLoopCounter == 620)
                    SubtitlesAndSpeech.startSpeech(154);
                // The chain from 700 through 1100 hangs on this range.
                if (animationLoopCounter > 580 && animationLoopCounter < 700)
                    ebenezerHuman.skipChecksForNextDrawCall = true;
                #endregion
                #region walk and talk part 3
                else if (animationLoopCounter == 700)
                {
                    Game1.cameras[0].setView(new Vector3(0.0275f, 0.1225f, 0.0305f),
                        new Vector3(0.19f, -0.2765f, -0.9975f));
                    ebenezerHuman.startAnimation(ebenezerAnimationEndSequence, false, false);
                }
                else if (animationLoopCounter == 740)
                    SubtitlesAndSpeech.startSpeech(114);
                else if (animationLoopCounter == 840)
                {
                    ebenezerHuman.deactivate();
                    Game1.cameras[0].setView(new Vector3(0.0155f, 0.121f, -0.0087f),
                        new Vector3(0.938f, -0.221f, -0.635f));
                }
                else if (animationLoopCounter == 940)
                    SubtitlesAndSpeech.startSpeech(125);
                #endregion
                #region stone lights up rose suffocates
                else if (animationLoopCounter == 1070)
                {
                    ebenezerHuman.activate();
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    nathanielHuman.activate();
                    servantHuman.resetHumanToStandingPosition(true);
                    servantHuman.rotateRealTime(0f, -0.28f, 0f);
                    Game1.cameras[0].setView(new Vector3(0.0055f, 0.106f, 0.0073f),
                        new Vector3(0.028f, -0.0635f, -0.635f));
                }
                else if (animationLoopCounter == 1100)
                    SubtitlesAndSpeech.startSpeech(115);
                // Position-only move in z from 0.0073 to 0.2 over 1170-1230 inclusive.
                if (animationLoopCounter >= 1170 && animationLoopCounter <= 1230)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(1170, 1230, animationLoopCounter, true, true,
                        0.0055f, 0.106f, 0.0073f,
                        0.0055f, 0.106f, 0.2f));
                }
                // Checks for Nathaniel and the servant are skipped over 1070-1359.
                if (animationLoopCounter >= 1070 && animationLoopCounter < 1360)
                {
                    nathanielHuman.skipChecksForNextDrawCall = servantHuman.skipChecksForNextDrawCall = true;
                }
                if (animationLoopCounter == 1250)
                    Audio.playSoundEffectInstance(stoneLightSoundEffectInstance, 1f);
                else if (animationLoopCounter == 1300)
                    Audio.playSoundEffectInstance(earthquakeSoundEffectInstance, 1f);
                // setCameraEarthquakePosition is given a position, a target and a trailing
                // magnitude; from here it takes the place of setView in each window of the
                // earthquake.
                if (animationLoopCounter > 1300 && animationLoopCounter < 1360)
                {
                    setCameraEarthquakePosition(new Vector3(0.0055f, 0.106f, 0.2f),
                        new Vector3(0.028f, -0.0635f, -0.635f), 0.0025f);
                }
                #endregion
                #region only kate pays attention to rose cry for help
                else if (animationLoopCounter == 1360)
                {
                    ebenezerHuman.deactivate();
                    nathanielHuman.deactivate();
                    servantHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.rotateRealTime(0f, (float)Math.PI, 0f);
                    InGameControl.kateHuman.startAnimation(kateAnimationReactToEarthquake, false, false);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.rotateRealTime(0f, (float)Math.PI, 0f);
                    InGameControl.samHuman.startAnimation(samAnimationReactToEarthquake, false, false);
                }
                // Starts at 1361, after the 1360 setup; the else-if for 1440 hangs on this range.
                if (animationLoopCounter > 1360 && animationLoopCounter < 1440)
                {
                    setCameraEarthquakePosition(new Vector3(-0.012f, 0.1205f, 0.1298f),
                        new Vector3(-0.015f, -0.735f, 3.563f), 0.0025f);
                }
                #endregion
                #region stone fight
                else if (animationLoopCounter == 1440)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    ebenezerHuman.resetHumanToStandingPosition(false);
                    ebenezerHuman.startAnimation(ebenezerAnimationReactToEarthquake, false, false);
                    nathanielHuman.activate();
                    nathanielHuman.resetHumanToStandingPosition(false);
                    servantHuman.activate();
                    servantHuman.resetHumanToStandingPosition(false);
                }
                else if (animationLoopCounter == 1470)
                    SubtitlesAndSpeech.startSpeech(116);
                // Magnitude 0.00125 over 1440-1519; the else-if for 1520 hangs on this range.
                if (animationLoopCounter >= 1440 && animationLoopCounter < 1520)
                {
                    setCameraEarthquakePosition(new Vector3(0.0055f, 0.106f, 0.0073f),
                        new Vector3(0.028f, -0.0635f, -0.635f), 0.00125f);
                    nathanielHuman.skipChecksForNextDrawCall = servantHuman.skipChecksForNextDrawCall = true;
                }
                else if (animationLoopCounter == 1520)
                {
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.positionChildModels();
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.kateHuman.pauseAnimation();
                    InGameControl.samHuman.pauseAnimation();
                    InGameControl.samHuman.positionChildModels();
                    ebenezerHuman.pauseAnimation();
                }
                // The largest magnitude so far, 0.004, over 1520-1750 inclusive, with a target y
                // of -5.016. After 1520 every human skips checks.
                if (animationLoopCounter >= 1520 && animationLoopCounter <= 1750)
                {
                    setCameraEarthquakePosition(new Vector3(0f, 0.786f, 0.2023f), new Vector3(0.0224f, -5.016f, -0.635f), 0.004f);
                    if (animationLoopCounter > 1520)
                    {
                        InGameControl.kateHuman.skipChecksForNextDrawCall = InGameControl.samHuman.skipChecksForNextDrawCall
                        = ebenezerHuman.skipChecksForNextDrawCall = nathanielHuman.skipChecksForNextDrawCall = servantHuman.skipChecksForNextDrawCall = true;
                    }
                }
                if (animationLoopCounter == 1580)
                    Audio.playSoundEffect(TitleScreen.logoMoveInSoundEffect);
                if (animationLoopCounter == 1610)
                    Audio.playSoundEffectInstance(stoneLightSoundEffectInstance, 1f);
                // The office floor height is set from transition(..., -5) minus 0.058509 over
                // 1580-1710 inclusive.
                if (animationLoopCounter >= 1580 && animationLoopCounter <= 1710)
                    setEbenezerOfficeFloorModelHeight(UsefulStuff.transition(1580, 1710, animationLoopCounter, true, false, -5) - 0.058509f);
                // Smoke is added on every frame, with no modulo, from 1601 to 3429.
                if (animationLoopCounter > 1600 && animationLoopCounter < 3430)
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.0000973f, -0.06f, 0.1097689f), 0.08f, 0.02f, 0.08f);
                if (animationLoopCounter == 1750)
                {
                    ebenezerHuman.deactivate();
                    servantHuman.deactivate();
                    nathanielHuman.deactivate();
                    InGameControl.kateHuman.unpauseAnimation();
                    InGameControl.samHuman.unpauseAnimation();
                }
                // The else-if for 1850 hangs on this range across the region boundary.
                if (animationLoopCounter >= 1750 && animationLoopCounter < 1850)
                    setCameraEarthquakePosition(new Vector3(-0.012f, 0.1205f, 0.1298f),
                        new Vector3(-0.015f, -0.735f, 3.563f), 0.003f);
                #endregion
                #region servant confused rose stone crushes nathaniel
                else if (animationLoopCounter == 1850)
                {
                    InGameControl.kateHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    ebenezerHuman.activate();
                    servantHuman.activate();
                    ebenezerHuman.unpauseAnimation();
                    servantHuman.startAnimation(servantAnimationReactToEarthquake, false, false);
                }
                if (animationLoopCounter >= 1850 && animationLoopCounter < 1950)
                {
                    setCameraEarthquakePosition(new Vector3(0.01f, 0.1075f, 0.0573f),
                        new Vector3(0.925f, -0.6275f, -3.781f), 0.0025f);
                }
                else if (animationLoopCounter == 1950)
                {
                    ebenezerHuman.deactivate();
                    servantHuman.deactivate();
                    nathanielHuman.activate();
                    nathanielHuman.startAnimation(nathanielAnimationReactToEarthquake, false, false);
                }
                else if (animationLoopCounter == 2030)
                    SubtitlesAndSpeech.startSpeech(156);
                // Magnitude 0.004 plus a transition up to 0.003 over 1950-2050.
                if (animationLoopCounter >= 1950 && animationLoopCounter < 2100)
                {
                    setCameraEarthquakePosition(new Vector3(-0.0497f, 0.08775f, 0.006f),
                        new Vector3(-1.409f, -0.6275f, -3.781f), UsefulStuff.transition(1950, 2050, animationLoopCounter, true, false, 0.003f)+0.004f);
                }
                else if (animationLoopCounter == 2100)
                    nathanielHuman.startAnimation(nathanielAnimationFallInHole, true, false);
                else if (animationLoopCounter == 2125)
                    SubtitlesAndSpeech.startSpeech(117);
                if (animationLoopCounter >= 2100 && animationLoopCounter < 2250)
                {
                    setCameraEarthquakePosition(new Vector3(-0.0349f, 0.0465f, -0.0235f),
                        new Vector3(0.188f, -5.45f, 1.794f), 0.005f);
                }
                else if (animationLoopCounter == 2250)
                {
                    nathanielHuman.deactivate();
                    ebenezerHuman.activate();
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    ebenezerHuman.positionRealTime(-0.0545f, 0.02250002f, -0.04950001f);
                }
                else if (animationLoopCounter == 2350)
                {
                    ebenezerHuman.pauseAnimation();
                    servantHuman.activate();
                    nathanielHuman.activate();
                }
                else if (animationLoopCounter == 2550)
                {
                    ebenezerHuman.unpauseAnimation();
                    nathanielHuman.deactivate();
                    servantHuman.deactivate();
                }
                else if (animationLoopCounter == 2570)
                    SubtitlesAndSpeech.startSpeech(118);
                
                // Two moves swing the camera out and back: toward the second triples over
                // 2350-2440, then with the triples swapped over 2460-2550. The ranges 2250-2459
                // and 2460-2699 call setCameraEarthquakePosition on every frame outside those
                // spans as well.
                if (animationLoopCounter >= 2250 && animationLoopCounter < 2460)
                {
                    setCameraEarthquakePosition(UsefulStuff.positionTransition(2350, 2440, animationLoopCounter, true, true,
                        -0.03343f, 0.099f, 0.0227f,
                        0.1916f, 0.2615f, 0.11525f),
                        UsefulStuff.positionTransition(2350, 2440, animationLoopCounter, true, true,
                        -1.137f, -0.5425f, -3.959f,
                        -5.737f, -7.016f, -3.634f), 0.004f);
                }
                else if (animationLoopCounter >= 2460 && animationLoopCounter < 2700)
                {
                    setCameraEarthquakePosition(UsefulStuff.positionTransition(2460, 2550, animationLoopCounter, true, true,
                        0.1916f, 0.2615f, 0.11525f,
                        -0.03343f, 0.099f, 0.0227f),
                        UsefulStuff.positionTransition(2460, 2550, animationLoopCounter, true, true,
                        -5.737f, -7.016f, -3.634f,
                        -1.137f, -0.5425f, -3.959f), 0.004f);
                }
                // Checks for the three men are skipped over 2351-2549; the else-if for 2700 hangs
                // on this test.
                if (animationLoopCounter > 2350 && animationLoopCounter < 2550)
                {
                    nathanielHuman.skipChecksForNextDrawCall = servantHuman.skipChecksForNextDrawCall =
                        ebenezerHuman.skipChecksForNextDrawCall = true;
                }
                #endregion
                #region servant runs
                else if (animationLoopCounter == 2700)
                {
                    ebenezerHuman.deactivate();
                    servantHuman.activate();
                }
                else if (animationLoopCounter == 2750)
                    servantHuman.startAnimation(servantAnimationLeaveNathanielToDie, false, false);
                // The else-if chain from 2800 through 2920 hangs on this range.
                if (animationLoopCounter >= 2700 && animationLoopCounter < 2800)
                {
                    setCameraEarthquakePosition(new Vector3(0.024f, 0.1095f, 0.0142f),
                        new Vector3(2.291f, -0.4535f, -3.166f), 0.004f);
                }
                #endregion
                #region nathaniel falls in well
                else if (animationLoopCounter == 2800)
                {
                    servantHuman.deactivate();
                    nathanielHuman.activate();
                    nathanielHuman.startAnimation(nathanielAnimationFallDownHole, false, false);
                }
                else if (animationLoopCounter == 2820)
                    SubtitlesAndSpeech.startSpeech(119);
                else if (animationLoopCounter == 2920)
                    SubtitlesAndSpeech.startSpeech(120);
                // Magnitude 0.005 plus a transition up to 0.0075 over 2850-2950.
                if (animationLoopCounter >= 2800 && animationLoopCounter < 3210)
                {
                    setCameraEarthquakePosition(UsefulStuff.positionTransition(2810, 3040, animationLoopCounter, true, true,
                        -0.0349f, 0.0465f, -0.0235f,
                        -0.0362f, 0.219f, 0.0465f),
                        UsefulStuff.positionTransition(2810, 3040, animationLoopCounter, true, true,
                        0.188f, -5.45f, 1.794f,
                        0.186f, -8.325f, 1.794f),
                        (UsefulStuff.transition(2850, 2950, animationLoopCounter, false, false, 0.0075f)+0.005f));
                }
                #endregion
                #region walk away
                else if (animationLoopCounter == 3210)
                {
                    nathanielHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.activateChildModel(InGameControl.samChildModelBag);
                    InGameControl.samHuman.positionChildModels();
                    InGameControl.kateHuman.startAnimation(kateAnimationLeaveEbenezerOffice, false, false);
                }
                else if (animationLoopCounter == 3230)
                    InGameControl.samHuman.startAnimation(samAnimationLeaveEbenezerOffice, false, false);
                else if (animationLoopCounter == 3310)
                    SubtitlesAndSpeech.startSpeech(155);
                // The last earthquake window. Its else-if chain runs the ending: scene cleared at
                // 3430, earthquake faded over 3550-3799 and stopped at 3800, then the song and the
                // speeches. 4184 comes before 3813 in the list, which works because every test is
                // an exact frame.
                if (animationLoopCounter >= 3210 && animationLoopCounter < 3430)
                {
                    setCameraEarthquakePosition(new Vector3(-0.012f, 0.1205f, 0.1298f),
                        new Vector3(-0.015f, -0.735f, 3.563f), 0.003f);
                }
                #endregion
                #region end
                else if (animationLoopCounter == 3430)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter >= 3550 && animationLoopCounter < 3800)
                    earthquakeSoundEffectInstance.Volume = UsefulStuff.transition(3800, 3550, animationLoopCounter, false, false);
                else if (animationLoopCounter == 3800)
                    earthquakeSoundEffectInstance.Stop();
                else if (animationLoopCounter == 4184)
                    Audio.playSong(endSong, false);
                else if (animationLoopCounter == 3813)
                    SubtitlesAndSpeech.startSpeech(165);
                else if (animationLoopCounter == 4243)
                    SubtitlesAndSpeech.startSpeech(166);
                else if (animationLoopCounter == 4756)
                    SubtitlesAndSpeech.startSpeech(167);
                else if (animationLoopCounter == 5343)
                    SubtitlesAndSpeech.startSpeech(168);
                else if (animationLoopCounter == 5562)
                    SubtitlesAndSpeech.startSpeech(169);
                else if (animationLoopCounter == 5930)
                    SubtitlesAndSpeech.startSpeech(170);
                else if (animationLoopCounter == 6217)
                    SubtitlesAndSpeech.startSpeech(180);
                else if (animationLoopCounter == 6616)
                    SubtitlesAndSpeech.startSpeech(171);
                else if (animationLoopCounter == 6963)
                    SubtitlesAndSpeech.startSpeech(172);
                else if (animationLoopCounter == 7341)
                    SubtitlesAndSpeech.startSpeech(173);
                else if (animationLoopCounter == 7783)
                    SubtitlesAndSpeech.startSpeech(174);
                else if (animationLoopCounter == 7939)
                    SubtitlesAndSpeech.startSpeech(175);
                else if (animationLoopCounter == 8345)
                    SubtitlesAndSpeech.startSpeech(176);
                else if (animationLoopCounter == 8902)
                    SubtitlesAndSpeech.startSpeech(177);
                else if (animationLoopCounter == 9117)
                    SubtitlesAndSpeech.startSpeech(178);
                else if (animationLoopCounter == 9430)
                    SubtitlesAndSpeech.startSpeech(179);
                // The mountainside returns at 3900 with lighting preset 7, and the flames run only
                // during the 3900-4599 move.
                if (animationLoopCounter == 3900)
                {
                    GameModelManager.activateModel(InGameControl.mountainside2Model);
                    InGameControl.setLightingAndShadows(7);
                }
                if (animationLoopCounter >= 3900 && animationLoopCounter < 4600)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(3900, 4600, animationLoopCounter, true, true,
                        0.025f, 0.765f, -0.525f, -0.075f, 0.3797f, -0.3025f),
                        UsefulStuff.positionTransition(3900, 4600, animationLoopCounter, true, true,
                        0f, 0f, 0.3f, 0.58f, -0.0725f, 1.1f));
                    InGameControl.mountainsideFlamesFromPlinths(7);
                }
                else if (animationLoopCounter == 4600)
                {
                    // At 4600 particles are also cleared, unlike most rebuilds; the end scene is
                    // built with Sam, his bag and Rose.
                    GameModelManager.deactivateAllModels();
                    ParticleEngine3D.deactivateAllParticles();
                    GameModelManager.activateModel(InGameControl.mountainside1Model);
                    InGameControl.setLightingAndShadows(6);
                    Game1.cameras[0].setView(new Vector3(0.7412f, 0.113f, 0.2388f), new Vector3(-1.7025f, -1.1485f, -1.914f));
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.startAnimation(samAnimationEndSequence, true, false);
                    GameModelManager.activateModel(InGameControl.samBagModel);
                    GameModelManager.models[InGameControl.samBagModel].position(0.5520999f, -0.03775007f, 0.05549931f);
                    roseHuman.activate();
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationEndSequence, true, false);
                }

                else if (animationLoopCounter == 4900)
                {
                    // At 4900 Rose and Sam are swapped out for Kate and the woman on the stone,
                    // with Kate's bag model placed.
                    roseHuman.deactivate();
                    InGameControl.samHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationEndSequence, true, false);
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.resetHumanToStandingPosition(true);
                    womanOnStoneHuman.startAnimation(womanOnStoneAnimationEndSequence, true, false);
                    Game1.cameras[0].setView(new Vector3(0.7957f, 0.11625f, 0.3f), new Vector3(-1.3248f, -0.968f, 1.244f));
                    GameModelManager.activateModel(InGameControl.bagModel);
                    GameModelManager.models[InGameControl.bagModel].position(0.5133905f, -0.02069997f, 0.326556f);
                }
                else if (animationLoopCounter == 5200)
                {
                    // At 5200 the setup block wins the else-if, so the position move below starts
                    // at 5201.
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.pauseAnimation();
                    roseHuman.activate();
                    roseHuman.pauseAnimation();
                    Game1.cameras[0].setViewTarget(new Vector3(-1f, -7.206f, -0.236f));
                }
                else if (animationLoopCounter >= 5200 && animationLoopCounter < 5700)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(5200, 5700, animationLoopCounter, true, true,
                        0.7057f, 0.2338f, 0.2775f,
                        0.7132f, 0.5812f, 0.345f));
                }
                // Rose and the woman skip checks over 5201-5699; Kate and Sam are paused at 5500
                // and skip checks after it.
                if (animationLoopCounter > 5200 && animationLoopCounter < 5700)
                {
                    roseHuman.skipChecksForNextDrawCall = womanOnStoneHuman.skipChecksForNextDrawCall = true;
                    if (animationLoopCounter == 5500)
                    {
                        InGameControl.kateHuman.pauseAnimation();
                        InGameControl.samHuman.pauseAnimation();
                    }
                    else if (animationLoopCounter > 5500)
                        InGameControl.kateHuman.skipChecksForNextDrawCall = InGameControl.samHuman.skipChecksForNextDrawCall = true;
                }
                else if (animationLoopCounter == 5700)
                {
                    // The house interior returns at 5700 with the stone model, the same light and
                    // 0.7 multiplier as sequence 0 at 900.
                    Human.deactivateAllHumans();
                    GameModelManager.deactivateAllModels();
                    GameModelManager.activateModel(insideHouseModel);
                    GameModelManager.activateModel(stoneModel);
                    GameModelManager.models[stoneModel].position(-0.06560054f, 0.2635019f, 0.3703877f);

                    setIntroInHouseShadows(false);
                    GameModelManager.turnPointLightOn(new Vector3(0.01f, 0.54f, 0.043f), 0.7f, new Vector3(0.4f, 0.35f, 0f), 0.0025f, 0.06f, 0.03f, 0f);
                    GameModelManager.diffuseLightingMultiplier = 0.7f;
                    Game1.cameras[0].setViewTarget(new Vector3(0.0292f, -0.781f, 2.267f));
                }
                // Over 5700-7699 fire is emitted every fourth sequence frame and the stone
                // animated; the position move stops at 6599.
                if (animationLoopCounter >= 5700 && animationLoopCounter < 7700)
                {
                    if (animationLoopCounter % 4 == 0)
                        ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.009f, 0.3935f, 0.3954f), 0.00125f, 0f, 0.00125f, 0.14f);

                    animateStone();
                    if (animationLoopCounter < 6600)
                    {
                        Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(5700, 6600, animationLoopCounter, true, true,
                        0.0067f, 0.4809f, 0.0955f, 0.0067f, 0.3434f, 0.313f));
                    }
                }
                // Ebenezer is posed and paused at 6600 until 7300.
                if (animationLoopCounter == 6600)
                {
                    ebenezerHuman.activate();
                    ebenezerHuman.resetHumanToStandingPosition(true);
                    ebenezerHuman.activateChildModel(ebenezerChildModelStone);
                    ebenezerHuman.startAnimation(ebenezerAnimationEndSequence2, true, false);
                    ebenezerHuman.pauseAnimation();
                }
                // Move over 6600-7199, hold, Ebenezer unpaused at 7300, then a move over
                // 7300-7499; the else-if for 7700 hangs on the 7300 range.
                if (animationLoopCounter >= 6600 && animationLoopCounter < 7200)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(6600, 7200, animationLoopCounter, true, true,
                        0.0067f, 0.5059f, 0.1155f, 0.0067f, 0.4383f, 0.1155f), UsefulStuff.positionTransition(6600, 7200, animationLoopCounter, true, true,
                        0.0292f, 0.2215f, 2.267f, 0.0292f, -0.446f, 2.267f));
                }
                else if (animationLoopCounter == 7300)
                {
                    ebenezerHuman.unpauseAnimation();
                }
                if (animationLoopCounter >= 7300 && animationLoopCounter < 7500)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(7300, 7500, animationLoopCounter, true, true,
                        0.0067f, 0.4383f, 0.1155f, -0.0243f, 0.3829f, 0.225f), UsefulStuff.positionTransition(7300, 7500, animationLoopCounter, true, true,
                        0.0292f, -0.446f, 2.267f, -0.1818f, -1.446f, 2.0977f));
                }

                else if (animationLoopCounter == 7700)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 7900)
                {
                    // Rebuilds sequence 0's last village scene with the same door placements.
                    // Kate's intro animation is started and paused, and
                    // setIntroVillageShadows(false) appears twice in this block.
                    GameModelManager.activateModel(InGameControl.villageModel);
                    GameModelManager.activateModel(InGameControl.nightSkyModel);
                    GameModelManager.activateModel(doorModel1);
                    GameModelManager.models[doorModel1].position(0f, 0.22f - 0.2169325f, 0.22f + 0.2878125f);
                    GameModelManager.models[doorModel1].rotate(0f, 0.7f, 0f);
                    GameModelManager.activateModel(doorModel2);
                    GameModelManager.models[doorModel2].position(-0.3095864f - 1f, 0.22f - 0.0254193f, 0.22f - 0.5477778f);
                    GameModelManager.models[doorModel2].rotate(0f, -MathHelper.PiOver2, 0f);
                    GameModelManager.activateModel(doorModel3);
                    GameModelManager.models[doorModel3].position(0.692975f, 0.0017143f, 0.010098f);
                    GameModelManager.models[doorModel3].rotate(0f, MathHelper.Pi, 0f);
                    setIntroVillageShadows(false);
                    GameModelManager.diffuseLightingMultiplier = 0.6f;
                    
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.startAnimation(kateAnimationIntro, true, true);
                    InGameControl.kateHuman.pauseAnimation();
                    setIntroVillageShadows(false);
                }
                // Over 7900-8400 smoke and fire are emitted every fifth sequence frame while the
                // camera moves.
                if (animationLoopCounter >= 7900 && animationLoopCounter <= 8400)
                {
                    if (animationLoopCounter % 5 == 0)
                    {
                        ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.383f, 0.2f, -0.355f), 0.001f, 0f, 0.001f);
                        ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.383f, 0.1f, -0.355f), 0.0025f, 0f, 0.0025f);
                    }
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(7900, 8400, animationLoopCounter, true, true, 0.5f, 0.3875f, 0.9925f, 0.485f, 0.3f, 0.46f),
                        UsefulStuff.positionTransition(7900, 8400, animationLoopCounter, true, true, -0.3825f, -0.375f, -1f, -0.987f, -0.6f, -0.95f));
                }
                // The scene is emptied at 8400, 9000 and 9450/9800, with the next scene built 100
                // frames after each clear.
                if (animationLoopCounter == 8400)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 8500)
                {
                    // Sam's village with lighting preset 5 and Sam paused on his floor animation.
                    GameModelManager.activateModel(InGameControl.samVillage2Model);
                    GameModelManager.activateModel(InGameControl.samVillage2LeavesModel);
                    GameModelManager.activateModel(InGameControl.skyModel);
                    InGameControl.setLightingAndShadows(5);
                    
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.startAnimation(InGameControl.samAnimationVillageFloor, true, true);
                    InGameControl.samHuman.pauseAnimation();
                }
                if (animationLoopCounter >= 8500 && animationLoopCounter <= 9000)
                {
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(8500, 9000, animationLoopCounter, true, true, -1.4375f, 0.1825f, 0.4025f, -1.082f, 0.2075f, 0.32f),
                        UsefulStuff.positionTransition(8500, 9000, animationLoopCounter, true, true, 0.188f, -0.8875f, -1.215f, -2.262f, -1.3375f, -0.655f));

                }
                if (animationLoopCounter == 9000)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
                else if (animationLoopCounter == 9100)
                {
                    // The final scene holds all four figures together, each posed and paused, with
                    // both bag models placed.
                    GameModelManager.activateModel(InGameControl.mountainside1Model);
                    InGameControl.setLightingAndShadows(6);
                    Game1.cameras[0].setView(new Vector3(0.7412f, 0.113f, 0.2388f), new Vector3(-1.7025f, -1.1485f, -1.914f));
                    InGameControl.samHuman.activate();
                    InGameControl.samHuman.resetHumanToStandingPosition(true);
                    InGameControl.samHuman.startAnimation(samAnimationEndSequence, true, false);
                    InGameControl.samHuman.pauseAnimation();
                    GameModelManager.activateModel(InGameControl.samBagModel);
                    GameModelManager.models[InGameControl.samBagModel].position(0.5520999f, -0.03775007f, 0.05549931f);
                    roseHuman.activate();
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationEndSequence, true, false);
                    roseHuman.pauseAnimation();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.startAnimation(kateAnimationEndSequence, true, false);
                    InGameControl.kateHuman.pauseAnimation();
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.resetHumanToStandingPosition(true);
                    womanOnStoneHuman.startAnimation(womanOnStoneAnimationEndSequence, true, false);
                    womanOnStoneHuman.pauseAnimation();
                    GameModelManager.activateModel(InGameControl.bagModel);
                    GameModelManager.models[InGameControl.bagModel].position(0.5133905f, -0.02069997f, 0.326556f);
                }
                // All four skip checks during the 9101-9449 move; humans are cleared at 9450 and
                // models at 9800.
                if (animationLoopCounter > 9100 && animationLoopCounter < 9450)
                {
                    InGameControl.kateHuman.skipChecksForNextDrawCall = InGameControl.samHuman.skipChecksForNextDrawCall =
                        roseHuman.skipChecksForNextDrawCall = womanOnStoneHuman.skipChecksForNextDrawCall = true;
                    Game1.cameras[0].setView(UsefulStuff.positionTransition(9100, 9450, animationLoopCounter, true, true,
                        0.8237f, 0.3905f, 0.3398f,
                        0.6714f, 0.2605f, -0.01969f),
                        UsefulStuff.positionTransition(9100, 9450, animationLoopCounter, true, true,
                        -1.9775f, -4.8935f, -0.614f,
                        -3.1775f, -0.1585f, -0.138f));
                }
                else if (animationLoopCounter == 9450)
                    Human.deactivateAllHumans();
                else if (animationLoopCounter == 9800)
                    GameModelManager.deactivateAllModels();
                // Flames with preset 6 run from 9100 to 9799.
                if (animationLoopCounter >= 9100 && animationLoopCounter < 9800)
                    InGameControl.mountainsideFlamesFromPlinths(6);
                // Only a replay from the main menu fades the music over 9800-9999 and stops it at
                // 10000.
                if (cutSequencePlayedFromMainMenu)
                {
                    if (animationLoopCounter >= 9800 && animationLoopCounter < 10000)
                        UsefulStuff.fadeMediaPlayer(9800, 10000, animationLoopCounter);
                    else if (animationLoopCounter == 10000)
                        MediaPlayer.Stop();
                }
                #endregion
            }
            else if (cutSequence == 13)
            {
                // Sequence 13 only clears the scene on its first frame; its end returns to the
                // title screen.
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                }
            }
            else if (cutSequence == 14)
            {
                // Shadows for Kate, the woman and Rose are turned off on every call of sequence
                // 14.
                InGameControl.kateHuman.disableRenderingShadowsForNextDrawCall = womanOnStoneHuman.disableRenderingShadowsForNextDrawCall
                    = roseHuman.disableRenderingShadowsForNextDrawCall = true;
                if (animationLoopCounter == 1)
                {
                    GameModelManager.deactivateAllModels();
                    Human.deactivateAllHumans();
                    GameModelManager.activateModel(dungeonModel);
                    GameModelManager.activateModel(InGameControl.braceletModel);
                    GameModelManager.models[InGameControl.braceletModel].position(0.035999652f, -0.0872998f, 0.3088963f);
                    InGameControl.setLightingAndShadows(10);
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.resetHumanToStandingPosition(true);
                    InGameControl.kateHuman.positionRealTime(0.0565f, -0.099f, 0.281f);
                    InGameControl.kateHuman.startAnimation(kateAnimationGiveWomanBracelet, false, false);
                    InGameControl.kateHuman.pauseAnimation();
                    womanOnStoneHuman.activate();
                    womanOnStoneHuman.resetHumanToStandingPosition(true);
                    womanOnStoneHuman.startAnimation(womanOnStoneAnimationInDungeon, true, false);
                    womanOnStoneHuman.pauseAnimation();
                    Game1.cameras[0].setViewTarget(new Vector3(0.03375f, -0.09f, 0.298f));
                }
                // The camera moves over 0-199 while the woman skips checks; the else-if for 200
                // hangs on this range.
                if (animationLoopCounter < 200)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(0, 200, animationLoopCounter, true, true,
                        -0.0395f, -0.02425f, 0.2982f, -0.012f, -0.02425f, 0.2982f));
                    womanOnStoneHuman.skipChecksForNextDrawCall = true;
                }
                #region she gives you bracelet
                else if (animationLoopCounter == 200)
                {
                    InGameControl.kateHuman.deactivate();
                    GameModelManager.deactivateModel(InGameControl.braceletModel);
                    Game1.cameras[0].setView(new Vector3(0.0552f, -0.024f, 0.2805f),
                        new Vector3(0.0505f, -0.08325f, 0.80675f));
                    womanOnStoneHuman.startAnimation(womanOnStoneAnimationGivenBracelet, false, false);
                }
                else if (animationLoopCounter == 250)
                    SubtitlesAndSpeech.startSpeech(183);
                #endregion
                #region observe rose
                else if (animationLoopCounter == 400)
                {
                    womanOnStoneHuman.deactivate();
                    InGameControl.kateHuman.activate();
                    InGameControl.kateHuman.activateChildModel(InGameControl.kateChildModelBag);
                    InGameControl.kateHuman.unpauseAnimation();
                    roseHuman.activate();
                    roseHuman.activateChildModel(roseChildModelCut);
                    roseHuman.resetHumanToStandingPosition(true);
                    roseHuman.startAnimation(roseAnimationInDungeon, true, false);
                    roseHuman.pauseAnimation();
                    roseHuman.positionRealTime(0.09575f);
                    Game1.cameras[0].setView(new Vector3(0.0567f, -0.024f, 0.346f),
                        new Vector3(0.05975f, -0.08325f, -0.1432f));
                }
                else if (animationLoopCounter == 430)
                    SubtitlesAndSpeech.startSpeech(152);
                // Rose skips checks over 401-620.
                if (animationLoopCounter > 400 && animationLoopCounter <= 620)
                {
                    roseHuman.skipChecksForNextDrawCall = true;
                }
                #endregion
                #region kate back to woman on stone
                // At 620 the shot returns to the woman; at 770 she is removed and the camera
                // position moves over 770-1019 toward a fixed target.
                if (animationLoopCounter == 620)
                {
                    InGameControl.kateHuman.deactivate();
                    roseHuman.deactivate();
                    womanOnStoneHuman.activate();
                    Game1.cameras[0].setView(new Vector3(0.0552f, -0.024f, 0.2805f),
                        new Vector3(0.0505f, -0.08325f, 0.80675f));
                }
                else if (animationLoopCounter == 670)
                    SubtitlesAndSpeech.startSpeech(184);
                else if (animationLoopCounter == 770)
                {
                    womanOnStoneHuman.deactivate();
                    Game1.cameras[0].setViewTarget(new Vector3(-1.062f, -0.6232f, -0.7507f));
                }
                if (animationLoopCounter >= 770 && animationLoopCounter < 1020)
                {
                    Game1.cameras[0].setViewPosition(UsefulStuff.positionTransition(770, 1020, animationLoopCounter, true, true,
                        -0.0323f, -0.069f, 0.103f,
                        -0.1123f, -0.1015f, 0.028f));
                }
                #endregion
            }
            #endregion
            #region write subtitles, fading etc.
            // While a skip fade runs, cutSequenceFade goes up by one per call; otherwise a Start
            // press may begin one. Sequence 0 calls Input.stateStart(true), the others pass an
            // extra 0.
            if (cutSequenceFade > 0)
                cutSequenceFade++;
            else if ((cutSequence == 0 && Input.stateStart(true)) || (cutSequence != 0 && Input.stateStart(true, 0)))
            {
                // Skipping is refused in the last 100 frames. With a length of 11000, say, a press
                // is only accepted below 10900, so the 60-frame fade finishes before the natural
                // end.
                if (animationLoopCounter < cutSequenceLengths[cutSequence] - 100)
                    cutSequenceFade = 1;
            }
            // The fade values 1 to 60 lower the music and the master sound-effect volume; on the
            // press frame the value passed is 1.
            if (cutSequenceFade > 0 && cutSequenceFade <= 60)
            {
                UsefulStuff.fadeMediaPlayer(0, 60, cutSequenceFade);
                UsefulStuff.fadeMasterSoundEffectVolume(0, 60, cutSequenceFade);
            }
            // At 60 the counter jumps to the length so the next call takes the end branch. This
            // list stops more than the end branch does: the door, scary and both stone-light
            // instances, speech and music.
            if (cutSequenceFade == 60)
            {
                animationLoopCounter = cutSequenceLengths[cutSequence];
                doorOpenSoundEffectInstance.Stop();
                fireSoundEffectInstance.Stop();
                ebenezerScarySoundEffectInstance.Stop();
                stoneLightSoundEffectInstance.Stop();
                stoneLightSoundEffectInstance2.Stop();
                sparklingStoneSoundEffectInstance.Stop();
                earthquakeSoundEffectInstance.Stop();
                InGameControl.summerSoundEffectInstance.Stop();
                SubtitlesAndSpeech.stopSpeech();
                MediaPlayer.Stop();
            }
            #endregion
            // Reached on every call with no early return, including the one where the fade jumps
            // the counter.
            base.Update(gameTime);
        }
    }
}
