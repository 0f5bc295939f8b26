/*
 * Draws the 2D overlay for whichever numbered cut sequence is playing: spinning stoneLightImage
 * effects, stone screenshots, screen fades, scrolling credits, "To Be Continued..." text, skip and
 * subtitle prompts, and subtitles. The Draw override picks a branch by cutSequence. Inside that
 * branch it compares animationLoopCounter against fixed counter windows to decide what to draw and
 * which UsefulStuff helper to call. State comes from Game1 (gameState, drawPass, spriteBatch,
 * whiteScreen) and from fields of this partial class that are set outside this method. Draw order
 * matters: the sequence's images come first, then its fade call, then prompts, then subtitles, and
 * the cutSequenceFade overlay comes last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace BlackstonePartI
{
    public partial class CutSequences : DrawableGameComponent
    {
        /// <summary>
        /// Builds one frame of the active cut sequence in a fixed order: an optional black
        /// backdrop, per-sequence images, at most one fade call from the sequence's chain, a
        /// prompt, subtitles and the outer cutSequenceFade. All drawing goes through
        /// Game1.spriteBatch without calling Begin or End here, so the batch must already be open
        /// when this runs in the 2D pass; SpriteBatch.Draw throws otherwise.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Returns without drawing on the main menu, while content is loading, on any draw pass
            // other than _2DPass, or when cutSequencePlaying() is false. Every draw below
            // therefore happens only in the 2D pass of a playing sequence.
            if (Game1.gameState == Game1.GameState.MainMenu || Game1.gameState == Game1.GameState.LoadingContent || Game1.drawPass != Game1.DrawPasses._2DPass || !cutSequencePlaying())
            {
                return;
            }

            // For sequences started from the main menu, whiteScreen tinted black is drawn at the
            // origin before anything else, up to and including the counter stored in
            // deactivateParticlesFrame for this sequence. For example, an entry of 500 draws it
            // for counters 0 to 500 and stops at 501. The array needs an entry for every sequence
            // number that can play.
            if (cutSequencePlayedFromMainMenu && animationLoopCounter <= deactivateParticlesFrame[cutSequence])
            {
                Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.Black);
            }

            // In sequence 0 the light-image branches come before the fade chain, so the fade call
            // is issued after the image in the same frame. The four light windows do not overlap,
            // so at most one light draw happens per frame.
            if (cutSequence == 0)
            {
                if (animationLoopCounter >= 3210 && animationLoopCounter < 3600)
                {
                    // Rotates stoneLightImage about texture point (500,500), with rotation rising
                    // by 1/12 radian per counter step: 1 radian at 3222 and 5 at 3270. X is 727
                    // plus the transition result over 3210–3240, and y stays at 475. Scale comes
                    // from a separate transition over 3205–3280, which starts five steps before
                    // this branch is entered.
                    Game1.spriteBatch.Draw(stoneLightImage, new Vector2(UsefulStuff.transition(3210, 3240, animationLoopCounter, false, true, -108) + 727, 475), null, Color.White, (animationLoopCounter - 3210) / 12f, new Vector2(500, 500), UsefulStuff.transition(3205, 3280, animationLoopCounter, true, false, 110), SpriteEffects.None, 0);
                }
                else if (animationLoopCounter >= 5725 && animationLoopCounter < 5775)
                {
                    // A 50-step window, 5725–5774, with the same 1/12 rotation rate at the fixed
                    // point (806,365). Scale comes from doubleTransition over the whole window.
                    Game1.spriteBatch.Draw(stoneLightImage, new Vector2(806, 365), null, Color.White, (animationLoopCounter - 5725) / 12f, new Vector2(500, 500), UsefulStuff.doubleTransition(5725, 5775, animationLoopCounter, true, 8), SpriteEffects.None, 0);
                }
                else if (animationLoopCounter >= 5847 && animationLoopCounter <= 5853)
                {
                    // Both bounds are inclusive, giving seven draws (5847 to 5853) at (640,360)
                    // with a fixed scale of 110. Dividing by 3 instead of 12 spins four times
                    // faster, reaching 2 radians at 5853.
                    Game1.spriteBatch.Draw(stoneLightImage, new Vector2(640, 360), null, Color.White, (animationLoopCounter - 5847) / 3f, new Vector2(500, 500), 110, SpriteEffects.None, 0);
                }
                else if (animationLoopCounter >= 7660 && animationLoopCounter <= 8000)
                {
                    // The inclusive upper bound makes this run from 7660 to 8000, 341 draws. The
                    // scale transition spans 7665–7780, so the first five draws pass a counter
                    // before its start, and every draw after 7780 passes one beyond its end.
                    Game1.spriteBatch.Draw(stoneLightImage, new Vector2(760, 1000), null, Color.White, (animationLoopCounter - 7660) / 12f, new Vector2(500, 500), UsefulStuff.transition(7665, 7780, animationLoopCounter, true, false, 165), SpriteEffects.None, 0);
                }

                // The fade chain is an else-if, so at most one fadeScreen call happens per frame,
                // and gaps such as 300–799 make no call at all. This first branch covers 0–299
                // while its window starts at 100, so for counters 0–99 fadeScreen receives a
                // counter below the window start.
                if (animationLoopCounter < 300)
                {
                    UsefulStuff.fadeScreen(100, 300, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 800 && animationLoopCounter < 900)
                {
                    // Fades come in pairs whose windows meet: 800–900 with true, then 900–1000
                    // with false. The boolean flips at the shared boundary, and the later pairs
                    // follow the same pattern.
                    UsefulStuff.fadeScreen(800, 900, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 900 && animationLoopCounter < 1000)
                {
                    UsefulStuff.fadeScreen(900, 1000, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3500 && animationLoopCounter < 3600)
                {
                    UsefulStuff.fadeScreen(3500, 3600, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 3600 && animationLoopCounter < 3800)
                {
                    // The branch is entered at 3600 but the window starts at 3700, so for
                    // 3600–3699 the counter lies before the window, as in the opening branch.
                    UsefulStuff.fadeScreen(3700, 3800, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 7900 && animationLoopCounter < 8000)
                {
                    UsefulStuff.fadeScreen(7900, 8000, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 8000 && animationLoopCounter < 8150)
                {
                    // Same shape as the 3600 branch: entered at 8000, with the window starting at
                    // 8050.
                    UsefulStuff.fadeScreen(8050, 8150, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 8500 && animationLoopCounter < 8600)
                {
                    UsefulStuff.fadeScreen(8500, 8600, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 8600 && animationLoopCounter < 8700)
                {
                    UsefulStuff.fadeScreen(8600, 8700, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 9100 && animationLoopCounter < 9200)
                {
                    UsefulStuff.fadeScreen(9100, 9200, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 9200 && animationLoopCounter < 9300)
                {
                    UsefulStuff.fadeScreen(9200, 9300, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 10200 && animationLoopCounter < 10300)
                {
                    UsefulStuff.fadeScreen(10200, 10300, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 10300 && animationLoopCounter < 10400)
                {
                    UsefulStuff.fadeScreen(10300, 10400, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 10900)
                {
                    // The last branch has no upper bound, so every counter from 10900 on calls
                    // fadeScreen(10900, 11000, ...), including counters past 11000. This continues
                    // until the checks at the top of Draw stop the method.
                    UsefulStuff.fadeScreen(10900, 11000, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 1)
            {
                // Sequence 1 shows screenshot 11 from 4100 to 4799, split at 4450. The first half
                // passes (4100, 4450) and the second passes (4800, 4450), with start and end in
                // reverse order, so both halves meet at 4450.
                if (animationLoopCounter >= 4100 && animationLoopCounter < 4450)
                {
                    drawStoneScreenshot(11, UsefulStuff.transition(4100, 4450, animationLoopCounter, false, false));
                }
                else if (animationLoopCounter >= 4450 && animationLoopCounter < 4800)
                {
                    drawStoneScreenshot(11, UsefulStuff.transition(4800, 4450, animationLoopCounter, false, false));
                }

                // Sequence 1 opens with true over 0–59 and then false over 60–219, the opposite of
                // sequence 0, whose first call passes false.
                if (animationLoopCounter < 60)
                {
                    UsefulStuff.fadeScreen(0, 60, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 60 && animationLoopCounter < 220)
                {
                    UsefulStuff.fadeScreen(60, 220, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 1900 && animationLoopCounter < 2100)
                {
                    // The window ends at 2080 but the branch runs to 2099, so 2080–2099 pass a
                    // counter past the window end. The next branch starts at 2100 with a window
                    // from 2120, so 2100–2119 pass a counter before its start.
                    UsefulStuff.fadeScreen(1900, 2080, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 2100 && animationLoopCounter < 2300)
                {
                    UsefulStuff.fadeScreen(2120, 2300, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3250 && animationLoopCounter < 3400)
                {
                    UsefulStuff.fadeScreen(3250, 3400, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 3400 && animationLoopCounter < 3550)
                {
                    UsefulStuff.fadeScreen(3400, 3550, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3650 && animationLoopCounter < 3750)
                {
                    UsefulStuff.fadeScreen(3650, 3750, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 3750 && animationLoopCounter < 3850)
                {
                    UsefulStuff.fadeScreen(3750, 3850, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3900 && animationLoopCounter < 4000)
                {
                    UsefulStuff.fadeScreen(3900, 4000, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 4000 && animationLoopCounter < 4100)
                {
                    UsefulStuff.fadeScreen(4000, 4100, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 4700 && animationLoopCounter < 4800)
                {
                    UsefulStuff.fadeScreen(4700, 4800, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 4800 && animationLoopCounter < 4900)
                {
                    UsefulStuff.fadeScreen(4800, 4900, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 5050)
                {
                    // Open-ended: every counter from 5050 on makes this call.
                    UsefulStuff.fadeScreen(5050, 5150, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 2)
            {
                // Sequence 2 has only fades: 100-step pairs meeting at 700, 1080 and 1480, with no
                // call in the gaps such as 100–599.
                if (animationLoopCounter < 100)
                {
                    UsefulStuff.fadeScreen(0, 100, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 600 && animationLoopCounter < 700)
                {
                    UsefulStuff.fadeScreen(600, 700, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 700 && animationLoopCounter < 800)
                {
                    UsefulStuff.fadeScreen(700, 800, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 980 && animationLoopCounter < 1080)
                {
                    UsefulStuff.fadeScreen(980, 1080, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 1080 && animationLoopCounter < 1180)
                {
                    UsefulStuff.fadeScreen(1080, 1180, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 1380 && animationLoopCounter < 1480)
                {
                    UsefulStuff.fadeScreen(1380, 1480, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 1480 && animationLoopCounter < 1580)
                {
                    UsefulStuff.fadeScreen(1480, 1580, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 1800)
                {
                    // Open-ended from 1800, as in the other sequences' final branches.
                    UsefulStuff.fadeScreen(1800, 1900, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 3)
            {
                // Sequence 3 shows screenshots 8, 9 and 10 in turn. This branch runs from 100 to
                // 449, but its transition window is 100–250, so from 250 on the counter is past
                // the window end.
                if (animationLoopCounter >= 100 && animationLoopCounter < 450)
                {
                    drawStoneScreenshot(8, UsefulStuff.transition(100, 250, animationLoopCounter, false, false));
                }
                else if (animationLoopCounter >= 450 && animationLoopCounter < 600)
                {
                    // Both screenshots are drawn each frame from 450 to 599. Screenshot 8 gets the
                    // endpoints reversed (600, 450) and screenshot 9 gets them in order (450, 600)
                    // over the same 150 steps. Screenshot 9 is drawn second, so it is issued after
                    // 8 in the batch.
                    drawStoneScreenshot(8, UsefulStuff.transition(600, 450, animationLoopCounter, false, false));
                    drawStoneScreenshot(9, UsefulStuff.transition(450, 600, animationLoopCounter, false, false));
                }
                else if (animationLoopCounter >= 600 && animationLoopCounter < 950)
                {
                    // The branch spans 600–949 while both transitions use the 800–950 span
                    // (reversed for 9, in order for 10). For counters 600–799 both calls therefore
                    // pass a counter outside that span.
                    drawStoneScreenshot(9, UsefulStuff.transition(950, 800, animationLoopCounter, false, false));
                    drawStoneScreenshot(10, UsefulStuff.transition(800, 950, animationLoopCounter, false, false));
                }
                else if (animationLoopCounter >= 950 && animationLoopCounter < 1300)
                {
                    // Screenshot 10 alone from 950 to 1299, with reversed endpoints 1300 and 1150.
                    drawStoneScreenshot(10, UsefulStuff.transition(1300, 1150, animationLoopCounter, false, false));
                }

                // Same opening shape as sequence 0: counters 0–99 fall before the 100–300 window.
                if (animationLoopCounter < 300)
                {
                    UsefulStuff.fadeScreen(100, 300, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 1250 && animationLoopCounter < 1350)
                {
                    UsefulStuff.fadeScreen(1250, 1350, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 1350 && animationLoopCounter < 1450)
                {
                    UsefulStuff.fadeScreen(1350, 1450, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3500 && animationLoopCounter < 3600)
                {
                    UsefulStuff.fadeScreen(3500, 3600, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 3600 && animationLoopCounter < 3700)
                {
                    UsefulStuff.fadeScreen(3600, 3700, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 4200 && animationLoopCounter < 4300)
                {
                    UsefulStuff.fadeScreen(4200, 4300, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 4300 && animationLoopCounter < 4400)
                {
                    UsefulStuff.fadeScreen(4300, 4400, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 5000)
                {
                    // The final window is only 45 steps, 5000–5045, and is open-ended like the
                    // others.
                    UsefulStuff.fadeScreen(5000, 5045, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 4)
            {
                // The first window starts at 30, so counters 0–29 pass a value below its start.
                if (animationLoopCounter < 200)
                {
                    UsefulStuff.fadeScreen(30, 200, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 400 && animationLoopCounter < 500)
                {
                    UsefulStuff.fadeScreen(400, 500, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 500 && animationLoopCounter < 600)
                {
                    UsefulStuff.fadeScreen(500, 600, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 950 && animationLoopCounter < 1150)
                {
                    // A 200-step window with true. The next branch is entered at 1150 but its
                    // window starts at 1200, so 1150–1199 fall before it.
                    UsefulStuff.fadeScreen(950, 1150, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 1150 && animationLoopCounter < 1300)
                {
                    UsefulStuff.fadeScreen(1200, 1300, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 2050)
                {
                    UsefulStuff.fadeScreen(2050, 2150, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 5)
            {
                // This branch runs to 199 while its window 0–100 ends at 100, so counters 100–199
                // pass a value past the window end.
                if (animationLoopCounter < 200)
                {
                    UsefulStuff.fadeScreen(0, 100, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 200 && animationLoopCounter < 300)
                {
                    UsefulStuff.fadeScreen(200, 300, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 600 && animationLoopCounter < 700)
                {
                    UsefulStuff.fadeScreen(600, 700, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 700 && animationLoopCounter < 800)
                {
                    UsefulStuff.fadeScreen(700, 800, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 900)
                {
                    UsefulStuff.fadeScreen(900, 1000, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 6)
            {
                // Sequence 6 uses 60-step pairs meeting at 1700, 2000 and 2700, with a 100-step
                // open-ended fade from 3150.
                if (animationLoopCounter < 100)
                {
                    UsefulStuff.fadeScreen(0, 100, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 1640 && animationLoopCounter < 1700)
                {
                    UsefulStuff.fadeScreen(1640, 1700, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 1700 && animationLoopCounter < 1760)
                {
                    UsefulStuff.fadeScreen(1700, 1760, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 1940 && animationLoopCounter < 2000)
                {
                    UsefulStuff.fadeScreen(1940, 2000, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 2000 && animationLoopCounter < 2060)
                {
                    UsefulStuff.fadeScreen(2000, 2060, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 2640 && animationLoopCounter < 2700)
                {
                    UsefulStuff.fadeScreen(2640, 2700, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 2700 && animationLoopCounter < 2760)
                {
                    UsefulStuff.fadeScreen(2700, 2760, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3150)
                {
                    UsefulStuff.fadeScreen(3150, 3250, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 7)
            {
                // Sequence 7 shows screenshot 12 over 3050–3849, split at 3450. It has the same
                // shape as sequence 1's screenshot 11, with 400-step halves.
                if (animationLoopCounter >= 3050 && animationLoopCounter < 3450)
                {
                    drawStoneScreenshot(12, UsefulStuff.transition(3050, 3450, animationLoopCounter, false, false));
                }
                else if (animationLoopCounter >= 3450 && animationLoopCounter < 3850)
                {
                    drawStoneScreenshot(12, UsefulStuff.transition(3850, 3450, animationLoopCounter, false, false));
                }

                // This chain uses exclusive lower and inclusive upper bounds, unlike the earlier
                // ones. Counter 500 matches no branch, and 600 falls in the true branch (501–600)
                // rather than the false one. The first branch covers 0–200 while its window starts
                // at 100.
                if (animationLoopCounter <= 200)
                {
                    UsefulStuff.fadeScreen(100, 200, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 500 && animationLoopCounter <= 600)
                {
                    UsefulStuff.fadeScreen(500, 600, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 600 && animationLoopCounter <= 700)
                {
                    UsefulStuff.fadeScreen(600, 700, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 800 && animationLoopCounter <= 900)
                {
                    UsefulStuff.fadeScreen(800, 900, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 900 && animationLoopCounter <= 1010)
                {
                    // The branch starts at 901 but the window at 910, so 901–909 pass a counter
                    // below the window start.
                    UsefulStuff.fadeScreen(910, 1010, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 1600 && animationLoopCounter <= 1800)
                {
                    UsefulStuff.fadeScreen(1600, 1800, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 1800 && animationLoopCounter <= 2050)
                {
                    // The branch spans 1801–2050 with a window of 1850–2050, so 1801–1849 fall
                    // before the window.
                    UsefulStuff.fadeScreen(1850, 2050, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 2400 && animationLoopCounter <= 2500)
                {
                    UsefulStuff.fadeScreen(2400, 2500, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 2500 && animationLoopCounter <= 2600)
                {
                    UsefulStuff.fadeScreen(2500, 2600, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 2950 && animationLoopCounter <= 3050)
                {
                    UsefulStuff.fadeScreen(2950, 3050, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 3050 && animationLoopCounter <= 3150)
                {
                    UsefulStuff.fadeScreen(3050, 3150, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 3750 && animationLoopCounter <= 3850)
                {
                    UsefulStuff.fadeScreen(3750, 3850, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 3850 && animationLoopCounter <= 3950)
                {
                    UsefulStuff.fadeScreen(3850, 3950, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 4260 && animationLoopCounter <= 4360)
                {
                    UsefulStuff.fadeScreen(4260, 4360, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 4360 && animationLoopCounter <= 4460)
                {
                    UsefulStuff.fadeScreen(4360, 4460, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 5055 && animationLoopCounter <= 5115)
                {
                    UsefulStuff.fadeScreen(5055, 5115, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 5115 && animationLoopCounter <= 5175)
                {
                    UsefulStuff.fadeScreen(5115, 5175, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 5240)
                {
                    // Open-ended from 5241, with only a 20-step window (5240–5260).
                    UsefulStuff.fadeScreen(5240, 5260, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 8)
            {
                // Sequence 8 has only two fade calls; counters 101–1800 make no fade call in this
                // chain.
                if (animationLoopCounter <= 100)
                {
                    UsefulStuff.fadeScreen(0, 100, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 1800)
                {
                    UsefulStuff.fadeScreen(1800, 1860, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 9)
            {
                // Sequence 9 uses the same exclusive-lower, inclusive-upper bounds as sequence 7,
                // with 60-step pairs meeting at 540, 990, 1440 and 1640.
                if (animationLoopCounter <= 100)
                {
                    UsefulStuff.fadeScreen(0, 100, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 480 && animationLoopCounter <= 540)
                {
                    UsefulStuff.fadeScreen(480, 540, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 540 && animationLoopCounter <= 600)
                {
                    UsefulStuff.fadeScreen(540, 600, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 930 && animationLoopCounter <= 990)
                {
                    UsefulStuff.fadeScreen(930, 990, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 990 && animationLoopCounter <= 1050)
                {
                    UsefulStuff.fadeScreen(990, 1050, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 1380 && animationLoopCounter <= 1440)
                {
                    UsefulStuff.fadeScreen(1380, 1440, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 1440 && animationLoopCounter <= 1500)
                {
                    UsefulStuff.fadeScreen(1440, 1500, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 1580 && animationLoopCounter <= 1640)
                {
                    UsefulStuff.fadeScreen(1580, 1640, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 1640 && animationLoopCounter <= 1700)
                {
                    UsefulStuff.fadeScreen(1640, 1700, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 1940)
                {
                    // Open-ended from 1941.
                    UsefulStuff.fadeScreen(1940, 2000, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 10)
            {
                // Sequence 10 draws only whiteScreen tinted black at the origin each frame, with
                // no counter checks.
                Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.Black);
            }
            else if (cutSequence == 11)
            {
                // The second condition has no lower bound of its own. Because the first branch
                // takes 0–100, it covers 101–500, and for 101–399 the counter lies before the
                // 400–500 window.
                if (animationLoopCounter <= 100)
                {
                    UsefulStuff.fadeScreen(0, 100, animationLoopCounter, true);
                }
                else if (animationLoopCounter <= 500)
                {
                    UsefulStuff.fadeScreen(400, 500, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 650 && animationLoopCounter <= 750)
                {
                    UsefulStuff.fadeScreen(650, 750, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 750 && animationLoopCounter <= 800)
                {
                    // A 50-step false window (750–800) following a 100-step true window.
                    UsefulStuff.fadeScreen(750, 800, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 1880 && animationLoopCounter <= 1940)
                {
                    UsefulStuff.fadeScreen(1880, 1940, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 1940 && animationLoopCounter <= 2000)
                {
                    UsefulStuff.fadeScreen(1940, 2000, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 2890 && animationLoopCounter <= 2950)
                {
                    UsefulStuff.fadeScreen(2890, 2950, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 2950 && animationLoopCounter <= 3010)
                {
                    UsefulStuff.fadeScreen(2950, 3010, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 3500 && animationLoopCounter <= 3600)
                {
                    UsefulStuff.fadeScreen(3500, 3600, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 3600 && animationLoopCounter <= 3700)
                {
                    UsefulStuff.fadeScreen(3600, 3700, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 3825 && animationLoopCounter <= 3925)
                {
                    UsefulStuff.fadeScreen(3825, 3925, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 3925 && animationLoopCounter <= 4025)
                {
                    UsefulStuff.fadeScreen(3925, 4025, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 4175 && animationLoopCounter <= 4275)
                {
                    UsefulStuff.fadeScreen(4175, 4275, animationLoopCounter, true);
                }
                else if (animationLoopCounter > 4275 && animationLoopCounter <= 4375)
                {
                    UsefulStuff.fadeScreen(4275, 4375, animationLoopCounter, false);
                }
                else if (animationLoopCounter > 4400)
                {
                    // Open-ended from 4401.
                    UsefulStuff.fadeScreen(4400, 4500, animationLoopCounter, true);
                }
            }
            else if (cutSequence == 12)
            {
                // Sequence 12 spins the light image from 1250 to 1299 at (747,457), with the same
                // rate and doubleTransition arguments as sequence 0's 5725 window. Then, for six
                // frames (1300 to 1305 inclusive), whiteScreen is drawn untinted at the origin.
                if (animationLoopCounter >= 1250 && animationLoopCounter < 1300)
                {
                    Game1.spriteBatch.Draw(stoneLightImage, new Vector2(747, 457), null, Color.White, (animationLoopCounter - 1250) / 12f, new Vector2(500, 500), UsefulStuff.doubleTransition(1250, 1300, animationLoopCounter, true, 8), SpriteEffects.None, 0);
                }
                else if (animationLoopCounter >= 1300 && animationLoopCounter <= 1305)
                {
                    Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.White);
                }

                // Covers 0–350 with a window starting at 250, so 0–249 pass a counter below the
                // start.
                if (animationLoopCounter <= 350)
                {
                    UsefulStuff.fadeScreen(250, 350, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3110 && animationLoopCounter < 3210)
                {
                    UsefulStuff.fadeScreen(3110, 3210, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 3210 && animationLoopCounter < 3270)
                {
                    UsefulStuff.fadeScreen(3210, 3270, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 3370 && animationLoopCounter < 3900)
                {
                    // The branch spans 3370–3899 but the window is only 3370–3430, so 3430–3899
                    // keep passing a counter past the window end.
                    UsefulStuff.fadeScreen(3370, 3430, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 3900 && animationLoopCounter < 4000)
                {
                    UsefulStuff.fadeScreen(3900, 4000, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 4500 && animationLoopCounter < 4600)
                {
                    UsefulStuff.fadeScreen(4500, 4600, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 4600 && animationLoopCounter < 4700)
                {
                    UsefulStuff.fadeScreen(4600, 4700, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 4800 && animationLoopCounter < 4900)
                {
                    UsefulStuff.fadeScreen(4800, 4900, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 4900 && animationLoopCounter < 5000)
                {
                    UsefulStuff.fadeScreen(4900, 5000, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 5100 && animationLoopCounter < 5200)
                {
                    UsefulStuff.fadeScreen(5100, 5200, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 5200 && animationLoopCounter < 5300)
                {
                    UsefulStuff.fadeScreen(5200, 5300, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 5600 && animationLoopCounter < 5700)
                {
                    UsefulStuff.fadeScreen(5600, 5700, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 5700 && animationLoopCounter < 5800)
                {
                    UsefulStuff.fadeScreen(5700, 5800, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 6500 && animationLoopCounter < 6600)
                {
                    UsefulStuff.fadeScreen(6500, 6600, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 6600 && animationLoopCounter < 6700)
                {
                    UsefulStuff.fadeScreen(6600, 6700, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 7600 && animationLoopCounter < 7700)
                {
                    UsefulStuff.fadeScreen(7600, 7700, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 7700 && animationLoopCounter < 8000)
                {
                    // Entered at 7700 with a window from 7900, so 7700–7899 fall before it. The
                    // 8400 and 9000 branches below share this shape, with windows from 8500 and
                    // 9100.
                    UsefulStuff.fadeScreen(7900, 8000, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 8300 && animationLoopCounter < 8400)
                {
                    UsefulStuff.fadeScreen(8300, 8400, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 8400 && animationLoopCounter < 8600)
                {
                    UsefulStuff.fadeScreen(8500, 8600, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 8900 && animationLoopCounter < 9000)
                {
                    UsefulStuff.fadeScreen(8900, 9000, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 9000 && animationLoopCounter < 9200)
                {
                    UsefulStuff.fadeScreen(9100, 9200, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 9700)
                {
                    // Open-ended from 9700.
                    UsefulStuff.fadeScreen(9700, 9800, animationLoopCounter, true);
                }

                // This check sits outside the fade chain, so from 9700 to 10000 both the
                // open-ended fade and this text run, with the text issued after the fade.
                if (animationLoopCounter >= 9650 && animationLoopCounter <= 10000)
                {
                    // Both text colours are multiplied by the same doubleTransition result over
                    // 9650–10000. A result of 0 makes both fully transparent, because Color
                    // multiplied by a float scales every channel, including alpha.
                    float pulseValue = UsefulStuff.doubleTransition(9650, 10000, animationLoopCounter, false, 4, 0, 1);
                    Text.drawText("To Be Continued...", Text.fontMedium, -999999, -999999, Color.White * pulseValue, Color.Black * pulseValue);
                }
            }
            else if (cutSequence == 13)
            {
                // Sequence 13 scrolls the credits over whiteScreen tinted black. Every line's
                // position is recomputed from the counter each frame, so no scroll state is kept.
                Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.Black);

                for (int i = 0; i < credits.Length; i++)
                {
                    int yPos = 800 - animationLoopCounter + i * 33;

                    // Only lines strictly between -100 and 720 are drawn. The Length > 0 test
                    // skips empty entries and keeps the Substring(0, 1) calls below from throwing
                    // on an empty string.
                    if (yPos > -100 && yPos < 720 && credits[i].Length > 0)
                    {
                        // A leading '-' marks a row of faces. Each character after it is a digit
                        // that selects a 100x100 cell in the top row of facesImage at x = digit *
                        // 100.
                        if (credits[i].Substring(0, 1) == "-")
                        {
                            if (credits[i].Length == 2)
                            {
                                // "-3" draws one face at (590, yPos) from source rectangle
                                // (300,0,100,100). Convert.ToInt16 parses the one-character
                                // string, so a non-digit throws FormatException. A "-" line of any
                                // other length than 2 or 3 draws nothing.
                                Game1.spriteBatch.Draw(facesImage, new Vector2(590, yPos), new Rectangle(Convert.ToInt16(credits[i].Substring(1, 1)) * 100, 0, 100, 100), Color.White);
                            }
                            else if (credits[i].Length == 3)
                            {
                                // "-25" draws cell 2 (source x 200) at x 650 and cell 5 (source x
                                // 500) at x 530, so the first digit appears on the right.
                                Game1.spriteBatch.Draw(facesImage, new Vector2(650, yPos), new Rectangle(Convert.ToInt16(credits[i].Substring(1, 1)) * 100, 0, 100, 100), Color.White);
                                Game1.spriteBatch.Draw(facesImage, new Vector2(530, yPos), new Rectangle(Convert.ToInt16(credits[i].Substring(2, 1)) * 100, 0, 100, 100), Color.White);
                            }
                        }
                        else
                        {
                            // The first character is a colour key and is not drawn: "W" gives
                            // White, and any other character gives CornflowerBlue. For example,
                            // "WMusic" draws "Music" in white at yPos.
                            Text.drawText(credits[i].Substring(1), Text.fontSmall, -999999, yPos, credits[i].Substring(0, 1) == "W" ? Color.White : Color.CornflowerBlue);
                        }
                    }
                }
            }
            else if (cutSequence == 14)
            {
                // Sequence 14 is short: false over 0–60, true over 140–199, false over 200–259,
                // then an open-ended fade from 950.
                if (animationLoopCounter <= 60)
                {
                    UsefulStuff.fadeScreen(0, 60, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 140 && animationLoopCounter < 200)
                {
                    UsefulStuff.fadeScreen(140, 200, animationLoopCounter, true);
                }
                else if (animationLoopCounter >= 200 && animationLoopCounter < 260)
                {
                    UsefulStuff.fadeScreen(200, 260, animationLoopCounter, false);
                }
                else if (animationLoopCounter >= 950)
                {
                    UsefulStuff.fadeScreen(950, 1050, animationLoopCounter, true);
                }
            }

            // Prompts appear only when the sequence was not started from the main menu. Their
            // windows, 200–470 and 500–770, do not overlap, so at most one prompt shows per frame.
            // Each is also gated by its per-sequence flag array.
            if (!cutSequencePlayedFromMainMenu)
            {
                if (animationLoopCounter >= 200 && animationLoopCounter <= 470 && showSkipOption[cutSequence] == true)
                {
                    // Math.Min caps the doubleTransition result over 200–470 at 1, so the colour
                    // multiplier never exceeds 1.
                    float skipPulse = Math.Min(UsefulStuff.doubleTransition(200, 470, animationLoopCounter, false, 4.5f), 1f);
                    // X is fixed at 128. Y is 72 minus the transition of cutSequenceFade over 0–60
                    // scaled by 200, so the prompt's row depends on the same value that drives the
                    // final overlay. The text comes from skipText for this sequence.
                    Text.drawText(skipText[cutSequence], Text.fontSmall, 128, 72 - (int)UsefulStuff.transition(0, 60, cutSequenceFade, true, false, 200), Color.White * skipPulse, Color.Black * skipPulse);
                }
                else if (animationLoopCounter >= 500 && animationLoopCounter <= 770 && showToggleSubtitles[cutSequence] == true)
                {
                    float togglePulse = Math.Min(UsefulStuff.doubleTransition(500, 770, animationLoopCounter, false, 4.5f), 1f);
                    // Same pulse and placement as the skip prompt. The string differs only by a
                    // leading "{g0}" for every sequence above 0.
                    Text.drawText(cutSequence > 0 ? "{g0}{y} Toggle Subtitles" : "{y} Toggle Subtitles", Text.fontSmall, 128, 72 - (int)UsefulStuff.transition(0, 60, cutSequenceFade, true, false, 200), Color.White * togglePulse, Color.Black * togglePulse);
                }
            }

            // Subtitles are drawn whenever subtitlesCounter is non-negative, regardless of
            // cutSequencePlayedFromMainMenu or the sequence number.
            if (subtitlesCounter >= 0)
            {
                // A doubleTransition over 0–240, capped at 1 like the prompt pulses.
                float subtitlesFade = Math.Min(UsefulStuff.doubleTransition(0, 240, subtitlesCounter, false, 4f), 1f);
                // The text is right-aligned so it always ends at x 1152; a 300 px wide message
                // starts at 852. Y is subtitlesFade * 80 - 8, truncated: 72 at full fade (the same
                // row as the prompts), 32 at 0.5, and -8 at 0. The colour is Input.buttonYColour
                // scaled by the fade.
                Text.drawText(subtitlesMessage, Text.fontSmall, 1152 - (int)Text.fonts[Text.fontSmall].MeasureString(subtitlesMessage).X, (int)(subtitlesFade * 80) - 8, Input.buttonYColour * subtitlesFade, Color.Black * subtitlesFade);
            }

            // This is the final overlay: while cutSequenceFade is positive, fadeScreen runs over
            // 0–60 with that value, after the images, prompts and subtitles of this frame.
            if (cutSequenceFade > 0)
            {
                UsefulStuff.fadeScreen(0, 60, cutSequenceFade, true);
            }

            // Reached only when the early return at the top did not trigger.
            base.Draw(gameTime);
        }
    }
}
