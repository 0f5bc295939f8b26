/*
 * Keeps a fixed pool of 500 3D particles in static arrays, so any code can spawn particles through
 * the static addParticle calls while one drawable component advances and renders them. The
 * constructor fills the pool and loads the shader and its texture, so it must run before particles
 * are added or drawn. Each frame, Update steps every active particle, and Draw packs the six
 * vertices of each active one into a shared buffer and draws that buffer once per active camera. A
 * static pause flag stops both updating and spawning.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    public class ParticleEngine3D : DrawableGameComponent
    {
        private Game game;
        /// <summary>
        /// Fixed pool: slots are reused rather than allocated, and each particle's active flag
        /// marks whether it is live.
        /// </summary>
        static Particle3D[] particles = new Particle3D[500];
        /// <summary>
        /// Cursor where the search for a free slot starts, so consecutive spawns fill slots in
        /// rotation.
        /// </summary>
        static int nextFreeParticle = 0;
        /// <summary>
        /// Six vertices (two triangles) per particle, sized so every particle in the pool can be
        /// drawn at once.
        /// </summary>
        static Particle3D.ParticleVertexDeclaration[] particleData = new Particle3D.ParticleVertexDeclaration[500 * 6];
        static Effect particleEffect;
        static bool paused = false;
        
        
        /// <summary>
        /// The pool and effect are static, so constructing a second engine replaces every particle
        /// and reloads the effect for all callers.
        /// </summary>
        public ParticleEngine3D(Game game)
            : base(game)
        {
            this.game = game;

            //create particles
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle3D();
            }

            //draw last
            this.DrawOrder = 100;

            //load effect
            particleEffect = game.Content.Load<Effect>(@"effects\fixed\particles");
            particleEffect.CurrentTechnique = particleEffect.Techniques[0];
            particleEffect.Parameters["particleTexture"].SetValue(game.Content.Load<Texture2D>(@"images\fixed\particles"));
        }
        

        /// <summary>
        /// Updating is skipped while paused and in the MainGame and LoadingContent states, so
        /// particles freeze there rather than expire.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            //user pressing pause (in the game)
            if (paused || Game1.gameState == Game1.GameState.MainGame || Game1.gameState == Game1.GameState.LoadingContent)
                return;

            for (int i = 0; i < particles.Length; i++)
            {
                if (particles[i].active)
                    particles[i].update();
            }

            base.Update(gameTime);
        }

        
        public override void Draw(GameTime gameTime)
        {
            // Draws only in the final 3D pass; other passes return before touching the buffer.
            if (Game1.drawPass != Game1.DrawPasses.Final3D || Game1.gameState == Game1.GameState.MainGame || Game1.gameState == Game1.GameState.LoadingContent)
                return;

            int vertexCount = 0;

            // Active particles are packed to the front of the buffer, so vertexCount / 3 is the
            // triangle count; 10 active particles give 60 vertices and 20 triangles.
            for (int i = 0; i < particles.Length; i++)
            {
                if (particles[i].active)
                {
                    particles[i].vertices.CopyTo(particleData, vertexCount);
                    vertexCount += 6;
                }
            }

            // Skips effect setup and the draw call when no particle is live.
            if (vertexCount == 0)
                return;

            // The same vertex batch is drawn once for each active camera, with that camera's view
            // and position set and applied before each draw.
            for (int i = 0; i < Camera.activeCameras; i++)
            {
                particleEffect.Parameters["xViewProjection"].SetValue(Game1.cameras[i].view * Camera.getProjection(Camera.ProjectionMode.Normal));
                particleEffect.Parameters["diffuseMultiplier"].SetValue(GameModelManager.diffuseLightingMultiplier);
                particleEffect.Parameters["cameraPosition"].SetValue(Game1.cameras[i].position);
                particleEffect.CurrentTechnique.Passes[0].Apply();
                game.GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, particleData, 0, vertexCount / 3, Particle3D.particleVertexDeclaration);
            }
            
            base.Draw(gameTime);
        }
        
        public static void addParticle(Particle3D.ParticleType particleType, Vector3 position, float randomX, float randomY, float randomZ)
        {
            addParticle(particleType, position, randomX, randomY, randomZ, 1);
        }
        
        /// <summary>
        /// Each axis offset is uniform in [-random, +random); with randomX 2 and NextDouble 0.25, X
        /// moves by 0.25 * 4 - 2 = -1.
        /// </summary>
        public static void addParticle(Particle3D.ParticleType particleType, Vector3 position, float randomX, float randomY, float randomZ, float scale)
        {
            // A paused engine drops new particles instead of queueing them.
            if (paused)
                return;

            if (randomX != 0)
                position.X += (float)(UsefulStuff.random.NextDouble() * randomX * 2) - randomX;
            if (randomY != 0)
                position.Y += (float)(UsefulStuff.random.NextDouble() * randomY * 2) - randomY;
            if (randomZ != 0)
                position.Z += (float)(UsefulStuff.random.NextDouble() * randomZ * 2) - randomZ;

            // Walks forward from the cursor to the first inactive slot, stopping after a full lap;
            // if all 500 are active, the slot at the cursor is reused and its live particle is
            // replaced.
            for (int i = 0; particles[nextFreeParticle].active && i < particles.Length; i++)
            {
                nextFreeParticle = (nextFreeParticle + 1) % particles.Length;
            }

            particles[nextFreeParticle].resetParticle(particleType, position, scale);
            // Moves past the slot just used, so the next spawn starts searching after it.
            nextFreeParticle = (nextFreeParticle + 1) % particles.Length;
        }
        
        public static void deactivateAllParticles()
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].active = false;
            }
        }
        
        /// <summary>
        /// Matches on type whether or not the particle is active; the cursor is left unchanged.
        /// </summary>
        public static void deactivateAllParticles(Particle3D.ParticleType particleType)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                if (particles[i].particleType == particleType)
                    particles[i].active = false;
            }
        }

        public static void pause()
        {
            paused = true;
        }

        public static void unpause()
        {
            paused = false;
        }
    }
}
