// ContentBuilder writes BLANK PLACEHOLDER content for the game: the real art, sound and models are missing.
// Every texture is a flat colour (button icons are a plain grey circle), every sound and song is silence, and every
// model is one tiny triangle.
// Only the three SpriteFonts have real glyphs: they are rasterised from Debian's DejaVu Sans
// (/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf, package fonts-dejavu-core) with StbTrueTypeSharp.
// The effects are written by Effects.cs.
// Usage (from the repository root): dotnet run --project tools/ContentBuilder -- src/content

static class Program
{
    static string outDir;
    /// <summary>
    /// Asset names keep backslashes; turning them into forward slashes before joining lets them
    /// form paths where the backslash is not a separator.
    /// </summary>
    static string P(string asset) => Path.Combine(outDir, asset.Replace('\\', '/'));

    /// <summary>
    /// Each entry becomes an opaque mid-grey texture of the listed size.
    /// </summary>
    static readonly (string name, int w, int h)[] GreyTextures =
    {
        ("images\\items", 1088, 64), ("images\\itemselectbox", 80, 80), ("images\\puzzle0", 1040, 554),
        ("images\\puzzle1", 1001, 626), ("images\\puzzle2", 1000, 584), ("images\\puzzle3", 617, 500),
        ("images\\puzzle6", 1280, 1000), ("images\\scrollbartopandbottom", 16, 32), ("images\\controls", 388, 270),
        ("images\\doorlight", 64, 64), ("images\\consolepatterns", 773, 128), ("images\\fixed\\disk", 64, 64),
        ("images\\stonescreenshots", 1024, 600), ("images\\faces", 1000, 100),
    };
    /// <summary>
    /// These textures are left all zero, which is fully transparent.
    /// </summary>
    static readonly (string name, int w, int h)[] ClearTextures =
        { ("images\\logo", 1024, 490), ("images\\berg", 462, 120), ("images\\stonelight", 1000, 1000) };
    static readonly string[] Buttons =
        { "a", "b", "x", "y", "start", "back", "leftstick", "rightstick", "lefttrigger", "righttrigger", "leftshoulder", "rightshoulder" };
    /// <summary>
    /// Each name gets a 16x16 grey texture and a .human file, both under models.
    /// </summary>
    static readonly string[] Humans = { "kate", "sam", "rose", "ebenezer", "nathaniel", "servant", "womanonstone", "manonstone" };
    static readonly string[] Sounds =
    {
        "summer", "woodchop", "firestart", "objectivecomplete", "save", "puzzle125and6", "puzzle0-1", "puzzle0-2", "puzzle3and4",
        "gravel0", "gravel1", "gravel2", "steps0", "steps1", "steps2", "grass0", "grass1", "grass2",
        "fixed\\showmessagebox", "fixed\\selectmessageoption", "logomovein", "menumove", "menuselect", "bangontable",
        "doorclose", "dooropen", "ebenezerscary", "earthquake", "fire", "sparklingstone", "stonelight",
    };
    /// <summary>
    /// Speech clips are numbered 0 to 186, one file each.
    /// </summary>
    const int SpeechClips = 187;
    static readonly string[] Songs =
    {
        "intro1", "intro2", "stringsoctave1", "leavevillage", "leavevillage2", "leavevillage3", "mysteryhouse", "pregame",
        "pregame2", "leaveforest", "katediscoverssam", "mountain", "killthem", "dungeon", "end",
    };
    static readonly string[] Models =
    {
        "village", "village2", "village3", "sky", "nightsky", "bracelet", "matches", "axe", "key", "coins", "savepoint", "log",
        "choppedlog", "singlematch", "samvillage1", "samvillage1leaves", "samvillage2", "samvillage2leaves", "samvillagedoor",
        "lantern", "rope", "compass", "fruit", "lever", "samvillagedoorlights", "mountainside1", "mountainside2",
        "mountainroom1", "mountainroom1console", "lanternlit", "dial", "brokencompass", "mountainroom2",
        "mountainroom2weakrope", "mountainroom2strongrope", "katebelt", "katebootl", "katebootr", "katebag",
        "matchestogether", "samshoel", "samshoer", "screwdriver", "sambag", "door", "shopdoor", "stonetablet",
        "insidehouse", "ebenezeroffice", "ebenezerofficefloor", "stone", "letter", "forestclearing", "rockyterrain",
        "sleepingbag", "dungeon", "mountainpath", "mountainpathextras1", "mountainpathextras2", "mountainpathleaves1",
        "mountainpathleaves2", "rosecut", "potion",
    };

    static void Main(string[] args)
    {
        // Without an argument the output goes to src/content relative to the working directory.
        outDir = args.Length > 0 ? args[0] : "src/content";

        // File.ReadAllBytes throws if the font file is absent, which stops the build before
        // anything is written.
        var ttf = File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
        // The three sizes differ only in pixel height, so their atlases are 252, 336 and 528
        // pixels wide.
        Font.Write(P("fonts\\small.xnb"), ttf, 21);
        Font.Write(P("fonts\\medium.xnb"), ttf, 28);
        Font.Write(P("fonts\\large.xnb"), ttf, 44);

        foreach (var (name, w, h) in GreyTextures) Xnb.Texture(P(name + ".xnb"), w, h, Fill(w, h, 128, 128, 128, 255));
        foreach (var (name, w, h) in ClearTextures) Xnb.Texture(P(name + ".xnb"), w, h, new byte[w * h * 4]);
        Xnb.Texture(P("images\\fixed\\particles.xnb"), 64, 64, Fill(64, 64, 255, 255, 255, 255));
        Xnb.Texture(P("images\\fixed\\messagebox.xnb"), 40, 380, Fill(40, 380, 40, 40, 64, 255));
        foreach (var b in Buttons) Xnb.Texture(P("images\\fixed\\buttons\\" + b + ".xnb"), 80, 80, Circles(1));
        // The guide texture is five circle cells side by side, 400 pixels wide.
        Xnb.Texture(P("images\\fixed\\buttons\\guide.xnb"), 400, 80, Circles(5));

        foreach (var s in Sounds) Xnb.Sound(P("audio\\" + s + ".xnb"), 8000, 16, 250);
        for (int i = 0; i < SpeechClips; i++) Xnb.Sound(P("audio\\speech\\" + i + ".xnb"), 8000, 8, 2500);

        // One silent Ogg Vorbis (8000 Hz mono, 1 s; oggenc -r -B 16 -C 1 -R 8000 -q -1) beside every song XNB.
        var ogg = Convert.FromBase64String(SilentOgg);
        // Reads the granule position, 8 bytes at offset 6 of the last page header, as a sample
        // count, and the sample rate at byte 40 of the first page; 16000 samples at 8000 Hz gives
        // 2000 ms.
        int oggMs = (int)(BitConverter.ToInt64(ogg, ogg.AsSpan().LastIndexOf("OggS"u8) + 6) * 1000 / BitConverter.ToInt32(ogg, 40));
        foreach (var s in Songs)
        {
            // Every song XNB names its .ogg by file name, and the same bytes are written beside it
            // under the song's own name.
            Xnb.Song(P("audio\\" + s + ".xnb"), s + ".ogg", oggMs);
            File.WriteAllBytes(P("audio\\" + s + ".ogg"), ogg);
        }

        foreach (var m in Models) Xnb.Model(P("models\\" + m + ".xnb"), m);
        foreach (var h in Humans)
        {
            Xnb.Texture(P("models\\" + h + ".xnb"), 16, 16, Fill(16, 16, 128, 128, 128, 255));
            WriteHuman(P("models\\" + h + ".human"));
        }
        // The template is written once, after every human file.
        WriteHumanTemplate(P("models\\template.humantemplate"));

        // Effects go last, under effects/fixed in the output directory.
        Effects.Write(outDir);
    }

    /// <summary>
    /// Pixels are in R, G, B, A byte order, four bytes each, repeated w * h times.
    /// </summary>
    static byte[] Fill(int w, int h, byte r, byte g, byte b, byte a)
    {
        var p = new byte[w * h * 4];
        for (int i = 0; i < p.Length; i += 4) { p[i] = r; p[i + 1] = g; p[i + 2] = b; p[i + 3] = a; }
        return p;
    }

    // A row of 80x80 cells, each holding a plain grey filled circle on transparent.
    static byte[] Circles(int cells)
    {
        int w = 80 * cells;
        var p = new byte[w * 80 * 4];
        for (int y = 0; y < 80; y++)
            for (int x = 0; x < w; x++)
            {
                // x % 80 gives the position within a cell, and 39.5 is the cell centre between
                // pixels 39 and 40; x = 119 is in cell 1 with dx = -0.5.
                float dx = x % 80 - 39.5f, dy = y - 39.5f;
                // A radius of 36 leaves a 4-pixel margin to the cell edge; pixels outside stay
                // transparent.
                if (dx * dx + dy * dy <= 36 * 36) { int i = 4 * (y * w + x); p[i] = p[i + 1] = p[i + 2] = 128; p[i + 3] = 255; }
            }
        return p;
    }

    // Human.cs constructor layout: 169 bones, every one a child of root bone 3; 3 vertices each weighted fully to
    // bone 4 (weights on bone 3 are skipped when skinning); 1 triangle; 32 shape keys, each moving vertex 0.
    const int Bones = 169;
    static void WriteHumanTemplate(string path)
    {
        using var w = new BinaryWriter(File.Create(path));
        // The bone count is written as one byte, which 169 fits.
        w.Write((byte)Bones);
        // Bone 3 gets 255 while every other bone gets parent index 3.
        for (int i = 0; i < Bones; i++) w.Write((byte)(i == 3 ? 255 : 3));
        // Three vertices follow, each written with its UV, one weight, bone 4 and weight 1.
        w.Write((short)3);
        foreach (var (u, v) in new[] { (0f, 0f), (1f, 0f), (0f, 1f) }) { w.Write(u); w.Write(v); w.Write((byte)1); w.Write((byte)4); w.Write(1f); }
        // One triangle whose indices are 0, 1 and 2.
        w.Write((short)1); w.Write((short)0); w.Write((short)1); w.Write((short)2);
        w.Write((byte)32);
        // Each key lists one vertex, vertex 0, moved by (0, 0.01, 0).
        for (int k = 0; k < 32; k++) { w.Write((short)1); w.Write((short)0); w.Write(0f); w.Write(0.01f); w.Write(0f); }
    }

    // <name>.human: rest bone positions (all at the origin), then per vertex position, normal and duplicate index.
    static void WriteHuman(string path)
    {
        using var w = new BinaryWriter(File.Create(path));
        // 169 bones times three coordinates is 507 zero floats.
        for (int i = 0; i < Bones * 3; i++) w.Write(0f);
        // The triangle lies in the XZ plane at height 0.1, its normal pointing up, and each vertex
        // writes 32767 as its duplicate index.
        foreach (var (x, z) in new[] { (0f, 0f), (0.1f, 0f), (0f, 0.1f) })
        {
            w.Write(x); w.Write(0.1f); w.Write(z);
            w.Write(0f); w.Write(1f); w.Write(0f);
            w.Write((short)32767);
        }
    }

    /// <summary>
    /// Convert.FromBase64String skips whitespace, so the line breaks and indentation of this raw
    /// string do not affect the decoded bytes.
    /// </summary>
    const string SilentOgg = """
        T2dnUwACAAAAAAAAAABXTxYAAAAAADaNBFEBHgF2b3JiaXMAAAAAAUAfAAAAAAAAQB8AAAAAAACZAU9nZ1MAAAAAAAAAAAAAV08WAAEAAAC/d8vQCkT/
        /////////5ADdm9yYmlzNAAAAFhpcGguT3JnIGxpYlZvcmJpcyBJIDIwMjAwNzA0IChSZWR1Y2luZyBFbnZpcm9ubWVudCkAAAAAAQV2b3JiaXMPQkNW
        AQAAAQAMUhQhJRlTSmMIlVJSKQUdY1BbRx1j1DlGIWQQU4hJGaV7TyqVWErIEVJYKUUdU0xTSZVSlilFHWMUU0ghU9YxZaFzFEuGSQklbE2udBZL6Jlj
        ljFGHWPOWkqdY9YxRR1jUlJJoXMYOmYlZBQ6RsXoYnwwOpWiQii+x95S6S2FiluKvdcaU+sthBhLacEIYXPttdXcSmrFGGOMMcbF4lMogtCQVQAAAQAA
        QAQBQkNWAQAKAADCUAxFUYDQkFUAQAYAgAAURXEUx3EcR5IkywJCQ1YBAEAAAAIAACiO4SiSI0mSZFmWZVmWpnmWqLmqL/uuLuuu7eq6DoSGrAQAgAAA
        GEahdUwqgxBDykOEFGPQM6MQQwxMxhxjTjSkDDKIM8WQMohbLC6oEAShISsCgCgAAMAYxBhiDDnnpGRSIueYlE5KA52j1FHKKJUUS4wZpRJbiTGCzlHq
        KGWUQoylxYxSibHEVAAAQIADAECAhVBoyIoAIAoAgDAGKYWUQowp5hRziDHlHIMMMcYgZM4p6BiTTkrlnJPOSYkYY84xB5VzTkrnpHLQScmkEwAAEOAA
        ABBgIRQasiIAiBMAMEiSplmaJoqWpomiZ4qq6omiqlqeZ5qeaaqqZ5qqaqqq65qq6sqW55mmZ5qq6pmmqoqm6rqmqrqup6q2bLqqLpuuatuu7Pq2a7u+
        7qmqbJuqK+um6sq66sq27rq27Uuep6qiqrquZ6quq7qubquua9uaasquqbqybbquLbuybOuuLOu6ZqqubLqqLZuuLOuu7Nq2Ksu6L7qubquyrPuqLPu+
        bOu67tq68Iuua+uqLOu+Ksu+Mdu28Mu6LhyTJ6qqp6qu65mq66qua9uq69q6ppqubLquLZuqK9uqLOu2K8u2rpmqLJuuK9um68qyKsu+78qybouu6+um
        LOu6KsvC7uq6Mcy2rfui6+q6Ksu6r8qyrru67vuybgu7pqq6bsqyr5uyrPu2rgvLrNu6Mbqu76uyLfyqLAu/rvvCMus+Y3RdX1dtWRhW2fZ93feVY9Z1
        YVltW/ldW2e8vm4Mu278yq0Ly7LatrHMuq0sr68bwy7sfFv4lZqq2rbpurpuyrKvy7outHXdV0bX9X3Vtn1flWXft4VfaRvDsIyuq/uqLOvCa8vKL+u6
        sOzCLyyrbSu/q+vKMNu6sNy+sCy/7gvLqtu+7+q60rV1Zbl9n7Ert/ELAAAYcAAACDChDBQasiIAiBMAQBByDikGoWIKQgihpBBCKhVjUjLmpGTOSSml
        lBRKSa1iTErmnJTMMSmhlJZKKamEUloqpcQUSmktpdZiSqnFUEprpaTWSkmtpZRiTK3FGDEmJXNOSuaclJJSayWV1jLnKGUOSuogpJRKKq2k1GLmnKQO
        OisdhNRKKjGVlGILqcRWSmqtpBRjKzHV1FqOIaUYS0qxlZRabTHV1lqrNWJMSuaclMw5KiWl1koqrWXOSeogtNQ5KKmk1GIqKcXKOUkdhJQyyKiUlFor
        qcQSUomttBRjKanF1GKuKcUWQ0ktlpRaLKnE1mKMtbVUUyelxZJSjCWVGFusubbWagylxFZKi7GklFtrMdcWY46hpBZLK7GVlFpsteXYWss1tVRjSq3W
        FmONMeWUa609p9ZiTTHV2lqsudWWW8y1505Ka6WUFktKMbbWYo0x5hxKaa2kFFspKcbWWq2txVxDKbGV0losqcTYYqy1xVZjaq3GFlutpbVaa629xlZb
        Lq3V3GKsPbWUa6y15lhTbQUAAAw4AAAEmFAGCg1ZCQBEAQAAxjDGGIRGKceck9Io5ZxzUirnIISQUuYchBBSypyDUEpLmXMQSkkplJJSaq2FUlJqrbUC
        AAAKHAAAAmzQlFgcoNCQlQBAKgCAwXE0TRRV1XV9X7EsUVRV15Vt41csTRRVVXZtW/g1UVRV17Vt2xZ+TRRVVXZl2baFoqq6sm3bsm4Lw6iqrmvbsm3r
        qK6r27qt27ovVF1Zlm1bt3Ud17Z13fZ1XfgZs23rtm7rvvAjDEff+CHk4/t0QggAAE9wAAAqsGF1hJOiscBCQ1YCABkAAIAxShmFGDNIMaYYY0wxxpgA
        AIABBwCAABPKQKEhKwKAKAAAwDnnnHPOOeecc84555xzzjnnnHOOMcYYY4wxxhhjjDHGGGOMMcYYY4wxxhhjjDHGGGNMAMBOhAPAToSFUGjISgAgHAAA
        QAghKSmllFJKEVPOQUkppZRSqhSDjEpKKaWUUqQUdZRSSimllCKloKSSUkoppZRJSSmllFJKKaWMOkoppZRSSimllFJKKaWUUkoppZRSSimllFJKKaWU
        UkoppZRSSimllFJKKaWUUkoppZRSSimllFJKKaWUUkoppZRSSimlVEoppZRSSimllFJKKaUUAGDy4AAAlWDjDCtJZ4WjwYWGrAQAcgMAAIUYgxBCaa2k
        VFJKJVXOQSgllJRKSimVlFKqmIMQSiqppZJSSim10kEooZRQSikllFJKKCWEEEoJoZRUQiuphFJKB6GEEkIpoYRUSikllM5BKCGFDkJJpZTUQkgddFRS
        KSGVUkopJaWUOgihlJJSSy2VUlpKqXQSUimpldRSaqm1klIJoaRWSkklpdJaSSW1EkpJJaWUUksphVRSSSWEklIqJbWWWkqptdZSSKmVlFJKqaXUUkol
        pZBKSqmUklJqJZWUUmohlZRKSSmk1EoppaRUQkmppVJaSi21lEpJqbRUUkmllJRKSSmlUkpLKaUSSkqppZRaSSmFklJKKZWSUksltVRKCiWllFJJqbSU
        UksplZJSAQBABw4AAAFGVFqInWZceQSOKGSYgAIAAEAAQIAJIDBAUDAKQYAwAgEAAAAAwAAAHwAARwEQEdGcwQFCgsICQ4PDAwAAAAAAAAAAAAAAgE9n
        Z1MABEAfAAAAAAAAV08WAAIAAAAK8dymIQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA
        AAAAAA==
        """;
}
