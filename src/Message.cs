using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace BlackstonePartI
{
    /// <summary>
    /// This class creates a Message Box.
    /// </summary>
    public class Message : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Declarations

        /// <summary>
        /// Declarations
        /// </summary>
        private Game game;

        private static string title = "";
        private static string[] message;
        private static string option1Text = "";
        private static string option2Text = "";
        private static int controller;
        private static int counter = 0;
        private static int response = 0;
        private static float buttonWidth;
        private static float boxWidth;
        private static bool fadeOutAfterOption1;
        private static bool fadeOutAfterOption2;

        public static bool fadeIn = true;

        private static Texture2D boxImage;
        private static SoundEffect showBox;
        private static SoundEffect selectOption;

        #endregion        

        /// <summary>
        /// The class constructor.
        /// </summary>
        public Message(Game game)
            : base(game)
        {      
            // Set up the class
            this.game = game;
            boxImage = game.Content.Load<Texture2D>("images\\fixed\\messagebox");
            showBox = game.Content.Load<SoundEffect>("audio\\fixed\\showmessagebox");
            selectOption = game.Content.Load<SoundEffect>("audio\\fixed\\selectmessageoption");
            
            // Set the class to be drawn last
            this.DrawOrder = 100;
        }

        /// <summary>
        /// Updates the class.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Quit the class if the game has not yet loaded
            if (Game1.gameState == Game1.GameState.LoadingContent || Game1.gameState == Game1.GameState.NotYetLoaded)
                return;

            // Update counter
            if (counter != 0)
            {
                // The counter has three phases: zero means hidden, positive counts up while open
                // and waiting, and negative counts up from -40 while closing. Reaching zero ends
                // the close, so nothing else runs this frame.
                counter++;
                if (counter == 0) return;
            }
            else return;

            // Input is read only while open and only while the game window has focus, so a key
            // press while in the background can't answer the box.
            if (counter > 0 && game.IsActive)
            {
                if (Input.stateA(true, controller))
                {                    
                    response = 1;
                    // A counter of -40 gives a 40-frame close. Draw uses the absolute value, so
                    // the open animation plays in reverse.
                    counter = -40;
                    // When fadeOutAfterOption1 is false, the shared fadeIn flag is cleared as the
                    // box closes.
                    fadeIn = fadeOutAfterOption1;
                    // Input states are refreshed straight away, so the same press isn't seen as
                    // new input by whatever reads it next.
                    Input.setKeyboardAndGamePadStates();

                    Audio.playSoundEffect(selectOption);
                }
                else if (option2Text != "") // Only if there is a 2nd option
                {
                    // Back and B both pick option 2, but only when a second option exists. With
                    // one option, the box can only be closed with A.
                    if (Input.stateBack(true, controller) || Input.stateB(true, controller))
                    {
                        response = 2;
                        counter = -40;
                        fadeIn = fadeOutAfterOption2;
                        Input.setKeyboardAndGamePadStates();

                        Audio.playSoundEffect(selectOption);
                    }
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the class.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Quit the class if we are not drawing it now or if the game has not yet loaded
            if (counter == 0 || Game1.drawPass != Game1.DrawPasses._2DPass || Game1.gameState == Game1.GameState.LoadingContent || Game1.gameState == Game1.GameState.NotYetLoaded) 
                return;

            // Fade the screen
            UsefulStuff.fadeScreen(0, 20, Math.Abs(counter), true, 0.75f);

            // Animation for the background
            float alpha = UsefulStuff.transition(0, 25, Math.Abs(counter), false, false, 1);
            Color colour = Color.White * alpha;  
         
            // Calculate resizing of the message box
            float width = Math.Min(boxWidth, (int)(boxWidth * (Math.Abs(counter) / 12f) / 10) * 10);
            // The box is centred on x = 645, while the buttons are centred on 640.
            float x = 645 - width / 2f;
    
            // Draw the message box
            Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(x, 179), new Rectangle(0, 0, (int)width - 11, 357), Color.Black * alpha); // Black background, just in case the next layer isn't completely opaque
            Game1.spriteBatch.Draw(boxImage, new Vector2(x, 168), new Rectangle(0, 0, 15, 380), colour);
            x += 15;
            // The middle is tiled from 10-pixel slices between two 15-pixel end caps. This is why
            // boxWidth is rounded to a multiple of 10.
            for (int i = 15; i < width - 30; i += 10)
            {
                Game1.spriteBatch.Draw(boxImage, new Vector2(x, 168), new Rectangle(15, 0, 10, 380), colour);
                x += 10;
            }
            Game1.spriteBatch.Draw(boxImage, new Vector2(x, 168), new Rectangle(25, 0, 15, 380), colour);

            // Animation for the text
            alpha = UsefulStuff.transition(4, 24, Math.Abs(counter), false, false, 1); 

            // Draw the title text
            Text.drawText(title, Text.fontMedium, -999999, 195, new Color(192, 192, 255) * alpha, Color.Black * alpha);

            // Draw the message text
            int fadeStart = 8;
            for (int i = 0; i < message.Length; i++)
            {
                alpha = UsefulStuff.transition(fadeStart, fadeStart + 20, Math.Abs(counter), false, false, 1);
                // Lines are centred vertically around three slots. With one line the offset is
                // (3-1)*17.5 = 35 pixels, so the single line sits in the middle slot.
                Text.drawText(message[i], Text.fontSmall, -999999, 289 + (i * 35) + (int)((3 - message.Length) * 17.5), Color.White * alpha, Color.Black * alpha);
                // Each line fades in 4 frames after the one before, and the buttons follow the
                // last line.
                fadeStart += 4;
            }

            // Animation for the buttons
            alpha = UsefulStuff.transition(fadeStart, fadeStart + 20, Math.Abs(counter), false, false, 1);

            // Draw the button guide, if applicable
            float buttonx = 640 - buttonWidth / 2f;
            // A controller value of -1 means no controller guide icon is drawn, and the buttons
            // shift 42 pixels left to fill the gap.
            if (controller != -1) Game1.spriteBatch.Draw(Input.buttonGuideImage, new Vector2(buttonx, 435), new Rectangle((Input.playerControllers[controller] + 1) * 80, 0, 80, 80), Color.White * alpha);
            else buttonx -= 42;

            // Draw the A button
            Game1.spriteBatch.Draw(Input.buttonAImage, new Vector2(buttonx + 130, 475), null, Color.White * alpha, 0, new Vector2(40, 40), response == 1 && counter < 0 ? (counter + 40) / 20f + 1 : 1, SpriteEffects.None, 0);

            // Draw the first option text
            buttonx += 180;
            Text.drawText(option1Text, Text.fontMedium, (int)buttonx, 445, Input.buttonAColour * alpha, Color.Black * alpha);

            // Draw the second option text and button if there is one
            if (option2Text != "")  // Only if there is a 2nd option
            {
                buttonx += Text.fonts[Text.fontMedium].MeasureString(option1Text).X + 100;

                // Draw the B button
                Game1.spriteBatch.Draw(Input.buttonBImage, new Vector2(buttonx, 475), null, Color.White * alpha, 0, new Vector2(40, 40), response == 2 && counter < 0 ? (counter + 40) / 20f + 1 : 1, SpriteEffects.None, 0);

                // Draw the second option text
                buttonx += 50;
                Text.drawText(option2Text, Text.fontMedium, (int)buttonx, 445, Input.buttonBColour * alpha, Color.Black * alpha);
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Sets the text to be displayed by the message box, where the text argument includes “\n” characters 
        /// to denote line breaks. The last two parameters are booleans for if the message box will fade out after 
        /// option 1 or option 2 is selected.
        /// </summary>
        public static void setMessage(string title, string message, string option1Text, string option2Text, int controller, bool fadeOutAfterOption1 = true, bool fadeOutAfterOption2 = true)
        {
            // Set the message
            Message.title = title;
            Message.message = Text.splitText(message, Text.fontSmall, 875);
            // More than three lines would overflow the fixed layout, which is sized for three
            // lines.
            if (Message.message.Length > 3) { throw new Exception("BS: Message box text goes onto more than 3 lines."); }
            Message.option1Text = option1Text;
            Message.option2Text = option2Text;
            Message.controller = controller;
            Message.fadeOutAfterOption1 = fadeOutAfterOption1;
            Message.fadeOutAfterOption2 = fadeOutAfterOption2;
            // Setting counter to 1 starts the open animation. Calling this again while a box is
            // showing replaces it.
            counter = 1;

            // Reset response
            response = 0;

            // Calculate button text width
            buttonWidth = Text.fonts[Text.fontMedium].MeasureString(option1Text).X + 190;
            if (option2Text != "") buttonWidth += Text.fonts[Text.fontMedium].MeasureString(option2Text).X + 150;

            // Calculate box width
            boxWidth = Math.Max(buttonWidth + 100, Text.fonts[Text.fontMedium].MeasureString(title).X + 100);
            for (int i = 0; i < Message.message.Length; i++ )
                boxWidth = Math.Max(boxWidth, Text.fonts[Text.fontSmall].MeasureString(Message.message[i]).X + 100);
            while ((int)boxWidth % 10 != 0) boxWidth++;

            // Refresh input states
            Input.setKeyboardAndGamePadStates();

            // Play sound    
            Audio.playSoundEffect(showBox);
        }

        /// <summary>
        /// Gets the response of the message box, either 0, 1 or 2.
        /// </summary>
        public static int getResponse()
        {
            // A response is only given out once the close animation has finished. It is read once
            // and then cleared, so later calls return 0.
            if (counter == 0)
            {
                // Get response
                int r = response;

                // Reset response
                response = 0;

                // Return response
                return r;
            }
            else return 0;
        }

        /// <summary>
        /// Gets the title of the message box.
        /// </summary>
        public static string getTitle()
        {
            return title;
        }

        /// <summary>
        /// Gets whether the message box is active or not.
        /// </summary>
        public static bool isActive()
        {
            // The box counts as active during opening, waiting and closing.
            return !(counter == 0);
        }
    }
}
