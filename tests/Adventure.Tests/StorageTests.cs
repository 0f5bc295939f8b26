/*
 * Checks that the Storage component writes whatever its save supplier returns to a file in the
 * fixture's storage folder and reads it back through its load callback, and how it reacts to
 * short, unwritable or disabled files. The start helper builds a fresh Storage on the game thread
 * for each load, with loaded capturing the callback's result and toSave feeding each save, so a
 * round trip is save followed by another start. The later tests drive the game's own save storage
 * through its message boxes by putting the answer on standard input. Dispose undoes the input, the
 * saving switch and the save file, because every test in the "Game" collection shares one running
 * game.
 */
using BlackstonePartI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Adventure.Tests;

[Collection("Game")]
public class StorageTests(GameFixture game) : IDisposable
{
    /// <summary>
    /// Path of the game's own save. One test puts a directory at this path, which Dispose has to
    /// handle.
    /// </summary>
    private string saveFile => Path.Combine(game.StorageFolder, "Blackstone Part I", "data.dat");
    private readonly TextReader input = Console.In;

    public void Dispose()
    {
        Console.SetIn(input);
        Storage.disableSaving = false;
        // The directory is removed first because File.Delete cannot remove a folder, while it does
        // nothing for a file that does not exist.
        if (Directory.Exists(saveFile))
            Directory.Delete(saveFile);
        File.Delete(saveFile);
    }

    /// <summary>
    /// One field of each kind the round trip has to carry: bool, byte, int, string, and arrays of
    /// bool and byte.
    /// </summary>
    public struct Record
    {
        public bool Flag;
        public byte Small;
        public int Number;
        public string Name;
        public bool[] Flags;
        public byte[] Bytes;

        /// <summary>
        /// The tests recognise data produced when there was nothing usable to read by Name being
        /// "new".
        /// </summary>
        public Record(bool newRecord)
        {
            Flag = false;
            Small = 0;
            Number = 0;
            Name = "new";
            Flags = new bool[2];
            Bytes = new byte[2];
        }
    }

    /// <summary>
    /// loaded is set by the load callback of the latest start, and toSave is what the supplier
    /// hands to save when it runs.
    /// </summary>
    private object loaded;
    private object toSave;

    /// <summary>
    /// Selects the device and loads the file in one update of a new Storage component.
    /// </summary>
    private Storage start(string file, Type type = null)
    {
        // Cleared so that a load that never calls back leaves null and the casts in the tests
        // fail, instead of passing on an earlier result.
        loaded = null;
        return game.Run(() =>
        {
            Storage storage = new Storage(Program.game, null, type ?? typeof(Record), file, o => loaded = o, () => toSave);
            // resetStorage and a single Update are enough, since the tests check for Idle and the
            // loaded data straight after.
            storage.resetStorage();
            storage.Update(new GameTime());
            return storage;
        });
    }

    [Fact]
    public void SavedRecordLoadsBackFieldForField()
    {
        Storage first = start("record.dat");
        Assert.Equal(Storage.StorageDeviceState.Idle, first.storageDeviceState);
        Assert.Equal("new", ((Record)loaded).Name);

        // The values test the edges: 200 needs the byte's high bit, the apostrophe is in the
        // string, and arrays of 3 and 4 elements differ from the default length of 2.
        toSave = new Record { Flag = true, Small = 200, Number = 123456789, Name = "Kate's bag", Flags = [true, false, true], Bytes = [255, 0, 7, 9] };
        game.Run(first.save);
        Assert.Equal(Storage.StorageDeviceState.Idle, first.storageDeviceState);
        Assert.True(File.Exists(Path.Combine(game.StorageFolder, "Blackstone Part I", "record.dat")));

        start("record.dat");
        Record back = (Record)loaded;
        Assert.True(back.Flag);
        Assert.Equal(200, back.Small);
        Assert.Equal(123456789, back.Number);
        Assert.Equal("Kate's bag", back.Name);
        Assert.Equal(new[] { true, false, true }, back.Flags);
        Assert.Equal(new byte[] { 255, 0, 7, 9 }, back.Bytes);

        // A second save with a negative number has to replace the first file's contents.
        toSave = new Record(true) { Number = -300 };
        game.Run(first.save);
        start("record.dat");
        Assert.Equal(-300, ((Record)loaded).Number);

        // The game's real save type is compared field by field through reflection, so a public
        // field added later is checked without changing the test.
        InGameControl.SaveGame saved = new InGameControl.SaveGame(true) { gameStarted = true, scene = 7, numberPuzzleTarget = 3 };
        saved.flags[InGameControl.flagGameComplete] = true;
        saved.leverState = [1, 2, 3, 0];
        toSave = saved;
        Storage games = start("game.dat", typeof(InGameControl.SaveGame));
        game.Run(games.save);
        start("game.dat", typeof(InGameControl.SaveGame));
        foreach (var field in typeof(InGameControl.SaveGame).GetFields())
            Assert.Equal(field.GetValue(saved), field.GetValue(loaded));
    }

    [Fact]
    public void ShortFileEndsInLoadErrorWithNewGameData()
    {
        string folder = Directory.CreateDirectory(Path.Combine(game.StorageFolder, "Blackstone Part I")).FullName;
        // Two bytes are too few to hold a record, so the load ends in LoadError but still hands
        // over new data.
        File.WriteAllBytes(Path.Combine(folder, "short.dat"), [1, 2]);
        Storage storage = start("short.dat");
        Assert.Equal("new", ((Record)loaded).Name);
        Assert.Equal(Storage.StorageDeviceState.LoadError, storage.storageDeviceState);
    }

    [Fact]
    public void DisabledSavingWritesNothing()
    {
        Storage storage = start("disabled.dat");
        // Set after start, so the load runs normally and only the save is skipped.
        Storage.disableSaving = true;
        game.Run(storage.save);
        Assert.False(File.Exists(Path.Combine(game.StorageFolder, "Blackstone Part I", "disabled.dat")));
    }

    /// <summary>
    /// The game's own storage selects the device and loads the saved game; a message box that
    /// follows is answered with the line typed on standard input.
    /// </summary>
    private void loadSavedGameAnswering(string line)
    {
        // The newline ends the line, so the message box's read returns the answer.
        Console.SetIn(new StringReader(line + "\n"));
        game.Run(InGameControl.saveGameStorage.resetStorage);
        // Waits until the box has closed and the device is back to Idle, or until the limit of 10
        // runs out.
        game.WaitUntil(() => !Guide.IsVisible && InGameControl.saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle, 10);
    }

    [Fact]
    public void CancelLoadAtTheLoadErrorBoxKeepsNewGameDataAndSaving()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(saveFile));
        File.WriteAllBytes(saveFile, [1, 2]);
        // Marking the game as started lets the test show that cancelling replaced it with new-game
        // data.
        game.Run(() => InGameControl.saveGame.gameStarted = true);
        loadSavedGameAnswering("3");
        game.Frames(10);
        Assert.Equal(Storage.StorageDeviceState.Idle, InGameControl.saveGameStorage.storageDeviceState);
        Assert.False(Storage.disableSaving);
        Assert.False(InGameControl.saveGame.gameStarted);
    }

    [Fact]
    public void DisableSavingAtTheSaveErrorBoxEndsTheRetries()
    {
        // A folder in the save's place loads as no save, and cannot be written.
        Directory.CreateDirectory(saveFile);
        // No box appears at load, so the line "2" is left for the save error box that follows.
        loadSavedGameAnswering("2");
        game.Run(InGameControl.saveGameStorage.save);
        // The test ends once saving is switched off, so retries have stopped and the state must be
        // back to Idle.
        game.WaitUntil(() => Storage.disableSaving, 10);
        Assert.Equal(Storage.StorageDeviceState.Idle, InGameControl.saveGameStorage.storageDeviceState);
    }
}
