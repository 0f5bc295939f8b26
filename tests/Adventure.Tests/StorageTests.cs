using BlackstonePartI;
using Microsoft.Xna.Framework;
using Xunit;

namespace Adventure.Tests;

[Collection("Game")]
public class StorageTests(GameFixture game)
{
    public struct Record
    {
        public bool Flag;
        public byte Small;
        public int Number;
        public string Name;
        public bool[] Flags;
        public byte[] Bytes;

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

    private object loaded;
    private object toSave;

    /// <summary>
    /// Selects the device and loads the file in one update of a new Storage component.
    /// </summary>
    private Storage start(string file, Type type = null)
    {
        loaded = null;
        return game.Run(() =>
        {
            Storage storage = new Storage(Program.game, null, type ?? typeof(Record), file, o => loaded = o, () => toSave);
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
        File.WriteAllBytes(Path.Combine(folder, "short.dat"), [1, 2]);
        Storage storage = start("short.dat");
        Assert.Equal("new", ((Record)loaded).Name);
        Assert.Equal(Storage.StorageDeviceState.LoadError, storage.storageDeviceState);
    }

    [Fact]
    public void DisabledSavingWritesNothing()
    {
        Storage storage = start("disabled.dat");
        try
        {
            Storage.disableSaving = true;
            game.Run(storage.save);
            Assert.False(File.Exists(Path.Combine(game.StorageFolder, "Blackstone Part I", "disabled.dat")));
        }
        finally
        {
            Storage.disableSaving = false;
        }
    }
}
