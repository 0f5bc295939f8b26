using System.Reflection;
using BlackstonePartI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;
using G = BlackstonePartI.InGameControl;

namespace Adventure.Tests;

/// <summary>
/// Every puzzle entered, played with the keys a player presses, solved or left, in the running game. The scenes round the
/// puzzles are not loaded: a test sets the saved state and runs the action of the puzzle's area, as the camera does when
/// it reaches the area, and leaves for the title once the puzzle has closed.
/// </summary>
[Collection("Game")]
public class PuzzleTests(GameFixture game) : IDisposable
{
    private const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
    private const long menus = 1000000000000L, playing = 8 * menus + 61;
    private static readonly MethodInfo areaAction = typeof(G).GetMethod("performActionEndTransitionIn", hidden);

    /// <summary>
    /// Runs after the game's own components and leaves for the title in the frame an in-game puzzle has closed, as the
    /// rest of its scene is not there to walk in.
    /// </summary>
    private sealed class Watcher(Game g) : GameComponent(g)
    {
        public static bool seen, waitForCutSequence;

        public override void Update(GameTime gameTime)
        {
            if (G.puzzleIndex != -1) seen = true;
            else if (seen && !waitForCutSequence && Game1.gameState == Game1.GameState.InGame) leave();
        }
    }

    private static void leave()
    {
        Watcher.seen = Watcher.waitForCutSequence = false;
        Guide.IsTrialMode = true;
        G.puzzleCounter = 0;
        G.puzzleIndex = -1;
        G.cameraZoomToCounter = G.sceneArea = -1;
        CutSequences.cutSequence = -1;
        CutSequences.cutSequenceFade = 0;
        SubtitlesAndSpeech.stopSpeech();
        TitleScreen.returnToTitleScreen(true, false);
    }

    /// <summary>
    /// Back at the title's PRESS START with no box left open and no answer left to read.
    /// </summary>
    public void Dispose()
    {
        game.Run(leave);
        if (Message.isActive()) game.Press("space");
        game.WaitUntil(() => !Message.isActive(), 5);
        game.Run(Message.getResponse);
    }

    /// <summary>
    /// Starts a game in the scene without loading it, paid or in the trial, with the areas that play by themselves on
    /// arrival already played, then runs the actions of the given areas in turn and waits for the puzzle to open.
    /// </summary>
    private void play(byte scene, bool paid, Action setup, params int[] areas)
    {
        game.Run(() =>
        {
            if (!Program.game.Components.OfType<Watcher>().Any()) Program.game.Components.Add(new Watcher(Program.game));
            Guide.IsTrialMode = !paid;
            G.saveGame = new G.SaveGame(true) { scene = scene, gameStarted = true };
            foreach (int flag in new[] { 4, 5, 6, 10, 11, 19, 20, 23, 24, 25, 26 }) G.saveGame.flags[flag] = true;
            setup?.Invoke();
            G.kateHuman.positionRealTime(9, 0, 9);
            G.messages.Clear();
            G.messageColours.Clear();
            G.messageSoundEffects.Clear();
            G.instructionsCounter = -1;
            G.sceneChangeCounter = G.sceneAreaChangeCounter = G.endOfTrialCounter = G.pauseMenu = G.skipSequence = G.messageCounter = 0;
            G.examined = G.movedCharacterIntoPosition = G.alreadySaved = true;
            Game1.gameState = Game1.GameState.InGame;
            foreach (int area in areas)
            {
                G.sceneArea = area;
                G.cameraZoomToCounter = 59;
                areaAction.Invoke(null, null);
            }
        });
        game.WaitUntil(() => G.puzzleCounter == G.flagCount, 5);
    }

    /// <summary>
    /// Buys the game, joins at the title if need be and opens an entry of the Extras menu's puzzle list.
    /// </summary>
    private void openFromExtras(int entry)
    {
        game.Run(() => Guide.IsTrialMode = false);
        if (Input.playerControllers[0] == -1) game.Press("Return");
        game.WaitUntil(() => TitleScreen.animationLoopCounter2 >= 60 && TitleScreen.animationLoopCounter2 < menus, 5);
        keys("Down", "Down", "Down", "space", "Down");
        keys(Enumerable.Repeat("e", entry).Append("space").ToArray());
        game.WaitUntil(() => TitleScreen.animationLoopCounter2 >= playing && G.puzzleCounter == G.flagCount, 5);
    }

    /// <summary>
    /// Presses keys one after another, each once the animation of the one before has ended.
    /// </summary>
    private void keys(params string[] names)
    {
        foreach (string name in names)
        {
            game.Press(name);
            game.WaitUntil(() => G.puzzleCounter3 == 0 && (G.puzzleIndex != 0 || G.puzzleCounter2 % 30 == 0), 5);
        }
    }

    private static string shown() =>
        Message.getTitle() + ": " + string.Join(" ", (string[])typeof(Message).GetField("message", hidden).GetValue(null));

    private void solvedWith(string text)
    {
        game.WaitUntil(Message.isActive, 5);
        Assert.Equal("Puzzle Solved!: " + text, shown());
    }

    private static int[] grid() => G.puzzle3And4Grid.Cast<int>().ToArray();

    private static int[] target(int puzzle) => Enumerable.Range(0, 81).Select(i => G.puzzle3And4SolutionGrid[puzzle, i / 9, i % 9]).ToArray();

    /// <summary>
    /// The six marbles round a centre, clockwise from the one above; odd columns sit half a cell lower.
    /// </summary>
    private static int[] ring(int centre)
    {
        int x = centre % 9, y = centre / 9, even = x % 2 == 0 ? 1 : 0;
        return new[] { (y - 1) * 9 + x, (y - even) * 9 + x + 1, (y + 1 - even) * 9 + x + 1, (y + 1) * 9 + x, (y + 1 - even) * 9 + x - 1,
            (y - even) * 9 + x - 1 };
    }

    /// <summary>
    /// Turns every pipe tile, row by row, to the nearest turn that looks as it does at rotation 0: A turns the selected tile a
    /// quarter clockwise, X a quarter anticlockwise.
    /// </summary>
    private void turnPipes(int[][][] tiles, int size)
    {
        int cursor = 0;
        for (int tile = 0; tile < size * size; tile++)
        {
            int i = tile % size, j = tile / size, from = G.puzzle1And2TileRotations[i, j];
            int to = Enumerable.Range(0, 4).Where(q => Enumerable.Range(0, 4).All(k => tiles[i][j][(k + 4 - q) % 4] == tiles[i][j][k]))
                .OrderBy(q => Math.Min((q - from + 4) % 4, (from - q + 4) % 4)).First();
            int clockwise = (to - from + 4) % 4;
            if (clockwise == 0) continue;
            for (; cursor / size < j; cursor += size) keys("Down");
            int right = (i - cursor % size + size) % size;
            keys(Enumerable.Repeat(right <= size / 2 ? "Right" : "Left", Math.Min(right, size - right)).ToArray());
            cursor = tile;
            keys(Enumerable.Repeat(clockwise <= 2 ? "space" : "x", Math.Min(clockwise, 4 - clockwise)).ToArray());
            Assert.Equal(to, G.puzzle1And2TileRotations[i, j]);
        }
    }

    /// <summary>
    /// Where the coloured marbles go: Left and Right shift the row one place round, A turns the centre three over, so the
    /// outer two swap.
    /// </summary>
    private static int[] move(int[] p, string key) => key switch
    {
        "Left" => p.Skip(1).Append(p[0]).ToArray(),
        "Right" => p.Skip(6).Concat(p.Take(6)).ToArray(),
        _ => new[] { p[0], p[1], p[4], p[3], p[2], p[5], p[6] },
    };

    private static List<string> fewestMoves(int[] start)
    {
        Dictionary<string, (int[] from, string key)> reached = new() { [string.Concat(start)] = (null, null) };
        Queue<int[]> queue = new(new[] { start });
        while (!reached.ContainsKey("0123456"))
        {
            int[] p = queue.Dequeue();
            foreach (string key in new[] { "Left", "Right", "space" })
            {
                int[] next = move(p, key);
                if (reached.TryAdd(string.Concat(next), (p, key))) queue.Enqueue(next);
            }
        }
        List<string> path = new();
        for (string at = "0123456"; reached[at].from != null; at = string.Concat(reached[at].from)) path.Insert(0, reached[at].key);
        return path;
    }

    [Fact]
    public void ExtrasPlayerOpensEachListedPuzzleUnsolvedAndBLeavesItThroughItsBox()
    {
        int[] opens = { 1, 2, 3, 4, 6, 0 };
        for (int entry = 0; entry < opens.Length; entry++)
        {
            openFromExtras(entry);
            int puzzle = opens[entry];
            Assert.Equal(puzzle, G.puzzleIndex);
            game.Run(() =>
            {
                if (puzzle == 0)
                    for (int i = 0; i < 6; i++) Assert.NotEqual(G.puzzle0BallPositions[i] + 1, G.puzzle0BallPositions[i + 1]);
                else if (puzzle <= 2)
                    Assert.All(G.puzzle1And2TileRotations.Cast<int>(), r => Assert.InRange(r, 1, 3));
                else if (puzzle <= 4)
                {
                    int[] now = grid(), aim = target(puzzle - 3);
                    Assert.Equal(aim.Select(v => v == -1), now.Select(v => v == -1));
                    Assert.Equal(aim.Order(), now.Order());
                    Assert.NotEqual(aim, now);
                }
                else
                    for (int i = 0; i < 16; i++) Assert.NotEqual(i, G.puzzle6Grid[i % 4, i / 4]);
            });
            game.Press("Escape");
            game.WaitUntil(Message.isActive, 5);
            Assert.Equal("Exit Puzzle: Are you sure you want to exit this puzzle?", shown());
            game.Press("space");
            game.WaitUntil(() => G.puzzleIndex == -1 && TitleScreen.animationLoopCounter2 < menus, 10);
        }
    }

    [Fact]
    public void ColouredMarblesChosenOfThreeLineUpAndOpenTheDoorToTheCutSequence()
    {
        play(9, true, null, 4);
        Assert.Equal(10, G.puzzleIndex);
        game.Press("Escape");
        game.WaitUntil(() => Game1.gameState == Game1.GameState.TitleScreen, 5);
        Assert.False(Message.isActive());

        play(9, true, null, 4);
        // Left from the first of the three wraps round to the third, the coloured marbles.
        keys("Left", "space");
        Assert.Equal(0, G.puzzleIndex);
        game.WaitUntil(() => G.puzzleCounter == G.flagCount, 5);
        int[] p = (int[])G.puzzle0BallPositions.Clone();
        foreach (string key in fewestMoves(p))
        {
            bool[] turned = game.Run(() => (bool[])G.puzzle0BallUpsidedown.Clone());
            for (int slot = 2; key == "space" && slot <= 4; slot++) turned[p[slot]] = !turned[p[slot]];
            keys(key);
            p = move(p, key);
            Assert.Equal(p, G.puzzle0BallPositions);
            Assert.Equal(turned, G.puzzle0BallUpsidedown);
        }
        solvedWith("The door is open.");
        Assert.True(G.saveGame.flags[G.flagMountainRoom2PuzzleSolved]);
        game.Run(() => Watcher.waitForCutSequence = true);
        game.Press("space");
        game.WaitUntil(() => CutSequences.cutSequence == 11, 5);
    }

    [Fact]
    public void PipesEasyInTheTrialJoinUpAndUnlockTheShop()
    {
        play(1, false, null, 0);
        Assert.Equal(1, G.puzzleIndex);
        turnPipes(G.puzzle1Solution, 4);
        solvedWith("The shop door is unlocked.");
        Assert.True(G.saveGame.flags[1]);
        Assert.True(Guide.IsTrialMode);
    }

    [Fact]
    public void PipesHardAskBeforeLeavingAndUnlockTheDoorWhenJoined()
    {
        play(5, true, null, 3);
        Assert.Equal(2, G.puzzleIndex);
        game.Press("Escape");
        game.WaitUntil(Message.isActive, 5);
        Assert.Equal("Exit Puzzle: You will have to start this puzzle again if you exit now. Are you sure you want to exit?", shown());
        game.Press("Escape");
        game.WaitUntil(() => !Message.isActive(), 5);
        game.Frames(5);
        Assert.Equal((2, G.flagCount), (G.puzzleIndex, G.puzzleCounter));
        game.Press("Escape");
        game.WaitUntil(Message.isActive, 5);
        game.Press("space");
        game.WaitUntil(() => Game1.gameState == Game1.GameState.TitleScreen, 5);
        Assert.False(G.saveGame.flags[17]);

        // Back again with all but three tiles turned right: one a quarter clockwise, one a half, one a quarter back.
        play(5, true, null, 3);
        game.Run(() =>
        {
            Array.Clear(G.puzzle1And2TileRotations);
            (G.puzzle1And2TileRotations[0, 0], G.puzzle1And2TileRotations[1, 1], G.puzzle1And2TileRotations[4, 4]) = (1, 2, 3);
        });
        turnPipes(G.puzzle2Solution, 6);
        solvedWith("The door is unlocked.");
        Assert.True(G.saveGame.flags[17]);
    }

    [Fact]
    public void MarblesEasyTurnRoundTheirCentreAndUnlockTheDoor()
    {
        play(2, true, null, 0);
        Assert.Equal((3, 40), (G.puzzleIndex, G.puzzleCounter2));
        game.Run(() => Buffer.BlockCopy(target(0), 0, G.puzzle3And4Grid, 0, 81 * sizeof(int)));
        int[] before = grid();
        keys("x");
        int[] after = (int[])before.Clone(), around = ring(40);
        for (int k = 0; k < 6; k++) after[around[k]] = before[around[(k + 1) % 6]];
        Assert.Equal(after, grid());
        keys("Up", "x", "space", "Down");
        Assert.Equal(after, grid());
        Assert.False(Message.isActive());
        keys("space");
        solvedWith("The door is unlocked.");
        Assert.True(G.saveGame.flags[9]);
    }

    [Fact]
    public void MarblesHardFromTheExtrasComeRoundAfterSixTurns()
    {
        openFromExtras(3);
        Assert.Equal(4, G.puzzleIndex);
        game.Run(() => Buffer.BlockCopy(target(1), 0, G.puzzle3And4Grid, 0, 81 * sizeof(int)));
        keys("Left");
        for (int turn = 1; turn <= 6; turn++)
        {
            keys("space");
            Assert.Equal(turn == 6, Message.isActive());
        }
        solvedWith("Puzzle solved!");
        game.Press("space");
        game.WaitUntil(() => G.puzzleIndex == -1 && TitleScreen.animationLoopCounter2 < menus, 5);
    }

    [Fact]
    public void NumberTilesFromTheExtrasSlideBackIntoOrder()
    {
        openFromExtras(4);
        Assert.Equal(6, G.puzzleIndex);
        game.Run(() =>
        {
            for (int i = 0; i < 16; i++) G.puzzle6Grid[i % 4, i / 4] = i;
        });
        int[,] order = (int[,])G.puzzle6Grid.Clone();
        // A moves column 1 up one place and then row 2 right one place; X moves them back.
        keys("Right", "space");
        int[,] moved = (int[,])G.puzzle6Grid.Clone();
        for (int row = 0; row < 4; row++) Assert.Equal(order[1, (row + 1) % 4], moved[1, row]);
        keys("Left", "Left", "Left", "space");
        for (int column = 0; column < 4; column++) Assert.Equal(moved[(column + 3) % 4, 2], G.puzzle6Grid[column, 2]);
        keys("x", "Right", "Right", "Right");
        Assert.False(Message.isActive());
        keys("x");
        solvedWith("Puzzle solved!");
    }

    [Fact]
    public void LeversFollowTheDoorLightsAndOpenTheDoor()
    {
        play(4, true, null, 10, 8);
        byte[] code = G.saveGame.leverPuzzleSolution, levers = G.saveGame.leverState;
        Assert.All(code, c => Assert.InRange(c, (byte)0, (byte)3));
        Assert.Contains(code, c => c != code[0]);
        Assert.All(Enumerable.Range(0, 4), i => Assert.NotEqual(code[i], levers[i]));
        Assert.Equal(7, G.puzzleIndex);
        string[] stick = { "i", "l", "k", "j" };
        for (int lever = 0; lever < 4; lever++)
        {
            if (lever > 0) keys("Right");
            keys(stick[code[lever]]);
            Assert.Equal(code[lever], G.saveGame.leverState[lever]);
        }
        solvedWith("The door is open.");
        Assert.True(G.saveGame.flags[G.flagSamVillageLeverPuzzleDoorOpen]);
        Assert.True(GameModelManager.models[G.screwdriverModel].active);
        Assert.Equal(1, GameModelManager.models[G.samVillageDoorLightsModel].yaw);
    }

    [Fact]
    public void BinaryLeversSpellTheConsoleNumber()
    {
        play(8, true, null, 1, 4);
        int number = G.saveGame.numberPuzzleTarget;
        Assert.InRange(number, 10, 31);
        Assert.Equal(8, G.puzzleIndex);
        // The leftmost lever is worth 1, the next 2, and so on.
        for (int lever = 0; number >> lever > 0; lever++)
        {
            if (lever > 0) keys("Right");
            if ((number >> lever & 1) == 0) continue;
            keys("space");
            Assert.True(G.saveGame.numberPuzzleState[5 - lever]);
        }
        solvedWith("1/8 puzzles solved.");
        Assert.Equal((1, 255), (G.saveGame.mountainRoom1PuzzlesSolved, G.saveGame.numberPuzzleTarget));
    }

    [Fact]
    public void ColourDialsMakeThreeAndThreeForTheLastConsolePuzzle()
    {
        play(8, true, () => G.saveGame.mountainRoom1PuzzlesSolved = 7, 1, 5);
        Assert.Equal((9, 254), (G.puzzleIndex, G.saveGame.numberPuzzleTarget));
        int[] dial = G.saveGame.colourPuzzleState.Select(d => (int)d).ToArray();
        Assert.All(Enumerable.Range(1, 5), i => Assert.NotEqual(dial[i - 1], dial[i]));
        // After four console puzzles A on a dial turns only its two neighbours, one colour back. Fewest turns to three
        // of one colour and then three of another:
        int[] turns = Enumerable.Range(0, 4096).Select(m => Enumerable.Range(0, 6).Select(s => m >> 2 * s & 3).ToArray())
            .Where(n =>
            {
                int[] end = Enumerable.Range(0, 6).Select(i => (dial[i] - (i > 0 ? n[i - 1] : 0) - (i < 5 ? n[i + 1] : 0) + 8) % 4).ToArray();
                return end[0] == end[1] && end[1] == end[2] && end[2] != end[3] && end[3] == end[4] && end[4] == end[5];
            }).OrderBy(n => n.Sum()).First();
        for (int selected = 0; turns.Skip(selected).Sum() > 0; selected++)
        {
            if (selected > 0) keys("Right");
            for (int t = 0; t < turns[selected]; t++)
            {
                byte[] was = (byte[])G.saveGame.colourPuzzleState.Clone();
                keys("space");
                for (int i = 0; i < 6; i++)
                    Assert.Equal(Math.Abs(i - selected) == 1 ? (was[i] + 3) % 4 : was[i], G.saveGame.colourPuzzleState[i]);
            }
        }
        solvedWith("All puzzles solved. The door to the next room is unlocked.");
        Assert.Equal(8, G.saveGame.mountainRoom1PuzzlesSolved);
    }
}
