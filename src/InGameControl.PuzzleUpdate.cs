/*
 * Runs one frame of whichever puzzle is active, picked by puzzleIndex. First it handles the exit
 * dialog and the Back/B buttons, then one switch branch reads input, moves animation counters,
 * changes puzzle arrays or saveGame fields, and calls endPuzzle when the layout matches its goal.
 * The static counters puzzleCounter2, puzzleCounter3 and puzzleCounter4 are shared by every puzzle
 * and mean something different in each branch: usually a cursor, an animation frame and a target.
 * In most branches new input is taken only while puzzleCounter3 is 0, so a move finishes before
 * the next one starts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace BlackstonePartI
{
    public partial class InGameControl : DrawableGameComponent
    {
        ////////////////////////////////////////////
        // Update and interactive methods
        ////////////////////////////////////////////

        private static void updatePuzzle()
        {
            // This is checked before any input, so once the "Exit Puzzle" dialog raised below
            // reports response 1, the puzzle ends unsolved on the next frame and nothing else is
            // processed.
            if (Message.getResponse() == 1 && Message.getTitle() == "Exit Puzzle")
            {
                endPuzzle(false);
                return;
            }

            // Back or B never changes the puzzle itself. It either raises the exit dialog, which
            // the check above acts on later, or ends the puzzle at once.
            if (Input.stateBack() || Input.stateB())
            {
                // When the game state is TitleScreen, the dialog asks for confirmation without the
                // warning about starting again.
                if (Game1.gameState == Game1.GameState.TitleScreen)
                {
                    Message.setMessage("Exit Puzzle", "Are you sure you want to exit this puzzle?", "Yes", "No", 0, true, true);
                }
                else if (puzzleIndex == 7 || puzzleIndex == 8 || puzzleIndex == 9 || puzzleIndex == 10)
                {
                    // Puzzles 7 to 10 end at once without a dialog. Their moves are written
                    // straight into saveGame fields as they finish, or, for puzzle 10, there is no
                    // state.
                    endPuzzle(false);
                }
                else
                {
                    // The dialog title must stay "Exit Puzzle", because the check at the top of
                    // the method matches on it.
                    Message.setMessage("Exit Puzzle", "You will have to start this puzzle again if you exit now. Are you sure you want to exit?", "Yes", "No", 0, true, true);
                }
                // The early return keeps the Back/B frame from also being read as puzzle input.
                return;
            }//Pressing "Back"

            //Update puzzle
            switch (puzzleIndex)
            {
                // puzzle0BallPositions maps each slot to the piece id in it. puzzle0BallUpsidedown
                // and puzzle0BallRotations are indexed by piece id, so a piece's flip and spin
                // stay with it when it changes slot. puzzleCounter2 drives flips and
                // puzzleCounter3 drives slides. The two never run together, because each starts
                // only while the other is idle.
                case 0://(Mountain Peak)
                    // puzzleCounter2 is the frame counter for the flip animation. A value of 0 or
                    // 30 means the flip is idle, and any other value means a flip is in
                    // progress.
                    if (puzzleCounter2 != 0 && puzzleCounter2 != 30)
                    {
                        puzzleCounter2++;
                        // Each flip lasts 30 frames and swaps at its end: at 30, where the
                        // counter rests, or at 60, where it goes back to 0.
                        if (puzzleCounter2 == 30 || puzzleCounter2 == 60)
                        {
                            //Switch the positions of the pieces 2, 3 and 4.
                            for (int i = 2; i <= 4; i++)
                            {
                                // Each piece in slots 2 to 4 has its flag toggled, and then slots
                                // 2 and 4 swap while slot 3 stays. This reverses the three-slot
                                // run: slots holding a, b, c end up holding c, b, a, each flipped
                                // once more. Two flips bring back both the order and the flags.
                                puzzle0BallUpsidedown[puzzle0BallPositions[i]] = !puzzle0BallUpsidedown[puzzle0BallPositions[i]];
                            }
                            int temp = puzzle0BallPositions[2];
                            puzzle0BallPositions[2] = puzzle0BallPositions[4];
                            puzzle0BallPositions[4] = temp;
                        }
                    }
                    if (puzzleCounter2 == 60)//Reset it back to zero to allow more piece-flipping.
                    {
                        puzzleCounter2 = 0;
                    }

                    // A negative value is a slide started with left. It counts from -1 down to
                    // -26, and the array rotates only on the last frame, so the drawing code sees
                    // the old order for the whole animation.
                    if (puzzleCounter3 < 0)
                    {
                        puzzleCounter3--;
                        if (puzzleCounter3 == -26)
                        {
                            //Cycle the piece positions rightwards.
                            int temp = puzzle0BallPositions[0];
                            // Each slot takes the piece from the slot after it, and the first
                            // piece wraps to the end. For example, four slots holding p0, p1, p2,
                            // p3 become p1, p2, p3, p0.
                            for (int i = 0; i < puzzle0BallPositions.Length - 1; i++)
                            {
                                puzzle0BallPositions[i] = puzzle0BallPositions[i + 1];
                            }
                            puzzle0BallPositions[puzzle0BallPositions.Length - 1] = temp;
                        }
                    }
                    // A positive value is a slide started with right. It counts from 1 up to 26
                    // and is incremented before the test, so the value 1 set by the input is never
                    // tested.
                    if (puzzleCounter3 > 0)
                    {
                        puzzleCounter3++;
                        // For the right move, the array is rotated at frame 26, the same
                        // frame that ends the animation further down.
                        if (puzzleCounter3 == 26)
                        {
                            //Cycle the piece positions leftwards.
                            int temp = puzzle0BallPositions[puzzle0BallPositions.Length - 1];
                            // This is the reverse rotation: each slot takes the piece from the
                            // slot before it, and the last piece wraps to the front. For example,
                            // p0, p1, p2, p3 become p3, p0, p1, p2.
                            for (int i = puzzle0BallPositions.Length - 1; i > 0; i--)
                            {
                                puzzle0BallPositions[i] = puzzle0BallPositions[i - 1];
                            }
                            puzzle0BallPositions[0] = temp;
                        }
                    }

                    if (puzzleCounter3 != 0)
                    {
                        // The spin steps only when the absolute frame is a multiple of 3. The
                        // counter reaches absolute values 2 to 26, so this happens at 3, 6, … 24,
                        // which is 8 steps per slide on a 20-step cycle.
                        if (Math.Abs(puzzleCounter3) % 3 == 0)
                        {
                            for (int i = 0; i < puzzle0BallRotations.Length; i++)
                            {
                                // XOR with the upside-down flag makes flipped pieces spin the
                                // opposite way to upright ones during the same slide. Adding 19
                                // and taking the result mod 20 steps back by one while keeping the
                                // value in 0–19, so 0 becomes 19 instead of -1.
                                if ((puzzleCounter3 > 0) ^ puzzle0BallUpsidedown[puzzle0BallPositions[i]])
                                {
                                    puzzle0BallRotations[puzzle0BallPositions[i]] = (puzzle0BallRotations[puzzle0BallPositions[i]] + 1) % 20;
                                }
                                else
                                {
                                    puzzle0BallRotations[puzzle0BallPositions[i]] = (puzzle0BallRotations[puzzle0BallPositions[i]] + 19) % 20;
                                }
                            }
                        }
                        // The left animation counts down, so it also stops when its absolute value
                        // reaches 26, just after its rotation at -26.
                        if (Math.Abs(puzzleCounter3) == 26)
                        {
                            puzzleCounter3 = 0;
                        }
                    }

                    // All three inputs need both animations idle, and each one that fires makes
                    // the later guards fail. At most one action starts per frame, with left taking
                    // priority over right and right over A.
                    if (Input.movingLeft() && (puzzleCounter2 == 0 || puzzleCounter2 == 30) && puzzleCounter3 == 0)
                    {
                        puzzleCounter3 = -1;
							Audio.playSoundEffect(puzzle0SoundEffect2);
                    }
                    if (Input.movingRight() && (puzzleCounter2 == 0 || puzzleCounter2 == 30) && puzzleCounter3 == 0)
                    {
                        puzzleCounter3 = 1;
							Audio.playSoundEffect(puzzle0SoundEffect2);
                    }
                    if (Input.stateA() && (puzzleCounter2 == 0 || puzzleCounter2 == 30) && puzzleCounter3 == 0)
                    {
                        puzzleCounter2++;
							Audio.playSoundEffect(puzzle0SoundEffect1);
                    }
                    //Check if solved.
                    if ((puzzleCounter2 == 0 || puzzleCounter2 == 30) && puzzleCounter3 == 0)
                    {
                        // Only the order is tested: slot i must hold piece i. The upside-down
                        // flags and spin values are not part of the goal. The test is skipped on
                        // any frame where an animation has started or is still running.
                        bool solved = true;
                        for (int i = 0; i < puzzle0BallPositions.Length; i++)
                        {
                            if (puzzle0BallPositions[i] != i)
                            {
                                solved = false;
                                break;
                            }
                        }
                        if (solved)
                        {
							endPuzzle(true);
							return;
                        }
                    }
                    break;
                case 1://(Mountain Canyon Room 1)
                case 2://(Mountain Canyon Room 2)
                    {
                        // puzzleCounter2 is the selected tile: x is puzzleCounter2 %
                        // gridDimensions and y is puzzleCounter2 / gridDimensions. The tile grid
                        // is 4×4 for puzzle 1 and 6×6 for puzzle 2.
                        int gridDimensions = puzzleIndex == 1 ? 4 : 6;
                        // puzzleCounter3 is the turn animation. Its sign is the direction, and it
                        // grows in size by one each frame until it reaches 15.
                        if (puzzleCounter3 != 0)
                        {
                            puzzleCounter3 += Math.Sign(puzzleCounter3);
                            if (Math.Abs(puzzleCounter3) == 15)
                            {
                                // On frame 15 the selected tile's quarter-turn count goes up by 1
                                // for A, or by 3 for X, which is one turn back. Both are taken mod
                                // 4. For example, a tile at 0 turned with X becomes 3. The win
                                // test below runs only at this moment, after a turn completes.
                                puzzle1And2TileRotations[puzzleCounter2 % gridDimensions, puzzleCounter2 / gridDimensions] = (puzzle1And2TileRotations[puzzleCounter2 % gridDimensions, puzzleCounter2 / gridDimensions] + (puzzleCounter3 > 0 ? 1 : 3)) % 4;
                                puzzleCounter3 = 0;
                                bool solved = true;
                                for (int i = 0; i < gridDimensions; i++)
                                {
                                    for (int j = 0; j < gridDimensions; j++)
                                    {
                                        for (int k = 0; k < 4; k++)
                                        {
                                            // gridValue is the side of the tile's stored pattern
                                            // that now faces direction k after its rotation. For
                                            // example, with rotation 1 and k = 0, gridValue is 3,
                                            // so the pattern's side 3 now faces direction 0.
                                            int gridValue = (k + 4 - puzzle1And2TileRotations[i, j]) % 4;
                                            // For each tile and direction, the facing side must
                                            // equal the neighbour's side facing back. That is
                                            // direction k+2, written as k + 6 so it stays
                                            // non-negative after subtracting the neighbour's
                                            // rotation. k = 0 checks j-1, k = 1 checks i+1, k = 2
                                            // checks j+1 and k = 3 checks i-1. Border sides with
                                            // no neighbour are skipped, and the first mismatch
                                            // ends all three loops.
                                            if ((puzzleIndex == 1 && ((k == 0 && j > 0 && puzzle1Solution[i][j][gridValue] != puzzle1Solution[i][j - 1][(k + 6 - puzzle1And2TileRotations[i, j - 1]) % 4]) ||
                                                (k == 1 && i < gridDimensions - 1 && puzzle1Solution[i][j][gridValue] != puzzle1Solution[i + 1][j][(k + 6 - puzzle1And2TileRotations[i + 1, j]) % 4]) ||
                                                (k == 2 && j < gridDimensions - 1 && puzzle1Solution[i][j][gridValue] != puzzle1Solution[i][j + 1][(k + 6 - puzzle1And2TileRotations[i, j + 1]) % 4]) ||
                                                (k == 3 && i > 0 && puzzle1Solution[i][j][gridValue] != puzzle1Solution[i - 1][j][(k + 6 - puzzle1And2TileRotations[i - 1, j]) % 4]))) ||
                                                (puzzleIndex == 2 && ((k == 0 && j > 0 && puzzle2Solution[i][j][gridValue] != puzzle2Solution[i][j - 1][(k + 6 - puzzle1And2TileRotations[i, j - 1]) % 4]) ||
                                                (k == 1 && i < gridDimensions - 1 && puzzle2Solution[i][j][gridValue] != puzzle2Solution[i + 1][j][(k + 6 - puzzle1And2TileRotations[i + 1, j]) % 4]) ||
                                                (k == 2 && j < gridDimensions - 1 && puzzle2Solution[i][j][gridValue] != puzzle2Solution[i][j + 1][(k + 6 - puzzle1And2TileRotations[i, j + 1]) % 4]) ||
                                                (k == 3 && i > 0 && puzzle2Solution[i][j][gridValue] != puzzle2Solution[i - 1][j][(k + 6 - puzzle1And2TileRotations[i - 1, j]) % 4]))))
                                            {
                                                solved = false;
                                                break;
                                            }
                                        }
                                        if (!solved)
                                        {
                                            break;
                                        }
                                    }
                                    if (!solved)
                                    {
                                        break;
                                    }
                                }
                                if (solved)
                                {
									endPuzzle(true);
									return;
                                }
                            }
                        }

                        // The cursor can move only while no turn is animating. The else-if chain
                        // lets one action through per frame.
                        if (puzzleCounter3 == 0)
                        {
                            if (Input.movingLeft())
                            {
                                puzzleCounter2--;
                                // Left wraps within the row. On a 4-wide grid, index 4 (x 0, y 1)
                                // becomes 3, which is in row 0, so 4 is added to give 7, the end
                                // of row 1. The < 0 test is needed because -1 / 4 is 0 in C#, the
                                // same row as index 0.
                                if (puzzleCounter2 < 0 || puzzleCounter2 / gridDimensions != (puzzleCounter2 + 1) / gridDimensions)
                                {
                                    puzzleCounter2 += gridDimensions;
                                }
                            }
                            else if (Input.movingRight())
                            {
                                puzzleCounter2++;
                                // Right wraps the same way. On a 4-wide grid, index 3 becomes 4,
                                // which is in a new row, so 4 is subtracted to give 0.
                                if (puzzleCounter2 / gridDimensions != (puzzleCounter2 - 1) / gridDimensions)
                                {
                                    puzzleCounter2 -= gridDimensions;
                                }
                            }
                            else if (Input.movingUp())
                            {
                                puzzleCounter2 -= gridDimensions;
                                // Up wraps to the bottom row of the same column. On a 4×4 grid,
                                // index 1 becomes -3, and adding 16 gives 13.
                                if (puzzleCounter2 < 0)
                                {
                                    puzzleCounter2 += gridDimensions * gridDimensions;
                                }
                            }
                            else if (Input.movingDown())
                            {
                                puzzleCounter2 += gridDimensions;
                                // Down wraps to the top row. On a 4×4 grid, index 13 becomes 17,
                                // which is past 15, and subtracting 16 gives 1.
                                if (puzzleCounter2 > gridDimensions * gridDimensions - 1)
                                {
                                    puzzleCounter2 -= gridDimensions * gridDimensions;
                                }
                            }
                            else if (Input.stateA())
                            {
                                // A and X both start a turn with the same sound. Only the sign of
                                // puzzleCounter3 differs, and it sets the direction at frame 15.
                                puzzleCounter3 = 1;
						Audio.playSoundEffect(puzzle125And6SoundEffect);
                            }
                            else if (Input.stateX())
                            {
                                puzzleCounter3 = -1;
						Audio.playSoundEffect(puzzle125And6SoundEffect);
                            }
                        }
                    }
                    break;
                case 3://(Library 4x perspective)
                case 4://(Library 7x perspective)
                    {
                        // These two puzzles share one 9×9 grid, indexed [row, column], with the
                        // cursor in puzzleCounter2 as row × 9 + column. A turn animates for 15
                        // frames before the cells move.
                        if (puzzleCounter3 != 0)
                        {
                            puzzleCounter3 += Math.Sign(puzzleCounter3);
                            if (Math.Abs(puzzleCounter3) == 15)
                            {
                                int x = puzzleCounter2 % 9;
                                int y = puzzleCounter2 / 9;
                                // The ring of six cells around the cursor moves one place per
                                // pass. A runs 1 pass and X runs 5, and five forward moves on a
                                // six-cell ring equal one move back.
                                for (int i = 0; i < (puzzleCounter3 > 0 ? 1 : 5); i++)
                                {
                                    // The neighbours depend on the column's parity. In even
                                    // columns the side cells are rows y-1 and y, and in odd
                                    // columns they are rows y and y+1. For an even x, the loop
                                    // moves (y,x+1)→(y+1,x), (y-1,x+1)→(y,x+1), (y-1,x)→(y-1,x+1),
                                    // (y-1,x-1)→(y-1,x), (y,x-1)→(y-1,x-1), and the saved
                                    // (y+1,x)→(y,x-1). The centre cell never moves.
                                    int temp = puzzle3And4Grid[y + 1, x];
                                    puzzle3And4Grid[y + 1, x] = puzzle3And4Grid[y + (x % 2 == 0 ? 0 : 1), x + 1];
                                    puzzle3And4Grid[y + (x % 2 == 0 ? 0 : 1), x + 1] = puzzle3And4Grid[y - (x % 2 == 0 ? 1 : 0), x + 1];
                                    puzzle3And4Grid[y - (x % 2 == 0 ? 1 : 0), x + 1] = puzzle3And4Grid[y - 1, x];
                                    puzzle3And4Grid[y - 1, x] = puzzle3And4Grid[y - (x % 2 == 0 ? 1 : 0), x - 1];
                                    puzzle3And4Grid[y - (x % 2 == 0 ? 1 : 0), x - 1] = puzzle3And4Grid[y + (x % 2 == 0 ? 0 : 1), x - 1];
                                    puzzle3And4Grid[y + (x % 2 == 0 ? 0 : 1), x - 1] = temp;
                                }
                                puzzleCounter3 = 0;
                                // Solution layer 0 is puzzle 3 and layer 1 is puzzle 4. All 81
                                // cells must match the stored grid.
                                bool solved = true;
                                for (int i = 0; i < 9; i++)
                                {
                                    for (int j = 0; j < 9; j++)
                                    {
                                        if (puzzle3And4Grid[i, j] != puzzle3And4SolutionGrid[puzzleIndex - 3, i, j])
                                        {
                                            solved = false;
                                            break;
                                        }
                                    }
                                }
                                if (solved)
                                {
									endPuzzle(true);
									return;
                                }
                            }
                        }
                        if (puzzleCounter3 == 0)
                        {
                            // The cursor moves over an irregular set of cells, and each branch
                            // below maps an edge move to a hand-picked cell. A move that no branch
                            // matches leaves the cursor where it is.
                            int x = puzzleCounter2 % 9;
                            int y = puzzleCounter2 / 9;
                            if (Input.movingLeft() && x > 1)
                            {
                                // Left from row 2 at x 3 or 7 drops one row and one column. For
                                // example, 21 (y 2, x 3) + 8 = 29 (y 3, x 2).
                                if (y == 2 && x == 7 || y == 2 && x == 3)
                                {
                                    puzzleCounter2 += 8;
                                }
                                else if (y >= 3 && y <= 5 && x > 2 || y == 2 && x > 3 || y == 5 && x == 2)
                                {
                                    puzzleCounter2--;
                                }
                                else if (y == 3 && x == 2 || y == 6 && x == 4)
                                {
                                    // For example, 29 (y 3, x 2) - 10 = 19 (y 2, x 1), and 58 (y
                                    // 6, x 4) - 10 = 48 (y 5, x 3).
                                    puzzleCounter2 -= 10;
                                }
                            }
                            else if (Input.movingRight() && x < 7)
                            {
                                if (y == 2 && x == 1 || y == 2 && x == 5)
                                {
                                    // For example, 19 (y 2, x 1) + 10 = 29 (y 3, x 2), the mirror
                                    // of the left move from that cell.
                                    puzzleCounter2 += 10;
                                }
                                else if (y >= 3 && y <= 5 && x < 6 || y == 2 && x < 5 || y == 5 && x == 6)
                                {
                                    puzzleCounter2++;
                                }
                                else if (y == 3 && x == 6 || y == 6 && x == 4)
                                {
                                    puzzleCounter2 -= 8;
                                }
                            }
                            else if (Input.movingUp())
                            {
                                // Plain up (-9) is allowed in columns 2–6 down to each column's
                                // top row. The other branches step sideways onto the nearest
                                // reachable cell. For example, 29 (y 3, x 2) - 10 = 19 (y 2, x 1).
                                if (x == 2 && y > 3 || x == 3 && y > 2 || x == 4 && y > 1 || x == 5 && y > 2 || x == 6 && y > 3)
                                {
                                    puzzleCounter2 -= 9;
                                }
                                else if (x == 2 && y == 3)
                                {
                                    puzzleCounter2 -= 10;
                                }
                                else if (x == 6 && y == 3)
                                {
                                    puzzleCounter2 -= 8;
                                }
                                else if (x == 3 && y == 2 || x == 1 && y == 5)
                                {
                                    puzzleCounter2++;
                                }
                                else if (x == 5 && y == 2 || x == 7 && y == 5)
                                {
                                    puzzleCounter2--;
                                }
                            }
                            else if (Input.movingDown())
                            {
                                // Plain down (+9) is allowed to each column's bottom row, which is
                                // 5 for columns 2, 3, 5 and 6 and 7 for column 4. The other
                                // branches link the outer cells.
                                if (x == 2 && y < 5 || x == 3 && y < 5 || x == 4 && y < 7 || x == 5 && y < 5 || x == 6 && y < 5)
                                {
                                    puzzleCounter2 += 9;
                                }
                                else if (x == 2 && y == 5)
                                {
                                    puzzleCounter2--;
                                }
                                else if (x == 3 && y == 5 || x == 1 && y == 2)
                                {
                                    puzzleCounter2 += 10;
                                }
                                else if (x == 5 && y == 5 || x == 7 && y == 2)
                                {
                                    puzzleCounter2 += 8;
                                }
                                else if (x == 6 && y == 5)
                                {
                                    puzzleCounter2++;
                                }
                            }
                            // Unlike the other puzzles, A and X are separate ifs after the
                            // movement chain. A turn can start on the same frame the cursor moves,
                            // and it uses the new cursor. If both buttons are pressed, X is set
                            // last and wins.
                            if (Input.stateA())
                            {
                                puzzleCounter3 = 1;
						Audio.playSoundEffect(puzzle3And4SoundEffect);
                            }
                            if (Input.stateX())
                            {
                                puzzleCounter3 = -1;
						Audio.playSoundEffect(puzzle3And4SoundEffect);
                            }
                        }
                    }
                    break;
                case 6://(Library 6x2 and 4x2 puzzles)
                    {
                        // puzzleCounter2 picks one of 2 × gridSize lines. Values below gridSize
                        // select a fixed first index of puzzle6Grid, and the rest select a fixed
                        // second index. A shift plays for 20 frames before the cells move.
                        int gridSize = puzzleIndex == 5 ? 6 : 4;
                        if (puzzleCounter3 != 0)
                        {
                            puzzleCounter3 += Math.Sign(puzzleCounter3);
                            if (Math.Abs(puzzleCounter3) == 20)
                            {
                                if (puzzleCounter2 < gridSize)
                                {
                                    // For a first-index line, A moves every entry toward index 0
                                    // with entry 0 wrapping to the end, and X moves them the other
                                    // way.
                                    if (puzzleCounter3 > 0)
                                    {
                                        int temp = puzzle6Grid[puzzleCounter2, 0];
                                        for (int i = 0; i < gridSize - 1; i++)
                                        {
                                            puzzle6Grid[puzzleCounter2, i] = puzzle6Grid[puzzleCounter2, i + 1];
                                        }
                                        puzzle6Grid[puzzleCounter2, gridSize - 1] = temp;
                                    }
                                    else
                                    {
                                        int temp = puzzle6Grid[puzzleCounter2, gridSize - 1];
                                        for (int i = gridSize - 1; i > 0; i--)
                                        {
                                            puzzle6Grid[puzzleCounter2, i] = puzzle6Grid[puzzleCounter2, i - 1];
                                        }
                                        puzzle6Grid[puzzleCounter2, 0] = temp;
                                    }
                                }
                                else
                                {
                                    // puzzleCounter2 is reduced by gridSize only while the line is
                                    // shifted, and is added back afterwards. For these lines the
                                    // sign works the other way round: X moves entries toward index
                                    // 0 and A moves them away.
                                    puzzleCounter2 -= gridSize;
                                    if (puzzleCounter3 < 0)
                                    {
                                        int temp = puzzle6Grid[0, puzzleCounter2];
                                        for (int i = 0; i < gridSize - 1; i++)
                                        {
                                            puzzle6Grid[i, puzzleCounter2] = puzzle6Grid[i + 1, puzzleCounter2];
                                        }
                                        puzzle6Grid[gridSize - 1, puzzleCounter2] = temp;
                                    }
                                    else
                                    {
                                        int temp = puzzle6Grid[gridSize - 1, puzzleCounter2];
                                        for (int i = gridSize - 1; i > 0; i--)
                                        {
                                            puzzle6Grid[i, puzzleCounter2] = puzzle6Grid[i - 1, puzzleCounter2];
                                        }
                                        puzzle6Grid[0, puzzleCounter2] = temp;
                                    }
                                    puzzleCounter2 += gridSize;
                                }
                                puzzleCounter3 = 0;
                                bool solved = true;
                                for (int i = 0; i < gridSize; i++)
                                {
                                    for (int j = 0; j < gridSize; j++)
                                    {
                                        // In the solved layout, puzzle6Grid[j, i] holds i ×
                                        // gridSize + j. With gridSize 4, [1, 0] must hold 1 and
                                        // [0, 1] must hold 4.
                                        if (puzzle6Grid[j, i] != i * gridSize + j)
                                        {
                                            solved = false;
                                            break;
                                        }
                                    }
                                    if (!solved)
                                    {
                                        break;
                                    }
                                }
                                if (solved)
                                {
									endPuzzle(true);
									return;
                                }
                            }
                        }
                        if (puzzleCounter3 == 0)
                        {
                            if (Input.movingLeft() || Input.movingUp())
                            {
                                puzzleCounter2 = (puzzleCounter2 + gridSize * 2 - 1) % (gridSize * 2);
                            }
                            else if (Input.movingRight() || Input.movingDown())
                            {
                                puzzleCounter2 = (puzzleCounter2 + 1) % (gridSize * 2);
                            }
                            else if (Input.stateA())
                            {
                                puzzleCounter3 = 1;
						Audio.playSoundEffect(puzzle125And6SoundEffect);
                            }
                            else if (Input.stateX())
                            {
                                puzzleCounter3 = -1;
						Audio.playSoundEffect(puzzle125And6SoundEffect);
                            }
                        }
                    }
                    break;
                case 7://(Mountain Peak)
                    //puzzleCounter2 is the lever we're currently highlighting.
                    //puzzleCounter3 is the animation transition frame (upwards and downwards).
                    //puzzleCounter4 is the target direction of the current lever, if it's animating.
	
	                if (puzzleCounter3 == 0)
				{
		            // Left adds 3 mod 4, which is a step back with wrap: lever 0 goes to 3.
		            if (Input.movingLeft())
		            {
			            puzzleCounter2 = (puzzleCounter2 + 3) % 4;
		            }
		            else if (Input.movingRight())
		            {
			            puzzleCounter2 = (puzzleCounter2 + 1) % 4;
		            }
	            }
	            else
	            {
		            //Increment animation.
		            if (puzzleCounter3 == 15)
		            {
			            // At the midpoint, the target direction in puzzleCounter4 is written into
			            // saveGame.leverState. The second half of the animation then uses the new
			            // state's axis.
			            saveGame.leverState[puzzleCounter2] = (byte)puzzleCounter4;
		            }
		            // State 1 gives an X multiplier of -1 and state 3 gives +1. State 0 gives a Y
		            // multiplier of +1 and state 2 gives -1. For any state 0–3, exactly one axis
		            // is non-zero.
		            int rotationXMultiplier = saveGame.leverState[puzzleCounter2] == 1 ? -1 : saveGame.leverState[puzzleCounter2] == 3 ? 1 : 0;
		            int rotationYMultiplier = saveGame.leverState[puzzleCounter2] == 0 ? 1 : saveGame.leverState[puzzleCounter2] == 2 ? -1 : 0;
		            if (puzzleCounter3 > 0 && puzzleCounter3 < 15)
		            {
			            // Frames 1–14 run the transition from 15 toward 0 on the old state's axis.
			            // The fixed -0.26 on the third axis is applied on every frame.
			            float transition = UsefulStuff.transition(15, 0, puzzleCounter3, false, true, 0.26f);
			            GameModelManager.models[leverModels[puzzleCounter2]].rotate(transition * rotationXMultiplier, 0, transition * rotationYMultiplier - 0.26f);
		            }
		            else if (puzzleCounter3 >= 15 && puzzleCounter3 < 30)
		            {
			            // Frames 15–29 run the transition from 15 toward 30 on the new state's
			            // axis, which was set above on frame 15.
			            float transition = UsefulStuff.transition(15, 30, puzzleCounter3, false, true, 0.26f);
			            GameModelManager.models[leverModels[puzzleCounter2]].rotate(transition * rotationXMultiplier, 0, transition * rotationYMultiplier - 0.26f);
		            }
		            if (puzzleCounter3 > 0)
		            {
			            puzzleCounter3++;
		            }
		            // The animation stops one frame after 30, so the return animation
		            // finishes before the lever can be used again.
		            if (puzzleCounter3 == 31)
		            {
			            // Because the reset comes before the idle block below, the solved check
			            // and new input run on the same frame the animation ends.
			            puzzleCounter3 = 0;
		            }
	            }

	            if (puzzleCounter3 == 0)
	            {
		            //Check if solved.
		            bool solved = true;
		            // All four levers must equal saveGame.leverPuzzleSolution. This is checked
		            // before input, so a solved layout ends the puzzle before another move can
		            // start.
		            for (int i = 0; i < 4; i++)
		            {
			            if (saveGame.leverState[i] != saveGame.leverPuzzleSolution[i])
			            {
				            solved = false;
				            break;
			            }
		            }
		            if (solved)
		            {
			            //Puzzle solved!
			            endPuzzle(true);
			            return;
		            }

		            //Respond to the right thumbstick.
		            if (Input.stateRightThumbstickUp() && saveGame.leverState[puzzleCounter2] != 0)
		            {
			            // A move starts only if the stick points away from the lever's current
			            // state. Pushing toward the state it already has does nothing.
			            puzzleCounter3 = 1;
			            puzzleCounter4 = 0;
		            }
		            else if (Input.stateRightThumbstickRight() && saveGame.leverState[puzzleCounter2] != 1)
		            {
			            puzzleCounter3 = 1;
			            puzzleCounter4 = 1;
		            }
		            else if (Input.stateRightThumbstickDown() && saveGame.leverState[puzzleCounter2] != 2)
		            {
			            puzzleCounter3 = 1;
			            puzzleCounter4 = 2;
		            }
		            else if (Input.stateRightThumbstickLeft() && saveGame.leverState[puzzleCounter2] != 3)
		            {
			            puzzleCounter3 = 1;
			            puzzleCounter4 = 3;
		            }
					// puzzleCounter3 equals 1 here only when a move started this frame, so the
					// sound plays once per move.
					if (puzzleCounter3 == 1)
					{
						Audio.playSoundEffect(puzzle0SoundEffect1);
					}
	            }
	            // While the frame is below 15, including while idle, the target follows the stick.
	            // The player can redirect a lever during the first half of its move, and the
	            // direction is fixed at frame 15.
	            if (puzzleCounter3 < 15)
	            {
		            if (Input.stateRightThumbstickUp())
		            {
			            puzzleCounter4 = 0;
		            }
		            else if (Input.stateRightThumbstickRight())
		            {
			            puzzleCounter4 = 1;
		            }
		            else if (Input.stateRightThumbstickDown())
		            {
			            puzzleCounter4 = 2;
		            }
		            else if (Input.stateRightThumbstickLeft())
		            {
			            puzzleCounter4 = 3;
		            }
	            }
	            break;
                case 8://(Mountain Canyon Room 1)
                    //puzzleCounter2 is the lever we're currently highlighting.
                    //puzzleCounter3 is the animation transition frame.
                    if (puzzleCounter3 == 0)//If there's no animation coming up, we can select a ray.
                    {
                        if (Input.movingLeft())
                        {
                            // Adding 5 mod 6 is a step back with wrap. Cursor position c drives
                            // lever and bit 5 − c, so the cursor runs in the opposite order to the
                            // saved bits.
                            puzzleCounter2 = (puzzleCounter2 + 5) % 6;
                        }
                        else if (Input.movingRight())
                        {
                            puzzleCounter2 = (puzzleCounter2 + 1) % 6;
                        }
                    }
                    else//If there is an animation, we increment it.
                    {
                        // The counter's sign says which way the lever swings. It was chosen from
                        // the bit's current value, so true swings with the positive sign. The
                        // transition runs over frames 1–29 of 30, with amplitude 0.3 around a 0.15
                        // offset.
                        float transition = UsefulStuff.transition(0, 30, Math.Abs(puzzleCounter3), true, true, 0.15f * 2);
                        GameModelManager.models[leverModels[5 - puzzleCounter2]].rotate(puzzleCounter3 > 0 ? 0.15f - transition : transition - 0.15f, 0, 0);
                        puzzleCounter3 += Math.Sign(puzzleCounter3);
                        if (Math.Abs(puzzleCounter3) == 30)
                        {
                            // The bit flips only on frame 30, after the swing. The vertex indices
                            // and lever rotations are then refreshed from saveGame so the display
                            // matches the new bit.
                            saveGame.numberPuzzleState[5 - puzzleCounter2] = !saveGame.numberPuzzleState[5 - puzzleCounter2];
                            setMountainRoom1ConsoleVertexIndicesAndLeverRotations(false);
                            puzzleCounter3 = 0;
                        }
                    }

                    if (puzzleCounter3 == 0)//If there's no animation that's just been activated,
                    {
                        //Check if the puzzle's been cracked.

                        int currentNumber = 0;
                        // The six booleans are read as a binary number, where state[5 − i] is
                        // worth 2^i. state[5] is the lowest bit and state[0] is worth 32. For
                        // example, true at indices 0 and 5 only gives 32 + 1 = 33, and the range
                        // is 0–63.
                        for (int i = 0; i < 6; i++)
                        {
                            int multiplier = 0;
                            if (saveGame.numberPuzzleState[5 - i])
                            {
                                multiplier = 1;
                                for (int j = 0; j < i; j++)
                                {
                                    multiplier *= 2;
                                }
                            }
                            currentNumber += multiplier;
                        }
                        // The puzzle is solved when the number equals saveGame.numberPuzzleTarget.
                        // This is also checked on the first idle frame, so an already matching
                        // state ends the puzzle at once.
                        if (currentNumber == saveGame.numberPuzzleTarget)
                        {
                            endPuzzle(true);
                            return;
                        }

                        //If it hasn't been, allow the user to choose some rays.
                        if (Input.stateA())
                        {
                            // The sign passed to the animation encodes the bit's current value, so
                            // the swing can go both ways.
                            puzzleCounter3 = saveGame.numberPuzzleState[5 - puzzleCounter2] ? 1 : -1;
						Audio.playSoundEffect(puzzle0SoundEffect1);
                        }
                    }
                    break;
                case 9://(Mountain Canyon Room 2)
                    //puzzleCounter2 is the lever we're currently highlighting.
                    //puzzleCounter3 is the animation transition frame.
                    if (puzzleCounter3 == 0)//If there's no animation coming up, we can select a ray.
                    {
                        if (Input.movingLeft())
                        {
                            puzzleCounter2 = (puzzleCounter2 + 5) % 6;
                        }
                        else if (Input.movingRight())
                        {
                            puzzleCounter2 = (puzzleCounter2 + 1) % 6;
                        }
                    }
                    else//If there is an animation, we increment it.
                    {

                        float linearTransition = UsefulStuff.transition(0, 30, Math.Abs(puzzleCounter3), true, true, 1);
                        float transition = UsefulStuff.doubleTransition(0, 30, Math.Abs(puzzleCounter3), true, 0.35f);
                        // Before four mountain-room puzzles are solved, every dial except the
                        // selected one turns. From then on, only the selected dial's neighbours at
                        // puzzleCounter2 ± 1 turn, and the bounds test drops any that fall outside
                        // 0–5.
                        for (int i = saveGame.mountainRoom1PuzzlesSolved < 4 ? 0 : puzzleCounter2 - 1; i < (saveGame.mountainRoom1PuzzlesSolved < 4 ? 6 : puzzleCounter2 + 2); i++)
                        {
                            if (i >= 0 && i < 6 && i != puzzleCounter2)
                            {
                                if (saveGame.colourPuzzleState[i] == 0)
                                {
                                    // Each state starts at a quarter-turn angle (state 0 at 0, 1
                                    // at π/2, 2 at π, 3 at −π/2) and turns back by π/2 over 30
                                    // frames. The tilt moves 0.35 → 0 for state 0, 0 → 0.35 for 1,
                                    // −0.35 → 0 for 2 and 0 → −0.35 for 3. Each end pose equals
                                    // the start pose of state − 1, so there is no jump when the
                                    // state changes.
                                    GameModelManager.models[dialModels[i]].rotate(0, (float)Math.PI / -2 * linearTransition, 0.35f - 0.35f * linearTransition);
                                }
                                else if (saveGame.colourPuzzleState[i] == 1)
                                {
                                    GameModelManager.models[dialModels[i]].rotate(0, (float)Math.PI / -2 * linearTransition + (float)Math.PI / 2, 0.35f * linearTransition);
                                }
                                else if (saveGame.colourPuzzleState[i] == 2)
                                {
                                    GameModelManager.models[dialModels[i]].rotate(0, (float)Math.PI / -2 * linearTransition + (float)Math.PI, -0.35f + 0.35f * linearTransition);
                                }
                                else
                                {
                                    GameModelManager.models[dialModels[i]].rotate(0, (float)Math.PI / -2 * linearTransition - (float)Math.PI / 2, -0.35f * linearTransition);
                                }
                            }
                        }
                        // puzzleCounter3 only counts upward here, from 1 to 30, because A always
                        // sets it to 1.
                        puzzleCounter3++;
                        if (Math.Abs(puzzleCounter3) == 30)
                        {
                            for (int i = saveGame.mountainRoom1PuzzlesSolved < 4 ? 0 : puzzleCounter2 - 1; i < (saveGame.mountainRoom1PuzzlesSolved < 4 ? 6 : puzzleCounter2 + 2); i++)
                            {
                                if (i >= 0 && i < 6 && i != puzzleCounter2)
                                {
                                    // Adding 3 mod 4 steps each turned dial's state back by one (0
                                    // becomes 3), matching the quarter turn just animated. The
                                    // selected dial keeps its state.
                                    saveGame.colourPuzzleState[i] = (byte)((saveGame.colourPuzzleState[i] + 3) % 4);
                                }
                            }
                            setMountainRoom1ConsoleVertexIndicesAndLeverRotations(false);
                            puzzleCounter3 = 0;
                        }
                    }

                    // A win needs saveGame.numberPuzzleTarget to be 254. With 2 or 6 puzzles
                    // solved, all six dials must match. With 3 or 7 solved, dials 0–2 must match
                    // each other, dials 3–5 must match each other, and the two groups must differ.
                    // Any other solved count never wins here.
                    if (puzzleCounter3 == 0)//If there's no animation that's just been activated,
                    {
                        //Check if the puzzle's been cracked.

                        if (saveGame.numberPuzzleTarget == 254 &&
                            (((saveGame.mountainRoom1PuzzlesSolved == 2 || saveGame.mountainRoom1PuzzlesSolved == 6) &&
                            saveGame.colourPuzzleState[0] == saveGame.colourPuzzleState[1] && saveGame.colourPuzzleState[1] == saveGame.colourPuzzleState[2] && saveGame.colourPuzzleState[2] == saveGame.colourPuzzleState[3] &&
                            saveGame.colourPuzzleState[3] == saveGame.colourPuzzleState[4] && saveGame.colourPuzzleState[4] == saveGame.colourPuzzleState[5]) ||
                            ((saveGame.mountainRoom1PuzzlesSolved == 3 || saveGame.mountainRoom1PuzzlesSolved == 7) &&
                            saveGame.colourPuzzleState[0] == saveGame.colourPuzzleState[1] && saveGame.colourPuzzleState[1] == saveGame.colourPuzzleState[2] && saveGame.colourPuzzleState[2] != saveGame.colourPuzzleState[3] &&
                            saveGame.colourPuzzleState[3] == saveGame.colourPuzzleState[4] && saveGame.colourPuzzleState[4] == saveGame.colourPuzzleState[5])))//If it has been,
                        {
                            endPuzzle(true);
                            return;
                        }
                        //If it hasn't been, allow the user to rotate the display.
                        if (Input.stateA())
                        {
                            // A always starts a turn. There is no second direction, so the sign of
                            // puzzleCounter3 stays positive.
                            puzzleCounter3 = 1;
						Audio.playSoundEffect(puzzle0SoundEffect1);
                        }
                    }
                    break;
                case 10://(Mountain Peak)
                    // Three choices wrap with +2 mod 3 going left and +1 mod 3 going right. There
                    // is no animation, so input is read every frame.
                    if (Input.movingLeft())
                    {
                        puzzleCounter2 = (puzzleCounter2 + 2) % 3;
                    }
                    else if (Input.movingRight())
                    {
                        puzzleCounter2 = (puzzleCounter2 + 1) % 3;
                    }
                    else if (Input.stateA())
                    {
                        // Pressing A ends the puzzle as solved whichever choice is highlighted.
                        // The break that follows skips the rest of the method.
                        endPuzzle(true);
                    }
                    break;
            }
        }
    }
}
