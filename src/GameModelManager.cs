using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    /// <summary>
    /// Draws and manages the GameModels. 
    /// </summary>
    public class GameModelManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// A reference to the game class.
        /// </summary>
        private static Game game;

        /// <summary>
        /// A vector denoting the direction of the sun, which will be used for lighting.
        /// </summary>
        public static readonly Vector3 sunDirection = new Vector3(-0.5265408f, -0.5735765f, -0.6275069f);

        /// <summary>
        /// A list of all GameModels that are used in the game.
        /// </summary>
        public static IList<GameModel> models = new List<GameModel>();

        /// <summary>
        /// For shadows, mentioned later
        /// </summary>        
        public static Effect shadowEffect;
        /// <summary>
        /// There is one shadow target, and Game1.currentCameraShadow indexes it, so that value must
        /// stay 0.
        /// </summary>
        private static Microsoft.Xna.Framework.Graphics.RenderTarget2D[] shadowRenderTarget = new Microsoft.Xna.Framework.Graphics.RenderTarget2D[1];
        public static Matrix lightViewProjection = Matrix.Identity;
        private static Vector3 lightPosition;
        private static Vector3 lightTarget;
        private static float lightPositionRandomness;
        public static bool shadows = false;
        private static Camera.ProjectionMode cameraProjectionMode;
        private static Vector3 pointLightPosition;
        private static Vector4 pointLightColour;
        private static float pointLightPositionRandomness;
        private static float pointLightRedRandomness;
        private static float pointLightGreenRandomness;
        private static float pointLightBlueRandomness;
        public static float diffuseLightingMultiplier = 1f;
        
        /// <summary>
        /// The class constructor.
        /// </summary>
        public GameModelManager(Game game)
            : base(game)
        {
            // Initialisations
            GameModelManager.game = game;
            // A negative draw order makes this draw before the other components, so the shadow
            // passes run before the models are drawn normally.
            this.DrawOrder = -100;
            for (int i = 0; i < shadowRenderTarget.Length; i++ )
            {
                // The shadow map uses the backbuffer size, and its contents are discarded whenever
                // the target is switched.
                shadowRenderTarget[i] = new Microsoft.Xna.Framework.Graphics.RenderTarget2D(game.GraphicsDevice, 1280, 720,
                    false, Microsoft.Xna.Framework.Graphics.SurfaceFormat.Color, Microsoft.Xna.Framework.Graphics.DepthFormat.Depth24Stencil8,
                    0, Microsoft.Xna.Framework.Graphics.RenderTargetUsage.DiscardContents);
            }
            shadowEffect = game.Content.Load<Effect>("effects\\fixed\\shadow");
        }

        /// <summary>
        /// Updates the GameModel manager.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Quit the class if the game has not yet loaded
            if (Game1.gameState == Game1.GameState.LoadingContent || Game1.gameState == Game1.GameState.NotYetLoaded) 
                return;

            // Add randomness to the lighting
            if (Game1.globalAnimationLoopCounter % 6 == 0)
            {
                // Light position
                if (lightPositionRandomness != 0)
                {
                    // Every 6th animation frame, the light position and target are each jittered
                    // by up to ±lightPositionRandomness on every axis, which makes the shadows
                    // flicker.
                    lightViewProjection = Matrix.CreateLookAt(lightPosition + new Vector3((float)(UsefulStuff.random.NextDouble() * lightPositionRandomness * 2) - lightPositionRandomness,
                    (float)(UsefulStuff.random.NextDouble() * lightPositionRandomness * 2) - lightPositionRandomness,
                    (float)(UsefulStuff.random.NextDouble() * lightPositionRandomness * 2) - lightPositionRandomness),
                    lightTarget + new Vector3((float)(UsefulStuff.random.NextDouble() * lightPositionRandomness * 2) - lightPositionRandomness,
                        (float)(UsefulStuff.random.NextDouble() * lightPositionRandomness * 2) - lightPositionRandomness,
                        (float)(UsefulStuff.random.NextDouble() * lightPositionRandomness * 2) - lightPositionRandomness),
                    Vector3.Up) *
                    Camera.getProjection(cameraProjectionMode);
                }

                // Random point light parameters
                if (pointLightPositionRandomness != 0)
                {
                    // The jitter is applied to the base position each time, so the light never
                    // drifts away from where it was set.
                    shadowEffect.Parameters["pointLightPosition"].SetValue(pointLightPosition + new Vector3((float)(UsefulStuff.random.NextDouble() * pointLightPositionRandomness * 2) - pointLightPositionRandomness,
                        (float)(UsefulStuff.random.NextDouble() * pointLightPositionRandomness * 2) - pointLightPositionRandomness,
                        (float)(UsefulStuff.random.NextDouble() * pointLightPositionRandomness * 2) - pointLightPositionRandomness));
                }

                if (pointLightRedRandomness != 0 || pointLightGreenRandomness != 0 || pointLightBlueRandomness != 0)
                {
                    // Each colour offset is clamped to 0..1, so the random values below zero
                    // become 0 and can only brighten the light. For example, with randomness 0.2,
                    // an offset drawn in -0.2..0.2 becomes 0..0.2.
                    shadowEffect.Parameters["pointLightColour"].SetValue(
                        pointLightColour + new Vector4(MathHelper.Clamp((float)(UsefulStuff.random.NextDouble() * pointLightRedRandomness * 2) - pointLightRedRandomness, 0, 1),
                        MathHelper.Clamp((float)(UsefulStuff.random.NextDouble() * pointLightGreenRandomness * 2) - pointLightGreenRandomness, 0, 1),
                        MathHelper.Clamp((float)(UsefulStuff.random.NextDouble() * pointLightBlueRandomness * 2) - pointLightBlueRandomness, 0, 1), 0));
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the shadow passes of the GameModels.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Quit the class if the game has not yet loaded
            if (Game1.gameState == Game1.GameState.LoadingContent || Game1.gameState == Game1.GameState.NotYetLoaded) 
                return;

            // Draw shadows and point lights first as black, which we then render the scene onto in black and white
            if (shadows && Game1.drawPass == Game1.DrawPasses.BlackTexturePass)
            {
                // Set all models up to render black
                foreach (GameModel model in models)
                    if (model.active && model.usesShadows)
                        foreach (ModelMesh mesh in model.model.Meshes)
                            foreach (ModelMeshPart part in mesh.MeshParts)
                                part.Effect = shadowEffect;

                // Set to draw black models
                shadowEffect.CurrentTechnique = shadowEffect.Techniques[0];
                                
                // Render the light camera's view
                game.GraphicsDevice.SetRenderTarget(shadowRenderTarget[Game1.currentCameraShadow]);

                // Draw all models
                foreach (GameModel model in models)
                {
                    if (model.active && model.usesShadows)
                    {
                        // Each model is projected from the light's point of view into the shadow
                        // map.
                        shadowEffect.Parameters["xLightsWorldViewProjection"].SetValue(model.getWorld() * lightViewProjection);
                        foreach (ModelMesh mesh in model.model.Meshes)
                            mesh.Draw();
                    }
                }
            }           
            else if (Game1.drawPass == Game1.DrawPasses._3DPass) // Revert the render target to the backbuffer to draw things normally
                game.GraphicsDevice.SetRenderTarget(null);

            // Draw the scene a 2nd time as white with the lighting effect
            else if (shadows && Game1.drawPass == Game1.DrawPasses.RenderShadows)
            {                
                // Set back to normal shader
                if (Game1.currentCameraShadow == 0) shadowEffect.CurrentTechnique = shadowEffect.Techniques[1];

                // Pass the render target
                shadowEffect.Parameters["shadowMap"].SetValue(shadowRenderTarget[Game1.currentCameraShadow]);

                // Pass the camera position for parallax
                shadowEffect.Parameters["cameraPosition"].SetValue(Game1.cameras[Game1.currentCameraShadow].position);

                // Pass the light position
                shadowEffect.Parameters["lightPosition"].SetValue(lightPosition);

                // Pass the orthographic width
                shadowEffect.Parameters["orthographicWidth"].SetValue(Camera.orthographicWidth);

                // Set the view port, because it will have been reset when we last rendered using shadowEffect
                game.GraphicsDevice.Viewport = Camera.getViewport(Game1.currentCameraShadow, false);

                foreach (GameModel model in models)
                {
                    // Models marked renderAfterShadows are drawn separately after this pass. A
                    // model with the one-frame flag set skips only this draw.
                    if (model.active && model.usesShadows && !model.renderAfterShadows && !model.disableRenderingShadowsForNextDrawCall)
                    {                        
                        // Do settings
                        Matrix world = model.getWorld();
                        shadowEffect.Parameters["xLightsWorldViewProjection"].SetValue(world * lightViewProjection);
                        // The normal projection is always used here, whatever projection mode the
                        // light uses.
                        shadowEffect.Parameters["xWorldViewProjection"].SetValue(world * Game1.cameras[Game1.currentCameraShadow].view * Camera.getProjection(Camera.ProjectionMode.Normal));
                        shadowEffect.Parameters["xWorld"].SetValue(world);

                        // Set to draw white models
                        foreach (ModelMesh mesh in model.model.Meshes)
                        {
                            foreach (ModelMeshPart part in mesh.MeshParts)
                                part.Effect = shadowEffect;

                            mesh.Draw();
                        }
                    }

                    // One-frame shadow override
                    model.disableRenderingShadowsForNextDrawCall = false;
                }
            }
            
            base.Draw(gameTime);
        }

        /// <summary>
        /// Adds a model to the list of models to be rendered, and returns the index of the effect item.
        /// Its pitch and yaw are set to 0, and World is set to the Identity.
        /// </summary>
        public static int addModel(Model model, bool defaultLighting, bool usesOffsets, bool usesShadows)
        {
            return addModel(model, defaultLighting, usesOffsets, usesShadows, false);
        }

        /// <summary>
        /// Adds a model to the list of models to be rendered, and returns the index of the effect item.
        /// Its pitch and yaw are set to 0, and World is set to the Identity.
        /// </summary>
        public static int addModel(Model model, bool defaultLighting, bool usesOffsets, bool usesShadows, bool renderAfterShadows)
        {
            models.Add(new GameModel(game, model, defaultLighting, usesOffsets, usesShadows, renderAfterShadows));
            // The model is also registered as a game component so it gets its own updates and
            // draws. The index it returns is its handle for later calls.
            game.Components.Add(models[models.Count - 1]);

            return models.Count - 1;
        }

        /// <summary>
        /// Sets an effect as active, sets its pitch and yaw to 0, and sets its world as the identity.
        /// </summary>
        public static void activateModel(int index)
        {
            // Reactivating a model clears all of its transforms and offsets, so the caller must
            // set them again afterwards.
            models[index].active = true;
            models[index].world = Matrix.Identity;
            models[index].pitch = 0;
            models[index].yaw = 0;
            models[index].roll = 0;
            models[index].offsetPositionMatrix = Matrix.Identity;
            models[index].offsetPitch = 0;
            models[index].offsetYaw = 0;
            models[index].offsetRoll = 0;
        }

        /// <summary>
        /// Sets an effect as inactive.
        /// </summary>
        public static void deactivateModel(int index)
        {
            models[index].active = false;
        }

        /// <summary>
        /// Sets all effects as inactive.
        /// </summary>
        public static void deactivateAllModels()
        {
            for (int i = 0; i < models.Count; i++)
                models[i].active = false;
        }          
        
        /// <summary>
        /// Turns on shadow rendering, and sets variables for the light view and projection matrices.
        /// </summary>
        public static void turnShadowsOn(Vector3 lightPosition, Vector3 lightTarget, Camera.ProjectionMode cameraProjectionMode)
        {
            turnShadowsOn(lightPosition, 0, lightTarget, cameraProjectionMode, 0);
        }

        /// <summary>
        /// Turns on shadow rendering, and sets variables for the light view and projection matrices.
        /// </summary>
        public static void turnShadowsOn(Vector3 lightPosition, Vector3 lightTarget, Camera.ProjectionMode cameraProjectionMode, float orthographicWidth)
        {
            turnShadowsOn(lightPosition, 0, lightTarget, cameraProjectionMode, orthographicWidth);
        }

        /// <summary>
        /// Turns on shadow rendering, and sets variables for the light view and projection matrices.
        /// </summary>
        public static void turnShadowsOn(Vector3 lightPosition, float positionRandomness, Vector3 lightTarget, Camera.ProjectionMode cameraProjectionMode)
        {
            turnShadowsOn(lightPosition, positionRandomness, lightTarget, cameraProjectionMode, 0);
        }

        /// <summary>
        /// Turns on shadow rendering, and sets variables for the light view and projection matrices.
        /// </summary>
        public static void turnShadowsOn(Vector3 lightPosition, float positionRandomness, Vector3 lightTarget, Camera.ProjectionMode cameraProjectionMode, float orthographicWidth)
        {
            shadows = true;
            GameModelManager.lightPosition = lightPosition;
            GameModelManager.lightTarget = lightTarget;
            lightPositionRandomness = positionRandomness;
            GameModelManager.cameraProjectionMode = cameraProjectionMode;
            // An orthographic width of 0 is passed through to Camera unchanged.
            Camera.setOrthographicProjectionMatrices(orthographicWidth);        
            // The light matrix is built once here, and Update only rebuilds it when there is
            // jitter.
            lightViewProjection = Matrix.CreateLookAt(lightPosition, lightTarget, Vector3.Up) *
                Camera.getProjection(cameraProjectionMode);
        }

        /// <summary>
        /// Turns off shadow rendering.
        /// </summary>
        public static void turnShadowsOff()
        {
            shadows = false;
        }

        /// <summary>
        /// Turns on point lighting.
        /// </summary>
        public static void turnPointLightOn(Vector3 position, float range, Vector3 colour)
        {
            turnPointLightOn(position, range, colour, 0, 0, 0, 0);
        }

        /// <summary>
        /// Turns on point lighting.
        /// </summary>
        public static void turnPointLightOn(Vector3 position, float range, Vector3 colour, float positionRandomness, float redRandomness, float greenRandomness, float blueRandomness)
        {
            pointLightPosition = position;
            // The w value 0.1 is passed to the shader unchanged. The flicker in Update keeps this
            // base colour and adds offsets to it.
            pointLightColour = new Vector4(colour, 0.1f);
            pointLightPositionRandomness = positionRandomness;
            pointLightRedRandomness = redRandomness;
            pointLightGreenRandomness = greenRandomness;
            pointLightBlueRandomness = blueRandomness;

            // Only the black pass pixel shader requires the lighting parameters
            shadowEffect.Parameters["pointLightPosition"].SetValue(position);
            shadowEffect.Parameters["pointLightColour"].SetValue(pointLightColour);
            shadowEffect.Parameters["pointLightRange"].SetValue(range);
        }

        /// <summary>
        /// Turns off point lighting.
        /// </summary>
        public static void turnPointLightOff()
        {
            // A range of 0 turns the light off in the shader. The stored position and colour are
            // kept, but Update's flicker still sets them while the randomness values are non-zero.
            shadowEffect.Parameters["pointLightRange"].SetValue(0f);
        }
    }
}
