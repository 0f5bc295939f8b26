// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, trial and
// marketplace, Guide message boxes, rich presence), which MonoGame does not have. It is not a
// replacement for those services: there is no LIVE, no Guide overlay and no marketplace here; a
// Guide message box is asked on the terminal.
// The game is always in trial mode (unpaid); only a test's own call may set IsTrialMode. The
// marketplace always refuses. One local profile is signed in on player one, the keyboard's player.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum GamerPresenceMode
    {
        SinglePlayer = 1,
        ExplorationMode = 15,
        PuzzleMode = 17,
        AtMenu = 46,
        Paused = 48
    }

    public enum MessageBoxIcon
    {
        None,
        Error,
        Warning,
        Alert
    }

    public sealed class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    public sealed class SignedInGamer
    {
        public PlayerIndex PlayerIndex { get; internal set; }
        public GamerPresence Presence { get; } = new GamerPresence();
    }

    public sealed class SignedInGamerCollection
    {
        private readonly SignedInGamer playerOne = new SignedInGamer { PlayerIndex = PlayerIndex.One };

        /// <summary>
        /// The profile signed in on that player, or null when none is.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One ? playerOne : null; }
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public static class Guide
    {
        /// <summary>
        /// Always true (unpaid) in the game; only tests set it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        private static volatile bool visible;

        /// <summary>
        /// True while a message box waits for its answer.
        /// </summary>
        public static bool IsVisible
        {
            get { return visible; }
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton,
            MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            return BeginShowMessageBox(PlayerIndex.One, title, text, buttons, focusButton, icon, callback, state);
        }

        /// <summary>
        /// Writes the box to standard error with its buttons numbered from 1, and reads the answer
        /// from standard input on another thread, so the game runs on: a button's number chooses
        /// it; an empty line or the end of the input dismisses the box (null). The Guide is
        /// visible until the box is answered and its callback has run.
        /// </summary>
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            List<string> names = new List<string>(buttons);
            Console.Error.WriteLine(title + ": " + text);
            for (int i = 0; i < names.Count; i++)
                Console.Error.WriteLine("  " + (i + 1) + ". " + names[i]);
            Console.Error.WriteLine("Type a number and Enter, or Enter alone to dismiss:");
            visible = true;
            Task<int?> result = Task.Factory.StartNew(_ => readAnswer(names.Count), state, TaskCreationOptions.LongRunning);
            result.ContinueWith(answered =>
            {
                if (callback != null)
                    callback(answered);
                visible = false;
            }, TaskContinuationOptions.ExecuteSynchronously);
            return result;
        }

        private static int? readAnswer(int buttonCount)
        {
            while (true)
            {
                string line = Console.In.ReadLine();
                if (string.IsNullOrWhiteSpace(line))
                    return null;
                if (int.TryParse(line, out int number) && number >= 1 && number <= buttonCount)
                    return number - 1;
            }
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }

        /// <summary>
        /// No profile here can buy the game, so this always refuses.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            throw new InvalidOperationException("The marketplace is not available to this profile.");
        }
    }
}
