// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, trial and
// marketplace, Guide message boxes, rich presence), which MonoGame does not have. It is not a
// replacement for those services: there is no LIVE, no Guide overlay and no marketplace here.
// The game is always in trial mode (unpaid); only a test's own call may set IsTrialMode. The
// marketplace always refuses. One local profile is signed in on player one, the keyboard's player.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum GamerPresenceMode
    {
        TitleScreen = 0,
        SinglePlayer = 1,
        GettingClues = 2,
        Exploring = 3,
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

        /// <summary>
        /// There is no Guide overlay, so it is never visible.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton,
            MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            return BeginShowMessageBox(PlayerIndex.One, title, text, buttons, focusButton, icon, callback, state);
        }

        /// <summary>
        /// Writes the box to standard error and completes at once, answered as a dismissed box.
        /// </summary>
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.Error.WriteLine(title + ": " + text + " [" + string.Join(" / ", buttons) + "]");
            Task<int?> result = new Task<int?>(_ => null, state);
            result.RunSynchronously();
            if (callback != null)
                callback(result);
            return result;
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
