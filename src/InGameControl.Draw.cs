/*
 * Draws the 2D overlay for the title screen and for play, and only acts on the 2D draw pass. On
 * the title screen it draws a black backdrop and the puzzle while the title animation counter is
 * inside a fixed band. During play, when no cut sequence is playing, it draws either the
 * end-of-trial panel or a stack of layers in a fixed order: fades for scene changes, camera zooms
 * and scripted areas, command prompts, then the inventory, objectives, options, controls and pause
 * panels, puzzle or door-light sequences, messages and the quit fade. Each layer takes its opacity
 * from a frame counter kept elsewhere in the class. Because everything goes into Game1.spriteBatch
 * in sequence, later layers paint over earlier ones.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace BlackstonePartI
{
    public partial class InGameControl : DrawableGameComponent
    {
        /// <summary>
        /// Nothing is drawn outside the 2D pass. base.Draw is reached only on the in-game path when
        /// the end-of-trial panel is not showing.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (Game1.drawPass == Game1.DrawPasses._2DPass)
            {
                if (Game1.gameState == Game1.GameState.TitleScreen)
                {
                    // The title-screen puzzle shows only while animationLoopCounter2 is in the
                    // half-open range from 8000000000061 up to but not including 9000000000000.
                    // The black rectangle is drawn first so the puzzle sits on it.
                    if (TitleScreen.animationLoopCounter2 >= 8000000000061 && TitleScreen.animationLoopCounter2 < 9000000000000)
                    {
                        // Tinting the white texture black gives a solid black fill. It is drawn at
                        // the origin with no source rectangle.
                        Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.Black);
                        // drawPuzzle is also called further down during play, when puzzleCounter
                        // is positive and no subtitles are shown.
                        drawPuzzle();
                    }
                }
                else if (Game1.gameState == Game1.GameState.InGame && !CutSequences.cutSequencePlaying())
                {
                    // A positive endOfTrialCounter replaces every other in-game layer for the
                    // frame, including the base.Draw call at the end.
                    if (endOfTrialCounter > 0)
                    {
                        // One alpha from the 0 to 60 window of the counter scales the backdrop and
                        // every text and outline colour, so the whole panel fades as a unit.
                        float alpha = UsefulStuff.doubleTransition(0, 60, endOfTrialCounter, false);

                        Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.Black * alpha);

                        // Each text line is a separate drawText call with a hand-picked y.
                        // Inserting a line means shifting the y values of the lines below it.
                        Text.drawText("END OF TRIAL", Text.fontMedium, -999999, 104, Color.CornflowerBlue * alpha, Color.Black * alpha);
                        Text.drawText("You have reached the end of the trial of Blackstone Part I.", Text.fontSmall, -999999, 192, Color.White * alpha, Color.Black * alpha);
                        Text.drawText("To continue with Kate's adventure,", Text.fontSmall, -999999, 225, Color.White * alpha, Color.Black * alpha);
                        Text.drawText("you can purchase the game now by pressing {a}.", Text.fontSmall, -999999, 258, Color.White * alpha, Color.Black * alpha);
                        Text.drawText("The full version includes:", Text.fontSmall, -999999, 327, Color.CornflowerBlue * alpha, Color.Black * alpha);
                        Text.drawText("11 different areas to explore with many more items to find.", Text.fontSmall, -999999, 360, Color.White * alpha, Color.Black * alpha);
                        Text.drawText("14 cut sequences to watch as the story unfolds.", Text.fontSmall, -999999, 393, Color.White * alpha, Color.Black * alpha);
                        Text.drawText("Loads more puzzles to solve and characters to meet.", Text.fontSmall, -999999, 426, Color.White * alpha, Color.Black * alpha);
                        Text.drawText("Saving and resuming the game so progress is not lost.", Text.fontSmall, -999999, 459, Color.White * alpha, Color.Black * alpha);
                        Text.drawText("{g0}{a} Purchase     {b} Return to game", Text.fontSmall, -999999, 532, Color.White * alpha, Color.Black * alpha);
                    }
                    else
                    {
                        #region World fading with scene changes and camera zooms

                        // A scene change fades to black over the first 30 frames, then back
                        // in up to frame 60.
                        if (sceneChangeCounter > 0 && sceneChangeCounter <= 30)
                        {
                            // The boundary value 30 still takes this first branch. Zero or values
                            // above 60 skip both branches, which lets the camera-zoom fade below
                            // run instead.
                            UsefulStuff.fadeScreen(0, 30, sceneChangeCounter, true);
                        }
                        else if (sceneChangeCounter > 30 && sceneChangeCounter <= 60)
                        {
                            UsefulStuff.fadeScreen(30, 60, sceneChangeCounter, false);
                        }
                        else if (cameraZoomToCounter != -1 && sceneArea > -1 && sceneArea != 99)
                        {
                            // The zoom fade runs only when the current area's move is not flagged
                            // as a camera move for the current examined state. The tables are
                            // indexed by scene and area, which is why the outer test rules out -1
                            // and 99 before indexing.
                            if ((!examined && !sceneAreaTransitionCameraMoveBeforeExamination[saveGame.scene][sceneArea]) ||
                                (examined && !sceneAreaTransitionCameraMoveAfterExamination[saveGame.scene][sceneArea]))
                            {
                                // There are four bands: out over 0 to 30, in over 30 to 60, out
                                // over 60 to 90, and in over 90 to 120. A counter of exactly 60
                                // matches none of them (the second band needs less than 60 and the
                                // third more than 60), so no fade is drawn on that frame. A
                                // counter of 90 still falls in the third band.
                                if (cameraZoomToCounter > 0 && cameraZoomToCounter <= 30)
                                {
                                    UsefulStuff.fadeScreen(0, 30, cameraZoomToCounter, true);
                                }
                                else if (cameraZoomToCounter > 30 && cameraZoomToCounter < 60)
                                {
                                    UsefulStuff.fadeScreen(30, 60, cameraZoomToCounter, false);
                                }
                                else if (cameraZoomToCounter > 60 && cameraZoomToCounter <= 90)
                                {
                                    UsefulStuff.fadeScreen(60, 90, cameraZoomToCounter, true);
                                }
                                else if (cameraZoomToCounter > 90 && cameraZoomToCounter < 120)
                                {
                                    UsefulStuff.fadeScreen(90, 120, cameraZoomToCounter, false);
                                }
                            }
                        }

                        // These scripted fades follow Kate's animation counter in particular scene
                        // and area pairs. They are tested separately from the scene-change and
                        // zoom chain above, so two fades can be drawn in the same frame.
                        if (saveGame.scene == 2 && sceneArea == 5)
                        {
                            // Unlike the other scripted branches, this call has no range check
                            // around it. It is made every frame Kate is in scene 2, area 5.
                            UsefulStuff.fadeScreen(110, 170, kateHuman.animationLoopCounter, true);
                        }
                        else if (saveGame.scene == 4 && sceneArea == 9)
                        {
                            // The animation-counter tests come first. For example, at an animation
                            // counter of 250 the in-fade over 230 to 290 runs and the zoom branch
                            // is never reached. The zoom fade over 60 to 120 applies only while
                            // the animation counter is at most 170 or between 291 and 360. The
                            // final out-fade starts after 360.
                            if (kateHuman.animationLoopCounter > 170 && kateHuman.animationLoopCounter <= 230)
                            {
                                UsefulStuff.fadeScreen(170, 230, kateHuman.animationLoopCounter, true);
                            }
                            else if (kateHuman.animationLoopCounter > 230 && kateHuman.animationLoopCounter <= 290)
                            {
                                UsefulStuff.fadeScreen(230, 290, kateHuman.animationLoopCounter, false);
                            }
                            else if (cameraZoomToCounter > 60)
                            {
                                UsefulStuff.fadeScreen(60, 120, cameraZoomToCounter, false);
                            }
                            else if (kateHuman.animationLoopCounter > 360)
                            {
                                UsefulStuff.fadeScreen(360, 420, kateHuman.animationLoopCounter, true);
                            }
                        }
                        else if (saveGame.scene == 5 && sceneArea == 11 && saveGame.objectivesAvailable[12] &&
                            kateHuman.currentAnimation == kateAnimationReady && kateHuman.animationLoopCounter > 120)
                        {
                            // This out-fade over frames 120 to 180 starts only when objective 12
                            // is available and Kate is in her ready animation past frame 120.
                            UsefulStuff.fadeScreen(120, 180, kateHuman.animationLoopCounter, true);
                        }
                        else if (saveGame.scene == 8 && saveGame.inventory[12])
                        {
                            // In scene 8, once inventory item 12 is held, the screen is held black
                            // except in area 1 after the zoom has passed 30.
                            if (sceneArea != 1 || cameraZoomToCounter < 30)
                            {
                                // The full-screen black fill covers everything drawn earlier in
                                // this pass. The panels and text drawn later in the method still
                                // appear on top of it.
                                Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.Black);
                            }
                        }

                        // The console text is drawn only while the zoom counter is exactly 60, so
                        // any other zoom value hides it at once.
                        if (saveGame.scene == 8 && sceneArea == 3 && cameraZoomToCounter == 60)
                        {
                            // Math.Min keeps alpha at or below 1 whatever doubleTransition returns
                            // with the extra 4f argument.
                            float alpha = Math.Min(UsefulStuff.doubleTransition(0, 180, kateHuman.animationLoopCounter, false, 4f), 1);
                            // The scale is 1 plus the transition result scaled by 0.25f, over the
                            // same 0 to 180 window of Kate's animation counter as the alpha.
                            float scale = UsefulStuff.transition(0, 180, kateHuman.animationLoopCounter, false, false, 0.25f) + 1;

                            Color white = Color.White * alpha, black = Color.Black * alpha;

                            // The display depends on mountainRoom1PuzzlesSolved. Below 2 it shows
                            // the target number, 2 or 6 and 3 or 7 show colour hints, 4 or 5 show
                            // the binary pattern, and 8 shows the unlocked message. Any other
                            // value, such as 9, draws nothing.
                            if (saveGame.mountainRoom1PuzzlesSolved < 2)
                            {
                                Text.drawText(saveGame.numberPuzzleTarget.ToString(), 2, -999980, -999980, white, black, scale);
                            }
                            else if (saveGame.mountainRoom1PuzzlesSolved == 2 || saveGame.mountainRoom1PuzzlesSolved == 6)
                            {
                                // Within each multi-line message the y arguments differ by 60 from
                                // one line to the next, offset from the same base value.
                                Text.drawText("ALL THE", Text.fontMedium, -999980, -999980 - 40, white, black, scale);
                                Text.drawText("SAME COLOUR", Text.fontMedium, -999980, -999980 + 20, white, black, scale);
                            }
                            else if (saveGame.mountainRoom1PuzzlesSolved == 3 || saveGame.mountainRoom1PuzzlesSolved == 7)
                            {
                                Text.drawText("THREE OF", Text.fontMedium, -999980, -999980 - 100, white, black, scale);
                                Text.drawText("ONE COLOUR,", Text.fontMedium, -999980, -999980 - 40, white, black, scale);
                                Text.drawText("THEN THREE", Text.fontMedium, -999980, -999980 + 20, white, black, scale);
                                Text.drawText("OF ANOTHER", Text.fontMedium, -999980, -999980 + 80, white, black, scale);
                            }
                            else if (saveGame.mountainRoom1PuzzlesSolved == 4 || saveGame.mountainRoom1PuzzlesSolved == 5)
                            {
                                // The target is broken into powers of two from 32 down to 1. Each
                                // power that fits is subtracted, and the pattern tile for that bit
                                // is drawn. For example, a target of 37 draws tiles 5, 2 and 0 (32
                                // + 4 + 1). A target of 64 or more draws all six tiles, and a
                                // negative target draws none.
                                int remaining = saveGame.numberPuzzleTarget;

                                for (int i = 5; i >= 0; i--)
                                {
                                    // This computes 2 to the power i with a loop. Since i is at
                                    // most 5, power is at most 32.
                                    int power = 1; for (int k = 0; k < i; k++) power *= 2;
                                    if (remaining >= power)
                                    {
                                        remaining -= power;
                                        // Tile i is read from x = i * 129 in the strip, 128 pixels
                                        // square. Its origin of (64, 64) is the tile's centre, so
                                        // every tile scales around (663, 365) and the chosen tiles
                                        // overlay each other at one spot.
                                        Game1.spriteBatch.Draw(consolePatternsImage, new Vector2(663, 365), new Rectangle(i * 129, 0, 128, 128), white, 0, new Vector2(64, 64), scale, SpriteEffects.None, 0);
                                    }
                                }
                            }
                            else if (saveGame.mountainRoom1PuzzlesSolved == 8)
                            {
                                Text.drawText("THE DOOR", Text.fontMedium, -999980, -999980 - 40, white, black, scale);
                                Text.drawText("IS UNLOCKED", Text.fontMedium, -999980, -999980 + 20, white, black, scale);
                            }
                        }
                        #endregion

                        #region Display available commands

                        // The bottom prompt line is at y 618. Each extra line moves 43 pixels up,
                        // so the area action text sits above Use Item.
                        int displayButtonY = 618;

                        // Prompts show while Kate is in an area, and also for the first 29 frames
                        // after an area change. While sceneAreaChangeCounter is positive the
                        // previous area's text is shown, so the old prompt fades out rather than
                        // vanishing.
                        if (sceneArea >= 0 || (sceneAreaChangeCounter > 0 && sceneAreaChangeCounter < 30))
                        {
                            int displayedSceneArea = sceneAreaChangeCounter > 0 ? previousSceneArea : sceneArea;

                            // Area 99 always shows the Save Game prompt. Other areas show prompts
                            // only when their inventory-or-flag test entry is not int.MaxValue.
                            if (displayedSceneArea == 99 || sceneAreaInventoryOrFlagTests[saveGame.scene][displayedSceneArea] != int.MaxValue)
                            {
                                float alpha;
                                // Bounds are negated so the prompt fades out as the zoom or area
                                // counter rises toward 30.
                                if (cameraZoomToCounter > 0)
                                    alpha = UsefulStuff.transition(-30, 0, -cameraZoomToCounter, false);
                                else
                                    alpha = UsefulStuff.transition(-30, 0, -Math.Abs(sceneAreaChangeCounter), false);

                                // While the inventory opens, the prompt fades against it. Past 60
                                // the prompt is hidden. At exactly 60 neither test is true, so
                                // alpha is left as computed above.
                                if (inventoryCounter > 0 && inventoryCounter < 60)
                                {
                                    alpha = Math.Min(alpha, 1 - UsefulStuff.doubleTransition(0, 60, inventoryCounter, false));
                                }
                                if (inventoryCounter > 60)
                                {
                                    alpha = 0;
                                }

                                // The pause menu caps the prompt in the same way as the inventory
                                // does. The check on alpha first skips this work when the prompt
                                // is already hidden.
                                if (alpha > 0 && pauseMenu > 0)
                                {
                                    alpha = Math.Min(alpha, 1 - UsefulStuff.doubleTransition(0, 60, pauseMenu, false));
                                }

                                if (alpha > 0)
                                {
                                    Color tan = Input.buttonBColour * alpha, black = Color.Black * alpha,
                                        blue = Input.buttonAColour * alpha;

                                    // Areas below 99 draw two lines. The action text comes from
                                    // the after-examination table once the area is examined or the
                                    // zoom counter has reached 90.
                                    if (displayedSceneArea < 99)
                                    {
                                        Text.drawText("{b} Use Item", Text.fontSmall, 128, displayButtonY, tan, black);
                                        displayButtonY -= 43;
                                        Text.drawText((examined || cameraZoomToCounter >= 90) ? sceneAreaTextAfterExamination[saveGame.scene][displayedSceneArea] :
                                            sceneAreaTextBeforeExamination[saveGame.scene][displayedSceneArea], Text.fontSmall, 128, displayButtonY, blue, black);
                                    }
                                    else
                                    {
                                        Text.drawText("{a} Save Game", Text.fontSmall, 128, displayButtonY, blue, black);
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Inventory

                        // The inventory list is drawn while the inventory counter is between 1 and
                        // 59. Values of 1000000 and above mark the item-details view, where the
                        // list fades out and the details fade in.
                        if ((inventoryCounter > 0 && inventoryCounter < 60) || (inventoryCounter >= 1000000))
                        {
                            float alpha;
                            if (inventoryCounter < 1000000)
                            {
                                alpha = UsefulStuff.doubleTransition(0, 60, inventoryCounter, false);
                            }
                            else
                            {
                                // In the details view, alpha falls from 1 as the counter moves
                                // from 1000000 to 1000030. That same value is inverted further
                                // down to fade the details in.
                                alpha = 1 - UsefulStuff.doubleTransition(1000000, 1000030, inventoryCounter, false);
                            }

                            // The dim backdrop covers the 768 by 432 panel at (256, 144). In the
                            // details view it stays at full 0.6 darkness instead of following
                            // alpha.
                            Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(256, 144), new Rectangle(0, 0, 768, 432), Color.Black * (inventoryCounter >= 1000000 ? 1 : alpha) * 0.6f);

                            if (alpha > 0)
                            {
                                Color white = Color.White * alpha, black = Color.Black * alpha;

                                Text.drawText("Inventory", Text.fontMedium, -999999, 144, white, black);

                                #region Drawing items
                                for (int i = 0; i < totalInventoryItems; i++)
                                {
                                    // Slots are laid out eight per row at 87.25-pixel spacing from
                                    // (304, 224). For example, slot 10 is column 2, row 1, placed
                                    // at (478.5, 311.25).
                                    Vector2 slotPosition = new Vector2((i % 8) * 87.25f + (256 + 48), (i / 8) * 87.25f + (224));

                                    // Slot entries are item ids. Id 2 is the first 64-pixel column
                                    // of the strip, so ids below 2 would give a negative source x.
                                    Game1.spriteBatch.Draw(items, slotPosition, new Rectangle((inventoryItems[i] - 2) * 64, 0, 64, 64), white);

                                    // Item 8 shows a count when more than one fruit is held. The
                                    // text is aligned to the slot's right edge and bottom (x + 64,
                                    // y + 69) using its measured size. The strings table is
                                    // indexed from totalFruit - 1.
                                    if (inventoryItems[i] == 8 && totalFruit > 1)
                                    {
                                        string countText = amountOfFruitStrings[totalFruit - 1];
                                        Vector2 countSize = Text.fonts[Text.fontSmall].MeasureString(countText);
                                        Text.drawText(countText, Text.fontSmall, (int)(slotPosition.X + 64 - countSize.X), (int)(slotPosition.Y + 69 - countSize.Y), white, black);
                                    }

                                    if (selectedInventoryIndex == i)
                                    {
                                        // The select box is drawn 4 pixels up and left of the slot
                                        // so it frames the 64-pixel icon. The selected slot is
                                        // matched by slot index, not by item id.
                                        slotPosition.X -= 4; slotPosition.Y -= 4;
                                        Game1.spriteBatch.Draw(itemSelectBox, slotPosition, white);
                                    }
                                }
                                #endregion

                                // selectedInventoryItem is an item id and indexes itemNames
                                // directly, while selectedInventoryIndex is the slot position.
                                Text.drawText(itemNames[selectedInventoryItem], Text.fontSmall, -999999, 490, Color.Thistle * alpha, black);

                                // When the inventory is opened from the pause menu, the Use Item
                                // option is left out of the button hint.
                                if (pauseMenu == 0)
                                {
                                    Text.drawText("{g0}{a} Use Item    {b} Return    {x} Info", Text.fontSmall, -999999, 530, white, black);
                                }
                                else
                                {
                                    Text.drawText("{g0}{b} Return    {x} Info", Text.fontSmall, -999999, 530, white, black);
                                }
                            }
                            if (inventoryCounter >= 1000000)
                            {
                                // Inverting alpha makes the details view fade in exactly as the
                                // list fades out, so the two cross-fade over 30 frames.
                                alpha = 1 - alpha;

                                Color white = Color.White * alpha, black = Color.Black * alpha, thistle = Color.Thistle * alpha;

                                Text.drawText("Inventory Item Details", Text.fontMedium, -999999, 144, white, black);

                                // The icon uses the same id-minus-2 column lookup as the grid,
                                // drawn alone at (608, 224).
                                Game1.spriteBatch.Draw(items, new Vector2(560 + 48, 224), new Rectangle((selectedInventoryItem - 2) * 64, 0, 64, 64), white);

                                Text.drawText(itemNames[selectedInventoryItem], Text.fontMedium, -999999, 285, white, black);

                                // Description lines are drawn 35 pixels apart from y 350. The
                                // fruit count line goes directly below the last description line.
                                for (int i = 0; i < itemDescriptionsSplitIntoLines[selectedInventoryItem].Length; i++)
                                {
                                    Text.drawText(itemDescriptionsSplitIntoLines[selectedInventoryItem][i], Text.fontSmall, -999999, (i * 35) + 350, thistle, black);
                                }

                                if (selectedInventoryItem == 8 && totalFruit > 1)
                                {
                                    Text.drawText(youHaveXFruitStrings[totalFruit - 1], Text.fontSmall, -999999, (itemDescriptionsSplitIntoLines[selectedInventoryItem].Length * 35) + 350, thistle, black);
                                }

                                Text.drawText("{g0}{b} Return to Inventory", Text.fontSmall, -999999, 530, white, black);
                            }
                        }
                        #endregion

                        #region Objectives

                        if (objectiveCounter > 0)
                        {
                            // The objectives panel fades in over the first 60 frames of its
                            // counter, using the same dim backdrop as the other panels.
                            float alpha = UsefulStuff.doubleTransition(0, 60, objectiveCounter, false);

                            Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(256, 144), new Rectangle(0, 0, 768, 432), Color.Black * alpha * 0.6f);

                            Color white = Color.White * alpha, black = Color.Black * alpha, green = lightGreen * alpha, red = lightRed * alpha;

                            Text.drawText("Objectives", Text.fontMedium, -999999, 144, white, black);
                            Text.drawText(totalDiscoveredObjectivesText, Text.fontSmall, -999999, 210, white, black);
                            Text.drawText(totalCompletedObjectivesText, Text.fontSmall, -999999, 250, green, black);

                            // The block is anchored so it grows upward: y is 440 minus 20 per
                            // description line. For example, with 3 lines y is 380, the title goes
                            // at 320 and the lines at 380, 420 and 460.
                            int y = 440 - (objectiveDescriptionsSplitIntoLines[objectives[currentlyHighlightedObjective]].Length * 20);

                            // Objectives at an index of totalObjectivesIncomplete or higher are
                            // drawn in green, and lower indices in red.
                            Text.drawText(currentlyHighlightedObjectiveString, Text.fontMedium, -999999 - 15, y - 60, currentlyHighlightedObjective >= totalObjectivesIncomplete ? green : red, black);

                            for (int i = 0; i < objectiveDescriptionsSplitIntoLines[objectives[currentlyHighlightedObjective]].Length; i++)
                            {
                                Text.drawText(objectiveDescriptionsSplitIntoLines[objectives[currentlyHighlightedObjective]][i], Text.fontSmall, -999999 - 15, i * 40 + y, white, black);
                            }

                            Text.drawText("{g0}{ls} Select Objective to View    {b} Return", Text.fontSmall, -999999, 530, white, black);

                            // The scrollbar track is 161 pixels tall at x 1001, with caps drawn
                            // just above and below it from the two halves of
                            // scrollBarTopAndBottom.
                            Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(1001, 333), new Rectangle(0, 0, 16, 161), white * 0.5f);
                            Game1.spriteBatch.Draw(scrollBarTopAndBottom, new Vector2(1001, 317), new Rectangle(0, 0, 16, 16), white * 0.5f);
                            Game1.spriteBatch.Draw(scrollBarTopAndBottom, new Vector2(1001, 494), new Rectangle(0, 16, 16, 16), white * 0.5f);
                            // The thumb height is 157 divided by the total number of objectives,
                            // using integer division. For example, with 10 objectives the thumb is
                            // 15 pixels high, and index 3 places it at y 335 + 45 = 380.
                            Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(1003, ((161 - 4) / (totalObjectivesComplete + totalObjectivesIncomplete) * currentlyHighlightedObjective) + 335),
                                new Rectangle(0, 0, 12, (161 - 4) / (totalObjectivesComplete + totalObjectivesIncomplete)), black * 0.9f);
                        }
                        #endregion

                        #region Options

                        if (optionsMenuCounter > 0)
                        {
                            // The options panel fades with its own counter. Its four rows
                            // highlight in blue when optionsMenuOption matches their index, from 0
                            // to 3.
                            float alpha = UsefulStuff.doubleTransition(0, 60, optionsMenuCounter, false);

                            if (alpha > 0)
                            {
                                Color white = Color.White * alpha, black = Color.Black * alpha, blue = Color.CornflowerBlue * alpha;

                                Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(256, 144), new Rectangle(0, 0, 768, 432), Color.Black * alpha * 0.6f);

                                Text.drawText("Options", Text.fontMedium, -999999, 144, white, black);

                                // Each toggle label reads its current on or off value from
                                // saveGame every frame, so a change shows on the next draw.
                                Text.drawText(saveGame.gameMusicTurnedOn ? "Music: ON" : "Music: OFF", Text.fontSmall, -999999, 263, optionsMenuOption == 0 ? blue : white, black);
                                Text.drawText(saveGame.gameSoundEffectsTurnedOn ? "Sound Effects: ON" : "Sound Effects: OFF", Text.fontSmall, -999999, 303, optionsMenuOption == 1 ? blue : white, black);
                                Text.drawText(saveGame.subtitlesTurnedOn ? "Subtitles: ON" : "Subtitles: OFF", Text.fontSmall, -999999, 343, optionsMenuOption == 2 ? blue : white, black);
                                Text.drawText("Return to Pause Menu", Text.fontSmall, -999999, 383, optionsMenuOption == 3 ? blue : white, black);

                                Text.drawText("{g0}{ls}/{a} Select Option    {b} Return", Text.fontSmall, -999999, 530, white, black);
                            }
                        }
                        #endregion

                        #region Controls

                        if (controlsCounter > 0)
                        {
                            // The controls panel shows controlsImage at (446, 225), with labels
                            // placed around it by fixed offsets.
                            float alpha = UsefulStuff.doubleTransition(0, 60, controlsCounter, false);

                            if (alpha > 0)
                            {
                                Color white = Color.White * alpha, black = Color.Black * alpha;

                                Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(256, 144), new Rectangle(0, 0, 768, 432), Color.Black * alpha * 0.6f);

                                Text.drawText("Controls", Text.fontMedium, -999999, 144, white, black);

                                Game1.spriteBatch.Draw(controlsImage, new Vector2(446, 225), white);

                                // The left-stick label is three lines spaced 30 pixels apart. The
                                // other multi-line labels follow the same spacing.
                                Text.drawText("Left Stick/", Text.fontSmall, -999999 - 288, 425, Color.Silver * alpha, black);
                                Text.drawText("DPad", Text.fontSmall, -999999 - 288, 455, Color.Silver * alpha, black);
                                Text.drawText("Move Kate", Text.fontSmall, -999999 - 288, 485, Color.Silver * alpha, black);

                                // These two labels use absolute x values rather than offsets. They
                                // are coloured with the button colours from Input.
                                Text.drawText("A - Perform Action", Text.fontSmall, 1120 - 427, 496, Input.buttonAColour * alpha, black);
                                Text.drawText("B - Use Item", Text.fontSmall, 1231 - 428, 460, Input.buttonBColour * alpha, black);

                                Text.drawText("Right", Text.fontSmall, -999999 + 242, 179, white, black);
                                Text.drawText("Trigger -", Text.fontSmall, -999999 + 242, 209, white, black);
                                Text.drawText("Run", Text.fontSmall, -999999 + 242, 239, white, black);

                                Text.drawText("Y - Toggle", Text.fontSmall, -999999 + 298, 293, Input.buttonYColour * alpha, black);
                                Text.drawText("Subtitles", Text.fontSmall, -999999 + 298, 323, Input.buttonYColour * alpha, black);

                                Text.drawText("Start - Pause/", Text.fontSmall, -999999 - 6, 198, white, black);
                                Text.drawText("Options", Text.fontSmall, -999999 - 6, 228, white, black);

                                Text.drawText("{g0}{b} Return", Text.fontSmall, -999999, 530, white, black);
                            }
                        }
                        #endregion

                        #region Pause Menu
                        // The pause panel is drawn only while its counter is between 1 and 59.
                        if (pauseMenu > 0 && pauseMenu < 60)
                        {
                            float alpha = UsefulStuff.doubleTransition(0, 60, pauseMenu, false);

                            // The pause alpha is capped by each sub-panel that is fading in, so
                            // the pause panel fades out as that panel appears. The item-details
                            // view hides it completely.
                            if (inventoryCounter > 0 && inventoryCounter < 60 || inventoryCounter >= 1000000)
                            {
                                if (inventoryCounter < 1000000)
                                    alpha = Math.Min(alpha, 1 - UsefulStuff.doubleTransition(0, 60, inventoryCounter, false));
                                else
                                    alpha = 0;
                            }

                            if (objectiveCounter > 0) alpha = Math.Min(alpha, 1 - UsefulStuff.doubleTransition(0, 60, objectiveCounter, false));

                            if (optionsMenuCounter > 0) alpha = Math.Min(alpha, 1 - UsefulStuff.doubleTransition(0, 60, optionsMenuCounter, false));

                            if (controlsCounter > 0) alpha = Math.Min(alpha, 1 - UsefulStuff.doubleTransition(0, 60, controlsCounter, false));

                            if (alpha > 0)
                            {
                                Color white = Color.White * alpha, black = Color.Black * alpha, blue = Color.CornflowerBlue * alpha;

                                Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(256, 144), new Rectangle(0, 0, 768, 432), Color.Black * alpha * 0.6f);

                                Text.drawText("Game Paused", Text.fontMedium, -999999, 144, white, black);

                                // The red warning appears while controller 0 is not connected,
                                // above the menu rows.
                                if (!Input.controllerConnected(0))
                                {
                                    Text.drawText("Controller Disconnected", Text.fontSmall, -999999, 203, Color.Red * alpha, black);
                                }

                                // Rows are spaced 40 pixels apart. The row whose index matches
                                // pauseMenuOption, from 0 to 5, is blue.
                                Text.drawText("Return to Game", Text.fontSmall, -999999, 243, (pauseMenuOption == 0) ? blue : white, black);
                                Text.drawText(objectivesHeader, Text.fontSmall, -999999, 283, (pauseMenuOption == 1) ? blue : white, black);
                                Text.drawText(inventoryHeader, Text.fontSmall, -999999, 323, (pauseMenuOption == 2) ? blue : white, black);
                                Text.drawText("Options", Text.fontSmall, -999999, 363, (pauseMenuOption == 3) ? blue : white, black);
                                Text.drawText("Controls", Text.fontSmall, -999999, 403, (pauseMenuOption == 4) ? blue : white, black);
                                // When Storage.disableSaving is set, the last row reads Quit Game
                                // instead of Save and Quit Game.
                                Text.drawText((Storage.disableSaving ? "Quit Game " : "Save and Quit Game"), Text.fontSmall, -999999, 443, (pauseMenuOption == 5) ? blue : white, black);

                                Text.drawText("{g0}{ls}/{a} Select Option  {b} Return to Game", Text.fontSmall, -999999, 530, white, black);
                            }
                        }
                        #endregion

                        #region Puzzle/subtitle sequence draw

                        // The puzzle takes priority over the door lights. It is hidden while
                        // subtitles are shown.
                        if (puzzleCounter > 0 && !SubtitlesAndSpeech.subtitlesShown())
                        {
                            drawPuzzle();
                        }
                        else if (saveGame.scene == 4 && sceneArea == 10 && kateHuman.animationLoopCounter > 0 && cameraZoomToCounter == 60)
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                // Each of the four lights fades in and out 60 frames after the
                                // previous one. Each fade lasts 60 frames, starting at i
                                // * 60 + 30.
                                float alpha = UsefulStuff.doubleTransition(i * 60 + 30, i * 60 + 90, kateHuman.animationLoopCounter, true);

                                if (alpha > 0)
                                {
                                    // The light's colour comes from that lever's entry in the
                                    // solution: 0 is yellow, 1 is red, 2 is green, and any other
                                    // value is blue.
                                    Game1.spriteBatch.Draw(doorLightImage, doorLightImagePositions[i],
                                        saveGame.leverPuzzleSolution[i] == 0 ? Color.Yellow * alpha :
                                        saveGame.leverPuzzleSolution[i] == 1 ? Color.Red * alpha :
                                        saveGame.leverPuzzleSolution[i] == 2 ? Color.Green * alpha :
                                        Color.Blue * alpha);
                                }
                            }
                        }
                        #endregion

                        #region Messages

                        // The skip fade goes out over frames 1 to 20 and back in over 21 to 40.
                        // Frame 20 belongs to the out-fade.
                        if (skipSequence > 0 && skipSequence <= 20)
                        {
                            UsefulStuff.fadeScreen(0, 20, skipSequence, true);
                        }
                        else if (skipSequence > 20 && skipSequence <= 40)
                        {
                            UsefulStuff.fadeScreen(20, 40, skipSequence, false);
                        }

                        if (messageCounter > 1)
                        {
                            // Only messages[0] is drawn. This assumes the list is non-empty
                            // whenever messageCounter is above 1. Alpha uses a 240-frame window
                            // with the 4f argument and is capped at 1.
                            float alpha = Math.Min(UsefulStuff.doubleTransition(0, 60 * 4, messageCounter, false, 4f), 1);

                            Color white = messageColours[0] * alpha, black = Color.Black * alpha;

                            // The message is right-aligned to x 1152 using its measured width. Its
                            // y is alpha * 80 - 8, so it slides from -8 down to 72 as it fades in.
                            Text.drawText(messages[0], Text.fontSmall, 1152 - (int)(Text.fonts[Text.fontSmall].MeasureString(messages[0])).X, (int)(alpha * 80) - 8, white, black);
                        }

                        // The start-button hint appears during zoom frames 40 to 80, only when no
                        // message is queued, the last action was not a puzzle, and puzzleCounter
                        // is at most 1.
                        if (cameraZoomToCounter >= 40 && cameraZoomToCounter <= 80 && messages.Count == 0 && !lastActionWasPuzzle && puzzleCounter <= 1)
                        {
                            float alpha;

                            if (skipSequence > 0)
                            {
                                // When a skip begins, the hint fades out over 30 frames
                                // instead of following the zoom.
                                alpha = UsefulStuff.transition(30, 0, skipSequence, false);
                            }
                            else
                            {
                                // Without a skip, the hint's alpha follows the 40 to 80 window of
                                // the zoom counter.
                                alpha = UsefulStuff.doubleTransition(40, 80, cameraZoomToCounter, false);
                            }

                            if (alpha > 0)
                            {
                                Text.drawText("{g0}{start}", Text.fontSmall, 128, 72, Color.White * alpha);
                            }
                        }
                        #endregion

                        if (quitGameCounter > 0)
                        {
                            // The quit fade is drawn after every panel, so it darkens the whole
                            // overlay over 60 frames.
                            UsefulStuff.fadeScreen(0, 60, quitGameCounter, true);
                        }

                        // This call is reached only on the in-game path without the end-of-trial
                        // panel. The title screen and end-of-trial frames skip it.
                        base.Draw(gameTime);
                    }
                }
            }
        }
    }
}
