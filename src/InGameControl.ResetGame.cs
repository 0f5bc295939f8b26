using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace BlackstonePartI
{
    /// <summary>
    /// Main in-game control class - runs all the in-game action
    /// </summary>
    public partial class InGameControl : DrawableGameComponent
    {
        /// <summary>
        /// Resets the game state - called by the main menu
        /// </summary>
        /// <param name="newGame">When true, recreates the whole game state from the beginning. When false, restores the game from the last save</param>
        public static void resetGame(bool newGame)
        {
            //Scene change stuff
            nextScene = 0;
            sceneChangeCounter = 0;

            //Inventory and puzzling
            selectedInventoryItem = -1;
            // -1 means nothing is selected; puzzleIndex uses the same convention.
            selectedInventoryIndex = -1;
            puzzleCounter = 0;
            puzzleIndex = -1;

            //Message lists and display management
            messages.Clear();
            // The three message lists are cleared together so their entries stay aligned by index.
            messageColours.Clear();
            messageSoundEffects.Clear();
            messageCounter = 0;
            skipSequence = 0;

            //Pause menu
            pauseMenu = 0;
            quitGameCounter = 0;

            //Save prompt for scene change
            waitingForSave = false;
            // A continued game has just been loaded from a save, so the save prompt is suppressed
            // until something changes; a new game starts unsaved.
            alreadySaved = !newGame;

            //End of trial
            endOfTrialCounter = 0;

            if (newGame)
            {
                //Start at zero
                saveGame.scene = 0;
                //No inventory items
                for (int i = 0; i < 19; i++)
                    saveGame.inventory[i] = false;
                //All flags are clear
                for (int i = 0; i < InGameControl.flagCount; i++)
                    saveGame.flags[i] = false;
                //No objectives available or completed
                for (int i = 0; i < 21; i++)
                {
                    // Both objective arrays share the count of 21, so they must stay the same
                    // length.
                    saveGame.objectivesAvailable[i] = false;
                    saveGame.objectivesCompleted[i] = false;
                }
                //Fruits - 0 = not yet picked and not in machine, 1 = in machine, 2 = destroyed in machine
                for (int i = 0; i < saveGame.fruitStatus.Length; i++)
                    saveGame.fruitStatus[i] = 0;
                //Lever solution not yet set, levers start in random positions
                for (int i = 0; i < saveGame.leverPuzzleSolution.Length; i++)
                {
                    // 255 marks the solution as not yet chosen, since valid lever positions are
                    // only 0 to 3 from Next(4).
                    saveGame.leverPuzzleSolution[i] = 255;
                    // Each new game gets a fresh random lever layout; a continued game keeps the
                    // saved layout because this branch does not run.
                    saveGame.leverState[i] = (byte)UsefulStuff.random.Next(4);
                }
                //Number puzzle not solved
                saveGame.numberPuzzleTarget = 255;
                // numberPuzzleTarget uses 255 as its unset marker, like the lever solution.
                for (int i = 0; i < saveGame.numberPuzzleState.Length; i++)
                    saveGame.numberPuzzleState[i] = false;
                //Mountain Room1 puzzle not solved
                saveGame.mountainRoom1PuzzlesSolved = 0;

                //No colour puzzles solved
                for (int i = 0; i < saveGame.colourPuzzleState.Length; i++)
                    saveGame.colourPuzzleState[i] = 0;

                //Full instructions at the start of the game
                instructionsCounter = 0;

                //Create the first scene
                resetScene(0);
            }
            else
            {
                //No full instructions when continuing a saved game
                instructionsCounter = -1;

                // nextScene must match the loaded scene, otherwise the scene-change logic would
                // move away from it straight after the reset.
                nextScene = saveGame.scene;

                //Reset the scene
                resetScene(saveGame.scene);

                //Position the player at the save point for this scene
                kateHuman.positionRealTime(savePointPositions[saveGame.scene].X,
                                            savePointPositions[saveGame.scene].Y,
                                            savePointPositions[saveGame.scene].Z);
                // Rotation is cleared so the restored pose does not depend on the facing from
                // before the reset; lastHumanAngle is zeroed to match.
                kateHuman.rotateRealTime(0, 0, 0);

                //Move zero distance to update collision detection
                lastHumanAngle = 0;
                // A zero-distance move runs collision detection at the restored position, which
                // sets collisionTriangle for the height lookup below without moving Kate.
                moveCharacterForward(kateHuman, 0, false);

                //This should get Kate's feet exactly in place
                kateHuman.positionRealTime(null, collisionHeights[saveGame.scene][collisionTriangle] + kateHeightOffGround, null);

                //Must be done at the end!
                setCameraPosition();
            }

            //Game is now started
            saveGame.gameStarted = true;
            //Switch to in-game state
            Game1.gameState = Game1.GameState.InGame;
        }
    }
}
