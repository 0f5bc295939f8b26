using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    /// <summary>
    /// The game: a 1280 by 720 window at a fixed 60 frames a second. It builds the components one
    /// step a frame behind a loading screen, then hands over to the opening cut sequence. Every
    /// frame is drawn in six passes, and each component's Draw picks the passes it draws in.
    /// </summary>
    public class Game1 : Game
    {
        public enum GameState { NotYetLoaded, LoadingContent, Loading, TitleScreen, StartScreen, MainMenu, MainGame, InGame }
        public enum DrawPasses { BlackTexturePass, BuildShadowMap, _3DPass, RenderShadows, Final3D, _2DPass }

        public static Camera[] cameras;
        public static SpriteBatch spriteBatch;
        public static GameState gameState = GameState.NotYetLoaded;
        public static Texture2D whiteScreen;
        /// <summary>
        /// Raised from 0 to 1 by the constructors of the components as they load.
        /// </summary>
        public static float loadProgress;
        /// <summary>
        /// Counts updates, one a frame.
        /// </summary>
        public static long globalAnimationLoopCounter;
        public static DrawPasses drawPass;
        /// <summary>
        /// There is one shadow map, so this stays 0.
        /// </summary>
        public static byte currentCameraShadow;

        private static readonly DrawPasses[] drawPassOrder = { DrawPasses.BlackTexturePass, DrawPasses.BuildShadowMap,
            DrawPasses._3DPass, DrawPasses.RenderShadows, DrawPasses.Final3D, DrawPasses._2DPass };
        private readonly GraphicsDeviceManager graphics;
        private int loadingStep;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            IsFixedTimeStep = true;
            TargetElapsedTime = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            Content.RootDirectory = "content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            whiteScreen = new Texture2D(GraphicsDevice, 1280, 720);
            Color[] white = new Color[1280 * 720];
            Array.Fill(white, Color.White);
            whiteScreen.SetData(white);
            cameras = new Camera[] { new Camera() };
            Input.load(Content);
            Text.load();
            gameState = GameState.LoadingContent;
        }

        protected override void Update(GameTime gameTime)
        {
            Input.setKeyboardAndGamePadStates();
            globalAnimationLoopCounter++;
            if (gameState == GameState.LoadingContent)
            {
                loadNextComponents();
                // A step longer than a frame would otherwise run the next steps at once, with no
                // loading screen drawn between them.
                ResetElapsedTime();
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// One step a frame, so that the loading screen shows the progress between steps.
        /// </summary>
        private void loadNextComponents()
        {
            switch (loadingStep++)
            {
                case 0:
                    Components.Add(new GameModelManager(this));
                    Components.Add(new ParticleEngine3D(this));
                    Components.Add(new Message(this));
                    break;
                case 1:
                    Components.Add(new InGameControl(this));
                    break;
                case 2:
                    Components.Add(new CutSequences(this));
                    break;
                case 3:
                    Components.Add(new TitleScreen(this));
                    break;
                case 4:
                    Components.Add(new SubtitlesAndSpeech(this));
                    break;
                default:
                    // The opening sequence hands over to the title's PRESS START when it ends.
                    gameState = GameState.TitleScreen;
                    CutSequences.playCutSequence(0, false);
                    break;
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            if (gameState == GameState.LoadingContent)
            {
                drawPass = DrawPasses._2DPass;
                spriteBatch.Begin();
                drawLoadingScreen();
                base.Draw(gameTime);
                spriteBatch.End();
                return;
            }
            foreach (DrawPasses pass in drawPassOrder)
            {
                drawPass = pass;
                if (pass == DrawPasses._2DPass)
                {
                    spriteBatch.Begin();
                    base.Draw(gameTime);
                    spriteBatch.End();
                }
                else
                {
                    // SpriteBatch leaves its own states behind, so the 3D states are set again.
                    GraphicsDevice.BlendState = BlendState.AlphaBlend;
                    GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                    GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
                    GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
                    base.Draw(gameTime);
                }
            }
        }

        private void drawLoadingScreen()
        {
            Text.drawText("Loading...", Text.fontMedium, -999999, 300);
            spriteBatch.Draw(whiteScreen, new Rectangle(340, 360, 600, 16), Color.White * 0.25f);
            spriteBatch.Draw(whiteScreen, new Rectangle(340, 360, (int)(600 * loadProgress), 16), Color.White);
        }
    }
}
