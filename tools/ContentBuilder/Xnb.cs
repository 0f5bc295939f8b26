// XNB writers for the formats MonoGame 3.8.3 DesktopGL reads (see /work/shared/xnb-formats.md):
// platform 'd', version 5, uncompressed, bare built-in reader names, reader versions 0.
static class Xnb
{
    const string Ns = "Microsoft.Xna.Framework.Content.";

    // Writes one XNB. The first reader is the primary object's reader (index 1).
    public static void Save(string path, int shared, Action<BinaryWriter> body, params string[] readers)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write7BitEncodedInt(readers.Length);
        foreach (var r in readers) { w.Write(Ns + r); w.Write(0); }
        w.Write7BitEncodedInt(shared);
        w.Write7BitEncodedInt(1);
        body(w);
        w.Flush();
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using var f = new BinaryWriter(File.Create(path));
        f.Write("XNBd"u8); f.Write((byte)5); f.Write((byte)0);
        f.Write((int)ms.Length + 10);
        f.Write(ms.ToArray());
    }

    // Texture2D payload: SurfaceFormat.Color, one level, rows top to bottom, RGBA premultiplied.
    public static void TexBody(BinaryWriter w, int width, int height, byte[] rgba)
    {
        w.Write(0); w.Write(width); w.Write(height); w.Write(1);
        w.Write(rgba.Length); w.Write(rgba);
    }

    public static void Texture(string path, int width, int height, byte[] rgba) =>
        Save(path, 0, w => TexBody(w, width, height, rgba), "Texture2DReader");

    // Silent PCM mono: 16-bit signed (silence 0) or 8-bit unsigned (silence 0x80).
    public static void Sound(string path, int rate, int bits, int ms)
    {
        int n = rate * ms / 1000, bytes = bits / 8;
        var data = new byte[n * bytes];
        if (bits == 8) Array.Fill(data, (byte)0x80);
        Save(path, 0, w =>
        {
            w.Write(18); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * bytes);
            w.Write((short)bytes); w.Write((short)bits); w.Write((short)0);
            w.Write(data.Length); w.Write(data);
            w.Write(0); w.Write(n); w.Write(ms);
        }, "SoundEffectReader");
    }

    // Song: path of the .ogg relative to the xnb's folder, then the duration as an Int32 object slot.
    public static void Song(string path, string oggName, int ms) =>
        Save(path, 0, w => { w.Write(oggName); w.Write7BitEncodedInt(2); w.Write(ms); }, "SongReader", "Int32Reader");

    // Model: 1 bone, 1 mesh, 1 part; one tiny triangle of VertexPositionNormalTexture; untextured white BasicEffect.
    public static void Model(string path, string name)
    {
        Save(path, 3, w =>
        {
            w.Write(1u);                                        // bones
            w.Write7BitEncodedInt(2); w.Write("root");          // bone name
            for (int i = 0; i < 16; i++) w.Write(i % 5 == 0 ? 1f : 0f); // identity transform
            w.Write((byte)0); w.Write(0u);                      // no parent, no children
            w.Write(1);                                         // meshes
            w.Write7BitEncodedInt(2); w.Write(name);
            w.Write((byte)1);                                   // parent bone 0
            w.Write(0f); w.Write(0f); w.Write(0f); w.Write(0.001f); // bounding sphere
            w.Write7BitEncodedInt(0);                           // tag
            w.Write(1);                                         // parts
            w.Write(0); w.Write(3); w.Write(0); w.Write(1);     // vertex offset, vertices, start index, primitives
            w.Write7BitEncodedInt(0);                           // tag
            w.Write7BitEncodedInt(1); w.Write7BitEncodedInt(2); w.Write7BitEncodedInt(3); // VB, IB, effect
            w.Write((byte)1);                                   // root bone
            w.Write7BitEncodedInt(0);                           // model tag
            // shared 1: vertex buffer (raw declaration: stride 32, Position / Normal / TextureCoordinate0)
            w.Write7BitEncodedInt(3);
            w.Write(32); w.Write(3);
            foreach (var (off, fmt, use) in new[] { (0, 2, 0), (12, 2, 3), (24, 1, 2) }) { w.Write(off); w.Write(fmt); w.Write(use); w.Write(0); }
            w.Write(3u);
            float[] v = { 0, 0, 0, 0, 1, 0, 0, 0, 0.001f, 0, 0, 0, 1, 0, 1, 0, 0, 0, 0.001f, 0, 1, 0, 0, 1 };
            foreach (var f in v) w.Write(f);
            // shared 2: 16-bit index buffer
            w.Write7BitEncodedInt(5); w.Write(true); w.Write(6); w.Write((short)0); w.Write((short)1); w.Write((short)2);
            // shared 3: BasicEffect: no texture, white diffuse, no emissive/specular, alpha 1, no vertex colours
            w.Write7BitEncodedInt(6); w.Write("");
            foreach (var f in new[] { 1f, 1, 1, 0, 0, 0, 0, 0, 0, 16, 1 }) w.Write(f);
            w.Write(false);
        }, "ModelReader", "StringReader", "VertexBufferReader", "VertexDeclarationReader", "IndexBufferReader", "BasicEffectReader");
    }
}
