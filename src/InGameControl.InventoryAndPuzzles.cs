/*
 * Handles the inventory screen, footstep sounds and puzzle setup and completion for the in-game
 * controller. The inventory and puzzle screens run on shared static counters: showing sets a
 * counter to 1, and hiding mirrors it to 61 minus its value, so the closing animation starts at
 * the point matching the opening one. A very large counter value marks the inventory details view.
 * startPuzzle randomizes the state for a puzzle index, and endPuzzle sets save-game flags, shows a
 * message and starts the closing animation. Puzzle 10 chains straight into puzzle 6, 4 or 0
 * without closing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace BlackstonePartI
{
	public partial class InGameControl : DrawableGameComponent
	{
		#region Class-Level Fields and Properties
		#region Inventory-Related Fields
		/// <summary>
		/// Sentinel counter value for the details view; it is far above any animation frame count,
		/// so a counter at or above it can only mean details mode.
		/// </summary>
		const int detailsCounterLimit= 1000000;
		#endregion
		#endregion

		#region Inventory and Pause Menu Methods
		/// <summary>
		/// When called from the pause menu, the item total is not recounted and Kate and the
		/// particles are left as they are.
		/// </summary>
		static void showInventory(bool fromPauseMenu) {
			if (!fromPauseMenu) {setTotalInventoryItems();}
			// With no items, only a message appears and the counter stays unchanged, so the screen
			// never opens.
			if (totalInventoryItems == 0) {
				Message.setMessage("Inventory", "You are not carrying any items.", "OK", "", 0, true, true);
				return;
			}

			Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

			// Selection always starts at the first item, which exists because the total is
			// non-zero.
			selectedInventoryIndex= 0; selectedInventoryItem= inventoryItems[0];

			if (!fromPauseMenu) {
				resetKateToStanding(15, true);
				ParticleEngine3D.pause(); //To prevent things like smoke from continuing to float up
			}

			inventoryCounter= 1;
		}

		static void hideInventory() {
			// Particles resume only when no pause menu is open.
			if (pauseMenu == 0) {ParticleEngine3D.unpause();}

			// From details mode the counter jumps straight to 31 instead of being mirrored;
			// otherwise a counter of 20 becomes 41, the mirror point of the opening animation.
			if (inventoryCounter >= detailsCounterLimit) {inventoryCounter= 31; return;}
			inventoryCounter= 61-inventoryCounter;
		}

		static void showInventoryDetails() {inventoryCounter= detailsCounterLimit;}
		/// <summary>
		/// Mirrors progress while staying above the limit, so hideInventory still sees details
		/// mode; a counter of limit+10 becomes limit+21.
		/// </summary>
		static void hideInventoryDetails() {inventoryCounter= 31+2*detailsCounterLimit-inventoryCounter;}
		#endregion

		#region Sound Effects Methods
		/// <summary>
		/// Three rectangles in scenes 0 and 1 count as stone steps; each later test runs only if
		/// the earlier ones failed.
		/// </summary>
		public static void playStepSoundEffect() {
			bool isOnSteps= saveGame.scene == 0 && kateHuman.position.X > -0.162 && kateHuman.position.X < 0.147 
				&& kateHuman.position.Z > -0.613 && kateHuman.position.Z < -0.305;
			if (!isOnSteps) {
				isOnSteps= saveGame.scene == 0 && kateHuman.position.X > -0.715 && kateHuman.position.X < -0.410 
					&& kateHuman.position.Z > -0.314 && kateHuman.position.Z < 0.150;
			}
			if (!isOnSteps) {
				isOnSteps= saveGame.scene == 1 && kateHuman.position.X > -0.610 && kateHuman.position.X < -0.320 && kateHuman.position.Z > -0.600
					&& kateHuman.position.Z < 0.300;
			}

			playStepSoundEffect(1f, isOnSteps, saveGame.scene);
		}

		/// <summary>
		/// This overload never treats the position as steps.
		/// </summary>
		public static void playStepSoundEffect(int scene) {playStepSoundEffect(1f, false, scene);}
		public static void playStepSoundEffect(float volume, bool isOnSteps, int scene = 0) {
			// Stone is used on steps and in scenes 4, 5 and 10, grass in scenes 3 and 6 to 9, and
			// gravel in every other scene, with a random sample from each array.
			if (isOnSteps || scene == 4 || scene == 5 || scene == 10) {
				Audio.playSoundEffect(stoneFootstepsSoundEffect[UsefulStuff.random.Next(stoneFootstepsSoundEffect.Length)], volume);
			} else if (scene == 3 || scene == 6 || scene == 7 || scene == 8 || scene == 9) {
				Audio.playSoundEffect(grassFootstepsSoundEffect[UsefulStuff.random.Next(grassFootstepsSoundEffect.Length)], volume);
			} else {
				Audio.playSoundEffect(gravelFootstepsSoundEffect[UsefulStuff.random.Next(gravelFootstepsSoundEffect.Length)], volume);
			}
		}
		#endregion

		#region Puzzle-Related Methods
		public static void startPuzzle(int puzzleIndex) {
			InGameControl.puzzleIndex= puzzleIndex;
			// A puzzleCounter of 1 starts the opening animation.
			puzzleCounter= 1; puzzleCounter2= puzzleCounter3= puzzleCounter4= 0;
			Input.setPresence(GamerPresenceMode.PuzzleMode);

			switch (puzzleIndex) {
				case 0:
					for (int i= 0; i < puzzle0BallRotations.Length; i++) {
						puzzle0BallRotations[i]= UsefulStuff.random.Next(18); //0 to 17
						puzzle0BallPositions[i]= i; puzzle0BallUpsidedown[i]= UsefulStuff.random.Next(2) == 0;
					}
					// On the last pass, any neighbour pair holding consecutive values (such as 2
					// then 3) decrements i, forcing another swap and a recheck until no such pair
					// remains.
					for (int i= 0; i < 1000; i++) { //Shuffle the ball positions
						int index1= UsefulStuff.random.Next(puzzle0BallPositions.Length), index2= UsefulStuff.random.Next(puzzle0BallPositions.Length);
						if (index1 != index2) {
							int temp= puzzle0BallPositions[index1]; puzzle0BallPositions[index1]= puzzle0BallPositions[index2]; puzzle0BallPositions[index2]= temp;
						}
						if (i == 999) { //One final check
							for (int j= 0; j < puzzle0BallPositions.Length-1; j++) {
								if (puzzle0BallPositions[j]+1 == puzzle0BallPositions[j+1]) {i--; break;}
							}
						}
					}
					break;
				case 1: case 2:
					//Reset each tile to a random angle that is not 0 (i.e. 1, 2, 3)
					for (int i= 0; i < 6; i++) {
						for (int j= 0; j < 6; j++) {
							// Next(3) gives 0 to 2, so rotations are 1 to 3 and no tile starts
							// solved.
							puzzle1And2TileRotations[i, j]= UsefulStuff.random.Next(3) + 1;
						}
					}
					break;
				case 3: case 4:
					for (int i= 0; i < 9; i++) {for (int j= 0; j < 9; j++) {
						// Puzzle 3 copies solution slot 0 and puzzle 4 copies slot 1.
						puzzle3And4Grid[i, j]= puzzle3And4SolutionGrid[puzzleIndex-3, i, j];
					}}
					for (int i= 0; i < 2000; i++) { //Shuffle tiles
						int x1= UsefulStuff.random.Next(9), x2= UsefulStuff.random.Next(9), y1= UsefulStuff.random.Next(9), y2= UsefulStuff.random.Next(9);
						// Cells holding -1 never move.
						if (puzzle3And4Grid[x1, y1] != -1 && puzzle3And4Grid[x2, y2] != -1) { //If neither of the tiles is the end tile
							int temp= puzzle3And4Grid[x1, y1]; puzzle3And4Grid[x1, y1]= puzzle3And4Grid[x2, y2]; puzzle3And4Grid[x2, y2]= temp;
						}
					}
					puzzleCounter2= 40;
					break;
				case 5: //The ladders puzzle
					break;
				case 6: //The dominos puzzle
					int puzzleSize= 4;
					for (int i= 0; i < puzzleSize; i++) {for (int j= 0; j < puzzleSize; j++) {//Sets the start positions and puts tiles in random rotations
						// The solved layout stores y*4+x at [x, y]; rotations are 1 to 4.
						puzzle6Grid[j, i]= i*puzzleSize+j;
						puzzle6TileRotation[i*puzzleSize+j]= UsefulStuff.random.Next(4)+1; //0 to 3 plus 1
					}}
					for (int i= 0; i < 2000; i++) { //Shuffle tiles
						int x1= UsefulStuff.random.Next(puzzleSize), x2= UsefulStuff.random.Next(puzzleSize), y1= UsefulStuff.random.Next(puzzleSize), y2= UsefulStuff.random.Next(puzzleSize);
						int temp= puzzle6Grid[x1, y1];
						puzzle6Grid[x1, y1]= puzzle6Grid[x2, y2];
						puzzle6Grid[x2, y2]= temp;
						// Any tile still in its home cell decrements i and breaks both loops, so
						// swapping continues until every tile has moved.
						if (i == 1999) { //One final check
							for (int j= 0; j < puzzleSize; j++) {
								for (int k= 0; k < puzzleSize; k++) {
									if (puzzle6Grid[k, j] == j*puzzleSize+k) {i--; break;} //No change of tile(s) positions, so back up one count and rematch
								}
								if (i < 1999) {break;}
							}
						}
					}
					break;
			}
		}

		static void endPuzzle(bool completed) {
			if (completed) {
				string PuzzleSolvedTitle= "Puzzle Solved!";
				
				// On the title screen only the generic message is shown and no flags are set.
				if (Game1.gameState == Game1.GameState.TitleScreen) {
					Message.setMessage(PuzzleSolvedTitle, "Puzzle solved!", "OK", "", 0, true, true);
				} else {
					switch (puzzleIndex) {
						case 0: case 4: case 6: //The Ball, Numbers and Dominos puzzles
							Message.setMessage(PuzzleSolvedTitle, "The door is open.", "OK", "", 0, true, true);
							saveGame.flags[flagMountainRoom2PuzzleSolved]= true;
							break;
						case 1: //The first slide puzzle
							Message.setMessage(PuzzleSolvedTitle, "The shop door is unlocked.", "OK", "", 0, true, true);
							saveGame.flags[1]= true;
							break;
						case 2: //The second slide puzzle
							Message.setMessage(PuzzleSolvedTitle, "The door is unlocked.", "OK", "", 0, true, true);
							saveGame.flags[17]= true;
							break;
						case 3: //The easier numbers puzzle
							Message.setMessage(PuzzleSolvedTitle, "The door is unlocked.", "OK", "", 0, true, true);
							saveGame.flags[9]= true;
							break;
						case 7:
							Message.setMessage(PuzzleSolvedTitle, "The door is open.", "OK", "", 0, true, true);
							saveGame.flags[flagSamVillageLeverPuzzleDoorOpen]= true;
							GameModelManager.models[samVillageDoorLightsModel].rotate(0, 1, 0);
							GameModelManager.activateModel(screwdriverModel);
							GameModelManager.models[screwdriverModel].position(-0.4617918f, -0.05976243f, 0.07538958f); GameModelManager.models[screwdriverModel].rotate(0.4f, 0, 0);
							break;
						case 8: case 9: //The blackboard puzzles
							// The count rises before the test, so the third solve shows "3/8" and
							// the eighth shows the unlocked message.
							if (++saveGame.mountainRoom1PuzzlesSolved < 8) {
								Message.setMessage(PuzzleSolvedTitle, saveGame.mountainRoom1PuzzlesSolved+"/8 puzzles solved.", "OK", "", 0, true, true);
							} else {
								Message.setMessage(PuzzleSolvedTitle, "All puzzles solved. The door to the next room is unlocked.", "OK", "", 0, true, true);
							}
							saveGame.numberPuzzleTarget= 255; //To cancel the hover-sound effect
							break;
						// puzzleCounter2 picks the next puzzle: 0 leads to puzzle 6, 1 to puzzle
						// 4, and any other value to puzzle 0. The return skips the closing
						// animation and the presence reset, since startPuzzle restarts the
						// counters and puzzle mode.
						case 10: //These puzzles must be solved one after the other
							if (puzzleCounter2 == 0) {
								startPuzzle(6);
							} else if (puzzleCounter2 == 1) {
								startPuzzle(4);
							} else {
								startPuzzle(0);
							}
							return;
					}
				}
			}

			// This also runs when the puzzle was abandoned; a counter of 30 becomes 31.
			puzzleCounter= 61-puzzleCounter; //Closing animation
			lastActionWasPuzzle= true; Input.setPresence(GamerPresenceMode.ExplorationMode);
		}
		#endregion

	}
}
