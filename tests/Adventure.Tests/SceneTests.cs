/*
 * Plays the game's scenes through the shared fixture and checks the scene tables they rest on.
 * Each test builds a fresh game in a chosen scene, moves Kate by placing her or by holding real
 * keys, and waits on game state that is read between frames. The helpers build on one another:
 * play resets storage and the game and builds the scene, place and enter put Kate in a trigger
 * area, skip and skipCutSequence press Start at the right moment, and useItem drives the
 * inventory. The rule tests check the tables themselves: that the spots the code uses lie on floor
 * triangles, that steps join floors of different heights, and that each area's prompt hangs on its
 * inventory or flag tests.
 */
using System.Reflection;
using BlackstonePartI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;
using G = BlackstonePartI.InGameControl;

namespace Adventure.Tests;

/// <summary>
/// The scenes' jobs played through the real InGameControl in the running game, and the rules of
/// the scene data they rest on. Every test starts its own game and leaves the game at the title.
/// </summary>
[Collection("Game")]
public class SceneTests(GameFixture game) : IDisposable
{
    /// <summary>
    /// The fixture hands this temporary folder to the game in STORAGE_ROOT. Tests delete the file
    /// and wait for it to come back, which is how they know a save has been made.
    /// </summary>
    private string saveFile => Path.Combine(game.StorageFolder, "Blackstone Part I", "data.dat");

    public void Dispose()
    {
        game.Run(() =>
        {
            CutSequences.cutSequence = -1;
            CutSequences.cutSequenceFade = 0;
            // Message's counter is private, so it is set to 0 through reflection; this keeps a box
            // left open by a test from carrying into the next one.
            typeof(Message).GetField("counter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            SubtitlesAndSpeech.stopSpeech();
            // Zero is the value these counters hold once their menus are closed, as the Escape
            // steps of the tests show.
            G.optionsMenuCounter = G.controlsCounter = G.puzzleCounter = G.endOfTrialCounter = 0;
            // play sets trial mode as each test asks, so every test ends with it switched back on
            // whatever the test chose.
            Guide.IsTrialMode = true;
            TitleScreen.returnToTitleScreen(true, false);
        });
    }

    /// <summary>
    /// Starts a new game in the given scene, with the storage selected, no hints and the
    /// automatic examinations that only play once already played. setup runs before the scene is
    /// built.
    /// </summary>
    private void play(byte scene, Action setup = null, bool trial = false)
    {
        // Controller 0 is assigned as though a player had joined, and storage is reset so that it
        // gets selected again; the wait that follows lets that finish before the game is reset.
        game.Run(() =>
        {
            Input.playerControllers[0] = 0;
            Guide.IsTrialMode = trial;
            G.saveGameStorage.resetStorage();
        });
        // Resetting the game while storage is still busy would race the selection, so play waits
        // for it to go idle.
        game.WaitUntil(() => G.saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle, 10);
        game.Run(() =>
        {
            // resetGame(true) gives a fresh save. The flags set next mark the automatic
            // examinations as already played so they do not break into the test, and setup can
            // change the save before resetScene builds the scene from it.
            G.resetGame(true);
            G.instructionsCounter = -1;
            foreach (int flag in new[] { 10, 11, 15, 16, 20, 23, 24, 25, 26 })
                G.saveGame.flags[flag] = true;
            setup?.Invoke();
            // nextScene is set together with resetScene, as every scene change in these tests
            // does.
            G.nextScene = scene;
            G.resetScene(scene);
        });
        // sceneChangeCounter back at 0 means the scene has finished building.
        game.WaitUntil(() => G.sceneChangeCounter == 0, 5);
    }

    /// <summary>
    /// Called only on the game thread, either inside game.Run or as play's setup.
    /// </summary>
    private static void give(params int[] items)
    {
        foreach (int item in items)
            G.saveGame.inventory[item] = true;
    }

    /// <summary>
    /// Like give, this runs only on the game thread.
    /// </summary>
    private static void flag(params int[] flags)
    {
        foreach (int f in flags)
            G.saveGame.flags[f] = true;
    }

    /// <summary>
    /// Puts Kate at (x, z) facing yaw, on the ground of the triangle there, as the code's own
    /// hand-overs do.
    /// </summary>
    private void place(float x, float z, float yaw = 0)
    {
        game.Run(() =>
        {
            // The height is left as it is (null); the forward move of 0 keeps her in place while
            // collisionTriangle, read two lines down, is worked out for the new spot.
            G.kateHuman.positionRealTime(x, null, z);
            G.kateHuman.rotateRealTime(0, yaw, 0);
            // lastHumanAngle is kept in step with the rotation just set.
            G.lastHumanAngle = yaw;
            G.moveCharacterForward(G.kateHuman, 0, false);
            G.kateHuman.positionRealTime(null, G.collisionHeights[G.saveGame.scene][G.collisionTriangle] + G.kateHeightOffGround, null);
            // The camera jumps to the new position at once instead of following her over several
            // frames.
            G.setCameraPosition();
        });
    }

    /// <summary>
    /// A point of the area's trigger box where Kate can stand: her spot for the area if it lies
    /// in the box, else the box's centre.
    /// </summary>
    private static Vector2 probe(int scene, int area)
    {
        // Each area's box takes six floats: X min and max at 0 and 1, Z min and max at 4 and 5; 2
        // and 3 are not read here.
        float[] c = G.sceneAreaCollisions[scene];
        Vector2 move = G.sceneAreaCharacterMoveBeforeExamination[scene][area];
        // The comparisons are strict, so a spot on the box's edge counts as outside. For a box X
        // 0..1, Z 0..2 and a spot at (0.5, 3), 3 is not below 2, so the centre (0.5, 1) is
        // returned.
        if (move.X > c[area * 6] && move.X < c[area * 6 + 1] && move.Y > c[area * 6 + 4] && move.Y < c[area * 6 + 5])
            return move;
        return new Vector2((c[area * 6] + c[area * 6 + 1]) / 2, (c[area * 6 + 4] + c[area * 6 + 5]) / 2);
    }

    /// <summary>
    /// Puts Kate in the area and waits for its prompt.
    /// </summary>
    private void enter(int area)
    {
        // The scene number is read on the game thread, while the box tables are read here
        // directly.
        Vector2 p = probe(game.Run(() => (int)G.saveGame.scene), area);
        place(p.X, p.Y);
        game.WaitUntil(() => G.sceneArea == area, 5);
    }

    /// <summary>
    /// Waits for an examination to reach the hold after its zoom and skips the rest with Start.
    /// </summary>
    private void skip()
    {
        // Start is pressed only once the counter reaches 60, the hold after the zoom.
        game.WaitUntil(() => G.cameraZoomToCounter == 60, 10);
        game.Press("Return");
    }

    /// <summary>
    /// Skips the cut sequence that is playing and waits for its hand-over.
    /// </summary>
    private void skipCutSequence(int sequence)
    {
        // Waiting for the sequence to begin keeps Return from being pressed too early. Waiting
        // afterwards for the number to change covers both its end and a hand-over to the next one,
        // as 12 passes to 13.
        game.WaitUntil(() => CutSequences.cutSequence == sequence, 10);
        game.Press("Return");
        game.WaitUntil(() => CutSequences.cutSequence != sequence, 10);
    }

    /// <summary>
    /// Play is back once there is no zoom (-1), no cut sequence, no scene change and no message box
    /// under way.
    /// </summary>
    private void waitForPlay(int seconds = 20) =>
        game.WaitUntil(() => G.cameraZoomToCounter == -1 && !CutSequences.cutSequencePlaying() && G.sceneChangeCounter == 0 && !Message.isActive(), seconds);

    /// <summary>
    /// Opens the inventory from an area with B and uses the item at the given place in the list.
    /// </summary>
    private void useItem(int index)
    {
        // B opens the inventory, Right steps along the list, and A uses the selected item on the
        // current area.
        game.Press("Escape");
        // A counter equal to flagCount marks a screen as open, as with the pause menu and the
        // objectives screen.
        game.WaitUntil(() => G.inventoryCounter == G.flagCount, 5);
        for (int i = 0; i < index; i++)
            game.Press("Right");
        game.Press("space");
    }

    /// <summary>
    /// The game's private pointInTriangle takes the three corners and the point as eight floats,
    /// the X and Z of each.
    /// </summary>
    private static bool pointInTriangle(Vector2[] t, float x, float z) => (bool)typeof(G).GetMethod("pointInTriangle", BindingFlags.NonPublic | BindingFlags.Static)
        .Invoke(null, new object[] { t[0].X, t[0].Y, t[1].X, t[1].Y, t[2].X, t[2].Y, x, z });

    /// <summary>
    /// Gives the index of the first floor triangle of the scene that holds the point, or -1 when
    /// none does; a Vector2's Y stands for Z.
    /// </summary>
    private static int triangleAt(int scene, float x, float z) => Array.FindIndex(G.collisionTriangles[scene], t => pointInTriangle(t, x, z));

    // ------------------------------------------------------------------------------ jobs

    /// <summary>
    /// Joins at PRESS START, waits for the storage, chooses Start New Game and skips the
    /// introduction.
    /// </summary>
    private void startNewGame()
    {
        // The first Return joins at PRESS START. The menu is used only once its animation counter
        // reaches 60 and storage is idle.
        game.Press("Return");
        game.WaitUntil(() => TitleScreen.animationLoopCounter2 >= 60 && G.saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle, 10);
        game.Press("Return");
        game.Frames(5);
        // The Start New Game box is answered only when it is showing.
        if (game.Run(() => Message.isActive() && Message.getTitle() == "Start New Game"))
            game.Press("space");
        // Cut sequence 3 is the introduction, and Return skips it.
        game.WaitUntil(() => CutSequences.cutSequence == 3, 10);
        game.Press("Return");
        game.WaitUntil(() => Game1.gameState == Game1.GameState.InGame && !CutSequences.cutSequencePlaying(), 10);
    }

    [Fact]
    public void StartCommandInTrialLeadsIntoTheVillageWithItsFirstObjective()
    {
        startNewGame();
        Assert.Equal(0, game.Run(() => (int)G.saveGame.scene));
        // The village greets Kate with her first line, which adds the first objective.
        game.WaitUntil(() => G.sceneArea == 7 && G.cameraZoomToCounter > 0, 5);
        game.WaitUntil(() => G.messages.Contains("Game objective added: Search the village"), 15);
        game.WaitUntil(() => Message.isActive() && Message.getTitle() == "Walking/Running", 5);
        game.Press("space");
        game.WaitUntil(() => !Message.isActive(), 5);
        Assert.True(Guide.IsTrialMode);
        Assert.True(game.Run(() => G.saveGame.flags[10] && G.collisionTriangle >= 0 && G.sceneArea == -1));
    }

    [Fact]
    public void DisableSavingAtTheLoadErrorBoxOfACorruptSaveLetsANewGameStartAndPlay()
    {
        // The save is overwritten with two bytes so that loading it fails and the load error box
        // shows.
        Directory.CreateDirectory(Path.GetDirectoryName(saveFile));
        File.WriteAllBytes(saveFile, [1, 2]);
        // The old reader is kept so that finally can put it back.
        TextReader input = Console.In;
        // The answer to the box, typed on standard input: its second button, Disable Saving.
        Console.SetIn(new StringReader("2\n"));
        try
        {
            startNewGame();
            Assert.True(Storage.disableSaving);
            game.WaitUntil(() => G.messages.Contains("Game objective added: Search the village"), 15);
            Assert.True(game.Run(() => G.saveGame.gameStarted));
            // The file still has its two bytes, since with saving disabled nothing was written
            // over it.
            Assert.Equal(2, new FileInfo(saveFile).Length);
        }
        finally
        {
            Console.SetIn(input);
            // disableSaving is static, so it is cleared here for the tests that follow.
            Storage.disableSaving = false;
            File.Delete(saveFile);
        }
    }

    [Fact]
    public void KateWalksRunsAndStopsAtTheFloorsEdge()
    {
        play(7);
        // The camera looks along +Z here, so up on the stick walks Kate that way.
        Vector3 start = game.Run(() => G.kateHuman.position);
        game.Hold("Up", 40);
        Vector3 walked = game.Run(() => G.kateHuman.position);
        Assert.False(game.Run(() => G.running));
        // Holding shift together with Up makes her run.
        game.Hold("Up shift", 40);
        Assert.True(game.Run(() => G.running));
        Vector3 ran = game.Run(() => G.kateHuman.position);
        Assert.True(walked.Z - start.Z > 0.03f);
        // In the same 40 frames, running must cover at least 1.5 times the distance walked.
        Assert.True(ran.Z - walked.Z > 1.5f * (walked.Z - start.Z));
        // Ahead lies the floor's edge at Z 0.18: Kate stops there instead of walking off it.
        game.Hold("Up shift", 90);
        float z = game.Run(() => G.kateHuman.position.Z);
        // The range allows her to stop up to 0.04 short of the edge.
        Assert.InRange(z, 0.14f, 0.18f);
        Assert.True(game.Run(() => G.collisionTriangle >= 0 && G.animatingHuman == 0));
    }

    [Fact]
    public void StepsCarryKateUpAndDown()
    {
        play(0);
        // On the yard in front of the steps that climb towards -Z; the camera looks across them.
        place(0.0f, -0.29f, MathF.PI);
        // This is the angle from the camera to Kate in the X-Z plane, wrapped to [-π, π]. Between
        // -π and -π/2 Kate lies towards -X and -Z of the camera, so Up carries her up the steps
        // towards -Z.
        float camera = game.Run(() => MathHelper.WrapAngle((float)Math.Atan2(G.kateHuman.position.X - Game1.cameras[0].position.X, G.kateHuman.position.Z - Game1.cameras[0].position.Z)));
        Assert.InRange(camera, -MathF.PI, -MathF.PI / 2);
        game.Hold("Up", 30);
        // While she is on the steps, onSteps is above 0.
        Assert.True(game.Run(() => G.onSteps > 0));
        game.WaitUntil(() => G.onSteps == 0, 10);
        game.Frames(20);
        // The upper floor lies 0.19 above the yard, and the comparison is to three decimal places.
        Assert.Equal(0.19f + G.kateHeightOffGround, game.Run(() => G.kateHuman.position.Y), 3);
        Assert.True(game.Run(() => G.kateHuman.position.Z < -0.61f));
        // Back towards the camera takes her down again.
        game.Hold("Down", 60);
        Assert.True(game.Run(() => G.onSteps > 0 && !G.stepsGoingUp));
        game.WaitUntil(() => G.onSteps == 0, 10);
        game.Frames(20);
        Assert.Equal(G.kateHeightOffGround, game.Run(() => G.kateHuman.position.Y), 3);
        Assert.True(game.Run(() => G.kateHuman.position.Z > -0.305f));
    }

    [Fact]
    public void EachEdgeTheCodeTestsChangesTheScene()
    {
        play(0);
        // scene, a point past its edge on the floor, the scene reached and where Kate arrives
        (byte scene, float x, float z, byte next, Vector2 arrival)[] edges =
        {
            (0, 0.46f, 0.56f, 1, new Vector2(0.1f, -1.36f)), (1, 0.1f, -1.43f, 0, new Vector2(0.462f, 0.528f)),
            (1, 0.02f, 0.12f, 2, new Vector2(-0.39f, -1.45f)), (2, -0.39f, -1.55f, 1, new Vector2(0.02f, 0.05f)),
            (4, 1.0f, 0.79f, 5, new Vector2(0.589f, 0.6536f)), (5, 0.7f, 0.6f, 4, new Vector2(0.92f, 0.7876f))
        };
        foreach (var edge in edges)
        {
            // Each edge starts from a fresh build of its own scene.
            game.Run(() => { G.nextScene = edge.scene; G.resetScene(edge.scene); });
            game.WaitUntil(() => G.sceneChangeCounter == 0, 5);
            place(edge.x, edge.z);
            // Placing Kate past the edge is enough to start the change; the test then waits for
            // the new scene to finish building.
            game.WaitUntil(() => G.saveGame.scene == edge.next && G.sceneChangeCounter == 0, 5);
            Vector3 p = game.Run(() => G.kateHuman.position);
            // Vector2 equality is exact, so each arrival spot must match the game's own values to
            // the last bit.
            Assert.Equal(edge.arrival, new Vector2(p.X, p.Z));
        }
        // Leaving scene 2 for the forest before finding the letter is refused: Kate turns back.
        game.Run(() => { G.nextScene = 2; G.resetScene(2); });
        game.WaitUntil(() => G.sceneChangeCounter == 0, 5);
        place(0.3f, -1.45f);
        // Area 3 here is the refusal, and skip presses Start during its hold.
        game.WaitUntil(() => G.sceneArea == 3 && G.cameraZoomToCounter > 0, 5);
        skip();
        waitForPlay();
        Assert.Equal(2, game.Run(() => (int)G.saveGame.scene));
        // Having turned back, she stands on the scene side of Z -1.4 and outside any area.
        Assert.True(game.Run(() => G.kateHuman.position.Z > -1.4f && G.sceneArea == -1));
    }

    [Fact]
    public void AExaminesAnAreaAndStartSkipsTheExamination()
    {
        play(0);
        enter(0);
        // examined is false, so the area still offers its first prompt.
        Assert.False(game.Run(() => G.examined));
        game.Press("space");
        game.WaitUntil(() => G.cameraZoomToCounter == 60, 5);
        Assert.True(game.Run(() => G.kateHuman.currentAnimation == G.kateAnimationLookAtBracelet && SubtitlesAndSpeech.subtitlesShown()));
        game.Press("Return");
        waitForPlay(5);
        // Examined, Kate still stands at the table and the prompt now offers to pick the bracelet up.
        Assert.True(game.Run(() => G.examined && G.sceneArea == 0 && !SubtitlesAndSpeech.subtitlesShown() && !G.kateHuman.isAnimating()));
        Assert.Equal("{a} Pick up the bracelet", G.sceneAreaTextAfterExamination[0][0]);
        // Examining alone does not put the bracelet (item 3) in the inventory.
        Assert.False(game.Run(() => G.saveGame.inventory[3]));
    }

    [Fact]
    public void PickingUpAnItemPutsItInTheInventory()
    {
        // Kate has item 1, the rucksack, before the scene is built.
        play(1, () => give(1));
        enter(2);
        game.Press("space");
        waitForPlay();
        // Item 14 is the matches, and their model is hidden once they are taken.
        Assert.True(game.Run(() => G.saveGame.inventory[14] && !GameModelManager.models[G.matchesModel].active));
        Assert.Contains("Item added to inventory: Matches", game.Run(() => G.messages.ToArray()));
    }

    [Fact]
    public void BOpensTheInventoryAndXShowsAnItemsDetails()
    {
        play(0, () => give(2, 6));
        enter(3);
        Vector3 kate = game.Run(() => G.kateHuman.position);
        game.Press("Escape");
        game.WaitUntil(() => G.inventoryCounter == G.flagCount, 5);
        // The list opens on the first item held, 2, and the header counts the items.
        Assert.Equal(("Inventory (2 items)", 2), game.Run(() => (G.inventoryHeader, G.selectedInventoryItem)));
        game.Press("Right");
        Assert.Equal(6, game.Run(() => G.selectedInventoryItem));
        game.Press("x");
        game.WaitUntil(() => G.inventoryCounter == 1000015, 5);
        Assert.Equal("Coins", G.itemNames[6]);
        Assert.NotEmpty(G.itemDescriptionsSplitIntoLines[6]);
        game.Press("Escape");
        game.WaitUntil(() => G.inventoryCounter == G.flagCount, 5);
        game.Press("Escape");
        // Closing the inventory brings the counter to 60, and Kate has not moved while it was
        // open.
        game.WaitUntil(() => G.inventoryCounter == 60, 5);
        Assert.Equal(kate, game.Run(() => G.kateHuman.position));
    }

    [Fact]
    public void UsingAnItemOnAnAreaPerformsItsAction()
    {
        // The shop is open and Kate has only the coins: she pays for the rucksack.
        play(1, () => { flag(1, 7); give(6); });
        enter(4);
        // The coins are the only item held, so they sit at index 0.
        useItem(0);
        // Using the coins makes area 5 the current area and starts its zoom.
        game.WaitUntil(() => G.sceneArea == 5 && G.cameraZoomToCounter > 0, 5);
        waitForPlay();
        Assert.True(game.Run(() => G.saveGame.inventory[1] && !G.saveGame.inventory[6]));
        // No message names the rucksack, even though it was added to the inventory.
        Assert.DoesNotContain(game.Run(() => G.messages.ToArray()), m => m.Contains("Rucksack"));
        // Paying plays Kate's own line for it.
        Assert.Equal(21, game.Run(() => (int)typeof(SubtitlesAndSpeech).GetField("subtitlesIndex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)));
    }

    [Fact]
    public void ObjectivesAreAnnouncedAndListedOnTheObjectivesScreen()
    {
        play(0);
        game.WaitUntil(() => G.messages.Contains("Game objective added: Search the village"), 5);
        // Finding the letter achieves the first objective and adds two more.
        game.Run(() => flag(8));
        game.WaitUntil(() => G.messages.Contains("Game objective added: Take your sleeping bag"), 5);
        (string[] messages, Color[] colours) = game.Run(() => (G.messages.ToArray(), G.messageColours.ToArray()));
        int achieved = Array.IndexOf(messages, "Game objective achieved: Search the village");
        // An achieved objective is announced in light green and an added one in light red.
        Assert.Equal(G.lightGreen, colours[achieved]);
        Assert.Equal(G.lightRed, colours[Array.IndexOf(messages, "Game objective added: Gather supplies")]);
        game.Press("Return");
        // Return opens the pause menu; Down and A then open its second entry, the objectives
        // screen.
        game.WaitUntil(() => G.pauseMenu == G.flagCount, 5);
        game.Press("Down");
        game.Press("space");
        game.WaitUntil(() => G.objectiveCounter == G.flagCount, 5);
        Assert.Equal(("Total discovered: 3/21", "Total completed: 1/3", "Objectives (2 incomplete)"),
            game.Run(() => (G.totalDiscoveredObjectivesText, G.totalCompletedObjectivesText, G.objectivesHeader)));
        // Incomplete objectives come first, the highest first; down moves to the next.
        Assert.Equal(2, game.Run(() => G.objectives[G.currentlyHighlightedObjective]));
        game.Press("Down");
        Assert.Equal(1, game.Run(() => G.objectives[G.currentlyHighlightedObjective]));
        game.Press("Escape");
        game.WaitUntil(() => G.objectiveCounter == 0, 5);
        // Leaving the objectives screen returns to the pause menu, which is still open.
        Assert.Equal(G.flagCount, game.Run(() => G.pauseMenu));
    }

    [Fact]
    public void ASavePointSavesTheGame()
    {
        play(2);
        // With the file deleted first, its return can only come from this save.
        File.Delete(saveFile);
        Vector3 point = G.savePointPositions[2];
        place(point.X, point.Z);
        // Save points use area number 99.
        game.WaitUntil(() => G.sceneArea == 99, 5);
        game.Press("space");
        game.WaitUntil(() => G.messages.Contains("Game Saved"), 5);
        Assert.True(File.Exists(saveFile));
        // After saving, the save point's area is no longer the selected one.
        Assert.NotEqual(99, game.Run(() => G.sceneArea));
    }

    [Fact]
    public void PauseMenuEntriesResumeShowInventoryOptionsControlsAndSaveAndQuit()
    {
        play(6, () => give(7));
        // The file is deleted so that the one awaited after leaving Options comes from that save.
        File.Delete(saveFile);
        game.Press("Return");
        game.WaitUntil(() => G.pauseMenu == G.flagCount, 5);
        // A on the first entry, Resume, closes the menu.
        game.Press("space");
        game.WaitUntil(() => G.pauseMenu == 0, 5);
        game.Press("Return");
        game.WaitUntil(() => G.pauseMenu == G.flagCount, 5);
        Assert.Equal("Inventory (1 item)", game.Run(() => G.inventoryHeader));
        // Two Downs reach the third entry, the inventory.
        game.Press("Down");
        game.Press("Down");
        game.Press("space");
        game.WaitUntil(() => G.inventoryCounter == G.flagCount, 5);
        // With one item, up stays on it.
        game.Press("Up");
        Assert.Equal(7, game.Run(() => G.selectedInventoryItem));
        game.Press("Escape");
        game.WaitUntil(() => G.inventoryCounter == 60, 5);
        // Options: toggle the subtitles, then back out, which saves the changed options.
        game.Press("Down");
        game.Press("space");
        game.WaitUntil(() => G.optionsMenuCounter == G.flagCount, 5);
        bool subtitles = game.Run(() => G.saveGame.subtitlesTurnedOn);
        // The subtitles switch is the third option.
        game.Press("Down");
        game.Press("Down");
        game.Press("space");
        Assert.NotEqual(subtitles, game.Run(() => G.saveGame.subtitlesTurnedOn));
        game.Press("Escape");
        game.WaitUntil(() => G.optionsMenuCounter == 0 && File.Exists(saveFile), 5);
        game.Run(() => G.saveGame.subtitlesTurnedOn = true);
        game.Press("Down");
        game.Press("space");
        game.WaitUntil(() => G.controlsCounter == G.flagCount, 5);
        game.Press("Escape");
        game.WaitUntil(() => G.controlsCounter == 0, 5);
        // The file is deleted again so that the one checked after quitting comes from Save and
        // Quit.
        File.Delete(saveFile);
        game.Press("Down");
        game.Press("space");
        game.WaitUntil(() => Message.isActive() && Message.getTitle() == "Quit Game", 5);
        game.Press("space");
        game.WaitUntil(() => Game1.gameState == Game1.GameState.TitleScreen, 5);
        Assert.True(File.Exists(saveFile));
    }

    [Fact]
    public void InTheTrialWalkingOnFromScene1EndsTheTrial()
    {
        play(1, trial: true);
        // This is the scene 1 edge that leads to scene 2 in the edges test; in the trial it ends
        // the trial instead.
        place(0.02f, 0.12f);
        game.WaitUntil(() => G.endOfTrialCounter == G.flagCount, 5);
        // A asks to buy the game, which the stand-in refuses; B goes back to the game.
        game.Press("space");
        game.WaitUntil(() => Message.isActive() && Message.getTitle() == "Purchase Game", 5);
        game.Press("space");
        game.WaitUntil(() => !Message.isActive(), 5);
        Assert.Equal(G.flagCount, game.Run(() => G.endOfTrialCounter));
        game.Press("Escape");
        game.WaitUntil(() => G.endOfTrialCounter == 0, 5);
        // After B, Kate is back in scene 1 at Z 0.05, the trial's return spot, compared exactly.
        Assert.Equal((1, 0.05f), game.Run(() => ((int)G.saveGame.scene, G.kateHuman.position.Z)));
        Assert.True(Guide.IsTrialMode);
    }

    [Fact]
    public void VillageCutSequencesPlayAndHandOver()
    {
        play(2, () => flag(9));
        // Opening the shop finds the letter (2); leaving with everything starts the journey (1).
        enter(5);
        game.Press("space");
        skip();
        skipCutSequence(2);
        // Item 13 is what opening the shop added, and Kate is handed over to the given spot.
        Assert.Equal((2, new Vector2(-0.4672f, -1.217342f), true), game.Run(() => ((int)G.saveGame.scene,
            new Vector2(G.kateHuman.position.X, G.kateHuman.position.Z), G.saveGame.inventory[13])));
        // These are the items needed to leave. The file is deleted so that its return shows the
        // save made before sequence 1.
        game.Run(() => give(2, 3, 14, 17, 18));
        File.Delete(saveFile);
        place(0.3f, -1.45f);
        game.WaitUntil(() => CutSequences.cutSequence == 1 && File.Exists(saveFile), 5);
        skipCutSequence(1);
        Assert.Equal(3, game.Run(() => (int)G.saveGame.scene));
        // By the lit fire the sleeping bag ends the day (4).
        game.Run(() => { Array.Clear(G.saveGame.inventory); give(17); flag(14); });
        enter(8);
        File.Delete(saveFile);
        useItem(0);
        game.WaitUntil(() => CutSequences.cutSequence == 4 && File.Exists(saveFile), 5);
        skipCutSequence(4);
        Assert.Equal(4, game.Run(() => (int)G.saveGame.scene));
    }

    [Fact]
    public void SamsVillageCutSequencesPlayAndHandOver()
    {
        // Flags 15 and 16 are cleared again so that finding Sam plays; item 9 is the only item
        // held.
        play(5, () => { G.saveGame.flags[15] = G.saveGame.flags[16] = false; give(9); });
        // Kate finds Sam (5), wakes him with the medicine (6) and sets off with him (7).
        place(-0.9f, 0.1f);
        skipCutSequence(5);
        skip();
        game.WaitUntil(() => G.sceneArea == 1 && G.cameraZoomToCounter == -1, 10);
        // Sequence 5 and its examination set flag 16.
        Assert.True(game.Run(() => G.saveGame.flags[16]));
        useItem(0);
        skipCutSequence(6);
        game.Run(() => G.saveGame.objectivesAvailable[12] = true);
        game.WaitUntil(() => G.sceneArea == 11, 5);
        File.Delete(saveFile);
        game.Press("space");
        skip();
        game.WaitUntil(() => CutSequences.cutSequence == 7 && File.Exists(saveFile), 5);
        skipCutSequence(7);
        Assert.Equal(6, game.Run(() => (int)G.saveGame.scene));
    }

    [Fact]
    public void MountainCutSequencesPlayAndHandOver()
    {
        // Flag 24 is cleared so that the hatch sequence plays.
        play(6, () => { G.saveGame.flags[24] = false; give(7); });
        // The servant's hatch (8), the compass at the gateway (9), the key in the east door (10),
        // the solved room (10 again) and the solved door (11).
        place(0.3f, 0.42f);
        skipCutSequence(8);
        Assert.Equal(new Vector2(0.277f, 0.3336f), game.Run(() => new Vector2(G.kateHuman.position.X, G.kateHuman.position.Z)));
        (int scene, int area, int item, int sequence)[] steps = { (6, 1, 0, 9), (7, 0, 1, 10), (8, 6, -1, 10), (9, -1, -1, 11) };
        foreach (var step in steps)
        {
            File.Delete(saveFile);
            // The count 8 stands for the solved room in scene 8.
            if (step.scene == 8)
                game.Run(() => G.saveGame.mountainRoom1PuzzlesSolved = 8);
            // In scene 9, setting the solved flag alone starts sequence 11, with no area entered.
            if (step.scene == 9)
                game.Run(() => flag(G.flagMountainRoom2PuzzleSolved));
            else
            {
                enter(step.area);
                if (step.item >= 0)
                    useItem(step.item);
                else
                    game.Press("space");
            }
            game.WaitUntil(() => CutSequences.cutSequence == step.sequence && File.Exists(saveFile), 5);
            skipCutSequence(step.sequence);
            // Each hand-over lands in the next scene.
            Assert.Equal(step.scene + 1, game.Run(() => (int)G.saveGame.scene));
        }
    }

    [Fact]
    public void TheDungeonLeadsToTheEndingTheCreditsAndTheMenu()
    {
        play(10, () => give(3));
        // The bracelet wins the woman over (14); the unlocked door leads to the end (12, 13).
        enter(6);
        useItem(0);
        skipCutSequence(14);
        Assert.Equal(new Vector2(0.0565f, 0.281f), game.Run(() => new Vector2(G.kateHuman.position.X, G.kateHuman.position.Z)));
        game.Run(() => flag(G.flagDungeonDoorUnlocked));
        enter(5);
        File.Delete(saveFile);
        game.Press("space");
        game.WaitUntil(() => CutSequences.cutSequence == 12 && File.Exists(saveFile), 5);
        skipCutSequence(12);
        // Skipping 12 hands over to 13, the credits.
        Assert.Equal(13, game.Run(() => CutSequences.cutSequence));
        // The credits sequence lasts 900 plus 33 for each credit line.
        Assert.Equal(900 + 33 * CutSequences.credits.Length, CutSequences.cutSequenceLengths[13]);
        Assert.Contains(CutSequences.credits, c => c.StartsWith("W"));
        skipCutSequence(13);
        game.WaitUntil(() => Game1.gameState == Game1.GameState.TitleScreen, 5);
        // After the credits the game is marked complete and the title's menu is back.
        Assert.True(game.Run(() => G.saveGame.flags[G.flagGameComplete] && TitleScreen.animationLoopCounter2 >= 60));
    }

    // ------------------------------------------------------------------------------ rules

    [Fact]
    public void FloorTrianglesHoldEveryPlaceTheCodePutsKateAndTheStepsClimb()
    {
        Vector2[] t = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1) };
        // (0.7, 0.3) lies below the diagonal from (0,0) to (1,1), inside; (0.3, 0.7) lies above
        // it, outside.
        Assert.True(pointInTriangle(t, 0.7f, 0.3f));
        Assert.False(pointInTriangle(t, 0.3f, 0.7f));
        // On an edge counts as inside; on an edge's line beyond the triangle does not.
        Assert.True(pointInTriangle(t, 0.5f, 0));
        // (1, 5) lies on the line x = 1 of the right edge, but beyond the triangle's corner.
        Assert.False(pointInTriangle(t, 1, 5));
        // Starts in resetScene, hand-overs from cut sequences, the trial's return spot.
        (int, float, float)[] spots = { (0, 0, 0), (0, 0.462f, 0.528f), (1, 0.1f, -1.36f), (1, 0.02f, 0.05f), (2, -0.39f, -1.45f),
            (2, -0.4672f, -1.217342f), (3, 0, 0.36f), (4, 0.636f, -0.761f), (4, 0.92f, 0.7876f), (5, 0.589f, 0.6536f),
            (5, -1.1068f, 0.1963f), (6, 0.5535f, 0.084f), (6, 0.277f, 0.3336f), (7, -0.0247f, -0.1956f), (8, 0, -0.143f),
            (9, 0, -0.143f), (10, 0, 0), (10, 0.0565f, 0.281f) };
        foreach ((int scene, float x, float z) in spots)
            Assert.True(triangleAt(scene, x, z) >= 0, scene + ": " + x + ", " + z);
        for (int scene = 0; scene < 11; scene++)
        {
            // Heights go one per triangle, indexed like the triangles.
            Assert.Equal(G.collisionTriangles[scene].Length, G.collisionHeights[scene].Length);
            Assert.True(triangleAt(scene, G.savePointPositions[scene].X, G.savePointPositions[scene].Z) >= 0);
            foreach (Vector2 p in G.sceneAreaCharacterMoveBeforeExamination[scene].Concat(G.sceneAreaCharacterMoveAfterExamination[scene]))
                Assert.True(triangleAt(scene, p.X, p.Y) >= 0, scene + ": " + p);
        }
        // Each flight of steps lies between a lower floor and a higher one in its climbing direction.
        foreach ((int scene, int t1, int t2, float up) in new[] { (0, 34, 35, MathF.PI), (0, 38, 39, -MathF.PI / 2), (1, 21, 22, -MathF.PI / 2) })
        {
            // Both triangles of a flight share one height.
            float h = G.collisionHeights[scene][t1];
            Assert.Equal(h, G.collisionHeights[scene][t2]);
            // The centre is the mean of the six corners of the two triangles.
            Vector2 centre = (G.collisionTriangles[scene][t1].Aggregate(Vector2.Zero, (a, b) => a + b) +
                G.collisionTriangles[scene][t2].Aggregate(Vector2.Zero, (a, b) => a + b)) / 6;
            // A yaw maps to the X-Z direction (sin, cos), so π gives (0, -1), towards -Z.
            Vector2 direction = new Vector2(MathF.Sin(up), MathF.Cos(up));
            foreach (int sign in new[] { 1, -1 })
            {
                Vector2 p = centre;
                int k;
                // The walk moves from the centre in 0.01 steps until it leaves the flight. Going
                // up (sign 1) must reach a higher floor and going down a lower one, and k >= 0
                // means it is still on a floor.
                while ((k = triangleAt(scene, p.X, p.Y)) == t1 || k == t2)
                    p += direction * sign * 0.01f;
                Assert.True(k >= 0 && Math.Sign(G.collisionHeights[scene][k] - h) == sign);
            }
        }
    }

    [Fact]
    public void AreasOfferTheirPromptsOnlyWhenTheirTestsPass()
    {
        play(0);
        for (byte scene = 0; scene < 11; scene++)
        {
            game.Run(() => { G.nextScene = scene; G.resetScene(scene); });
            game.WaitUntil(() => G.sceneChangeCounter == 0, 5);
            for (int area = 0; area < G.sceneAreaInventoryOrFlagTests[scene].Length; area++)
            {
                int[] tests = { G.sceneAreaInventoryOrFlagTests[scene][area], G.sceneAreaInventoryOrFlagTests2[scene][area], G.sceneAreaInventoryOrFlagTests3[scene][area] };
                // Areas whose first test is int.MaxValue are skipped.
                if (tests[0] == int.MaxValue)
                    continue;
                Assert.NotEqual("", G.sceneAreaTextBeforeExamination[scene][area] + G.sceneAreaTextAfterExamination[scene][area]);
                // All three tests are made to pass, and then Kate is placed in the area's box.
                game.Run(() => { foreach (int test in tests) set(test, true); });
                Vector2 p = probe(scene, area);
                place(p.X, p.Y);
                game.Frames(2);
                Assert.True(area == game.Run(() => G.sceneArea), scene + "/" + area);
                // A first test of 0 has nothing to fail, so only the passing case is checked.
                if (tests[0] == 0)
                    continue;
                // Failing the first test alone must take the area away.
                game.Run(() => set(tests[0], false));
                game.Frames(2);
                Assert.True(area != game.Run(() => G.sceneArea), scene + "/" + area + " without its test");
            }
        }
    }

    /// <summary>
    /// Makes one area test pass or fail, by the code's coding of the tests.
    /// </summary>
    private static void set(int test, bool pass)
    {
        // The code's tests are numbers. 1000 to 10000 is a fruit whose status must be 0, with 1000
        // giving index 0 and 2000 index 1. 1000000 and above is a flag that must be set, and
        // -1000000 and below a flag that must be clear, so -1000022 passes when flags[22] is
        // false. Other positive numbers are items that must be held, other negative ones items
        // that must not be, and 0 changes nothing.
        if (test >= 1000 && test <= 10000)
            G.saveGame.fruitStatus[(test - 1000) / 1000] = (byte)(pass ? 0 : 1);
        else if (test >= 1000000)
            G.saveGame.flags[test - 1000000] = pass;
        else if (test <= -1000000)
            G.saveGame.flags[-test - 1000000] = !pass;
        else if (test > 0)
            G.saveGame.inventory[test] = pass;
        else if (test < 0)
            G.saveGame.inventory[-test] = !pass;
    }

    [Fact]
    public void ASavedSceneLoadsBackWithKateAtItsSavePoint()
    {
        play(4, () => { give(15, 8); G.saveGame.fruitStatus[0] = 1; flag(22); });
        game.Run(() => G.saveGameStorage.save());
        game.WaitUntil(() => G.saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle && File.Exists(saveFile), 5);
        // The game and storage are reset so that the next load has to come from the file.
        game.Run(() => { G.resetGame(true); G.saveGameStorage.resetStorage(); });
        game.WaitUntil(() => G.saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle, 5);
        // resetGame(false) rebuilds the game from the stored save, as the checks that follow
        // expect.
        game.Run(() => G.resetGame(false));
        game.WaitUntil(() => G.sceneChangeCounter == 0, 5);
        game.Run(() =>
        {
            Assert.Equal(4, G.saveGame.scene);
            Assert.True(G.saveGame.inventory[15] && G.saveGame.inventory[8] && G.saveGame.flags[22]);
            // fruitStatus[0] set to 1 hides the first fruit's model, while the second stays.
            Assert.False(GameModelManager.models[G.fruitModels[0]].active);
            Assert.True(GameModelManager.models[G.fruitModels[1]].active);
            Assert.False(GameModelManager.models[G.ropeModel].active);
            // Kate comes back at the scene's save point, raised by her height off the ground, and
            // not where play had placed her.
            Assert.Equal(G.savePointPositions[4] + new Vector3(0, G.kateHeightOffGround, 0), G.kateHuman.position);
        });
    }
}
