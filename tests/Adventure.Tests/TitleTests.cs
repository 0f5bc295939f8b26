/*
 * Drives the running game through its title screen in xUnit tests. Each test uses the shared
 * fixture to run code on the game, press keys, step frames and wait on conditions, then asserts on
 * the game's static state. The helpers expect a fixed order: joinAtMenu resets to PRESS START and
 * joins with Return, choose then moves down from the top item and confirms, and closeMessage
 * dismisses a message box. The game's state is static and shared across tests, so tests that
 * change the save, trial mode or cut sequence put them back in finally blocks. The last test
 * starts a second copy of the game and drives it with real key events.
 */
using System.Diagnostics;
using BlackstonePartI;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Adventure.Tests;

/// <summary>
/// Every test in the "Game" collection shares one fixture, and xUnit runs tests of one collection
/// one after another, so no two tests drive the game at once.
/// </summary>
[Collection("Game")]
public class TitleTests(GameFixture game)
{
    /// <summary>
    /// The tests use multiples of this as counter thresholds: at least 3 * stage after choosing the
    /// third item, at least 5 * stage after the fourth, and below stage once back on the menu.
    /// </summary>
    private const long stage = 1000000000000L;

    /// <summary>
    /// Back at PRESS START, then Start joins with the keyboard and waits for the menu.
    /// </summary>
    private void joinAtMenu()
    {
        // Resets to PRESS START first, so a test starts from the same screen whatever the previous
        // test left behind.
        game.Run(() => TitleScreen.returnToTitleScreen(true, false));
        game.Press("Return");
        game.WaitUntil(() => TitleScreen.animationLoopCounter2 >= 60, 5);
    }

    /// <summary>
    /// Counts from the top item, so it relies on the cursor being there, as it is right after
    /// joinAtMenu.
    /// </summary>
    private void choose(int downs)
    {
        for (int i = 0; i < downs; i++)
            game.Press("Down");
        game.Press("Return");
    }

    private void closeMessage()
    {
        // Thirty frames pass before the space press, and two more after the message reports
        // inactive, so the game gets frames to advance between the steps.
        game.Frames(30);
        game.Press("space");
        game.WaitUntil(() => !Message.isActive(), 5);
        game.Frames(2);
    }

    [Fact]
    public void StartSkipsTheOpeningSequenceAndYTogglesSubtitles()
    {
        game.Run(() => CutSequences.playCutSequence(0, false));
        bool subtitles = InGameControl.saveGame.subtitlesTurnedOn;
        game.Frames(10);
        game.Press("y");
        // The first y flips the setting; the second press restores it, so the shared save is left
        // as it was found.
        Assert.NotEqual(subtitles, InGameControl.saveGame.subtitlesTurnedOn);
        game.Press("y");
        game.Press("Return");
        game.WaitUntil(() => !CutSequences.cutSequencePlaying(), 5);
        Assert.Equal(Game1.GameState.TitleScreen, Game1.gameState);
        // A skip lands on PRESS START: the counter is back at 0 and no controller is joined (-1).
        Assert.Equal(0, TitleScreen.animationLoopCounter2);
        Assert.Equal(-1, Input.playerControllers[0]);
    }

    [Fact]
    public void StartJoinsTheKeyboardAndBackReturnsToPressStart()
    {
        joinAtMenu();
        Assert.Equal(0, Input.playerControllers[0]);
        // Waits for the storage to go idle before pressing Escape.
        game.WaitUntil(() => InGameControl.saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle, 5);
        game.Press("Escape");
        game.WaitUntil(() => Input.playerControllers[0] == -1, 5);
        Assert.Equal(0, TitleScreen.animationLoopCounter2);
    }

    [Fact]
    public void OptionsToggleAndAreSavedWhenChanged()
    {
        joinAtMenu();
        string file = Path.Combine(game.StorageFolder, "Blackstone Part I", "data.dat");
        // Deleting the file first means its later existence shows that leaving the options wrote
        // it.
        File.Delete(file);
        try
        {
            choose(2);
            game.WaitUntil(() => TitleScreen.animationLoopCounter2 >= 3 * stage, 5);
            game.Press("Return");
            game.Press("Down");
            game.Press("Return");
            game.Press("Down");
            game.Press("Return");
            // All three options are expected off, so this assumes they started on; the finally
            // block sets them back on.
            Assert.False(InGameControl.saveGame.gameMusicTurnedOn);
            Assert.False(InGameControl.saveGame.gameSoundEffectsTurnedOn);
            Assert.False(InGameControl.saveGame.subtitlesTurnedOn);
            // Toggling alone writes nothing; the file only appears after leaving the options at
            // the next step.
            Assert.False(File.Exists(file));
            choose(1);
            game.WaitUntil(() => TitleScreen.animationLoopCounter2 is >= 999 and < stage, 5);
            Assert.True(File.Exists(file));
        }
        finally
        {
            game.Run(() =>
            {
                InGameControl.saveGame.gameMusicTurnedOn = true;
                InGameControl.saveGame.gameSoundEffectsTurnedOn = true;
                InGameControl.saveGame.subtitlesTurnedOn = true;
            });
        }
    }

    [Fact]
    public void StartNewGameAsksFirstOnceAGameWasStartedThenPlaysTheIntroduction()
    {
        joinAtMenu();
        // With gameStarted set, Start New Game first shows a confirmation message instead of
        // starting at once.
        game.Run(() => InGameControl.saveGame.gameStarted = true);
        try
        {
            choose(0);
            Assert.Equal("Start New Game", Message.getTitle());
            game.Frames(30);
            game.Press("Escape");
            game.Frames(70);
            Assert.False(CutSequences.cutSequencePlaying());
            choose(0);
            closeMessage();
            game.WaitUntil(() => CutSequences.cutSequencePlaying(), 5);
            // A new game plays cut sequence 3, and it is not marked as played from the main menu.
            Assert.Equal(3, CutSequences.cutSequence);
            Assert.False(CutSequences.cutSequencePlayedFromMainMenu);
        }
        finally
        {
            game.Run(() =>
            {
                // Clears the cut sequence and returns to the title, so a playing introduction does
                // not carry into the next test.
                CutSequences.cutSequence = -1;
                TitleScreen.returnToTitleScreen(true, false);
            });
        }
    }

    [Fact]
    public void TrialAnswersResumeAndExtrasWithTheFullVersionAndPurchaseIsRefused()
    {
        joinAtMenu();
        // The fixture starts in trial mode, so Resume and Extras answer with messages rather than
        // acting.
        Assert.True(Guide.IsTrialMode);
        choose(1);
        Assert.Equal("Resume Game", Message.getTitle());
        game.Frames(30);
        game.Press("Escape");
        game.WaitUntil(() => Message.getTitle() == "Purchase Game", 5);
        closeMessage();

        choose(2);
        Assert.Equal("Extras", Message.getTitle());
        closeMessage();

        game.Press("x");
        Assert.Equal("Purchase Game", Message.getTitle());
        closeMessage();
    }

    [Fact]
    public void ExtrasReplaysAnUnlockedSequenceWhenPaid()
    {
        joinAtMenu();
        // Trial mode is static; the finally block restores it so later tests still see the trial.
        Guide.IsTrialMode = false;
        try
        {
            // Three downs pick the fourth item, Extras; the Return below then replays sequence 0.
            choose(3);
            game.WaitUntil(() => TitleScreen.animationLoopCounter2 >= 5 * stage, 5);
            game.Press("Return");
            game.WaitUntil(() => CutSequences.cutSequencePlaying(), 5);
            Assert.Equal(0, CutSequences.cutSequence);
            Assert.True(CutSequences.cutSequencePlayedFromMainMenu);
            game.Frames(10);
            game.Press("Return");
            game.WaitUntil(() => !CutSequences.cutSequencePlaying(), 5);
            // A replay from the menu returns to the menu, not to PRESS START.
            Assert.InRange(TitleScreen.animationLoopCounter2, 60, stage - 1);
            Assert.Equal(0, Input.playerControllers[0]);
        }
        finally
        {
            Guide.IsTrialMode = true;
        }
    }

    [Fact]
    public void ResumeWhenPaidLoadsTheGameSavedBefore()
    {
        joinAtMenu();
        game.WaitUntil(() => InGameControl.saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle, 5);
        game.Run(() =>
        {
            // Writes a save at scene 2, then swaps in a fresh SaveGame so the expected values can
            // only come back through loading the file.
            InGameControl.saveGame = new InGameControl.SaveGame(true) { gameStarted = true, scene = 2 };
            InGameControl.saveGameStorage.save();
            InGameControl.saveGame = new InGameControl.SaveGame(true);
        });
        Guide.IsTrialMode = false;
        try
        {
            // Joining again selects the storage and loads the saved game.
            joinAtMenu();
            game.WaitUntil(() => InGameControl.saveGame.gameStarted, 5);
            choose(1);
            game.WaitUntil(() => Game1.gameState == Game1.GameState.InGame, 5);
            game.Run(() =>
            {
                Assert.Equal(2, InGameControl.saveGame.scene);
                // Resuming at scene 2 places Kate at save point 2's X and Z.
                Assert.Equal(InGameControl.savePointPositions[2].X, InGameControl.kateHuman.position.X);
                Assert.Equal(InGameControl.savePointPositions[2].Z, InGameControl.kateHuman.position.Z);
            });
        }
        finally
        {
            Guide.IsTrialMode = true;
            game.Run(() => TitleScreen.returnToTitleScreen(true, false));
        }
    }

    [Fact]
    public void LastOptionQuitsTheGameStartedByItsStartCommand()
    {
        ProcessStartInfo start = new("dotnet", typeof(Game1).Assembly.Location);
        // A fresh temporary storage root keeps the second game away from the fixture's storage
        // folder.
        start.Environment["STORAGE_ROOT"] = Directory.CreateTempSubdirectory("quit").FullName;
        using Process other = Process.Start(start);
        try
        {
            // Waits for a visible window of the new process and keeps its id for focusing.
            string window = GameFixture.xdotool("search --sync --onlyvisible --pid " + other.Id).Trim();
            // The keys are timed: loading, the skip fade and the menu fade-in each take a few seconds.
            Thread.Sleep(15000);
            // Return skips the opening, Return joins, Up moves from the top item to the last
            // option, and Return chooses it.
            foreach ((string key, int wait) in new[] { ("Return", 4000), ("Return", 4000), ("Up", 500), ("Return", 0) })
            {
                GameFixture.xdotool("windowfocus --sync " + window);
                // Each key is held for 400 ms before release, with the window focused before every
                // press.
                GameFixture.xdotool("keydown " + key);
                Thread.Sleep(400);
                GameFixture.xdotool("keyup " + key);
                Thread.Sleep(wait);
            }
            // Passes only if the game exits on its own within 30 seconds with exit code 0.
            Assert.True(other.WaitForExit(30000));
            Assert.Equal(0, other.ExitCode);
        }
        finally
        {
            // Kills the second game if it is still running, so a failed test leaves no process
            // behind.
            if (!other.HasExited)
                other.Kill();
        }
    }
}
