/*
 * Draws the active puzzle screen, chosen by puzzleIndex, through Game1.spriteBatch, so a batch
 * must already be begun. drawPuzzle reads the shared static puzzle state (grids, rotations,
 * colours and three counters) and assigns only locals. puzzleCounter drives a fade that scales
 * every colour. In most cases puzzleCounter2 is the current selection and puzzleCounter3 is the
 * progress of a move, so a move is drawn part-way between two grid states; in the marble-row case
 * puzzleCounter2 instead times the centre rotation. Cases 7 to 9 add only instructions and a
 * pulsing outline, and case 10 shows small previews for choosing a puzzle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlackstonePartI
{
    public partial class InGameControl : Microsoft.Xna.Framework.DrawableGameComponent
    {

        /// <summary>
        /// Each case lays out its own board, hints and selection marker in fixed screen pixels; a
        /// puzzleIndex with no case, such as 5, draws nothing.
        /// </summary>
        private static void drawPuzzle()
        {
            // opacity comes from UsefulStuff.doubleTransition over 60 ticks of puzzleCounter;
            // every colour below is multiplied by it, so text, boards and marbles fade together.
            float opacity = UsefulStuff.doubleTransition(0, 60, puzzleCounter, false, 1);
            Color white = Color.White * opacity;
            Color black = Color.Black * opacity;

            switch (puzzleIndex)
            {
                case 0:
                    // Middle strip of the frame, source x 67 to 433, is 366 pixels wide; the seven
                    // marble slots divide it, 366 / 7 = 52.2857 pixels each.
                    Game1.spriteBatch.Draw(puzzle0, new Vector2(457, 110), new Rectangle(67, 0, 366, 500), white);
                    // The centre disc turns about its own middle at the screen centre;
                    // puzzleCounter2 / 60 of a full turn is the same rate as the marbles'
                    // puzzleCounter2 % 30 / 30 of half a turn below, so disc and marbles turn
                    // together.
                    Game1.spriteBatch.Draw(puzzle0, new Vector2(640, 360), new Rectangle(500, 0, 500, 500), white, puzzleCounter2 / 60f * MathHelper.TwoPi, new Vector2(250, 250), 1f, SpriteEffects.None, 0f);
                    // Slots -1 and Length are wrap-around copies: -1 shows the last marble just
                    // left of the row and Length shows the first just right of it, so a sliding
                    // row appears to loop.
                    for (int i = -1; i <= puzzle0BallRotations.Length; i++)
                    {
                        // While fading, the side pieces drawn afterwards are translucent, so the
                        // copies they would otherwise cover are skipped.
                        if (opacity < 1f && (i == -1 || i == puzzle0BallPositions.Length)) continue;
                        // A negative puzzleCounter3 slides the row left, so only the right-hand
                        // copy is needed; a positive one needs only the left-hand copy.
                        if (puzzleCounter3 < 0 && i == -1) continue;
                        if (puzzleCounter3 > 0 && i == puzzle0BallPositions.Length) continue;
                        int actualI;
                        // actualI maps a copy slot back to the real slot it mirrors: -1 becomes
                        // the last slot and Length becomes slot 0.
                        if (i == -1) actualI = puzzle0BallRotations.Length - 1;
                        else if (i == puzzle0BallRotations.Length) actualI = 0;
                        else actualI = i;
                        // Slot x is the strip edge 457 plus half a marble (26, matching the draw
                        // origin) plus i slot widths, shifted 2 pixels per unit of puzzleCounter3.
                        // Example: i = 3 gives 3 * 52.2857 + 483 = 639.86, putting the middle slot
                        // on the disc centre at 640.
                        float x = i * 52.2857f + 483 + puzzleCounter3 * 2;
                        float y = 360;
                        // puzzle0BallPositions maps a slot to a marble number; the rotation, flip
                        // and colour arrays are indexed by that marble number, not by slot.
                        float rotation = puzzle0BallUpsidedown[puzzle0BallPositions[actualI]] ? MathHelper.Pi : 0;

                        //check position 2, 3, or 4 for flag and move it there if in flag state
                        if (puzzleCounter2 != 0 && puzzleCounter2 != 30 && i >= 2 && i <= 4)
                        {
                            //only move x,y if not on 3
                            if (i != 3)
                            {
                                // Swings marbles 2 and 4 around the screen centre (640, 360) with
                                // their current distance as the radius; 30 ticks of puzzleCounter2
                                // % 30 make half a turn (Pi), so the pair trade places.
                                // Slot 3 sits on the centre and only spins.
                                y = 360 - (float)(Math.Sin(puzzleCounter2 % 30 / 30f * MathHelper.Pi) * (640 - x));
                                // y is computed first because both lines read the unswung x;
                                // assigning x first would change the radius. Example: slot 2 has x
                                // = 587.57, radius 52.43; at puzzleCounter2 % 30 = 15 the angle is
                                // Pi/2, giving y = 307.57 and x = 640, directly above the centre,
                                // and as the angle nears Pi x nears 692.43, slot 4's place.
                                x = 640 - (float)(Math.Cos(puzzleCounter2 % 30 / 30f * MathHelper.Pi) * (640 - x));
                            }
                            // The three marbles, the centre one included, spin by the swing angle
                            // so their markings turn with the disc.
                            rotation += puzzleCounter2 % 30 / 30f * MathHelper.Pi;
                        }
                        // The source frame is chosen by the marble's rotation index in 52-pixel
                        // steps along row 502, and the sprite is drawn about its middle so flip
                        // and swing rotate it in place.
                        Game1.spriteBatch.Draw(puzzle0, new Vector2(x, y), new Rectangle(puzzle0BallRotations[puzzle0BallPositions[actualI]] * 52, 502, 52, 52), puzzle0BallColours[puzzle0BallPositions[actualI]] * opacity, rotation, new Vector2(26, 26), 1f, SpriteEffects.None, 0f);
                    }
                    // Side pieces are drawn after the marbles so they cover the wrap copies: the
                    // left copy sits at x 430.7 under the piece spanning 390 to 457, the right
                    // copy at 849 under the piece spanning 823 to 890.
                    Game1.spriteBatch.Draw(puzzle0, new Vector2(390, 110), new Rectangle(0, 0, 67, 500), white);
                    Game1.spriteBatch.Draw(puzzle0, new Vector2(823, 110), new Rectangle(433, 0, 67, 500), white);
                    Text.drawText("Line up the marbles", Text.fontSmall, -999999, 142, white, black);
                    Text.drawText("as follows:", Text.fontSmall, -999999, 172, white, black);
                    // The target row shows colours 0 to 6 in index order, at the slot spacing, all
                    // from the first unrotated frame.
                    for (int i = 0; i < 7; i++)
                        Game1.spriteBatch.Draw(puzzle0, new Vector2(i * 52.2857f + 457, 212), new Rectangle(0, 502, 52, 52), puzzle0BallColours[i] * opacity);
                    Text.drawText("{ls}Move left/right", Text.fontSmall, -999999, 448, white, black);
                    Text.drawText("{a}Rotate Centre 3", Text.fontSmall, -999999, 490, white, black);
                    Text.drawText("{b}Exit Puzzle", Text.fontSmall, -999999, 532, white, black);
                    break;
                case 1:
                case 2:
                    Text.drawText("Rotate the tiles to", Text.fontSmall, -1000271, 212, white, black);
                    Text.drawText("form a complete path", Text.fontSmall, -1000271, 242, white, black);
                    Text.drawText("{ls}Move Selection", Text.fontSmall, -1000271, 338, white, black);
                    Text.drawText("{a}Rotate Clockwise", Text.fontSmall, -1000271, 380, white, black);
                    Text.drawText("{b}Exit Puzzle", Text.fontSmall, -1000271, 422, white, black);
                    Text.drawText("{x}Rotate Anticlockwise", Text.fontSmall, -1000271, 464, white, black);
                    // Puzzle 1 is a 4 by 4 grid and puzzle 2 a 6 by 6 grid on the same 500-pixel
                    // board, so a tile is 125 or 83.33 pixels.
                    int gridSize = puzzleIndex == 1 ? 4 : 6;
                    float tileSize = 500f / gridSize;
                    // The left 500 pixels of the texture are the empty board; the tile art fills
                    // the next 500 pixels in the same grid layout.
                    Game1.spriteBatch.Draw(puzzleIndex == 1 ? puzzle1 : puzzle2, new Vector2(618, 110), new Rectangle(0, 0, 500, 500), white);
                    for (int i = 0; i < gridSize; i++)
                        for (int j = 0; j < gridSize; j++)
                        {
                            // The rotation array is indexed [column, row] and holds quarter turns,
                            // multiplied by PiOver2 when drawn.
                            float rotation = puzzle1And2TileRotations[j, i];
                            // puzzleCounter2 is the selected cell in row-major order; in the 4 by
                            // 4 grid, 6 is column 2, row 1. puzzleCounter3 adds the turn in
                            // progress, 15 ticks per quarter turn, its sign giving the direction.
                            if (j == puzzleCounter2 % gridSize && i == puzzleCounter2 / gridSize) rotation += puzzleCounter3 / 15f;
                            // Tiles are drawn about their centres so they rotate in place. The
                            // source size is the truncated tile size plus one, so in the 6 by 6
                            // grid, where edges fall on fractions such as 250 after 3 * 83,
                            // neighbouring pieces overlap by a pixel instead of leaving a gap.
                            Game1.spriteBatch.Draw(puzzleIndex == 1 ? puzzle1 : puzzle2, new Vector2(618 + j * tileSize + tileSize / 2f, 110 + i * tileSize + tileSize / 2f), new Rectangle((int)(j * tileSize) + 500, (int)(i * tileSize), (int)tileSize + 1, (int)tileSize + 1), white, rotation * MathHelper.PiOver2, new Vector2(tileSize / 2f, tileSize / 2f), 1f, SpriteEffects.None, 0f);
                        }
                    // The selection frame sits on the selected cell's top-left corner; its source
                    // size, 125 or 83, is the tile size of each grid.
                    Game1.spriteBatch.Draw(puzzleIndex == 1 ? puzzle1 : puzzle2, new Vector2((puzzleCounter2 % gridSize) * tileSize + 618, (puzzleCounter2 / gridSize) * tileSize + 110), new Rectangle(0, 501, puzzleIndex == 1 ? 125 : 83, puzzleIndex == 1 ? 125 : 83), white);
                    break;
                case 3:
                case 4:
                    Text.drawText("Arrange the marbles", Text.fontSmall, -1000233, 100, white, black);
                    Text.drawText("as follows:", Text.fontSmall, -1000233, 130, white, black);
                    Text.drawText("{ls}Move Selection", Text.fontSmall, -1000233, 450, white, black);
                    Text.drawText("{a}Rotate Clockwise", Text.fontSmall, -1000233, 492, white, black);
                    Text.drawText("{b}Exit Puzzle", Text.fontSmall, -1000233, 534, white, black);
                    Text.drawText("{x}Rotate Anticlockwise", Text.fontSmall, -1000233, 576, white, black);
                    // A half-scale board preview on the left; the target marbles are placed on it
                    // at exactly half the main board's spacing.
                    Game1.spriteBatch.Draw(puzzle3, new Vector2(293.5f, 188), new Rectangle(0, 0, 450, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    for (int i = 0; i < 9; i++)
                        for (int j = 0; j < 9; j++)
                        {
                            // j is the row and i the column, so grids are indexed [row, column];
                            // -1 marks an empty cell, and the first index of the solution grid
                            // picks puzzle 3 or 4.
                            if (puzzle3And4SolutionGrid[puzzleIndex - 3, j, i] != -1)
                            {
                                float x = i * 24.08f + 299.5f;
                                // Odd columns drop by half a row (13.8875 is half of 27.775),
                                // staggering the columns into a hexagonal layout.
                                float y = j * 27.775f + 192 + (i % 2 == 0 ? 0 : 13.8875f);
                                Game1.spriteBatch.Draw(puzzle3, new Vector2(x, y), new Rectangle(450, 0, 40, 40), puzzle3BallColours[puzzle3And4SolutionGrid[puzzleIndex - 3, j, i]] * opacity, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                            }
                        }
                    Game1.spriteBatch.Draw(puzzle3, new Vector2(631, 110), new Rectangle(0, 0, 450, 500), white);

                    // Top-left of the selected marble on the main board, using the loop's layout.
                    // Example: puzzleCounter2 = 20 is column 2, row 2, giving 739.32, 229.1.
                    float cursorBaseX = (puzzleCounter2 % 9) * 48.16f + 643;
                    float cursorBaseY = (puzzleCounter2 / 9) * 55.55f + 118 + ((puzzleCounter2 % 9) % 2 == 0 ? 0 : 27.775f);
                    for (int i = 0; i < 9; i++)
                        for (int j = 0; j < 9; j++)
                        {
                            if (puzzle3And4Grid[j, i] != -1)
                            {
                                float x = i * 48.16f + 643;
                                float y = j * 55.55f + 118 + (i % 2 == 0 ? 0 : 27.775f);
                                // While a rotation is in progress only the six neighbours of the
                                // selected cell move; the centre marble stays put.
                                if (puzzleCounter3 != 0)
                                {
                                    // -1 means not a neighbour. The six angles step a sixth of a
                                    // turn anticlockwise on screen, starting straight below;
                                    // because columns are staggered, the right-hand neighbours of
                                    // an even column are rows r and r-1, of an odd column r+1 and
                                    // r.
                                    float directionAngle = -1;
                                    if (i == (puzzleCounter2 % 9) && j == (puzzleCounter2 / 9) + 1)
                                        directionAngle = 0f;
                                    else if (i == (puzzleCounter2 % 9) + 1 && j == (puzzleCounter2 / 9) + ((puzzleCounter2 % 9) % 2 == 0 ? 0 : 1))
                                        directionAngle = MathHelper.TwoPi / 6;
                                    else if (i == (puzzleCounter2 % 9) + 1 && j == (puzzleCounter2 / 9) - ((puzzleCounter2 % 9) % 2 == 0 ? 1 : 0))
                                        directionAngle = MathHelper.TwoPi * 2f / 6;
                                    else if (i == (puzzleCounter2 % 9) && j == (puzzleCounter2 / 9) - 1)
                                        directionAngle = MathHelper.Pi;
                                    else if (i == (puzzleCounter2 % 9) - 1 && j == (puzzleCounter2 / 9) - ((puzzleCounter2 % 9) % 2 == 0 ? 1 : 0))
                                        directionAngle = MathHelper.TwoPi * 4f / 6;
                                    else if (i == (puzzleCounter2 % 9) - 1 && j == (puzzleCounter2 / 9) + ((puzzleCounter2 % 9) % 2 == 0 ? 0 : 1))
                                        directionAngle = MathHelper.TwoPi * 5f / 6;
                                    // Valid angles run from 0 to 5/3 Pi, so comparing with -0.5
                                    // separates them from the -1 marker without exact float
                                    // equality.
                                    if (directionAngle > -0.5f)
                                    {
                                        // The radius 55.55 matches the neighbour distance: 48.16
                                        // across and 27.775 down is about 55.6. A positive
                                        // puzzleCounter3 reduces the angle, turning the ring
                                        // clockwise on screen a sixth of a turn per 15 ticks; at
                                        // 15 the marble below reaches the lower-left place.
                                        x = cursorBaseX + (float)Math.Sin(puzzleCounter3 / 15f * -MathHelper.TwoPi / 6 + directionAngle) * 55.55f;
                                        y = cursorBaseY + (float)Math.Cos(puzzleCounter3 / 15f * -MathHelper.TwoPi / 6 + directionAngle) * 55.55f;
                                    }
                                }
                                // Main-board marbles are drawn full size from their top-left, so
                                // cursorBaseX/Y and the ring offsets are top-left points too.
                                Game1.spriteBatch.Draw(puzzle3, new Vector2(x, y), new Rectangle(450, 0, 40, 40), puzzle3BallColours[puzzle3And4Grid[j, i]] * opacity);
                            }
                        }
                    // The ring is centred by its origin, half of its 166 by 171 source, on roughly
                    // the middle of the selected 40-pixel marble, using the cursor arithmetic
                    // shifted by about 20 pixels.
                    Game1.spriteBatch.Draw(puzzle3, new Vector2(663.36f + (puzzleCounter2 % 9) * 48.16f, 137.8f + (puzzleCounter2 / 9) * 55.55f + ((puzzleCounter2 % 9) % 2 == 0 ? 0 : 27.775f)), new Rectangle(451, 41, 166, 171), white, 0f, new Vector2(83, 85.5f), 1f, SpriteEffects.None, 0f);

                    break;
                case 6:
                    // Values for the 4 by 4 grid: 96-pixel tile art, a 107-pixel cell pitch on the
                    // main board, and the first cell at 648, 151.
                    gridSize = puzzleIndex == 6 ? 4 : 6;
                    int tileTextureSize = puzzleIndex == 6 ? 96 : 64;
                    float tilePuzzleSize = puzzleIndex == 6 ? 107 : 74;
                    float tilePuzzleBaseX = puzzleIndex == 6 ? 648 : 639;
                    float tilePuzzleBaseY = puzzleIndex == 6 ? 151 : 142;
                    Vector2 tileSizeHalf = new Vector2(tileTextureSize / 2, tileTextureSize / 2);
                    // The preview is half size, so its pitch is 53.5, and tileActualSizeHalf (24)
                    // is half a tile at half scale.
                    float tileActualSideLength = tilePuzzleSize / 2;
                    float tileStartX = puzzleIndex == 6 ? 265.5f : 261f;
                    float tileStartY = puzzleIndex == 6 ? 208.5f : 204f;
                    Vector2 tileActualSizeHalf = tileSizeHalf / 2;
                    Text.drawText("Arrange the tiles", Text.fontSmall, -1000281, 100, white, black);
                    Text.drawText("as follows:", Text.fontSmall, -1000281, 130, white, black);
                    Text.drawText("{ls}Select Row/Column", Text.fontSmall, -1000281, 450, white, black);
                    Text.drawText("{a}Move Up/Right", Text.fontSmall, -1000281, 492, white, black);
                    Text.drawText("{b}Exit Puzzle", Text.fontSmall, -1000281, 534, white, black);
                    Text.drawText("{x}Move Down/Left", Text.fontSmall, -1000281, 576, white, black);
                    // The preview stacks two half-scale board layers: the texture's top 500 rows
                    // and the 500 rows below.
                    Game1.spriteBatch.Draw(puzzle6, new Vector2(245.5f, 188), new Rectangle(0, 0, 500, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    Game1.spriteBatch.Draw(puzzle6, new Vector2(245.5f, 188), new Rectangle(0, 500, 500, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    for (int i = 0; i < gridSize; i++)
                    {
                        for (int j = 0; j < gridSize; j++)
                        {
                            // realIndex counts cells row by row; the preview puts tile realIndex
                            // in cell realIndex, the arrangement asked for.
                            int realIndex = (i * gridSize) + j;
                            // The tile back comes from the texture's bottom strip, counted
                            // leftwards from the right edge by puzzle6TileRotation, and is drawn
                            // about its centre at half scale, so adding tileActualSizeHalf lines
                            // it up with the face drawn next.
                            Game1.spriteBatch.Draw(puzzle6, new Vector2(j * tileActualSideLength + tileStartX + tileActualSizeHalf.X, i * tileActualSideLength + tileStartY + tileActualSizeHalf.Y), new Rectangle(puzzle6.Width - puzzle6TileRotation[realIndex] * tileTextureSize, puzzle6.Height - tileTextureSize, tileTextureSize, tileTextureSize), white, 0f, tileSizeHalf, 0.5f, SpriteEffects.None, 0f);
                            // Faces form an atlas of 8 per row starting at x 501: tile n is at
                            // column n % 8, row n / 8.
                            Game1.spriteBatch.Draw(puzzle6, new Vector2(j * tileActualSideLength + tileStartX, i * tileActualSideLength + tileStartY), new Rectangle((realIndex % 8) * tileTextureSize + 501, (realIndex / 8) * tileTextureSize, tileTextureSize, tileTextureSize), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                        }
                    }
                    // The lower board layer goes under the moving tiles; the upper layer is drawn
                    // over them afterwards.
                    Game1.spriteBatch.Draw(puzzle6, new Vector2(608, 110), new Rectangle(0, 500, 500, 500), white);

                    // puzzleCounter2 below gridSize selects a column, from gridSize up a row (row
                    // puzzleCounter2 - gridSize). An extra row is added only while a column
                    // slides, on the side its wrapped tile enters: -1 when moving down (negative
                    // count), gridSize when moving up.
                    for (int i = (puzzleCounter3 < 0 && puzzleCounter2 < gridSize) ? -1 : 0; i < (puzzleCounter3 > 0 && puzzleCounter2 < gridSize ? gridSize + 1 : gridSize); i++)
                        for (int j = (puzzleCounter3 > 0 && puzzleCounter2 == i + gridSize) ? -1 : 0; j < (puzzleCounter3 < 0 && puzzleCounter2 == i + gridSize ? gridSize + 1 : gridSize); j++)
                        {
                            // In an extra row only the selected column's tile is drawn.
                            if (i == -1 || i == gridSize) if (j != puzzleCounter2) continue;
                            float currPosX = j * tilePuzzleSize + tilePuzzleBaseX;
                            float currPosY = i * tilePuzzleSize + tilePuzzleBaseY;

                            if (puzzleCounter3 != 0)
                            {
                                // Twenty ticks of puzzleCounter3 move a tile one 107-pixel cell; a
                                // positive count moves a row right or a column up.
                                if (puzzleCounter2 >= gridSize && i == puzzleCounter2 - gridSize) currPosX += puzzleCounter3 / 20f * tilePuzzleSize;
                                else if (puzzleCounter2 < gridSize && j == puzzleCounter2) currPosY -= puzzleCounter3 / 20f * tilePuzzleSize;
                            }

                            int trueI = i;
                            int trueJ = j;
                            //changes where it gets the tile texture from
                            int initialX = 0;
                            int initialY = 0;
                            int finalX = 0;
                            int finalY = 0;

                            //there's probably a neater way to do the following
                            if (i < 0)
                            {
                                trueI = gridSize - 1;
                                // The tile entering from above shows the last row's tile with its
                                // top trimmed. Example: puzzleCounter3 = -10 is half a cell, 107 -
                                // 53.5 - 15 = 38.5, so 38 pixels are cut and the tile is drawn 38
                                // lower, its top at 135.5, 15 above the first row at 151.
                                initialY = (int)MathHelper.Clamp(tilePuzzleSize - (-puzzleCounter3 / 20f * tilePuzzleSize) - 15, 0, tileTextureSize);
                                finalY = -initialY;
                                currPosY += initialY;
                            }
                            else if (i >= gridSize)
                            {
                                trueI = 0;
                                // The tile entering from below shows row 0's tile with its bottom
                                // trimmed; at puzzleCounter3 = 10 its height loses 38 and it ends
                                // at 583.5, 15 below the last row's edge at 568.
                                finalY = (int)MathHelper.Clamp(puzzleCounter3 / 20f * tilePuzzleSize - tilePuzzleSize + 15, -tileTextureSize, 0);
                            }
                            else if (j == puzzleCounter2 && i == gridSize - 1)
                                finalY = (int)MathHelper.Clamp(puzzleCounter3 / 20f * tilePuzzleSize + 15, -tileTextureSize, 0);
                            else if (j == puzzleCounter2 && i == 0)
                            {
                                // The selected column's own edge tiles are trimmed too: the bottom
                                // one while moving down, the top one while moving up; the clamp
                                // leaves each uncut when moving the other way.
                                initialY = (int)MathHelper.Clamp(puzzleCounter3 / 20f * tilePuzzleSize - 15, 0, tileTextureSize);
                                finalY = -initialY;
                                currPosY += initialY;
                            }


                            if (j < 0)
                            {
                                trueJ = gridSize - 1;
                                // The same trimming mirrored for a sliding row: the tile entering
                                // from the left shows the last column's tile and loses its left
                                // part while the count is positive; the one entering from the
                                // right shows column 0's tile.
                                initialX = (int)MathHelper.Clamp(tilePuzzleSize - (puzzleCounter3 / 20f * tilePuzzleSize) - 15, 0, tileTextureSize);
                                finalX = -initialX;
                                currPosX += initialX;
                            }
                            else if (j >= gridSize)
                            {
                                trueJ = 0;
                                finalX = (int)MathHelper.Clamp(-puzzleCounter3 / 20f * tilePuzzleSize - tilePuzzleSize + 15, -tileTextureSize, 0);
                            }
                            else if (i == puzzleCounter2 - gridSize && j == gridSize - 1)
                                finalX = (int)MathHelper.Clamp(-puzzleCounter3 / 20f * tilePuzzleSize + 15, -tileTextureSize, 0);
                            else if (i == puzzleCounter2 - gridSize && j == 0)
                            {
                                initialX = (int)MathHelper.Clamp(-puzzleCounter3 / 20f * tilePuzzleSize - 15, 0, tileTextureSize);
                                finalX = -initialX;
                                currPosX += initialX;
                            }
                            // Both layers use the same crop and start at currPosX/Y; the tile
                            // number comes from puzzle6Grid[column, row], the tile now in that
                            // cell.
                            Game1.spriteBatch.Draw(puzzle6, new Vector2(currPosX + tileSizeHalf.X, currPosY + tileSizeHalf.Y), new Rectangle(puzzle6.Width - puzzle6TileRotation[puzzle6Grid[trueJ, trueI]] * tileTextureSize + initialX, puzzle6.Height - tileTextureSize + initialY, tileTextureSize + finalX, tileTextureSize + finalY), white, 0f, tileSizeHalf, 1f, SpriteEffects.None, 0f);
                            Game1.spriteBatch.Draw(puzzle6, new Vector2(currPosX, currPosY), new Rectangle((puzzle6Grid[trueJ, trueI] % 8) * tileTextureSize + 501 + initialX, (puzzle6Grid[trueJ, trueI] / 8) * tileTextureSize + initialY, tileTextureSize + finalX, tileTextureSize + finalY), white);
                        }

                    Game1.spriteBatch.Draw(puzzle6, new Vector2(608, 110), new Rectangle(0, 0, 500, 500), white);

                    Color gray = Color.Gray * opacity;
                    float arrowPulseScale = UsefulStuff.wave(100, (int)Game1.globalAnimationLoopCounter, 0.2f, 1f);
                    for (int i = 0; i < gridSize; i++)
                    {
                        // The arrow source rectangle is 26 wide. The selected
                        // arrow pulses in scale
                        // between 0.2 and 1 over 100 ticks, and the others are greyed.
                        Game1.spriteBatch.Draw(puzzle6, new Vector2(i * tilePuzzleSize + tilePuzzleBaseX + tileSizeHalf.X, 118), new Rectangle(500, 460, 26, 40), (puzzleCounter2 == i) ? white : gray, 0f, new Vector2(13, 20), (puzzleCounter2 == i) ? arrowPulseScale : 1f, SpriteEffects.None, 0f);
                        // Row arrows sit at x 1098, turned a quarter turn; one is active when
                        // puzzleCounter2 equals its row plus gridSize, the row encoding used
                        // above.
                        Game1.spriteBatch.Draw(puzzle6, new Vector2(1098, i * tilePuzzleSize + tilePuzzleBaseY + tileSizeHalf.Y), new Rectangle(500, 460, 26, 40), (puzzleCounter2 == i + gridSize) ? white : gray, MathHelper.PiOver2, new Vector2(13, 20), (puzzleCounter2 == i + gridSize) ? arrowPulseScale : 1f, SpriteEffects.None, 0f);
                    }

                    break;
                case 7:
                    // Cases 7 to 9 dim a top panel with 60% black for the instructions and add
                    // only an outline around the current choice.
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(192, 72), new Rectangle(0, 0, 896, 235), black * 0.6f);
                    Text.drawText("{ls} Left Stick - Select Lever", Text.fontSmall, -999999, 125, white, black);
                    Text.drawText("{rs} Right Stick - Move Lever", Text.fontSmall, -999999, 169, white, black);
                    Text.drawText("{b} Exit Puzzle", Text.fontSmall, -999999, 213, white, black);
                    // The outline brightness follows UsefulStuff.wave with the global loop counter
                    // wrapped below 500, and opacity still applies.
                    Color lineColor = Color.White * UsefulStuff.wave(250, (int)(Game1.globalAnimationLoopCounter % 500), 0.4f, 0.8f) * opacity;
                    int xPos;
                    // Levers sit 279 pixels apart from x 90; any puzzleCounter2 other than 0, 1 or
                    // 2 selects the fourth at 927.
                    switch (puzzleCounter2)
                    {
                        case 0:
                            xPos = 90;
                            break;
                        case 1:
                            xPos = 369;
                            break;
                        case 2:
                            xPos = 648;
                            break;
                        default:
                            xPos = 927;
                            break;
                    }
                    // The outline is four 3-pixel strips: top at 346 and bottom at 614 span the
                    // 271 width, and the sides fill the 265 rows between, a 271 by 268 box.
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(xPos, 346), new Rectangle(0, 0, 271, 3), lineColor);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(xPos, 614), new Rectangle(0, 0, 271, 3), lineColor);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(xPos, 349), new Rectangle(0, 0, 3, 265), lineColor);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(xPos + 268, 349), new Rectangle(0, 0, 3, 265), lineColor);
                    break;
                case 8:
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(192, 72), new Rectangle(0, 0, 896, 235), black * 0.6f);
                    Text.drawText("{ls} Left Stick - Select Lever", Text.fontSmall, -999999, 125, white, black);
                    Text.drawText("{a} Move Lever", Text.fontSmall, -999999, 169, white, black);
                    Text.drawText("{b} Exit Puzzle", Text.fontSmall, -999999, 213, white, black);
                    Color highlightColor = lightGreen * UsefulStuff.wave(250, (int)(Game1.globalAnimationLoopCounter % 500), 0.4f, 0.8f) * opacity;
                    // puzzleCounter2 indexes numberPuzzleHighlightPositions directly, so it must
                    // be a valid index; the same four-strip outline here is 167 by 67.
                    Game1.spriteBatch.Draw(Game1.whiteScreen, numberPuzzleHighlightPositions[puzzleCounter2], new Rectangle(0, 0, 167, 3), highlightColor);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(numberPuzzleHighlightPositions[puzzleCounter2].X, numberPuzzleHighlightPositions[puzzleCounter2].Y + 64), new Rectangle(0, 0, 167, 3), highlightColor);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(numberPuzzleHighlightPositions[puzzleCounter2].X, numberPuzzleHighlightPositions[puzzleCounter2].Y + 3), new Rectangle(0, 0, 3, 61), highlightColor);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(numberPuzzleHighlightPositions[puzzleCounter2].X + 164, numberPuzzleHighlightPositions[puzzleCounter2].Y + 3), new Rectangle(0, 0, 3, 61), highlightColor);
                    break;
                case 9:
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(192, 72), new Rectangle(0, 0, 896, 235), black * 0.6f);
                    Text.drawText("{ls} Left Stick - Select Dial", Text.fontSmall, -999999, 125, white, black);
                    Text.drawText("{a} Turn Dial", Text.fontSmall, -999999, 169, white, black);
                    Text.drawText("{b} Exit Puzzle", Text.fontSmall, -999999, 213, white, black);
                    Color highlightColor2 = lightGreen * UsefulStuff.wave(250, (int)(Game1.globalAnimationLoopCounter % 500), 0.4f, 0.8f) * opacity;
                    // Dial outline, 159 by 143, around the corner stored in
                    // colourPuzzleHighlightPositions.
                    Game1.spriteBatch.Draw(Game1.whiteScreen, colourPuzzleHighlightPositions[puzzleCounter2], new Rectangle(0, 0, 159, 3), highlightColor2);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(colourPuzzleHighlightPositions[puzzleCounter2].X, colourPuzzleHighlightPositions[puzzleCounter2].Y + 140), new Rectangle(0, 0, 159, 3), highlightColor2);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(colourPuzzleHighlightPositions[puzzleCounter2].X, colourPuzzleHighlightPositions[puzzleCounter2].Y + 3), new Rectangle(0, 0, 3, 137), highlightColor2);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(colourPuzzleHighlightPositions[puzzleCounter2].X + 156, colourPuzzleHighlightPositions[puzzleCounter2].Y + 3), new Rectangle(0, 0, 3, 137), highlightColor2);
                    break;
                case 10:
                    // A larger dimmed panel for choosing among three half-scale previews: the
                    // tile, marble and colour puzzles side by side.
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(128, 72), new Rectangle(0, 0, 1024, 576), black * 0.6f);
                    Text.drawText("Solve any one of these puzzles to unlock the door", Text.fontSmall, -999999, 102, white, black);
                    Text.drawText("{ls} Left Stick - Select Puzzle", Text.fontSmall, -999999, 165, white, black);
                    Text.drawText("{a} Start Puzzle   {b} Exit", Text.fontSmall, -999999, 203, white, black);

                    int yPos1 = 320;
                    //draw tile puzzle
                    Game1.spriteBatch.Draw(puzzle6, new Vector2(214, yPos1), new Rectangle(0, 0, 500, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    Game1.spriteBatch.Draw(puzzle6, new Vector2(214, yPos1), new Rectangle(0, 500, 500, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            int realIndex = (i * 4) + j;
                            // Every preview cell uses one fixed tile back, with faces in row-major
                            // order at a 55-pixel pitch.
                            Game1.spriteBatch.Draw(puzzle6, new Vector2(j * 55 + 245.5f, i * 55 + yPos1 + 32), new Rectangle(916, 903, 96, 96), white, 0f, new Vector2(32, 32), 0.5f, SpriteEffects.None, 0f);
                            Game1.spriteBatch.Draw(puzzle6, new Vector2(j * 55 + 229.5f, i * 55 + yPos1 + 16), new Rectangle((realIndex % 8) * 96 + 501, (realIndex / 8) * 96, 96, 96), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                        }
                    }
                    //draw number puzzle
                    yPos1++;
                    // yPos1 was raised by one just above, so this preview sits a pixel lower than
                    // the others; it is restored afterwards.
                    Game1.spriteBatch.Draw(puzzle3, new Vector2(528, yPos1), new Rectangle(0, 0, 450, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    for (int i = 0; i < 9; i++)
                        for (int j = 0; j < 9; j++)
                        {
                            // The marble preview shows solution grid 1, the target used when
                            // puzzleIndex is 4.
                            if (puzzle3And4SolutionGrid[1, j, i] != -1)
                            {
                                float x = i * 24.08f + 534;
                                float y = j * 27.775f + yPos1 + 4 + (i % 2 == 0 ? 0 : 13.8875f);
                                Game1.spriteBatch.Draw(puzzle3, new Vector2(x, y), new Rectangle(450, 0, 40, 40), puzzle3BallColours[puzzle3And4SolutionGrid[1, j, i]] * opacity, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                            }
                        }
                    yPos1--;
                    //draw colour puzzle
                    Game1.spriteBatch.Draw(puzzle0, new Vector2(818, yPos1), new Rectangle(0, 0, 500, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    Game1.spriteBatch.Draw(puzzle0, new Vector2(818, yPos1), new Rectangle(500, 0, 500, 500), white, 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                    // Seven target marbles at half the colour puzzle's spacing, centred by their
                    // origin.
                    for (int i = 0; i < 7; i++)
                        Game1.spriteBatch.Draw(puzzle0, new Vector2(i * 26.14285f + 865, yPos1 + 124.5f), new Rectangle(0, 502, 52, 52), puzzle0BallColours[i] * opacity, 0f, new Vector2(26, 26), 0.5f, SpriteEffects.None, 0f);

                    Color previewFrameColour = lightGreen * UsefulStuff.wave(250, (int)(Game1.globalAnimationLoopCounter % 500), 0.4f, 0.8f) * opacity;
                    // The frame steps 302 pixels per choice: 0 gives x 206, 1 gives 508, 2 gives
                    // 810, each a few pixels left of its preview at 214, 528 or 818; the frame is
                    // 266 by 266.
                    Vector2 previewFrameTopLeft = new Vector2(puzzleCounter2 * 302 + 206, 312);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, previewFrameTopLeft, new Rectangle(0, 0, 266, 3), previewFrameColour);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(previewFrameTopLeft.X, previewFrameTopLeft.Y + 263), new Rectangle(0, 0, 266, 3), previewFrameColour);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(previewFrameTopLeft.X, previewFrameTopLeft.Y + 3), new Rectangle(0, 0, 3, 260), previewFrameColour);
                    Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(previewFrameTopLeft.X + 263, previewFrameTopLeft.Y + 3), new Rectangle(0, 0, 3, 260), previewFrameColour);
                    break;
            }
        }
    }
}
