/*
 * Wraps a loaded model as a drawable component that keeps its own yaw, pitch and roll plus a world
 * matrix, and draws every mesh once for each active camera during a single chosen draw pass. The
 * constructor saves each BasicEffect's starting diffuse color and alpha in its Tag, so Draw can
 * rescale them every frame from fixed values. When shadows are used, it also records each mesh
 * part's effect, and Draw assigns that effect again before drawing. The move, turn and position
 * methods change the angle and world fields, which getWorld combines into the transform applied to
 * every effect.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlackstonePartI
{
    public class GameModel : DrawableGameComponent
    {
        Game game;
        public Model model;
        public float pitch, yaw, roll;
        public float offsetPitch, offsetYaw, offsetRoll;
        public Matrix world = Matrix.Identity;
        public Matrix offsetPositionMatrix = Matrix.Identity;
        public bool active;
        bool defaultLighting;
        bool usesOffsets;
        public bool usesShadows;
        public bool renderAfterShadows;
        public float alphaForNextDrawCall = 1;
        /// <summary>
        /// Indexed as [mesh][mesh part] and filled only when usesShadows is true, so it stays null
        /// otherwise and Draw reads it only under that same flag.
        /// </summary>
        public Effect[][] originalMeshBasicEffects;
        object[] currentEffectTag;
        public bool disableRenderingShadowsForNextDrawCall;

        public GameModel(Game game, Model model, bool defaultLighting, bool usesOffsets, bool usesShadows, bool renderAfterShadows) : base(game)
        {
            this.game = game;
            this.model = model;
            this.defaultLighting = defaultLighting;
            this.usesOffsets = usesOffsets;
            this.usesShadows = usesShadows;
            this.renderAfterShadows = renderAfterShadows;

            // Each effect is cast to BasicEffect by the foreach, so a model whose meshes carry any
            // other effect type throws here.
            for (int i = 0; i < model.Meshes.Count; i++)
                foreach (BasicEffect effect in model.Meshes[i].Effects)
                    effect.Tag = new object[] { effect.DiffuseColor, effect.Alpha };

            if (usesShadows)
            {
                originalMeshBasicEffects = new Effect[model.Meshes.Count][];
                for (int i = 0; i < model.Meshes.Count; i++)
                {
                    originalMeshBasicEffects[i] = new Effect[model.Meshes[i].MeshParts.Count];
                    for (int j = 0; j < originalMeshBasicEffects[i].Length; j++)
                        originalMeshBasicEffects[i][j] = model.Meshes[i].MeshParts[j].Effect;
                }
            }
        }
        
        public override void Draw(GameTime gameTime)
        {
            if (Game1.gameState == Game1.GameState.NotYetLoaded || Game1.gameState == Game1.GameState.LoadingContent)
                return;

            // Models with renderAfterShadows draw only in the Final3D pass and all others only in
            // the _3DPass pass, so an active model draws in exactly one of the two.
            if (active && ((!renderAfterShadows && Game1.drawPass == Game1.DrawPasses._3DPass) ||
                (renderAfterShadows && Game1.drawPass == Game1.DrawPasses.Final3D)))
            {
                // The transform is computed once and shared by every camera's drawing below.
                Matrix world = getWorld();

                for (int c = 0; c < Camera.activeCameras; c++)
                {
                    //Set the Viewport
                    game.GraphicsDevice.Viewport = Camera.getViewport(c, false);

                    for (int i = 0; i < model.Meshes.Count; i++)
                    {
                        if (usesShadows)
                            for (int j = 0; j < model.Meshes[i].MeshParts.Count; j++)
                                model.Meshes[i].MeshParts[j].Effect = originalMeshBasicEffects[i][j];

                        foreach (BasicEffect effect in model.Meshes[i].Effects)
                        {
                            currentEffectTag = (object[])effect.Tag;
                            if (defaultLighting)
                                effect.EnableDefaultLighting();
                            // Scaling the color stored in the Tag, not the current DiffuseColor,
                            // keeps the multiplier from building up; a stored color of (0.5, 0.5,
                            // 0.5) with a multiplier of 2 gives (1, 1, 1) every frame instead of
                            // doubling each time.
                            effect.DiffuseColor = ((Vector3)currentEffectTag[0] * GameModelManager.diffuseLightingMultiplier);
                            effect.Alpha = ((float)currentEffectTag[1]) * alphaForNextDrawCall;
                            effect.Projection = Camera.getProjection(Camera.ProjectionMode.Normal);
                            effect.View = Game1.cameras[c].view;
                            effect.World = world;
                        }

                        model.Meshes[i].Draw();
                    }
                }
                // The alpha is reset only after a real draw, so a value set while the model is
                // inactive or in another pass stays until its next drawing pass.
                alphaForNextDrawCall = 1;
            }

            base.Draw(gameTime);
        }

        public Matrix getWorld()
        {
            // XNA multiplies row vectors from left to right, so the offset rotation is applied
            // first in model space, then the offset position, then the main rotation, and finally
            // the world matrix.
            if (usesOffsets)
                return Matrix.CreateFromYawPitchRoll(offsetYaw, offsetPitch, offsetRoll) * offsetPositionMatrix *
                    Matrix.CreateFromYawPitchRoll(yaw, pitch, roll) * world;
            else
                return Matrix.CreateFromYawPitchRoll(yaw, pitch, roll) * world;
        }

        /// <summary>
        /// A null argument keeps that coordinate, so position(y: 5) changes only Y.
        /// </summary>
        public void position(float? x = null, float? y = null, float? z = null)
        {
            world.Translation = new Vector3(x != null ? (float)x : world.Translation.X,
                y != null ? (float)y : world.Translation.Y,
                z != null ? (float)z : world.Translation.Z);
        }

        public void position(Vector3 newPosition)
        {
            world.Translation = newPosition;
        }

        /// <summary>
        /// The step is rotated by yaw, pitch and roll, so X, Y and Z are measured along the model's
        /// facing directions, not along the world axes.
        /// </summary>
        public void move(float X, float Y, float Z)
        {
            world.Translation += (Matrix.CreateTranslation(X, Y, Z) * Matrix.CreateFromYawPitchRoll(
                yaw, pitch, roll)).Translation;
        }

        /// <summary>
        /// Multiplying the translation on the right adds X, Y and Z to world.Translation along the
        /// world axes and leaves the rotation part of world unchanged.
        /// </summary>
        public void translate(float X, float Y, float Z)
        {
            world *= Matrix.CreateTranslation(X, Y, Z);
        }

        public void rotate(float? pitch, float? yaw, float? roll)
        {
            if (pitch != null) this.pitch = ((float)pitch);
            if (yaw != null) this.yaw = ((float)yaw);
            if (roll != null) this.roll = ((float)roll);
            checkRotationsInRange();
        }

        public void turn(float pitch, float yaw, float roll)
        {
            this.pitch += pitch;
            this.yaw += yaw;
            this.roll += roll;
            checkRotationsInRange();
        }

        /// <summary>
        /// Gives the world-space point at that offset from the model, using the same full transform
        /// as drawing, including the offsets when usesOffsets is set.
        /// </summary>
        public Vector3 getRelativePosition(float xDiff, float yDiff, float zDiff)
        {
            return (Matrix.CreateTranslation(xDiff, yDiff, zDiff) * getWorld()).Translation;
        }

        private void checkRotationsInRange()
        {
            // WrapAngle keeps each angle between -π and π; turning yaw from 3 by 0.5 gives 3.5 -
            // 2π, about -2.78.
            pitch = MathHelper.WrapAngle(pitch);
            yaw = MathHelper.WrapAngle(yaw);
            roll = MathHelper.WrapAngle(roll);
        }
    }
}
