/*
 * Drives the game's 3D drawing, bone, mesh and shape-key animation, real-time transitions and
 * particle engine through the shared fixture. Setup and checks run on the game thread through
 * game.Run, while frames go by through Frames or WaitUntil. Two small drawable components watch
 * the drawing: one records Game1.drawPass at each Draw call, and the other reads a single
 * back-buffer pixel during Final3D. Private state, such as shape-key amounts and the particle
 * pool, is reached through reflection. Each test removes the components, lights, models, humans
 * and particles it added, because the game is shared by the whole collection.
 */
using System.Reflection;
using BlackstonePartI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Adventure.Tests;

[Collection("Game")]
public class ThreeDTests(GameFixture game)
{
    private sealed class PassRecorder(Game game) : DrawableGameComponent(game)
    {
        public readonly List<Game1.DrawPasses> passes = new();
        /// <summary>
        /// Draw runs once per pass, so the list records the order of passes across frames.
        /// </summary>
        public override void Draw(GameTime gameTime) => passes.Add(Game1.drawPass);
    }

    /// <summary>
    /// Reads the pixel at the centre of the screen once, in the Final3D pass, drawn after the particles.
    /// </summary>
    private sealed class CentreReader(Game game) : DrawableGameComponent(game)
    {
        public Color? centre;

        public override void Draw(GameTime gameTime)
        {
            // Reads only the first Final3D pass after the reader is added and ignores every later
            // frame.
            if (Game1.drawPass != Game1.DrawPasses.Final3D || centre != null)
                return;
            Color[] pixel = new Color[1];
            PresentationParameters screen = GraphicsDevice.PresentationParameters;
            // A 1×1 rectangle at half the width and half the height: on an 800×480 back buffer
            // that is pixel (400, 240).
            GraphicsDevice.GetBackBufferData(new Rectangle(screen.BackBufferWidth / 2, screen.BackBufferHeight / 2, 1, 1), pixel, 0, 1);
            centre = pixel[0];
        }
    }

    private Human newHuman()
    {
        return game.Run(() =>
        {
            // Created, added and activated inside Run, so the Human joins the game between frames.
            Human human = new Human(Program.game, "kate");
            Program.game.Components.Add(human);
            human.activate();
            return human;
        });
    }

    [Fact]
    public void FrameWithShadowsAndPointLightDrawsEveryPassInOrder()
    {
        newHuman();
        PassRecorder recorder = game.Run(() =>
        {
            // Shadowed models, shadows, a point light and a smoke particle are all switched on, so
            // that every optional pass appears in the frame.
            GameModelManager.activateModel(GameModelManager.addModel(Program.game.Content.Load<Model>("models\\village"), true, false, true));
            GameModelManager.activateModel(GameModelManager.addModel(Program.game.Content.Load<Model>("models\\samvillage1leaves"), true, false, true, true));
            Game1.cameras[0].setView(new Vector3(0.5f, 0.3f, 0.5f), Vector3.Zero);
            GameModelManager.turnShadowsOn(new Vector3(2, 3, 1), Vector3.Zero, Camera.ProjectionMode.Orthographic, 3);
            GameModelManager.turnPointLightOn(new Vector3(0, 0.2f, 0), 0.5f, new Vector3(1, 0.5f, 0.2f), 0.01f, 0.1f, 0.1f, 0.1f);
            ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, Vector3.Zero, 0.01f, 0, 0.01f);
            PassRecorder r = new PassRecorder(Program.game);
            Program.game.Components.Add(r);
            return r;
        });
        // Twelve entries are two whole frames of six passes. The recorder is added between frames,
        // so its list starts at the beginning of a frame.
        game.WaitUntil(() => recorder.passes.Count >= 12, 10);
        game.Run(() =>
        {
            Program.game.Components.Remove(recorder);
            GameModelManager.turnShadowsOff();
            GameModelManager.turnPointLightOff();
            GameModelManager.deactivateAllModels();
            Human.deactivateAllHumans();
        });
        Game1.DrawPasses[] frame = { Game1.DrawPasses.BlackTexturePass, Game1.DrawPasses.BuildShadowMap, Game1.DrawPasses._3DPass,
            Game1.DrawPasses.RenderShadows, Game1.DrawPasses.Final3D, Game1.DrawPasses._2DPass };
        Assert.True(recorder.passes.Count >= 12);
        Assert.Equal(frame.Concat(frame), recorder.passes.Take(12));
    }

    [Fact]
    public void AnimationMovesBoneMeshAndShapeKeyOverItsFramesThenStops()
    {
        Human human = newHuman();
        // Keeps a reference to the private array, so later reads see the values the animation
        // writes into it.
        float[] shapeKeys = (float[])typeof(Human).GetField("shapeKeyAmounts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(human);
        int child = 0;
        game.Run(() =>
        {
            int model = GameModelManager.addModel(Program.game.Content.Load<Model>("models\\key"), true, true, true);
            child = human.addChildModel(model, 4, false);
            human.activateChildModel(child);
            // Bone 4 pitches to 0.9, the mesh moves 0.18 along X, and shape key 2 goes to 1, all
            // over frames 0 to 10.
            int animation = human.createAnimation(10, 0, 0);
            human.addAnimationBoneMovement(animation, 4, 0.9f, 0, 0, 0, 10, false, false);
            human.addAnimationMeshMovement(animation, 0.18f, 0, 0, 0, 10, false, false);
            human.addAnimationShapeKey(animation, 2, 1, 0, 10, false, false);
            human.startAnimation(animation, true, true);
        });
        // Sampled once a frame while it plays: frame k holds k ninths of each total.
        for (bool playing = true; playing;)
        {
            (playing, int frame, float pitch, float x, float key) = game.Run(() =>
                (human.isAnimating(), human.animationLoopCounter, human.bones[4].localPitch, human.position.X, shapeKeys[2]));
            // Only frames that are still playing are checked; at frame 3 the expected values are
            // pitch 0.3, X 0.06 and key 0.333.
            if (playing)
            {
                Assert.Equal(0.1f * frame, pitch, 3);
                Assert.Equal(0.02f * frame, x, 3);
                Assert.Equal(frame / 9f, key, 3);
            }
        }
        // Once it has stopped, the end values have to stay fixed rather than carry on past the
        // totals.
        game.Frames(3);
        game.Run(() =>
        {
            Assert.False(human.isAnimating());
            Assert.Equal(0.9f, human.bones[4].localPitch, 3);
            Assert.Equal(0.18f, human.position.X, 3);
            Assert.Equal(1f, shapeKeys[2], 3);
            // The child model turns with its bone and moves with the human.
            GameModel model = GameModelManager.models[GameModelManager.models.Count - 1];
            Assert.Equal(0.9f, model.pitch, 3);
            // The child's expected place is the bone's position offset by the human's position.
            Assert.Equal((Matrix.CreateTranslation(human.bones[4].position) * Matrix.CreateTranslation(human.position)).Translation, model.world.Translation);
            human.deactivate();
        });
    }

    [Fact]
    public void RealTimeTurnsKeepTheAxesLeftNullAndMovesReachTheirTarget()
    {
        Human human = newHuman();
        float target = game.Run(() =>
        {
            // Bone 3 is the root bone.
            human.turnRealTime(0.2f, 0, 0);
            // The null axes keep the pitch from turnRealTime and set only the yaw.
            human.rotateRealTime(null, 1, null);
            Assert.Equal((0.2f, 1f), (human.bones[3].localPitch, human.bones[3].localYaw));
            // Moves only X, by 0.5, with a value of 10 for the move. The null Y and Z stay where
            // they are.
            human.addMeshPositionTransitionRealTime(human.position.X + 0.5f, null, null, 10);
            return human.position.X + 0.5f;
        });
        // The move must be finished within the wait limit, with X landing on the target to 4
        // decimal places.
        game.WaitUntil(() => !human.ongoingRealTimeTransitions(), 5);
        game.Run(() =>
        {
            Assert.Equal(target, human.position.X, 4);
            human.deactivate();
        });
    }

    [Fact]
    public void ParticlesRiseAndExpireAndPauseHoldsThem()
    {
        Particle3D[] pool = (Particle3D[])typeof(ParticleEngine3D).GetField("particles", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Particle3D fire = game.Run(() =>
        {
            ParticleEngine3D.deactivateAllParticles();
            ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, Vector3.Zero, 0, 0, 0);
            // After deactivating everything, exactly one pooled particle is active, and that is
            // the new fire.
            return pool.Single(p => p.active);
        });
        game.Frames(3);
        float risen = game.Run(() =>
        {
            ParticleEngine3D.pause();
            // Added while paused; the Assert.Single check below shows it did not become an active
            // fire particle.
            ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, Vector3.Zero, 0, 0, 0);
            return fire.vertices[0].centrePosition.Y;
        });
        Assert.True(risen > 0);
        game.Frames(40);
        game.Run(() =>
        {
            Assert.Single(pool, p => p.active && p.particleType == Particle3D.ParticleType.Fire);
            // Forty paused frames leave the height exactly where the pause caught it.
            Assert.Equal(risen, fire.vertices[0].centrePosition.Y, 4);
            ParticleEngine3D.unpause();
        });
        game.Frames(40);
        // Forty frames after unpausing, the fire particle has expired.
        Assert.False(fire.active);

        // A particle is drawn with the camera of the frame it is drawn in, even just after a cut.
        game.Run(() =>
        {
            GameModelManager.deactivateAllModels();
            // The camera looks away from the origin, so smoke there is off screen in these frames.
            Game1.cameras[0].setView(new Vector3(0, 0, 1), new Vector3(0, 0, 2));
            ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, Vector3.Zero, 0, 0, 0);
        });
        game.Frames(3);
        CentreReader reader = game.Run(() =>
        {
            // The camera is cut to look straight at the smoke, in the same step that adds the
            // reader.
            Game1.cameras[0].setView(new Vector3(0, 0, 0.5f), Vector3.Zero);
            // The high DrawOrder makes the reader draw after the particles, so the pixel includes
            // them.
            CentreReader r = new CentreReader(Program.game) { DrawOrder = 1000 };
            Program.game.Components.Add(r);
            return r;
        });
        game.WaitUntil(() => reader.centre != null, 5);
        game.Run(() =>
        {
            Program.game.Components.Remove(reader);
            ParticleEngine3D.deactivateAllParticles();
        });
        // A centre pixel that is not black shows the smoke was drawn with the new camera in the
        // first frame after the cut.
        Assert.NotEqual(Color.Black, reader.centre.Value);
    }
}
