/*
 * Builds a SpriteFont XNB from a TrueType file in two passes: the first measures each printable
 * ASCII glyph at the requested pixel height and packs its box into rows of an atlas, the second
 * rasterises every glyph into its cell and expands the coverage into RGBA. The per-glyph table g,
 * filled by the first pass, then feeds the texture bounds, cropping and kerning lists written
 * through Xnb.Save.
 */
using static StbTrueTypeSharp.StbTrueType;

// Rasterises characters 32..126 of a TrueType font into a SpriteFont XNB (white, premultiplied, on transparent).
static unsafe class Font
{
    public static void Write(string path, byte[] ttf, float pixelHeight)
    {
        var f = CreateFont(ttf, 0);
        float s = stbtt_ScaleForPixelHeight(f, pixelHeight);
        int asc, desc, gap;
        stbtt_GetFontVMetrics(f, &asc, &desc, &gap);
        // The descent is negative, so asc - desc + gap adds it in; both values round up to whole
        // pixels.
        int ascent = (int)MathF.Ceiling(asc * s), lineSpacing = (int)MathF.Ceiling((asc - desc + gap) * s);

        const int first = 32, count = 95;
        // The atlas is 12 pixel heights wide (21 gives 252), and placement starts at 1 so every
        // cell has a 1-pixel gutter.
        int atlasW = (int)pixelHeight * 12, x = 1, y = 1, rowH = 0;
        var g = new int[count][]; // atlas x, y, width, height, box x0, box y0, advance
        for (int i = 0; i < count; i++)
        {
            int adv, lsb, x0, y0, x1, y1;
            stbtt_GetCodepointHMetrics(f, first + i, &adv, &lsb);
            stbtt_GetCodepointBitmapBox(f, first + i, s, s, &x0, &y0, &x1, &y1);
            // Empty glyphs such as the space still get a 1x1 cell, so every glyph has a non-empty
            // rectangle.
            int w = Math.Max(x1 - x0, 1), h = Math.Max(y1 - y0, 1);
            // Starts a new row when the glyph and its gutter would pass the right edge; the row
            // height is its tallest glyph.
            if (x + w + 1 > atlasW) { x = 1; y += rowH + 1; rowH = 0; }
            g[i] = new[] { x, y, w, h, x0, y0, (int)MathF.Round(adv * s) };
            x += w + 1; rowH = Math.Max(rowH, h);
        }
        int atlasH = y + rowH + 1;
        var alpha = new byte[atlasW * atlasH];
        fixed (byte* p = alpha)
            for (int i = 0; i < count; i++)
                stbtt_MakeCodepointBitmap(f, p + g[i][1] * atlasW + g[i][0], g[i][2], g[i][3], atlasW, s, s, first + i);
        var rgba = new byte[alpha.Length * 4];
        // Coverage goes into all four channels, which gives white premultiplied by its own alpha.
        for (int i = 0; i < alpha.Length; i++) rgba[4 * i] = rgba[4 * i + 1] = rgba[4 * i + 2] = rgba[4 * i + 3] = alpha[i];

        Xnb.Save(path, 0, w =>
        {
            w.Write7BitEncodedInt(2); Xnb.TexBody(w, atlasW, atlasH, rgba);
            w.Write7BitEncodedInt(3); w.Write(count);   // glyph bounds in the texture
            foreach (var e in g) { w.Write(e[0]); w.Write(e[1]); w.Write(e[2]); w.Write(e[3]); }
            w.Write7BitEncodedInt(3); w.Write(count);   // cropping: offset of the glyph in its cell
            // The glyph's box top y0 is negative above the baseline: with ascent 17 and y0 -15 the
            // glyph sits 2 pixels below the line top.
            foreach (var e in g) { w.Write(0); w.Write(ascent + e[5]); w.Write(e[6]); w.Write(lineSpacing); }
            w.Write7BitEncodedInt(4); w.Write(count);
            for (int i = 0; i < count; i++) w.Write((char)(first + i));
            w.Write(lineSpacing);
            w.Write(0f);                                 // extra spacing
            w.Write7BitEncodedInt(5); w.Write(count);   // left bearing, width, right bearing (sum = advance)
            // The right bearing is advance - x0 - width: advance 12, x0 1 and width 9 give 2.
            foreach (var e in g) { w.Write((float)e[4]); w.Write((float)e[2]); w.Write((float)(e[6] - e[4] - e[2])); }
            w.Write(true); w.Write('?');                 // default character
        }, "SpriteFontReader", "Texture2DReader", "ListReader`1[[Microsoft.Xna.Framework.Rectangle]]",
           "ListReader`1[[System.Char]]", "ListReader`1[[Microsoft.Xna.Framework.Vector3]]",
           "RectangleReader", "CharReader", "Vector3Reader");
    }
}
