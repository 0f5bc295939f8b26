using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlackstonePartI
{
    /// <summary>
    /// Reads the game pads and the keyboard. Controllers are numbered 0 to 3 like the pads, and the
    /// keyboard is part of controller 0, so it is always connected and can join with Start.
    /// A player slot holds the controller that joined it, or -1; a slot that no controller has
    /// joined reads every controller. Buttons read as new presses unless newPressOnly is false;
    /// the trigger, the D-pad and the right stick read as held.
    /// Keys: arrows or WASD left stick, Enter Start, Backspace Back, Space A, Escape B, X X, Y Y,
    /// Q and E the shoulder buttons, left Shift the right trigger, IJKL the right stick.
    /// </summary>
    static class Input
    {
        public static int[] playerControllers = { -1, -1, -1, -1 };

        public static Texture2D buttonAImage, buttonBImage, buttonXImage, buttonYImage, buttonStartImage, buttonBackImage,
            leftStickImage, rightStickImage, leftTriggerImage, rightTriggerImage, leftShoulderImage, rightShoulderImage;
        /// <summary>
        /// Five 80 by 80 cells: no controller, then controllers 1 to 4.
        /// </summary>
        public static Texture2D buttonGuideImage;
        public static readonly Color buttonAColour = new Color(150, 190, 255);
        public static readonly Color buttonBColour = Color.Tan;
        public static readonly Color buttonYColour = new Color(255, 230, 120);

        private const float stickThreshold = 0.5f;
        private static KeyboardState keyboard, previousKeyboard;
        private static GamePadState[] pads = new GamePadState[4], previousPads = new GamePadState[4];

        public static void load(ContentManager content)
        {
            buttonAImage = content.Load<Texture2D>("images\\fixed\\buttons\\a");
            buttonBImage = content.Load<Texture2D>("images\\fixed\\buttons\\b");
            buttonXImage = content.Load<Texture2D>("images\\fixed\\buttons\\x");
            buttonYImage = content.Load<Texture2D>("images\\fixed\\buttons\\y");
            buttonStartImage = content.Load<Texture2D>("images\\fixed\\buttons\\start");
            buttonBackImage = content.Load<Texture2D>("images\\fixed\\buttons\\back");
            leftStickImage = content.Load<Texture2D>("images\\fixed\\buttons\\leftstick");
            rightStickImage = content.Load<Texture2D>("images\\fixed\\buttons\\rightstick");
            leftTriggerImage = content.Load<Texture2D>("images\\fixed\\buttons\\lefttrigger");
            rightTriggerImage = content.Load<Texture2D>("images\\fixed\\buttons\\righttrigger");
            leftShoulderImage = content.Load<Texture2D>("images\\fixed\\buttons\\leftshoulder");
            rightShoulderImage = content.Load<Texture2D>("images\\fixed\\buttons\\rightshoulder");
            buttonGuideImage = content.Load<Texture2D>("images\\fixed\\buttons\\guide");
        }

        /// <summary>
        /// Called once a frame by Game1, and again by whatever wants to swallow a press.
        /// </summary>
        public static void setKeyboardAndGamePadStates()
        {
            previousKeyboard = keyboard;
            keyboard = Keyboard.GetState();
            for (int i = 0; i < pads.Length; i++)
            {
                previousPads[i] = pads[i];
                pads[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        #region Buttons

        public static bool stateA() { return stateA(true, 0); }
        public static bool stateA(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.A, Keys.Space); }
        public static bool stateB() { return stateB(true, 0); }
        public static bool stateB(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.B, Keys.Escape); }
        public static bool stateX() { return stateX(true, 0); }
        public static bool stateX(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.X, Keys.X); }
        public static bool stateY(bool newPressOnly) { return button(-1, newPressOnly, Buttons.Y, Keys.Y); }
        public static bool stateY(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.Y, Keys.Y); }
        public static bool stateStart() { return stateStart(true, 0); }
        public static bool stateStart(bool newPressOnly) { return button(-1, newPressOnly, Buttons.Start, Keys.Enter); }
        public static bool stateStart(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.Start, Keys.Enter); }
        public static bool stateBack() { return stateBack(true, 0); }
        public static bool stateBack(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.Back, Keys.Back); }
        public static bool stateLeftShoulder(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.LeftShoulder, Keys.Q); }
        public static bool stateRightShoulder(bool newPressOnly, int player) { return button(player, newPressOnly, Buttons.RightShoulder, Keys.E); }
        public static bool stateRightTrigger() { return button(0, false, Buttons.RightTrigger, Keys.LeftShift); }
        public static bool stateDPadUp() { return button(0, false, Buttons.DPadUp, Keys.None); }
        public static bool stateDPadDown() { return button(0, false, Buttons.DPadDown, Keys.None); }
        public static bool stateDPadLeft() { return button(0, false, Buttons.DPadLeft, Keys.None); }
        public static bool stateDPadRight() { return button(0, false, Buttons.DPadRight, Keys.None); }
        public static bool stateRightThumbstickUp() { return button(0, false, Buttons.RightThumbstickUp, Keys.I); }
        public static bool stateRightThumbstickDown() { return button(0, false, Buttons.RightThumbstickDown, Keys.K); }
        public static bool stateRightThumbstickLeft() { return button(0, false, Buttons.RightThumbstickLeft, Keys.J); }
        public static bool stateRightThumbstickRight() { return button(0, false, Buttons.RightThumbstickRight, Keys.L); }

        /// <summary>
        /// A menu step: a new press of the D-pad, the arrow or WASD key, or the left stick pushed
        /// past half way.
        /// </summary>
        public static bool movingUp() { return movingUp(true, 0); }
        public static bool movingUp(bool newPressOnly, int player) { return moving(player, newPressOnly, Buttons.DPadUp, Buttons.LeftThumbstickUp, Keys.Up, Keys.W); }
        public static bool movingDown() { return movingDown(true, 0); }
        public static bool movingDown(bool newPressOnly, int player) { return moving(player, newPressOnly, Buttons.DPadDown, Buttons.LeftThumbstickDown, Keys.Down, Keys.S); }
        public static bool movingLeft() { return moving(0, true, Buttons.DPadLeft, Buttons.LeftThumbstickLeft, Keys.Left, Keys.A); }
        public static bool movingRight() { return moving(0, true, Buttons.DPadRight, Buttons.LeftThumbstickRight, Keys.Right, Keys.D); }

        private static bool moving(int player, bool newPressOnly, Buttons dPad, Buttons stick, Keys arrow, Keys letter)
        {
            return button(player, newPressOnly, dPad, arrow) || button(player, newPressOnly, stick, letter);
        }

        /// <summary>
        /// Keys only count on controller 0. A player slot that no controller has joined reads all
        /// four controllers.
        /// </summary>
        private static bool button(int player, bool newPressOnly, Buttons button, Keys key)
        {
            int controller = player < 0 ? -1 : playerControllers[player];
            for (int i = 0; i < pads.Length; i++)
            {
                if ((controller == -1 || controller == i) && pressed(i, newPressOnly, button, key))
                    return true;
            }
            return false;
        }

        private static bool pressed(int controller, bool newPressOnly, Buttons button, Keys key)
        {
            return isDown(pads[controller], keyboard, controller, button, key) &&
                !(newPressOnly && isDown(previousPads[controller], previousKeyboard, controller, button, key));
        }

        private static bool isDown(GamePadState pad, KeyboardState keys, int controller, Buttons button, Keys key)
        {
            return pad.IsButtonDown(button) || (controller == 0 && key != Keys.None && keys.IsKeyDown(key));
        }

        #endregion

        #region Sticks

        private static Vector2 leftStick()
        {
            int controller = Math.Max(playerControllers[0], 0);
            Vector2 stick = pads[controller].ThumbSticks.Left;
            if (controller == 0)
            {
                if (keyboard.IsKeyDown(Keys.Right) || keyboard.IsKeyDown(Keys.D)) stick.X = 1;
                if (keyboard.IsKeyDown(Keys.Left) || keyboard.IsKeyDown(Keys.A)) stick.X = -1;
                if (keyboard.IsKeyDown(Keys.Up) || keyboard.IsKeyDown(Keys.W)) stick.Y = 1;
                if (keyboard.IsKeyDown(Keys.Down) || keyboard.IsKeyDown(Keys.S)) stick.Y = -1;
            }
            return stick;
        }

        public static float amountLeftThumbstickXPlayer() { return leftStick().X; }
        public static float amountLeftThumbstickYPlayer() { return leftStick().Y; }

        /// <summary>
        /// The heading asked for: 0 for up, -pi/2 for right and pi/2 for left. The D-pad gives it
        /// when the stick is at rest.
        /// </summary>
        public static float leftThumbstickAngle()
        {
            Vector2 stick = leftStick();
            if (stick.LengthSquared() < 0.04f)
                stick = new Vector2((stateDPadRight() ? 1 : 0) - (stateDPadLeft() ? 1 : 0), (stateDPadUp() ? 1 : 0) - (stateDPadDown() ? 1 : 0));
            return (float)Math.Atan2(-stick.X, stick.Y);
        }

        #endregion

        #region Controllers and profiles

        /// <summary>
        /// Joins player one with whichever controller newly pressed Start.
        /// </summary>
        public static bool detectControllerJoiningGame()
        {
            for (int i = 0; i < pads.Length; i++)
            {
                if (pressed(i, true, Buttons.Start, Keys.Enter))
                {
                    playerControllers[0] = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops every joined controller. The flag is always false in the game.
        /// </summary>
        public static void clearControllersInGame(bool unused)
        {
            for (int i = 0; i < playerControllers.Length; i++)
                playerControllers[i] = -1;
        }

        public static bool controllerConnected() { return controllerConnected(0); }

        /// <summary>
        /// Controller 0 always counts as connected, since it includes the keyboard.
        /// </summary>
        public static bool controllerConnected(int player)
        {
            int controller = playerControllers[player];
            return controller == 0 || (controller > 0 && pads[controller].IsConnected);
        }

        public static PlayerIndex intToPlayerIndex(int controller)
        {
            return (PlayerIndex)controller;
        }

        public static bool playerSignedIn(int player)
        {
            return Gamer.SignedInGamers[intToPlayerIndex(playerControllers[player])] != null;
        }

        /// <summary>
        /// Rich presence for player one's profile; nothing when no profile is signed in.
        /// </summary>
        public static void setPresence(GamerPresenceMode mode)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[intToPlayerIndex(playerControllers[0])];
            if (gamer != null)
                gamer.Presence.PresenceMode = mode;
        }

        #endregion
    }
}
