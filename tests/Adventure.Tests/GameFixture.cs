using System.Collections.Concurrent;
using System.Diagnostics;
using BlackstonePartI;
using Microsoft.Xna.Framework;
using Xunit;

namespace Adventure.Tests;

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}

/// <summary>
/// Runs the one real game of the test run on its own thread, under the X display the tests were
/// started with. Work is handed to the game thread and runs inside an Update; keys are pressed
/// on the real keyboard through xdotool.
/// </summary>
public sealed class GameFixture : IDisposable
{
    private readonly BlockingCollection<Action> work = new();
    private readonly Thread thread;
    private Exception failure;
    private readonly string window;
    public readonly string StorageFolder = Directory.CreateTempSubdirectory("storage").FullName;
    /// <summary>
    /// The loadProgress of each frame drawn while the game loaded its components.
    /// </summary>
    public readonly List<float> LoadingFramesDrawn = new();

    public GameFixture()
    {
        Environment.SetEnvironmentVariable("STORAGE_ROOT", StorageFolder);
        thread = new Thread(() =>
        {
            try
            {
                Program.game = new Game1();
                Program.game.Components.Add(new Runner(Program.game, work, LoadingFramesDrawn));
                Program.game.Run();
            }
            catch (Exception e)
            {
                failure = e;
            }
        });
        thread.Start();
        WaitUntil(() => Game1.gameState != Game1.GameState.NotYetLoaded && Game1.gameState != Game1.GameState.LoadingContent, 180);
        window = xdotool("search --sync --onlyvisible --pid " + Environment.ProcessId).Trim();
        Press("Return");
        // Start skips the opening sequence, which hands over to the title's PRESS START.
        WaitUntil(() => !CutSequences.cutSequencePlaying() && Game1.gameState == Game1.GameState.TitleScreen, 10);
    }

    /// <summary>
    /// Runs f on the game thread between two frames' component updates.
    /// </summary>
    public T Run<T>(Func<T> f)
    {
        TaskCompletionSource<T> done = new();
        work.Add(() =>
        {
            try { done.SetResult(f()); }
            catch (Exception e) { done.SetException(e); }
        });
        if (!done.Task.Wait(TimeSpan.FromSeconds(30)))
            throw new TimeoutException("The game thread did not run the work.", failure);
        return done.Task.Result;
    }

    public void Run(Action a) => Run(() => { a(); return 0; });

    public void Frames(int count)
    {
        long end = Run(() => Game1.globalAnimationLoopCounter) + count;
        WaitUntil(() => Game1.globalAnimationLoopCounter >= end, 60 + count / 30);
    }

    public void WaitUntil(Func<bool> condition, int seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        // The condition is read once a frame, between frames, never halfway through an Update.
        while (true)
        {
            if (failure != null || clock.Elapsed.TotalSeconds > seconds)
                throw new TimeoutException("Condition not met within " + seconds + " s.", failure);
            if (Run(condition))
                return;
        }
    }

    /// <summary>
    /// Presses a key (an X key name such as Return, space, Escape, BackSpace) for a few frames.
    /// </summary>
    public void Press(string key) => Hold(key, 3);

    /// <summary>
    /// Holds one key, or several at once ("Up shift"), for the given number of frames.
    /// </summary>
    public void Hold(string keys, int frames)
    {
        xdotool("windowfocus --sync " + window);
        WaitUntil(() => Program.game.IsActive, 10);
        xdotool("keydown " + keys);
        Stopwatch held = Stopwatch.StartNew();
        Frames(frames);
        // A slow frame can take in the press and the release together, and so miss the press.
        while (held.ElapsedMilliseconds < 150)
            Thread.Sleep(10);
        xdotool("keyup " + keys);
        Frames(2);
    }

    public static string xdotool(string arguments)
    {
        using Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true });
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }

    public void Dispose()
    {
        Run(() => Program.game.Exit());
        thread.Join(TimeSpan.FromSeconds(10));
    }

    private sealed class Runner(Game game, BlockingCollection<Action> work, List<float> loadingFramesDrawn) : DrawableGameComponent(game)
    {
        public override void Update(GameTime gameTime)
        {
            while (work.TryTake(out Action action))
                action();
        }

        public override void Draw(GameTime gameTime)
        {
            if (Game1.gameState == Game1.GameState.LoadingContent)
                loadingFramesDrawn.Add(Game1.loadProgress);
        }
    }
}
