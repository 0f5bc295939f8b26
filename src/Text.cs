/*
 * Draws strings with a drop shadow through the game's shared sprite batch and replaces brace
 * placeholders such as {a} with controller button icons drawn over gaps of spaces. load must run
 * first: it loads three fonts and works out, per font, the space width, an icon scale, the run of
 * spaces that makes room for an icon and how far that run overshoots. drawText parses each
 * distinct placeholder string once, caching the spaced text and icon offsets in three parallel
 * lists, then draws shadow, text and icons. splitText separately wraps text into lines that fit a
 * pixel width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    sealed class Text
    {
        /// <summary>
        /// Indexed by the size argument of every call; load fills three entries, though only the
        /// first two have named constants.
        /// </summary>
        public static SpriteFont[] fonts;
        public const byte fontSmall = 0;
        public const byte fontMedium = 1;
        private static readonly Vector2 shadowOffset = new Vector2(2f, 2f);
        /// <summary>
        /// Origin used for every icon, the middle of an 80 by 80 cell, matching the guide image's
        /// 80-wide source rectangles.
        /// </summary>
        private static readonly Vector2 buttonCentre = new Vector2(40f, 40f);
        /// <summary>
        /// These three lists stay in step: index i of each holds the raw text, its spaced version
        /// and its icons. Entries are added and never removed in this class.
        /// </summary>
        private static List<string> stringCache = new List<string>();
        private static List<string> spacedStringCache = new List<string>();
        private static List<List<Button>> buttonCache = new List<List<Button>>();
        private static float[] spaceWidth;
        /// <summary>
        /// Font height divided by 80, at most 1, used to shrink icons to the text height.
        /// </summary>
        private static float[] heightScale;
        /// <summary>
        /// Per font, the run of spaces, at least as wide as the font height, that replaces each
        /// placeholder.
        /// </summary>
        private static string[] controllerButtonSpaces;
        /// <summary>
        /// How far that run of spaces overshoots the font height; used when placing icons.
        /// </summary>
        private static float[] buttonXOffset;


        public static void load()
        {
            fonts = new SpriteFont[3];
            fonts[0] = Program.game.Content.Load<SpriteFont>(@"fonts\small");
            fonts[1] = Program.game.Content.Load<SpriteFont>(@"fonts\medium");
            fonts[2] = Program.game.Content.Load<SpriteFont>(@"fonts\large");

            spaceWidth = new float[fonts.Length];
            heightScale = new float[fonts.Length];
            controllerButtonSpaces = new string[fonts.Length];
            buttonXOffset = new float[fonts.Length];

            for (int i = 0; i < fonts.Length; i++)
            {
                spaceWidth[i] = fonts[i].MeasureString(" ").X;

                // Height of a line with mixed letters, capped at 80 so icons are never scaled up.
                float height = Math.Min(fonts[i].MeasureString("ABCDEFGHIJKLMNOPQRSTUVWXYZ abcdefghijklmnopqrstuvwxyz").Y, 80f);
                heightScale[i] = height / 80f;

                float length = 0;
                controllerButtonSpaces[i] = "";
                // Adds spaces until their width reaches the height; with height 40 and a space 9
                // wide this gives 5 spaces, length 45 and an offset of 5.
                while (length < height)
                {
                    length += spaceWidth[i];
                    controllerButtonSpaces[i] += " ";
                }
                buttonXOffset[i] = length - height;
            }
        }

        public static void drawText(String text, byte size, int X, int Y)
        {
            drawText(text, size, X, Y, Color.White, Color.Black, 1);
        }

        public static void drawText(String text, byte size, int X, int Y, Color colour)
        {
            drawText(text, size, X, Y, colour, Color.Black, 1);
        }

        public static void drawText(String text, byte size, int X, int Y, Color colour, Color shadowColour)
        {
            drawText(text, size, X, Y, colour, shadowColour, 1);
        }

        public static void drawText(String text, byte size, int X, int Y, float scale)
        {
            drawText(text, size, X, Y, Color.White, Color.Black, scale);
        }

        public static void drawText(String text, byte size, int X, int Y, Color colour, float scale)
        {
            drawText(text, size, X, Y, colour, Color.Black, scale);
        }

        public static void drawText(String text, byte size, int X, int Y, Color colour, Color shadowColour, float scale)
        {
            int stringCacheIndex = -1;
            // Only text containing a brace is parsed and cached; plain text is drawn as given.
            if (text.IndexOf("{") > -1)
            {
                stringCacheIndex = stringCache.IndexOf(text);
                if (stringCacheIndex == -1)
                {
                    //if text entry not in cache, add it and the spaced version
                    stringCache.Add(text);
                    List<Button> buttons = new List<Button>();
                    String beginning, end;
                    int index;
                    // Each pass handles the first remaining placeholder and rebuilds text with
                    // spaces in its place, so IndexOf then finds the next one, and earlier
                    // placeholders already count as spaces when beginning is measured.
                    for (int j = text.IndexOf("{"); j > -1; j = text.IndexOf("{"))
                    {
                        beginning = text.Substring(0, j);
                        index = text.IndexOf("}");
                        end = text.Substring(index + 1);
                        // The offset is measured in the unscaled font so the cached value works at
                        // any scale.
                        buttons.Add(new Button(fonts[size].MeasureString(beginning).X, text.Substring(j + 1, index - j - 1)));
                        text = beginning + controllerButtonSpaces[size] + end;
                    }
                    spacedStringCache.Add(text);
                    buttonCache.Add(buttons);
                    // All three lists grew by one together, so this index is valid for each of
                    // them.
                    stringCacheIndex = buttonCache.Count - 1;
                }
            }

            Vector2 textSize = fonts[size].MeasureString(stringCacheIndex == -1 ? text : spacedStringCache[stringCacheIndex]) * scale;
            // X or Y at or below -500000 requests centring on a 1280 by 720 screen, plus (value +
            // 999999) as an offset; for text 200 wide, X -999999 becomes 540 and X -999989 becomes
            // 550.
            if (X <= -500000)
                X = (int)((1280 - textSize.X) / 2f) + X + 999999;
            if (Y <= -500000)
                Y = (int)((720 - textSize.Y) / 2f) + Y + 999999;

            Vector2 position = new Vector2(X, Y);

            // The shadow is drawn first, 2 pixels down and right, so the main text lands on top.
            Game1.spriteBatch.DrawString(fonts[size], stringCacheIndex == -1 ? text : spacedStringCache[stringCacheIndex], position + shadowOffset, shadowColour, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            Game1.spriteBatch.DrawString(fonts[size], stringCacheIndex == -1 ? text : spacedStringCache[stringCacheIndex], position, colour, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

            if (stringCacheIndex != -1)
            {
                // Icons are centred vertically on the middle of the scaled text.
                Vector2 centre = position + textSize / 2;
                float totalScale = heightScale[size] * scale;
                // Keeps only the text's alpha, so icons fade with the text but are not tinted by
                // its colour.
                colour = Color.White * ((float)colour.A / 255);
                for (int j = 0; j < buttonCache[stringCacheIndex].Count; j++)
                {
                    // Adds to the measured prefix width half an icon (40) plus the overshoot of
                    // the space run, both multiplied by the font's height scale, then scales the
                    // sum by the draw scale; with the 40,40 origin this is where the icon's centre
                    // goes.
                    Vector2 drawLocation = new Vector2(position.X + (buttonCache[stringCacheIndex][j].XFromEdge + (buttonXOffset[size] + 40) * heightScale[size]) * scale, centre.Y);
                    // Codes other than those listed draw no icon but still leave their spaces. For
                    // g0 to g3, the guide image is split into 80-wide cells and the cell is picked
                    // by that player's controller value plus one, so a value of 2 selects the cell
                    // starting at x 240.
                    if (buttonCache[stringCacheIndex][j].buttonCode == "start")
                        Game1.spriteBatch.Draw(Input.buttonStartImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "back")
                        Game1.spriteBatch.Draw(Input.buttonBackImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "a")
                        Game1.spriteBatch.Draw(Input.buttonAImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "b")
                        Game1.spriteBatch.Draw(Input.buttonBImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "x")
                        Game1.spriteBatch.Draw(Input.buttonXImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "y")
                        Game1.spriteBatch.Draw(Input.buttonYImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "ls")
                        Game1.spriteBatch.Draw(Input.leftStickImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "rs")
                        Game1.spriteBatch.Draw(Input.rightStickImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "lt")
                        Game1.spriteBatch.Draw(Input.leftTriggerImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "rt")
                        Game1.spriteBatch.Draw(Input.rightTriggerImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "lb")
                        Game1.spriteBatch.Draw(Input.leftShoulderImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "rb")
                        Game1.spriteBatch.Draw(Input.rightShoulderImage, drawLocation, null, colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "g0")
                        Game1.spriteBatch.Draw(Input.buttonGuideImage, drawLocation, new Rectangle((Input.playerControllers[0] + 1) * 80, 0, 80, 80), colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "g1")
                        Game1.spriteBatch.Draw(Input.buttonGuideImage, drawLocation, new Rectangle((Input.playerControllers[1] + 1) * 80, 0, 80, 80), colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "g2")
                        Game1.spriteBatch.Draw(Input.buttonGuideImage, drawLocation, new Rectangle((Input.playerControllers[2] + 1) * 80, 0, 80, 80), colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                    else if (buttonCache[stringCacheIndex][j].buttonCode == "g3")
                        Game1.spriteBatch.Draw(Input.buttonGuideImage, drawLocation, new Rectangle((Input.playerControllers[3] + 1) * 80, 0, 80, 80), colour, 0, buttonCentre, totalScale, SpriteEffects.None, 0);
                }
            }
        }

        /// <summary>
        /// Greedy word wrap: words, each keeping its trailing space, are added to the current line
        /// until the next one would exceed width, and then a new line starts with that word. Text
        /// that already fits is returned as a single line.
        /// </summary>
        public static String[] splitText(String text, byte size, int width)
        {
            List<String> lines = new List<string>();
            if (fonts[size].MeasureString(text).X > width)
            {
                String line = "";
                int wordBreak;
                while (true)
                {
                    // wordBreak is the index just after the next space, or 0 when no space
                    // remains, which means text is the final word.
                    wordBreak = text.IndexOf(" ") + 1;
                    if (wordBreak == 0)
                    {
                        // The last word joins the current line if it fits, otherwise it goes on a
                        // line of its own.
                        if (fonts[size].MeasureString(line + text).X > width)
                        {
                            lines.Add(line);
                            lines.Add(text);
                        }
                        else
                            lines.Add(line + text);
                        break;
                    }

                    if (fonts[size].MeasureString(line + text.Substring(0, wordBreak)).X > width)
                    {
                        lines.Add(line);
                        line = text.Substring(0, wordBreak);
                    }
                    else
                        line += text.Substring(0, wordBreak);
                    text = text.Substring(wordBreak);
                }
            }
            else
                lines.Add(text);

            String[] returnArray = new String[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                // Trims the trailing space each word carried into its line.
                returnArray[i] = lines[i].Trim();
            }

            return returnArray;
        }

        /// <summary>
        /// One icon: the code found between the braces and the unscaled width of the text before
        /// it.
        /// </summary>
        private struct Button
        {
            public float XFromEdge;
            public string buttonCode;

            public Button(float XFromEdge, string buttonCode)
            { 
                this.XFromEdge = XFromEdge;
                this.buttonCode = buttonCode;
            }
        }
    }
}
