/*
 * Holds the in-game component's shared state: the SaveGame record that goes to and from storage,
 * static counters and loaded assets, and per-scene tables for floors, trigger areas, prompts,
 * close-up cameras, lighting and puzzle targets. The floor triangles and their heights are built
 * from collisionFloors during static initialisation. The helpers move the story forward by
 * changing saveGame, report each change through addMessage, and rebuild the derived lists and
 * header texts in setTotalInventoryItems and setTotalObjectives. Per-frame helpers compare Kate's
 * position with these tables. The console routine needs getMountainRoom1ConsoleVertexIndices to
 * have captured the vertex data first.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

#endregion


namespace BlackstonePartI
{
    public partial class InGameControl : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Variables - mostly public static, to be accessible to all scene classes
        /// <summary>
        /// Everything a save file holds: story progress, the three options and the state of each
        /// puzzle. Its arrays are references, so the boxed value that saveGameSaved returns and the
        /// live saveGame share the same arrays; only the plain fields are copied. A
        /// default-constructed SaveGame has null arrays, so a new game must be built with the
        /// constructor below.
        /// </summary>
        public struct SaveGame
        {
            /// <summary>
            /// saveGameLoaded compares this with the class constant of the same name and throws
            /// when they differ.
            /// </summary>
            public int uniqueFileFormatCode;
            public bool gameStarted;
            /// <summary>
            /// Scene index 0-10. It picks the row of every per-scene table below and the branch
            /// taken in checkForSceneChanges and setObjectives.
            /// </summary>
            public byte scene;

            /// <summary>
            /// hideOptionsMenu writes these to storage only when optionsChanged is set.
            /// </summary>
            public bool subtitlesTurnedOn;
            public bool gameMusicTurnedOn;
            public bool gameSoundEffectsTurnedOn;

            /// <summary>
            /// One slot per entry of itemNames, so indices 0-18. setTotalInventoryItems never lists
            /// slots 0 and 1.
            /// </summary>
            public bool[] inventory;
            /// <summary>
            /// Sized by flagCount. Flag 0 is the toggle used by nothingToCarry, and 22-29 have
            /// named constants. The rest are used by plain number, such as 8 and 10 in
            /// setObjectives, 13 in useInventoryItem and 21 in both.
            /// </summary>
            public bool[] flags;

            /// <summary>
            /// Indexed like objectiveShortDescriptions (0-20). addObjective and completeObjective
            /// only ever set entries to true; nothing here clears one.
            /// </summary>
            public bool[] objectivesAvailable;
            public bool[] objectivesCompleted;

            /// <summary>
            /// One byte per fruit, all 0 in a new game. pickUp writes 1, and setTotalInventoryItems
            /// counts the 1s into totalFruit. Objective 10 completes only once every entry is 2.
            /// </summary>
            public byte[] fruitStatus;

            /// <summary>
            /// Four levers. rotateLevers turns lever i by leverState[i], which the constructor
            /// draws from 0-3. The solution starts at 255 for every lever.
            /// </summary>
            public byte[] leverPuzzleSolution;
            public byte[] leverState;

            public byte numberPuzzleTarget;
            /// <summary>
            /// Once this reaches 4, the console routine lifts the number-side vertices by a further
            /// 0.375.
            /// </summary>
            public byte mountainRoom1PuzzlesSolved;
            /// <summary>
            /// Six on/off levers. The console routine lifts lever n's part of the console and tilts
            /// its model according to this state.
            /// </summary>
            public bool[] numberPuzzleState;
            /// <summary>
            /// Six dials, each 0-3. The console routine turns dial i by its value and refills the
            /// array at random on reset.
            /// </summary>
            public byte[] colourPuzzleState;

            /// <summary>
            /// Starts a new game in scene 0 with the game not started and all three options on.
            /// There are no items, flags, objectives or picked fruit, the puzzles hold their
            /// starting values and the levers are in a random layout.
            /// </summary>
            public SaveGame(bool newInstance)
            {
                //Sets all variables to their defaults
                uniqueFileFormatCode = InGameControl.uniqueFileFormatCode;
                gameStarted = false;
                scene = 0;

                subtitlesTurnedOn = true;
                gameMusicTurnedOn = true;
                gameSoundEffectsTurnedOn = true;

                inventory = new bool[19];
                for (int i = 0; i < 19; i++)
                {
                    inventory[i] = false;
                }

                flags = new bool[flagCount];
                for (int i = 0; i < flagCount; i++)
                {
                    flags[i] = false;
                }

                objectivesAvailable = new bool[21];
                objectivesCompleted = new bool[21];
                for (int i = 0; i < 21; i++)
                {
                    objectivesAvailable[i] = false;
                    objectivesCompleted[i] = false;
                }

                // Ten entries, one for each of the ten fruitPositions.
                fruitStatus = new byte[10];
                for (int i = 0; i < fruitStatus.Length; i++)
                {
                    fruitStatus[i] = 0;
                }

                leverPuzzleSolution = new byte[4];
                leverState = new byte[4];
                for (int i = 0; i < leverPuzzleSolution.Length; i++)
                {
                    leverPuzzleSolution[i] = 255;
                    // Next(4) returns 0-3, the four positions that rotateLevers handles. Each new
                    // game therefore draws its own lever layout from the shared random generator.
                    leverState[i] = (byte)UsefulStuff.random.Next(4);
                }

                numberPuzzleTarget = 255;
                // Six entries, matching the six lever highlight frames and the six lever models
                // that the console routine turns.
                numberPuzzleState = new bool[6];
                for (int i = 0; i < numberPuzzleState.Length; i++)
                {
                    numberPuzzleState[i] = false;
                }
                mountainRoom1PuzzlesSolved = 0;

                colourPuzzleState = new byte[6];
                for (int i = 0; i < colourPuzzleState.Length; i++)
                {
                    colourPuzzleState[i] = 0;
                }
            }
        }

        public enum InventoryItems { PowerCable = 12 }

        /// <summary>
        /// Length of saveGame.flags. The highest usable flag number is 29, which is
        /// flagGameComplete.
        /// </summary>
        public const int flagCount = 30;
        /// <summary>
        /// Named flag numbers, all between 22 and 29 so that they fit under flagCount.
        /// </summary>
        public const int flagSamVillageLeverPuzzleDoorOpen = 22, flagMountainside1SaidFirstLine = 23, flagMountainside1MetServant = 24,
            flagMountainRoom1SaidInitialLine = 25, flagMountainRoom2SaidInitialLine = 26, flagMountainRoom2PuzzleSolved = 27,
            flagDungeonDoorUnlocked = 28, flagGameComplete = 29;
        /// <summary>
        /// Stored in each new SaveGame. saveGameLoaded rejects any save whose stored code differs
        /// from this value.
        /// </summary>
        public const int uniqueFileFormatCode = 1;
        // Height of Kate's root above the collision ground under her.
        public const float kateHeightOffGround = 0.083f;
        /// <summary>
        /// lightGreen marks completed objectives and the "Game Saved" message, and lightRed marks
        /// newly added objectives. Both reach the screen through addMessage.
        /// </summary>
        public static readonly Color lightGreen = new Color(128, 255, 128), lightRed = new Color(255, 128, 128);

        /// <summary>
        /// The one live game state. The helpers here read and write its fields in place, and
        /// saveGameLoaded replaces it as a whole.
        /// </summary>
        public static SaveGame saveGame;
        /// <summary>
        /// updateSaveGame waits for its storageDeviceState to be Idle before it reports a save.
        /// hideOptionsMenu calls its save.
        /// </summary>
        public static Storage saveGameStorage;

        /// <summary>
        /// waitingForSave and alreadySaved drive the save point in updateSaveGame. optionsChanged
        /// decides whether hideOptionsMenu saves.
        /// </summary>
        public static bool alreadySaved, examined, lastActionWasPuzzle, movedCharacterIntoPosition, optionsChanged, running, stepsGoingUp,
            waitingForSave;
        public static byte nextScene;
        /// <summary>
        /// totalInventoryItems and totalFruit are rebuilt by setTotalInventoryItems, and the two
        /// objective totals by setTotalObjectives. optionsMenuCounter and objectiveCounter are set
        /// to 1 by showOptionsMenu and showObjectives.
        /// </summary>
        public static int animatingHuman, controlsCounter, currentlyHighlightedObjective, endOfTrialCounter, instructionsCounter, messageCounter,
            objectiveCounter, onSteps, optionsMenuCounter, optionsMenuOption, pauseMenu, pauseMenuOption, puzzleCounter, puzzleCounter2,
            puzzleCounter3, puzzleCounter4, quitGameCounter, sceneChangeCounter, skipSequence, totalFruit, totalInventoryItems,
            totalObjectivesComplete, totalObjectivesIncomplete;
        /// <summary>
        /// These start at -1 rather than 0. addItemHighlights only adds arrows while
        /// cameraZoomToCounter is -1, and setObjectives skips its work while it is 60.
        /// resetKateToStanding uses collisionTriangle and previousCollisionTriangle to index
        /// collisionHeights, so they must hold a real triangle by then.
        /// </summary>
        public static int cameraZoomToCounter = -1, characterMoveIntoPositionCounter = -1, collisionTriangle = -1, previousCollisionTriangle = -1,
            inventoryCounter = -1, previousSceneArea = -1, puzzleIndex = -1, sceneArea = -1, selectedInventoryIndex = -1, selectedInventoryItem = -1,
            stepsIndex = -1, sceneAreaChangeCounter = 30;
        /// <summary>
        /// Starts at -99, the same value that the area angle tables use.
        /// </summary>
        public static float kateAngleWhenStoppedMoving = -99, lastHumanAngle, leftStickAngleDifference;
        public static Vector3 cameraPositionZoomTo, cameraTargetZoomTo, kateLastFrameButOnePosition, kateLastFramePosition;
        /// <summary>
        /// Texts for the objectives and inventory lists. They are rebuilt by setTotalObjectives,
        /// setTotalInventoryItems and setCurrentlyHighlightedObjectiveString.
        /// </summary>
        public static string currentlyHighlightedObjectiveString = "", inventoryHeader = "", objectivesHeader = "", totalCompletedObjectivesText = "",
            totalDiscoveredObjectivesText = "";
        /// <summary>
        /// Three parallel lists, where entry i of each is one message's text, colour and optional
        /// sound. addMessage changes all three together so their lengths stay equal, and any code
        /// that removes entries must do the same.
        /// </summary>
        public static List<string> messages = new List<string>();
        public static List<Color> messageColours = new List<Color>();
        public static List<SoundEffect> messageSoundEffects = new List<SoundEffect>();

        /// <summary>
        /// Kate and Sam, driven through their animation calls by resetKateToStanding and
        /// resetSamInHisOwnVillage.
        /// </summary>
        public static Human kateHuman, samHuman;
        /// <summary>
        /// Indices into GameModelManager.models. As static ints they start at 0, so each must be
        /// assigned before the code that uses it runs: savePointModel before updateSaveGame,
        /// compassModel before resetSamInHisOwnVillage.
        /// </summary>
        public static int villageModel, village2Model, village3Model, skyModel, nightSkyModel, braceletModel, matchesModel, axeModel, keyModel, coinsModel,
            savePointModel, logModel, choppedLogsModel, singleMatchModel, samVillage1Model, samVillage1LeavesModel, samVillage2Model,
            samVillage2LeavesModel, samVillageDoorModel1, samVillageDoorModel2, lanternModel, ropeModel, compassModel, samVillageDoorLightsModel,
            mountainside1Model, mountainside2Model, mountainRoom1Model, mountainRoom1ConsoleModel, lanternLitModel, brokenCompassModel,
            mountainRoom2Model, mountainRoom2WeakRopeModel, mountainRoom2StrongRopeModel, bagModel, screwdriverModel, samBagModel;
        /// <summary>
        /// rotateLevers turns the first four lever models. The console routine uses all six lever
        /// models and all six dial models.
        /// </summary>
        public static int[] fruitModels = new int[5], leverModels = new int[6], dialModels = new int[6];
        public static int kateChildModelKey, kateChildModelBag, kateChildModelMatches, kateChildModelAxe, samChildModelScrewdriver, samChildModelBag;
        /// <summary>
        /// Animation numbers passed to Human.startAnimation. For example, nothingToCarry alternates
        /// between the two "need carry" animations.
        /// </summary>
        public static int kateAnimation180FrameBlank, kateAnimation360FrameBlank, kateAnimation60FrameBlank, kateAnimationActivateDungeonSwitch,
            kateAnimationChopWood, kateAnimationDirectionICameFrom, kateAnimationDiscoveredSam, kateAnimationDoYouKnowHowToUnlockTheDoor,
            kateAnimationDoYouThinkYouCouldFixThis, kateAnimationFirstLine, kateAnimationFirstLineInForestClearing, kateAnimationLetHimRest,
            kateAnimationLogTooHeavyToPickUp, kateAnimationLookAtBracelet, kateAnimationLookAtLightsOnDoor, kateAnimationLookAtWeakRope,
            kateAnimationLookInHouse, kateAnimationLookInHouseShort, kateAnimationLookInHouseVeryShort, kateAnimationNeedCarry1,
            kateAnimationNeedCarry2, kateAnimationOpenDoor, kateAnimationOpenShopDoor, kateAnimationPayForRucksack, kateAnimationPickUpBracelet,
            kateAnimationPickUpChoppedWood, kateAnimationPickUpCoins, kateAnimationPickUpKey, kateAnimationPickUpMatches, kateAnimationPickedUpAxe,
            kateAnimationReady, kateAnimationRoseHouse, kateAnimationRun, kateAnimationSamVillageFirstLine, kateAnimationStartRun,
            kateAnimationStartWalk, kateAnimationStartWalkDownSteps, kateAnimationStartWalkUpSteps, kateAnimationSureThereAreStillSomeThings,
            kateAnimationThrowMatchOntoFire, kateAnimationTooColdToSleep, kateAnimationTryToOpenLockedDoor, kateAnimationTryToOpenMountainDoor,
            kateAnimationWalk, kateAnimationWalkAwayFromOwnHouse, kateAnimationWalkAwayFromOwnHouseShort, kateAnimationWalkDownSteps,
            kateAnimationWalkUpSteps, kateAnimationWhereWouldIGo, kateAnimationWishFireWasLit;
        public static int samAnimationExamineCompass, samAnimationFixCompass, samAnimationThanksAreThereAnyMore, samAnimationThanksKateHadEnough,
            samAnimationVillageFloor;

        public static Texture2D items, itemSelectBox, puzzle0, puzzle1, puzzle2, puzzle3, puzzle6, scrollBarTopAndBottom, controlsImage, doorLightImage,
            consolePatternsImage;
        /// <summary>
        /// completeObjective plays objectiveCompleteSoundEffect with each completion message.
        /// updateSaveGame plays saveSoundEffect with "Game Saved".
        /// </summary>
        public static SoundEffect summerSoundEffect, woodChopSoundEffect, fireStartSoundEffect, objectiveCompleteSoundEffect, saveSoundEffect,
            puzzle125And6SoundEffect, puzzle0SoundEffect1, puzzle0SoundEffect2, puzzle3And4SoundEffect;
        public static SoundEffectInstance summerSoundEffectInstance;
        /// <summary>
        /// Three variants per ground type.
        /// </summary>
        public static SoundEffect[] gravelFootstepsSoundEffect = new SoundEffect[3], stoneFootstepsSoundEffect = new SoundEffect[3],
            grassFootstepsSoundEffect = new SoundEffect[3];

        /// <summary>
        /// addObjective and completeObjective read objectiveShortDescriptionsAdded and
        /// objectiveShortDescriptionsAchieved by objective number. Each therefore needs 21 entries
        /// before either method is called.
        /// </summary>
        public static string[] amountOfFruitStrings, youHaveXFruitStrings, objectiveShortDescriptionsAdded, objectiveShortDescriptionsAchieved;
        public static string[][] itemDescriptionsSplitIntoLines, objectiveDescriptionsSplitIntoLines;
        /// <summary>
        /// The console's vertex floats as first read, plus a working copy that
        /// getMountainRoom1ConsoleVertexIndices fills.
        /// </summary>
        public static float[] mountainRoom1ConsoleOriginalVertexData, mountainRoom1ConsoleVertexData;
        // Inventory items 0-18 (0 and 1, the rucksack, are never listed) and the 21 objectives.
        public static string[] itemNames = { "", "Rucksack", "Axe", "Bracelet", "Broken Compass", "Firewood", "Coins", "Compass", "Fruit", "Medicine",
            "Key", "Servant's Key", "Lantern", "Letter", "Matches", "Rope", "Screwdriver", "Sleeping Bag", "Healing Potion" },
            itemDescriptions = { "", "A sturdy rucksack for carrying things.", "An axe used for chopping wood.",
                "A bracelet someone left on a table. It looks old and precious.", "A compass that does not work. It needs fixing.",
                "Branches chopped from a fallen tree. Dry enough to burn.", "A little loose change from home.",
                "A working compass. It points the way to the mountain.", "Fresh fruit picked in the village.",
                "Medicine from the doctor's house. It should help someone who is unwell.", "A key found in the village. It looks like a house key.",
                "A key given by the servant at the hatch.", "An oil lantern. It will light up a dark place.",
                "A letter from Rose. It says everyone is at the mountain.", "A box of matches for lighting a fire.", "A short piece of strong rope.",
                "A small screwdriver. Good for fixing things.", "A warm sleeping bag from home.", "A healing potion from the doctor's house." },
            objectiveShortDescriptions = { "Search the village", "Take your sleeping bag", "Gather supplies", "Leave the village", "Light a fire",
                "Get some sleep", "Look round the village", "Prepare for the mountain", "Fix the compass", "Wake the stranger", "Find food for Sam",
                "Find a tool", "Set off with Sam", "Find the east door", "Open the door", "Light the room", "Solve the puzzles", "Make the area safe",
                "Open the next door", "Help Rose", "Unlock the door" },
            objectiveDescriptions = { "Everyone in the village has gone. Search the houses and the shops for clues to what has happened.",
                "It is a long way to the mountain. Take the sleeping bag from your own house.",
                "Find what you need for the journey: an axe, matches, a healing potion and the bracelet from the table.",
                "You have everything you need. Take the path out of the village.", "It is cold in the clearing. Find some firewood and light a fire.",
                "The fire is lit. Get some sleep before going on in the morning.",
                "This village is deserted too. Look round for someone or something that can help.",
                "Before setting off, help the stranger and find a rope and a lantern.", "The compass you found is broken. Find a way to fix it.",
                "A stranger lies by a rock and will not wake. Find something to help him.",
                "Sam is hungry. Pick all the fruit you can find and give it to him.", "Sam can fix the compass, but he needs a tool to do it.",
                "You and Sam are ready. Tell Sam it is time to go.", "The servant said to take the door that faces east. Use the compass to find it.",
                "The door into the mountain is locked. Find a way to open it.", "It is too dark to see anything. Find a way to light the room.",
                "Solve all the puzzles in this room to unlock the door.",
                "A rope is holding everything in place, but it is about to snap. Make it safe.", "The area is safe. Find a way through the door.",
                "Rose is hurt. Give her something to heal her.", "The man who wrote the letter is behind the locked door. Find a way to unlock it." };
        /// <summary>
        /// objectives lists objective numbers in display order, padded with -1. inventoryItems
        /// lists held item numbers from index 0 up to totalInventoryItems. Both are rebuilt by
        /// setTotalObjectives and setTotalInventoryItems, so they lag behind saveGame until those
        /// methods run.
        /// </summary>
        public static int[] objectives = new int[21], inventoryItems = new int[19];
        /// <summary>
        /// One list per scene 0-10. The array starts with null entries, so each scene's list must
        /// be created before addItemHighlights runs in that scene.
        /// </summary>
        private static List<ItemHighlight>[] itemHighlight = new List<ItemHighlight>[11];

        // Walkable floor of each scene 0-10 in X/Z. Five numbers are a rectangle (x1, z1, x2, z2, height) that makes the two triangles
        // (x1, z1) (x2, z1) (x2, z2) and (x1, z1) (x2, z2) (x1, z2); seven are one triangle (three corners, height). The steps are
        // triangles 34/35 and 38/39 in scene 0 and 21/22 in scene 1, half way between the heights of the floors they join.
        private static readonly float[][][] collisionFloors =
        {
            /* 0 */ new float[][] { new[] { -0.41f, -0.305f, -0.15f, 0.14f, 0f }, new[] { -0.15f, -0.305f, 0.14f, 0.14f, 0f },
                new[] { 0.14f, -0.305f, 0.37f, 0.14f, 0f }, new[] { 0.37f, -0.305f, 0.6f, 0.14f, 0f }, new[] { -0.41f, 0.14f, -0.15f, 0.45f, 0f },
                new[] { -0.15f, 0.14f, 0.14f, 0.45f, 0f }, new[] { 0.14f, 0.14f, 0.37f, 0.45f, 0f }, new[] { 0.37f, 0.14f, 0.6f, 0.45f, 0f },
                new[] { 0.36f, 0.45f, 0.58f, 0.62f, 0f }, new[] { -0.25f, -0.95f, -0.05f, -0.78f, 0.19f },
                new[] { -0.25f, -0.78f, 0.03f, -0.61f, 0.19f }, new[] { 0.03f, -0.78f, 0.25f, -0.61f, 0.19f },
                new[] { 0.15f, -0.95f, 0.25f, -0.78f, 0.19f }, new[] { -1.25f, -0.45f, -0.98f, -0.1f, 0.19f },
                new[] { -0.98f, -0.45f, -0.71f, -0.1f, 0.19f }, new[] { -1.25f, -0.1f, -0.98f, 0.25f, 0.19f },
                new[] { -0.98f, -0.1f, -0.71f, 0.25f, 0.19f }, new[] { -0.15f, -0.61f, 0.14f, -0.305f, 0.095f },
                new[] { 0.6f, -0.12f, 0.66f, 0.14f, 0f }, new[] { -0.71f, -0.3f, -0.41f, 0.14f, 0.095f } },
            /* 1 */ new float[][] { new[] { -0.12f, -1.14f, -0.12f, -0.98f, -0.165f, -1.06f, 0f }, new[] { -0.12f, -1.46f, 0.3f, -1.14f, 0f },
                new[] { -0.12f, -1.14f, 0.3f, -0.98f, 0f }, new[] { -0.12f, -0.98f, 0.3f, -0.6f, 0f }, new[] { -0.12f, -0.6f, 0.3f, -0.25f, 0f },
                new[] { -0.12f, -0.25f, 0.3f, 0.16f, 0f }, new[] { -0.33f, -0.6f, -0.12f, -0.25f, 0f }, new[] { -0.76f, -0.6f, -0.6f, -0.42f, 0.2f },
                new[] { -0.76f, -0.42f, -0.6f, -0.25f, 0.2f }, new[] { 0.3f, -0.6f, 0.4f, -0.25f, 0f }, new[] { -0.33f, -0.25f, -0.12f, -0.05f, 0f },
                new[] { -0.6f, -0.52f, -0.33f, -0.34f, 0.1f } },
            /* 2 */ new float[][] { new[] { -0.55f, -1.45f, 0.22f, -0.75f, 0f }, new[] { -0.55f, -0.75f, 0.22f, -0.05f, 0f },
                new[] { -0.48f, -1.6f, -0.3f, -1.45f, 0f }, new[] { 0.22f, -1.55f, 0.42f, -0.9f, 0f } },
            /* 3 */ new float[][] { new[] { -0.45f, 0.09f, 0.4f, 0.5f, 0f }, new[] { -0.45f, -0.35f, 0.4f, -0.07f, 0f },
                new[] { -0.45f, -0.07f, -0.08f, 0.09f, 0f }, new[] { 0.08f, -0.07f, 0.4f, 0.09f, 0f } },
            /* 4 */ new float[][] { new[] { -0.45f, -0.95f, 0.55f, 0.9f, 0f }, new[] { 0.55f, -0.95f, 0.8f, 0.15f, 0f },
                new[] { 0.55f, 0.62f, 1.05f, 0.9f, 0f } },
            /* 5 */ new float[][] { new[] { -0.7f, -0.45f, 0.8f, 0.8f, 0.01f }, new[] { -1.18f, -0.3f, -0.7f, 0.4f, 0.01f },
                new[] { -1.05f, -0.5f, -0.7f, -0.3f, 0.01f } },
            /* 6 */ new float[][] { new[] { 0.06f, -0.25f, 0.75f, 0.5f, 0f } },
            /* 7 */ new float[][] { new[] { -0.2f, -0.35f, 0.4f, 0.18f, 0f } },
            /* 8 */ new float[][] { new[] { -0.2f, -0.25f, 0.22f, 0.5f, 0f } },
            /* 9 */ new float[][] { new[] { -0.22f, -0.25f, 0.22f, 0.45f, 0f } },
            /* 10 */ new float[][] { new[] { -0.22f, -0.25f, 0.26f, 0.45f, -0.185f } }
        };
        /// <summary>
        /// One triangle list per scene, built when the type is initialised. Static field
        /// initialisers in one file run in the order written, so collisionFloors must stay above
        /// this field and above collisionHeights.
        /// </summary>
        public static Vector2[][][] collisionTriangles = Array.ConvertAll(collisionFloors, pieces =>
        {
            List<Vector2[]> triangles = new List<Vector2[]>();
            foreach (float[] p in pieces)
            {
                // A seven-number piece is one triangle, and its last number is the height.
                if (p.Length == 7)
                {
                    triangles.Add(new Vector2[] { new Vector2(p[0], p[1]), new Vector2(p[2], p[3]), new Vector2(p[4], p[5]) });
                }
                else
                {
                    // Worked example: scene 0's first piece { -0.41, -0.305, -0.15, 0.14, 0 }
                    // gives (-0.41, -0.305) (-0.15, -0.305) (-0.15, 0.14) and (-0.41, -0.305)
                    // (-0.15, 0.14) (-0.41, 0.14). Any piece whose length is not 7 takes this
                    // branch and reads only its first four numbers.
                    triangles.Add(new Vector2[] { new Vector2(p[0], p[1]), new Vector2(p[2], p[1]), new Vector2(p[2], p[3]) });
                    triangles.Add(new Vector2[] { new Vector2(p[0], p[1]), new Vector2(p[2], p[3]), new Vector2(p[0], p[3]) });
                }
            }
            return triangles.ToArray();
        });
        /// <summary>
        /// Heights in the same order as collisionTriangles, so collisionHeights[scene][t] is the
        /// floor height of triangle t.
        /// </summary>
        public static float[][] collisionHeights = Array.ConvertAll(collisionFloors, pieces =>
        {
            List<float> heights = new List<float>();
            foreach (float[] p in pieces)
            {
                // The last number is the height for both piece shapes, and a rectangle adds it a
                // second time for its second triangle. Only lengths 5 and 7 keep the two arrays
                // aligned: a piece of any other length would add two triangles but one height.
                heights.Add(p[p.Length - 1]);
                if (p.Length == 5)
                {
                    heights.Add(p[4]);
                }
            }
            return heights.ToArray();
        });
        // One save point per scene, on the floor.
        public static Vector3[] savePointPositions = { new Vector3(0.4f, 0f, 0.25f), new Vector3(0.2f, 0f, -0.8f), new Vector3(-0.1f, 0f, -0.9f),
            new Vector3(0.3f, 0f, 0.38f), new Vector3(0.2f, 0f, 0.3f), new Vector3(0f, 0.01f, 0.55f), new Vector3(0.6f, 0f, -0.15f),
            new Vector3(0.28f, 0f, -0.25f), new Vector3(0.16f, 0f, 0.05f), new Vector3(-0.15f, 0f, -0.15f), new Vector3(0.18f, -0.185f, 0.12f) },
            // Fruit 0-4 lie in scene 4 and fruit 5-9 in scene 5.
            fruitPositions = { new Vector3(0.15f, 0.06f, -0.6f), new Vector3(-0.15f, 0.06f, -0.35f), new Vector3(0.25f, 0.06f, -0.05f),
                new Vector3(-0.05f, 0.06f, 0.45f), new Vector3(0.3f, 0.06f, 0.75f), new Vector3(0.4f, 0.07f, 0.05f), new Vector3(0.1f, 0.07f, -0.3f),
                new Vector3(-0.3f, 0.07f, 0.3f), new Vector3(-0.5f, 0.07f, -0.2f), new Vector3(0.5f, 0.07f, 0.4f) },
            // Shadows are cast from the lamp in the lit rooms; a zero light position turns them off.
            startingLightPosition = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                new Vector3(-0.28f, 0.12f, 0.041f), new Vector3(-0.28f, 0.12f, 0.041f), new Vector3(0f, 0.12f, 0.1f) },
            startingLightTarget = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0.1f, 0f, 0.15f),
                new Vector3(0.1f, 0f, 0.15f), new Vector3(0.1f, -0.185f, 0.25f) },
            // The lamp's point light; a range of 0 turns it off.
            pointLightPosition = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                new Vector3(-0.28f, 0.12f, 0.041f), new Vector3(-0.28f, 0.12f, 0.041f), new Vector3(0f, 0.12f, 0.1f) },
            pointLightColour = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0.4f, 0.3f, 0.1f),
                new Vector3(0.4f, 0.3f, 0.1f), new Vector3(0.4f, 0.2f, 0.05f) },
            pointLightColourRandomness = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0.03f, 0.02f, 0f),
                new Vector3(0.03f, 0.02f, 0f), new Vector3(0.06f, 0.03f, 0f) };
        /// <summary>
        /// Per-scene multiplier that setLightingAndShadows hands to GameModelManager.
        /// sunOrthographicWidth is read only when a scene's lightProjectionMode is Orthographic,
        /// and no scene in that table as written is.
        /// </summary>
        public static float[] diffuseLighting = { 1f, 1f, 1f, 0.6f, 1f, 1f, 0.9f, 0.9f, 0.7f, 0.7f, 0.75f },
            sunOrthographicWidth = { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f },
            pointLightRange = { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0.8f, 0.8f, 0.9f },
            pointLightPositionRandomness = { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0.0025f, 0.0025f, 0.005f };
        /// <summary>
        /// Only scenes 8-10 use the wide field of view for their shadows. These are the three
        /// scenes with a nonzero startingLightPosition.
        /// </summary>
        public static Camera.ProjectionMode[] lightProjectionMode = { Camera.ProjectionMode.Normal, Camera.ProjectionMode.Normal,
            Camera.ProjectionMode.Normal, Camera.ProjectionMode.Normal, Camera.ProjectionMode.Normal, Camera.ProjectionMode.Normal,
            Camera.ProjectionMode.Normal, Camera.ProjectionMode.Normal, Camera.ProjectionMode.WideFieldOfView, Camera.ProjectionMode.WideFieldOfView,
            Camera.ProjectionMode.WideFieldOfView };

        // Each area's trigger box: min X, max X, min Y, max Y, min Z, max Z. Areas that only the code starts have an empty box.
        public static float[][] sceneAreaCollisions =
        {
            /* 0 */ new float[] { -0.06f, 0.16f, -1f, 1f, -0.78f, -0.64f, -0.06f, 0.16f, -1f, 1f, -0.78f, -0.64f,
                -1.25f, -1.08f, -1f, 1f, -0.45f, -0.2f, 0.48f, 0.66f, -1f, 1f, -0.12f, 0.14f, -0.15f, 0.15f, -1f, 1f, 0.32f, 0.45f,
                -1.25f, -1.08f, -1f, 1f, -0.45f, -0.2f, -0.15f, 0.15f, -1f, 1f, 0.32f, 0.45f, 0f, 0f, 0f, 0f, 0f, 0f },
            /* 1 */ new float[] { -0.165f, 0.06f, -1f, 1f, -1.16f, -0.96f, -0.76f, -0.62f, -1f, 1f, -0.52f, -0.32f,
                -0.12f, 0.03f, -1f, 1f, -0.56f, -0.4f, -0.165f, 0.06f, -1f, 1f, -1.16f, -0.96f, -0.165f, 0.06f, -1f, 1f, -1.16f, -0.96f,
                0f, 0f, 0f, 0f, 0f, 0f, -0.165f, 0.06f, -1f, 1f, -1.16f, -0.96f, 0f, 0f, 0f, 0f, 0f, 0f, -0.76f, -0.62f, -1f, 1f, -0.52f, -0.32f,
                -0.76f, -0.62f, -1f, 1f, -0.52f, -0.32f, -0.76f, -0.62f, -1f, 1f, -0.52f, -0.32f },
            /* 2 */ new float[] { -0.55f, -0.4f, -1f, 1f, -1.25f, -1.02f, -0.18f, 0.02f, -1f, 1f, -0.28f, -0.06f,
                -0.55f, -0.42f, -1f, 1f, -0.56f, -0.34f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, -0.55f, -0.4f, -1f, 1f, -1.25f, -1.02f,
                -0.55f, -0.4f, -1f, 1f, -1.25f, -1.02f },
            /* 3 */ new float[] { -0.18f, 0.18f, -1f, 1f, -0.18f, 0.24f, -0.44f, -0.19f, -1f, 1f, 0.16f, 0.46f, 0f, 0f, 0f, 0f, 0f, 0f,
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, -0.44f, -0.19f, -1f, 1f, 0.16f, 0.46f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
                -0.18f, 0.18f, -1f, 1f, -0.18f, 0.24f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f },
            /* 4 */ new float[] { 0f, 0f, 0f, 0f, 0f, 0f, -0.45f, -0.26f, -1f, 1f, -0.95f, -0.72f, -0.45f, -0.26f, -1f, 1f, 0.7f, 0.9f,
                0.07f, 0.23f, -1f, 1f, -0.68f, -0.52f, -0.23f, -0.07f, -1f, 1f, -0.43f, -0.27f, 0.17f, 0.33f, -1f, 1f, -0.13f, 0.03f,
                -0.13f, 0.03f, -1f, 1f, 0.37f, 0.53f, 0.22f, 0.38f, -1f, 1f, 0.67f, 0.83f, 0.42f, 0.55f, -1f, 1f, 0.22f, 0.55f,
                0f, 0f, 0f, 0f, 0f, 0f, -0.45f, -0.3f, -1f, 1f, 0.08f, 0.3f, -0.45f, -0.3f, -1f, 1f, -0.05f, 0.3f },
            /* 5 */ new float[] { 0f, 0f, 0f, 0f, 0f, 0f, -1.18f, -0.95f, -1f, 1f, 0f, 0.4f, 0f, 0f, 0f, 0f, 0f, 0f,
                0.64f, 0.8f, -1f, 1f, -0.3f, -0.02f, 0.64f, 0.8f, -1f, 1f, -0.3f, -0.02f, 0.64f, 0.8f, -1f, 1f, -0.3f, -0.02f,
                0.32f, 0.48f, -1f, 1f, -0.03f, 0.13f, 0.02f, 0.18f, -1f, 1f, -0.38f, -0.22f, -0.38f, -0.22f, -1f, 1f, 0.22f, 0.38f,
                -0.58f, -0.42f, -1f, 1f, -0.28f, -0.12f, 0.42f, 0.58f, -1f, 1f, 0.32f, 0.48f, -1.18f, -0.95f, -1f, 1f, 0f, 0.4f,
                0f, 0f, 0f, 0f, 0f, 0f, 0.64f, 0.8f, -1f, 1f, -0.3f, -0.02f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
                -1.05f, -0.82f, -1f, 1f, -0.5f, -0.36f },
            /* 6 */ new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 0.06f, 0.22f, -1f, 1f, -0.2f, 0.14f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f },
            /* 7 */ new float[] { 0.02f, 0.32f, -1f, 1f, 0f, 0.18f, 0f, 0f, 0f, 0f, 0f, 0f },
            /* 8 */ new float[] { -0.1f, 0.1f, -1f, 1f, -0.25f, -0.05f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
                -0.1f, 0.1f, -1f, 1f, -0.25f, -0.05f, -0.2f, -0.1f, -1f, 1f, 0.12f, 0.45f, 0.12f, 0.22f, -1f, 1f, 0.12f, 0.45f,
                -0.1f, 0.1f, -1f, 1f, 0.4f, 0.5f },
            /* 9 */ new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0.1f, 0.22f, -1f, 1f, -0.05f, 0.15f, 0f, 0f, 0f, 0f, 0f, 0f,
                -0.1f, 0.1f, -1f, 1f, 0.3f, 0.45f },
            /* 10 */ new float[] { -0.22f, -0.08f, -1f, 1f, 0.05f, 0.22f, -0.1f, 0.2f, -1f, 1f, 0.25f, 0.45f, -0.05f, 0.2f, -1f, 1f, -0.25f, -0.09f,
                0f, 0f, 0f, 0f, 0f, 0f, -0.22f, -0.1f, -1f, 1f, -0.08f, 0.05f, -0.22f, -0.08f, -1f, 1f, 0.05f, 0.22f,
                -0.1f, 0.2f, -1f, 1f, 0.25f, 0.45f, 0f, 0f, 0f, 0f, 0f, 0f }
        };
        // The three tests an area needs before it offers its prompt: 0 none, int.MaxValue never (started by the code), 1000-10000 fruit
        // (n - 1000) / 1000 not yet picked, 1000000 + n flag n set, -1000000 - n flag n clear, n item n held, -n item n not held.
        public static int[][] sceneAreaInventoryOrFlagTests =
        {
            /* 0 */ new int[] { -3, 3, -1000003, 0, -1000008, 1000003, 1000008, int.MaxValue },
            /* 1 */ new int[] { -1000001, -1000002, -14, 1000001, 1000007, int.MaxValue, 1000007, int.MaxValue, 1000002, 1000002, 1000002 },
            /* 2 */ new int[] { -1000009, -10, -2, int.MaxValue, int.MaxValue, 1000009, 1000008 },
            /* 3 */ new int[] { -1000014, -1000012, int.MaxValue, int.MaxValue, int.MaxValue, 1000012, int.MaxValue, int.MaxValue, 1000014,
                int.MaxValue, int.MaxValue },
            /* 4 */ new int[] { int.MaxValue, -15, -4, 1000, 2000, 3000, 4000, 5000, -1000022, int.MaxValue, -1000022, 1000022 },
            /* 5 */ new int[] { int.MaxValue, 9, int.MaxValue, -1000017, 1000017, 1000018, 6000, 7000, 8000, 9000, 10000, -9, int.MaxValue, 1000018,
                int.MaxValue, int.MaxValue, 0 },
            /* 6 */ new int[] { int.MaxValue, 0, int.MaxValue, int.MaxValue },
            /* 7 */ new int[] { 0, int.MaxValue },
            /* 8 */ new int[] { 12, int.MaxValue, int.MaxValue, -12, -12, -12, -12 },
            /* 9 */ new int[] { int.MaxValue, int.MaxValue, 15, int.MaxValue, -15 },
            /* 10 */ new int[] { -1000028, 18, 18, int.MaxValue, -3, 1000028, -18, int.MaxValue }
        };
        /// <summary>
        /// Second and third tests use the same encoding, with 0 meaning no test. For example, scene
        /// 1 area 4 ("Look in the shop") needs 1000007 (flag 7 set), -1 (item 1 not held) and
        /// 1000001 (flag 1 set). 3000 means (3000 - 1000) / 1000 = fruit 2, so scene 4 areas 3-7
        /// test fruit 0-4 through 1000-5000. Because 0 means none, item 0 cannot be tested.
        /// </summary>
        public static int[][] sceneAreaInventoryOrFlagTests2 =
        {
            /* 0 */ new int[] { 0, 0, 0, 0, 0, 0, 0, 0 },
            /* 1 */ new int[] { 0, 0, 0, -1000007, -1, 0, 1, 0, -1000008, 1000008, 18 },
            /* 2 */ new int[] { 0, -1000002, 0, 0, 0, -1000008, 1000009 },
            /* 3 */ new int[] { 0, 0, 0, 0, 0, -5, 0, 0, 0, 0, 0 },
            /* 4 */ new int[] { 0, 0, -7, 0, 0, 0, 0, 0, 0, 0, 0, -16 },
            /* 5 */ new int[] { 0, 0, 0, 0, -1000018, -12, 0, 0, 0, 0, 0, 0, 0, 12, 0, 0, 0 },
            /* 6 */ new int[] { 0, 0, 0, 0 },
            /* 7 */ new int[] { 0, 0 },
            /* 8 */ new int[] { 0, 0, 0, 0, 0, 0, 0 },
            /* 9 */ new int[] { 0, 0, 0, 0, 0 },
            /* 10 */ new int[] { 0, 0, 0, 0, -1000028, 0, 3, 0 }
        };
        /// <summary>
        /// Third test per area. Scene 4 area 2 shows how all three combine: it needs -4 (item 4 not
        /// held), -7 (item 7 not held) and -1000021 (flag 21 clear).
        /// </summary>
        public static int[][] sceneAreaInventoryOrFlagTests3 =
        {
            /* 0 */ new int[] { 0, 0, 0, 0, 0, 0, 0, 0 },
            /* 1 */ new int[] { 0, 0, 0, 0, 1000001, 0, 1000001, 0, 0, -18, 1000008 },
            /* 2 */ new int[] { 0, 0, 0, 0, 0, 0, 0 },
            /* 3 */ new int[] { 0, 0, 0, 0, 0, -1000013, 0, 0, 0, 0, 0 },
            /* 4 */ new int[] { 0, 0, -1000021, 0, 0, 0, 0, 0, 0, 0, 0, -7 },
            /* 5 */ new int[] { 0, 0, 0, 0, 0, 1000017, 0, 0, 0, 0, 0, 0, 0, 1000017, 0, 0, 0 },
            /* 6 */ new int[] { 0, 0, 0, 0 },
            /* 7 */ new int[] { 0, 0 },
            /* 8 */ new int[] { 0, 0, 0, 0, 0, 0, 0 },
            /* 9 */ new int[] { 0, 0, 0, 0, 0 },
            /* 10 */ new int[] { 0, 0, 0, 0, 0, 0, 0, 0 }
        };
        // Prompts before and after examination; an area with no text before needs no examination.
        public static string[][] sceneAreaTextBeforeExamination =
        {
            /* 0 */ new string[] { "Look at the bracelet", "", "", "", "", "", "", "" },
            /* 1 */ new string[] { "", "Look at the house", "", "", "", "", "", "", "", "", "" },
            /* 2 */ new string[] { "", "Look at the key", "", "", "", "", "" },
            /* 3 */ new string[] { "", "", "", "", "", "", "", "", "", "", "" },
            /* 4 */ new string[] { "", "Look at the post", "Look at the ground", "", "", "", "", "", "", "", "", "Look inside" },
            /* 5 */ new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
            /* 6 */ new string[] { "", "", "", "" },
            /* 7 */ new string[] { "", "" },
            /* 8 */ new string[] { "", "", "", "", "", "", "" },
            /* 9 */ new string[] { "", "", "", "", "" },
            /* 10 */ new string[] { "", "", "", "", "", "", "", "" }
        };
        /// <summary>
        /// Indexed the same way. Scene 4 area 2, for instance, shows "Look at the ground" before
        /// examination and "Pick up the compass" after.
        /// </summary>
        public static string[][] sceneAreaTextAfterExamination =
        {
            /* 0 */ new string[] { "Pick up the bracelet", "Look at the table", "Open the door", "Try the door", "Look at your house", "Look inside",
                "Look at your house", "" },
            /* 1 */ new string[] { "Look at the shop door", "Try the door", "Pick up the matches", "Open the shop door", "Look in the shop", "",
                "Look in the shop", "", "Look inside", "Look inside", "Look inside" },
            /* 2 */ new string[] { "Look at the shop door", "Pick up the key", "Pick up the axe", "", "", "Open the shop door", "Look at the shop" },
            /* 3 */ new string[] { "Look at the fireplace", "Look at the fallen tree", "", "", "", "Pick up the firewood", "", "", "Sit by the fire",
                "", "" },
            /* 4 */ new string[] { "", "Take the rope", "Pick up the compass", "Pick the fruit", "Pick the fruit", "Pick the fruit", "Pick the fruit",
                "Pick the fruit", "Use the levers", "", "Look at the door", "Pick up the screwdriver" },
            /* 5 */ new string[] { "", "Look at the stranger", "", "Look at the door", "Open the door", "Take the lantern", "Pick the fruit",
                "Pick the fruit", "Pick the fruit", "Pick the fruit", "Pick the fruit", "Talk to Sam", "", "Look inside", "", "", "Try the door" },
            /* 6 */ new string[] { "", "Try the gateway", "", "" },
            /* 7 */ new string[] { "Try the door", "" },
            /* 8 */ new string[] { "Look around", "", "", "Look at the console", "Use the levers", "Use the dials", "Try the door" },
            /* 9 */ new string[] { "", "", "Look at the rope", "", "Look at the door" },
            /* 10 */ new string[] { "Try the door", "Talk to the woman", "Look at Rose", "", "Pull the switch", "Open the door", "Talk to the woman",
                "" }
        };
        // Close-up camera positions and targets.
        public static Vector3[][] sceneAreaCameraPositionsBeforeExamination =
        {
            /* 0 */ new Vector3[] { new Vector3(-0.0207f, 0.358f, -0.5599f), new Vector3(-0.0207f, 0.358f, -0.5599f),
                new Vector3(-1.01f, 0.39f, -0.258f), new Vector3(0.465f, 0.19f, -0.0599f), new Vector3(0.07f, 0.19f, 0.24f),
                new Vector3(-1.01f, 0.39f, -0.258f), new Vector3(0.07f, 0.19f, 0.24f), new Vector3(-0.0636f, 0.18f, -0.1626f) },
            /* 1 */ new Vector3[] { new Vector3(0.0911f, 0.19f, -0.9925f), new Vector3(-0.54f, 0.39f, -0.348f), new Vector3(0.14f, 0.12f, -0.407f),
                new Vector3(0.0911f, 0.19f, -0.9925f), new Vector3(0.0007f, 0.15f, -0.9003f), new Vector3(0.0007f, 0.15f, -0.9003f),
                new Vector3(0.0007f, 0.15f, -0.9003f), new Vector3(-0.54f, 0.39f, -0.348f), new Vector3(-0.54f, 0.39f, -0.348f),
                new Vector3(-0.54f, 0.39f, -0.348f), new Vector3(-0.54f, 0.39f, -0.348f) },
            /* 2 */ new Vector3[] { new Vector3(-0.31f, 0.19f, -1.063f), new Vector3(-0.012f, 0.1f, -0.396f), new Vector3(-0.33f, 0.1f, -0.38f),
                new Vector3(0.37f, 0.18f, -1.38f), new Vector3(0.37f, 0.18f, -1.38f), new Vector3(-0.31f, 0.19f, -1.063f),
                new Vector3(-0.31f, 0.19f, -1.063f) },
            /* 3 */ new Vector3[] { new Vector3(-0.062f, 0.2f, 0.36f), new Vector3(0f, 0.15f, 0.37f), new Vector3(-0.07f, 0.18f, 0.52f),
                new Vector3(-0.062f, 0.2f, 0.36f), new Vector3(0f, 0.15f, 0.37f), new Vector3(0f, 0.15f, 0.37f), new Vector3(-0.062f, 0.2f, 0.36f),
                new Vector3(-0.062f, 0.2f, 0.36f), new Vector3(-0.062f, 0.2f, 0.36f), new Vector3(-0.062f, 0.2f, 0.36f),
                new Vector3(-0.062f, 0.2f, 0.36f) },
            /* 4 */ new Vector3[] { new Vector3(0.6001f, 0.2f, -0.8709f), new Vector3(-0.2f, 0.15f, -0.792f), new Vector3(-0.18f, 0.13f, 0.88f),
                new Vector3(0.08f, 0.16f, -0.38f), new Vector3(-0.22f, 0.16f, -0.13f), new Vector3(0.18f, 0.16f, 0.17f),
                new Vector3(-0.12f, 0.16f, 0.67f), new Vector3(0.23f, 0.16f, 0.97f), new Vector3(0.34f, 0.15f, 0.315f),
                new Vector3(0.7294f, 0.2f, -0.9085f), new Vector3(-0.22f, 0.2f, 0.258f), new Vector3(-0.2469f, 0.1f, 0.2131f) },
            /* 5 */ new Vector3[] { new Vector3(-0.95f, 0.15f, 0.2733f), new Vector3(-0.95f, 0.15f, 0.2733f), new Vector3(-0.95f, 0.15f, 0.2733f),
                new Vector3(0.56f, 0.19f, -0.232f), new Vector3(0.56f, 0.19f, -0.232f), new Vector3(0.56f, 0.19f, -0.232f),
                new Vector3(0.33f, 0.17f, 0.27f), new Vector3(0.03f, 0.17f, -0.08f), new Vector3(-0.37f, 0.17f, 0.52f),
                new Vector3(-0.57f, 0.17f, 0.02f), new Vector3(0.43f, 0.17f, 0.62f), new Vector3(-0.95f, 0.15f, 0.2733f),
                new Vector3(-0.95f, 0.15f, 0.2733f), new Vector3(0.56f, 0.19f, -0.232f), new Vector3(-0.95f, 0.15f, 0.2733f),
                new Vector3(-0.95f, 0.15f, 0.2733f), new Vector3(-1.006f, 0.19f, -0.28f) },
            /* 6 */ new Vector3[] { new Vector3(0.6747f, 0.2f, 0.2098f), new Vector3(0.3f, 0.25f, 0.04f), new Vector3(0.37f, 0.25f, 0.24f),
                new Vector3(0.3f, 0.25f, 0.04f) },
            /* 7 */ new Vector3[] { new Vector3(0.23f, 0.22f, -0.06f), new Vector3(0.23f, 0.22f, -0.06f) },
            /* 8 */ new Vector3[] { new Vector3(0.07f, 0.2f, -0.303f), new Vector3(0.07f, 0.2f, -0.303f), new Vector3(0.07f, 0.2f, -0.303f),
                new Vector3(0.07f, 0.2f, -0.28f), new Vector3(-0.01f, 0.13f, 0.35f), new Vector3(0.03f, 0.172f, 0.21f),
                new Vector3(0.07f, 0.2f, 0.29f) },
            /* 9 */ new Vector3[] { new Vector3(0.07f, 0.22f, -0.303f), new Vector3(0.07f, 0.25f, -0.11f), new Vector3(-0.01f, 0.25f, -0.02f),
                new Vector3(-0.01f, 0.25f, -0.02f), new Vector3(0.07f, 0.22f, 0.22f) },
            /* 10 */ new Vector3[] { new Vector3(0.01f, 0.02f, 0.2f), new Vector3(0.1326f, 0f, 0.1238f), new Vector3(-0.0193f, 0f, 0.0201f),
                new Vector3(-0.0193f, 0f, 0.0201f), new Vector3(-0.0797f, 0.04f, 0.1214f), new Vector3(0.01f, 0.02f, 0.2f),
                new Vector3(0.1326f, 0f, 0.1238f), new Vector3(0.1326f, 0f, 0.1238f) }
        };
        /// <summary>
        /// Not a copy: this field holds the same array object as the before-examination table, so a
        /// write through either name changes both. It must stay below the table it names, or the
        /// initialiser would read it while it is still null.
        /// </summary>
        public static Vector3[][] sceneAreaCameraPositionsAfterExamination = sceneAreaCameraPositionsBeforeExamination;
        /// <summary>
        /// Close-up targets, indexed like the camera positions. In scene 4 the targets of areas 3-7
        /// are exactly fruitPositions 0-4, and in scene 5 areas 6-10 target fruitPositions 5-9, so
        /// each fruit prompt frames its own fruit.
        /// </summary>
        public static Vector3[][] sceneAreaCameraTargetsBeforeExamination =
        {
            /* 0 */ new Vector3[] { new Vector3(0.0488f, 0.258f, -0.8354f), new Vector3(0.0488f, 0.258f, -0.8354f),
                new Vector3(-1.31f, 0.29f, -0.328f), new Vector3(0.693f, 0.09f, 0.0101f), new Vector3(0f, 0.09f, 0.508f),
                new Vector3(-1.31f, 0.29f, -0.328f), new Vector3(0f, 0.09f, 0.508f), new Vector3(0.1f, 0.08f, 0.1f) },
            /* 1 */ new Vector3[] { new Vector3(-0.135f, 0.09f, -1.059f), new Vector3(-0.79f, 0.29f, -0.418f), new Vector3(-0.061f, 0.02f, -0.477f),
                new Vector3(-0.135f, 0.09f, -1.059f), new Vector3(-0.219f, 0.05f, -1.1965f), new Vector3(-0.219f, 0.05f, -1.1965f),
                new Vector3(-0.219f, 0.05f, -1.1965f), new Vector3(-0.79f, 0.29f, -0.418f), new Vector3(-0.85f, 0.29f, -0.418f),
                new Vector3(-0.85f, 0.29f, -0.418f), new Vector3(-0.85f, 0.29f, -0.418f) },
            /* 2 */ new Vector3[] { new Vector3(-0.608f, 0.09f, -1.133f), new Vector3(-0.082f, 0f, -0.166f), new Vector3(-0.56f, 0f, -0.45f),
                new Vector3(0.3f, 0.08f, -0.9f), new Vector3(0.3f, 0.08f, -0.9f), new Vector3(-0.608f, 0.09f, -1.133f),
                new Vector3(-0.608f, 0.09f, -1.133f) },
            /* 3 */ new Vector3[] { new Vector3(0.008f, 0.1f, 0.013f), new Vector3(-0.3f, 0.05f, 0.3f), new Vector3(0f, 0.08f, 0.2f),
                new Vector3(0.008f, 0.1f, 0.013f), new Vector3(-0.3f, 0.05f, 0.3f), new Vector3(-0.3f, 0.05f, 0.3f),
                new Vector3(0.008f, 0.1f, 0.013f), new Vector3(0.008f, 0.1f, 0.013f), new Vector3(0.008f, 0.1f, 0.013f),
                new Vector3(0.008f, 0.1f, 0.013f), new Vector3(0.008f, 0.1f, 0.013f) },
            /* 4 */ new Vector3[] { new Vector3(0.85f, 0.1f, -0.4f), new Vector3(-0.4255f, 0.05f, -0.862f), new Vector3(-0.3997f, 0.03f, 0.81f),
                new Vector3(0.15f, 0.06f, -0.6f), new Vector3(-0.15f, 0.06f, -0.35f), new Vector3(0.25f, 0.06f, -0.05f),
                new Vector3(-0.05f, 0.06f, 0.45f), new Vector3(0.3f, 0.06f, 0.75f), new Vector3(0.576f, 0.05f, 0.385f),
                new Vector3(0.55f, 0.1f, -0.2f), new Vector3(-0.54f, 0.1f, 0.188f), new Vector3(-0.4618f, 0f, 0.0754f) },
            /* 5 */ new Vector3[] { new Vector3(-1.25f, 0.05f, 0.19f), new Vector3(-1.25f, 0.05f, 0.19f), new Vector3(-1.25f, 0.05f, 0.19f),
                new Vector3(0.8536f, 0.09f, -0.162f), new Vector3(0.8536f, 0.09f, -0.162f), new Vector3(0.8536f, 0.09f, -0.162f),
                new Vector3(0.4f, 0.07f, 0.05f), new Vector3(0.1f, 0.07f, -0.3f), new Vector3(-0.3f, 0.07f, 0.3f), new Vector3(-0.5f, 0.07f, -0.2f),
                new Vector3(0.5f, 0.07f, 0.4f), new Vector3(-1.25f, 0.05f, 0.19f), new Vector3(-1.25f, 0.05f, 0.19f),
                new Vector3(0.8536f, 0.09f, -0.162f), new Vector3(-1.25f, 0.05f, 0.19f), new Vector3(-1.25f, 0.05f, 0.19f),
                new Vector3(-0.936f, 0.09f, -0.517f) },
            /* 6 */ new Vector3[] { new Vector3(0.35f, 0.1f, 0f), new Vector3(0f, 0.15f, -0.03f), new Vector3(0.3f, 0.15f, 0.55f),
                new Vector3(0f, 0.15f, -0.03f) },
            /* 7 */ new Vector3[] { new Vector3(0.16f, 0.12f, 0.22f), new Vector3(0.16f, 0.12f, 0.22f) },
            /* 8 */ new Vector3[] { new Vector3(0f, 0.1f, 0.1f), new Vector3(0f, 0.1f, 0.1f), new Vector3(0f, 0.1f, 0.1f),
                new Vector3(0f, 0.1f, 0.05f), new Vector3(-0.2407f, 0.03f, 0.28f), new Vector3(0.2624f, 0.072f, 0.28f),
                new Vector3(0f, 0.1f, 0.55f) },
            /* 9 */ new Vector3[] { new Vector3(0f, 0.12f, 0.2f), new Vector3(0f, 0.15f, 0.45f), new Vector3(0.25f, 0.15f, 0.05f),
                new Vector3(0.25f, 0.15f, 0.05f), new Vector3(0f, 0.12f, 0.48f) },
            /* 10 */ new Vector3[] { new Vector3(-0.26f, -0.08f, 0.13f), new Vector3(0.05f, -0.1f, 0.45f), new Vector3(0.08f, -0.1f, -0.21f),
                new Vector3(0.08f, -0.1f, -0.21f), new Vector3(-0.26f, -0.06f, -0.05f), new Vector3(-0.26f, -0.08f, 0.13f),
                new Vector3(0.05f, -0.1f, 0.45f), new Vector3(0.05f, -0.1f, 0.45f) }
        };
        /// <summary>
        /// Shares the before-examination array, as the camera positions do.
        /// </summary>
        public static Vector3[][] sceneAreaCameraTargetsAfterExamination = sceneAreaCameraTargetsBeforeExamination;
        // Where Kate stands (X, Z) and faces for each area; an angle below -50 leaves her where she is.
        public static Vector2[][] sceneAreaCharacterMoveBeforeExamination =
        {
            /* 0 */ new Vector2[] { new Vector2(0.049f, -0.72f), new Vector2(0.049f, -0.72f), new Vector2(-1.17f, -0.328f),
                new Vector2(0.625f, 0.0101f), new Vector2(0f, 0.4f), new Vector2(-1.17f, -0.328f), new Vector2(0f, 0.4f), new Vector2(0f, 0f) },
            /* 1 */ new Vector2[] { new Vector2(-0.07f, -1.06f), new Vector2(-0.7f, -0.418f), new Vector2(-0.02f, -0.477f),
                new Vector2(-0.07f, -1.06f), new Vector2(-0.07f, -1.06f), new Vector2(-0.07f, -1.06f), new Vector2(-0.07f, -1.06f),
                new Vector2(-0.7f, -0.418f), new Vector2(-0.7f, -0.418f), new Vector2(-0.7f, -0.418f), new Vector2(-0.7f, -0.418f) },
            /* 2 */ new Vector2[] { new Vector2(-0.47f, -1.133f), new Vector2(-0.082f, -0.236f), new Vector2(-0.49f, -0.45f),
                new Vector2(0.3f, -1.22f), new Vector2(0.3f, -1.22f), new Vector2(-0.47f, -1.133f), new Vector2(-0.47f, -1.133f) },
            /* 3 */ new Vector2[] { new Vector2(0.008f, 0.2f), new Vector2(-0.16f, 0.3f), new Vector2(0f, 0.36f), new Vector2(0.008f, 0.2f),
                new Vector2(-0.16f, 0.3f), new Vector2(-0.16f, 0.3f), new Vector2(0.008f, 0.2f), new Vector2(0.008f, 0.2f), new Vector2(0.008f, 0.2f),
                new Vector2(0.008f, 0.2f), new Vector2(0.008f, 0.2f) },
            /* 4 */ new Vector2[] { new Vector2(0.636f, -0.7f), new Vector2(-0.36f, -0.862f), new Vector2(-0.34f, 0.81f), new Vector2(0.15f, -0.54f),
                new Vector2(-0.15f, -0.29f), new Vector2(0.25f, 0.01f), new Vector2(-0.05f, 0.51f), new Vector2(0.3f, 0.81f),
                new Vector2(0.5f, 0.385f), new Vector2(0.636f, -0.761f), new Vector2(-0.38f, 0.188f), new Vector2(-0.38f, 0.1f) },
            /* 5 */ new Vector2[] { new Vector2(-1.1068f, 0.1963f), new Vector2(-1.1068f, 0.1963f), new Vector2(-1.1068f, 0.1963f),
                new Vector2(0.72f, -0.162f), new Vector2(0.72f, -0.162f), new Vector2(0.72f, -0.162f), new Vector2(0.4f, 0.11f),
                new Vector2(0.1f, -0.24f), new Vector2(-0.3f, 0.36f), new Vector2(-0.5f, -0.14f), new Vector2(0.5f, 0.46f),
                new Vector2(-1.1068f, 0.1963f), new Vector2(-1.1068f, 0.1963f), new Vector2(0.72f, -0.162f), new Vector2(-1.1068f, 0.1963f),
                new Vector2(-1.1068f, 0.1963f), new Vector2(-0.936f, -0.44f) },
            /* 6 */ new Vector2[] { new Vector2(0.5535f, 0.084f), new Vector2(0.14f, -0.03f), new Vector2(0.3f, 0.4f), new Vector2(0.14f, -0.03f) },
            /* 7 */ new Vector2[] { new Vector2(0.16f, 0.1f), new Vector2(0.16f, 0.1f) },
            /* 8 */ new Vector2[] { new Vector2(0f, -0.143f), new Vector2(0f, -0.143f), new Vector2(0f, -0.143f), new Vector2(0f, -0.12f),
                new Vector2(-0.17f, 0.28f), new Vector2(0.19f, 0.28f), new Vector2(0f, 0.45f) },
            /* 9 */ new Vector2[] { new Vector2(0f, -0.143f), new Vector2(0f, 0.05f), new Vector2(0.15f, 0.05f), new Vector2(0.15f, 0.05f),
                new Vector2(0f, 0.38f) },
            /* 10 */ new Vector2[] { new Vector2(-0.15f, 0.13f), new Vector2(0.0565f, 0.281f), new Vector2(0.07f, -0.13f), new Vector2(0.07f, -0.13f),
                new Vector2(-0.19f, -0.014f), new Vector2(-0.15f, 0.13f), new Vector2(0.0565f, 0.281f), new Vector2(0.0565f, 0.281f) }
        };
        /// <summary>
        /// Shares the before-examination array, so both names return the same spots.
        /// </summary>
        public static Vector2[][] sceneAreaCharacterMoveAfterExamination = sceneAreaCharacterMoveBeforeExamination;
        /// <summary>
        /// Facing angles in radians: 1.5708 is a quarter turn and 3.1416 a half. At the fruit areas
        /// Kate stands 0.06 further along Z than the fruit and faces 3.1416. For example, scene 4
        /// area 3 puts her at (0.15, -0.54), while fruit 0 is at Z -0.6.
        /// </summary>
        public static float[][] sceneAreaCharacterAngleBeforeExamination =
        {
            /* 0 */ new float[] { -3.1399f, -3.1399f, -1.5708f, 1.5708f, 0f, -1.5708f, 0f, -99f },
            /* 1 */ new float[] { -1.5554f, -1.5708f, -1.5708f, -1.5554f, -2.3124f, -2.3124f, -2.3124f, -1.5708f, -1.5708f, -1.5708f, -1.5708f },
            /* 2 */ new float[] { -1.5708f, 0f, -1.5708f, 0f, 0f, -1.5708f, -1.5708f },
            /* 3 */ new float[] { 3.1416f, -1.5708f, -99f, 3.1416f, -1.5708f, -1.5708f, 3.1416f, 3.1416f, 3.1416f, 3.1416f, 3.1416f },
            /* 4 */ new float[] { 0.576f, -1.5708f, -1.5708f, 3.1416f, 3.1416f, 3.1416f, 3.1416f, 3.1416f, 1.5708f, -99f, -1.5708f, -1.8629f },
            /* 5 */ new float[] { -99f, -1.54f, -1.54f, 1.5708f, 1.5708f, 1.5708f, 3.1416f, 3.1416f, 3.1416f, 3.1416f, 3.1416f, -1.54f, -1.54f,
                1.5708f, -1.54f, -1.54f, 3.1416f },
            /* 6 */ new float[] { -99f, -1.5708f, 0f, -1.5708f },
            /* 7 */ new float[] { 0f, 0f },
            /* 8 */ new float[] { -99f, -99f, -99f, 0f, -1.5708f, 1.5708f, 0f },
            /* 9 */ new float[] { -99f, 3.14159f, 1.5708f, 1.5708f, 0f },
            /* 10 */ new float[] { -1.5708f, -0.0384f, 3.0172f, 3.0172f, -2.09f, -1.5708f, -0.0384f, -0.0384f }
        };
        /// <summary>
        /// Shares the before-examination array.
        /// </summary>
        public static float[][] sceneAreaCharacterAngleAfterExamination = sceneAreaCharacterAngleBeforeExamination;
        // true: the camera glides to the close-up instead of fading; true: Kate walks to her spot instead of being placed there.
        public static bool[][] sceneAreaTransitionCameraMoveBeforeExamination =
        {
            /* 0 */ new bool[] { false, true, false, true, false, false, false, false },
            /* 1 */ new bool[] { false, false, false, false, false, false, false, false, false, false, false },
            /* 2 */ new bool[] { false, false, false, false, false, false, false },
            /* 3 */ new bool[] { false, false, false, false, false, false, false, false, false, false, false },
            /* 4 */ new bool[] { false, false, false, false, false, false, false, false, false, false, false, false },
            /* 5 */ new bool[] { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                false },
            /* 6 */ new bool[] { false, false, false, false },
            /* 7 */ new bool[] { false, false },
            /* 8 */ new bool[] { false, false, false, false, false, false, false },
            /* 9 */ new bool[] { false, false, false, false, false },
            /* 10 */ new bool[] { false, false, false, false, false, false, false, false }
        };
        /// <summary>
        /// Shares the before-examination array. Only scene 0 areas 1 and 3 are true in it.
        /// </summary>
        public static bool[][] sceneAreaTransitionCameraMoveAfterExamination = sceneAreaTransitionCameraMoveBeforeExamination;
        /// <summary>
        /// Scenes 0, 3, 4, 5, 6, 8 and 9 have at least one area marked here.
        /// </summary>
        public static bool[][] sceneAreaWalkIntoPositionBeforeExamination =
        {
            /* 0 */ new bool[] { false, true, false, true, false, false, false, true },
            /* 1 */ new bool[] { false, false, false, false, false, false, false, false, false, false, false },
            /* 2 */ new bool[] { false, false, false, false, false, false, false },
            /* 3 */ new bool[] { false, false, true, false, false, false, false, false, false, false, false },
            /* 4 */ new bool[] { false, false, false, false, false, false, false, false, false, true, false, false },
            /* 5 */ new bool[] { true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                false },
            /* 6 */ new bool[] { true, false, false, false },
            /* 7 */ new bool[] { false, false },
            /* 8 */ new bool[] { true, true, true, false, false, false, false },
            /* 9 */ new bool[] { true, false, false, false, false },
            /* 10 */ new bool[] { false, false, false, false, false, false, false, false }
        };
        /// <summary>
        /// Shares the before-examination array.
        /// </summary>
        public static bool[][] sceneAreaWalkIntoPositionAfterExamination = sceneAreaWalkIntoPositionBeforeExamination;

        // Door lights shown in turn while Kate looks at the lever door (scene 4 area 10), in a row of four 64 px lights.
        public static Vector2[] doorLightImagePositions = { new Vector2(464, 180), new Vector2(560, 180), new Vector2(656, 180), new Vector2(752, 180) },
            // Highlight frames round the six console levers (167x67) and the six dials (159x143), left to right below the instructions.
            numberPuzzleHighlightPositions = { new Vector2(139, 400), new Vector2(306, 400), new Vector2(473, 400), new Vector2(640, 400),
                new Vector2(807, 400), new Vector2(974, 400) },
            colourPuzzleHighlightPositions = { new Vector2(163, 380), new Vector2(322, 380), new Vector2(481, 380), new Vector2(640, 380),
                new Vector2(799, 380), new Vector2(958, 380) };
        // Marble i of puzzle 0 belongs in slot i; puzzle3BallColours is indexed by the values in puzzle3And4SolutionGrid.
        public static Color[] puzzle0BallColours = { Color.Red, Color.Orange, Color.Yellow, Color.LimeGreen, Color.DodgerBlue, Color.MediumPurple, Color.Cyan },
            puzzle3BallColours = { Color.Red, Color.Yellow, Color.LimeGreen, Color.DodgerBlue, Color.MediumPurple };
        // Pipe tiles, [column][row][side]: one string per column, its tiles from the top row down, each tile's sides in the order
        // top, right, bottom, left; 1 is a pipe end, 0 none. With every tile at rotation 0 one path runs from the left edge to the
        // right edge, and no other way of turning the tiles joins every side, save turns that leave a tile looking the same.
        public static int[][][] puzzle1Solution = pipeTiles("0110 1010 1010 1001", "0101 0110 1010 1100",
                "0101 0101 0000 0101", "0011 1001 0000 0101"),
            puzzle2Solution = pipeTiles("0110 1100 0011 1100 0000 0000", "0101 0011 1100 0101 0000 0000",
                "0011 1100 0101 0011 1010 1100", "0110 1001 0011 1010 1010 1001", "0101 0000 0110 1010 1100 0000",
                "0011 1010 1001 0000 0101 0000");
        /// <summary>
        /// Turns column strings into [column][row][side] ints. Each string is split on single
        /// spaces into tiles, and each character becomes its digit value. For example, "0110 1010
        /// 1010 1001" gives {0,1,1,0} (right and bottom ends), {1,0,1,0} twice (top and bottom) and
        /// {1,0,0,1} (top and left). Two spaces in a row would make an empty tile with no sides.
        /// </summary>
        private static int[][][] pipeTiles(params string[] columns)
        {
            return Array.ConvertAll(columns, c => Array.ConvertAll(c.Split(' '), t => Array.ConvertAll(t.ToCharArray(), s => s - '0')));
        }
        // Target boards of puzzles 3 (three bands of colour) and 4 (five colours in columns, mirrored), [puzzle, row, column].
        // The cells are exactly those the selectable centres turn; -1 is no cell. The turns can reach any order of the marbles.
        public static int[,,] puzzle3And4SolutionGrid = {
            {
                { -1, -1, -1,  0,  0,  0, -1, -1, -1 },
                { -1,  0, -1,  0,  0,  0, -1,  0, -1 },
                {  0,  0,  0,  0,  0,  0,  0,  0,  0 },
                {  1,  1,  1,  1,  1,  1,  1,  1,  1 },
                { -1,  1,  1,  1,  1,  1,  1,  1, -1 },
                {  2,  2,  2,  2,  2,  2,  2,  2,  2 },
                {  2,  2,  2,  2,  2,  2,  2,  2,  2 },
                { -1, -1, -1,  2,  2,  2, -1, -1, -1 },
                { -1, -1, -1, -1,  2, -1, -1, -1, -1 }
            },
            {
                { -1, -1, -1,  3,  4,  3, -1, -1, -1 },
                { -1,  1, -1,  3,  4,  3, -1,  1, -1 },
                {  0,  1,  2,  3,  4,  3,  2,  1,  0 },
                {  0,  1,  2,  3,  4,  3,  2,  1,  0 },
                { -1,  1,  2,  3,  4,  3,  2,  1, -1 },
                {  0,  1,  2,  3,  4,  3,  2,  1,  0 },
                {  0,  1,  2,  3,  4,  3,  2,  1,  0 },
                { -1, -1, -1,  3,  4,  3, -1, -1, -1 },
                { -1, -1, -1, -1,  4, -1, -1, -1, -1 }
            }
        };
        /// <summary>
        /// Live puzzle state. The seven-entry arrays match the seven puzzle 0 colours.
        /// puzzle6TileRotation has one entry per cell of the 4x4 puzzle6Grid.
        /// </summary>
        public static int[] puzzle0BallPositions = new int[7], puzzle0BallRotations = new int[7], puzzle6TileRotation = new int[16];
        public static bool[] puzzle0BallUpsidedown = new bool[7];
        /// <summary>
        /// The 6x6 rotation grid fits both pipe boards, since puzzle 1 is 4x4 and puzzle 2 is 6x6.
        /// puzzle3And4Grid matches the 9x9 target boards.
        /// </summary>
        public static int[,] puzzle1And2TileRotations = new int[6, 6], puzzle3And4Grid = new int[9, 9], puzzle6Grid = new int[4, 4];
        #endregion

        #region Item highlight stuff
        /// <summary>
        /// A model to point at with an arrow. addItemHighlights reads these from the current
        /// scene's itemHighlight list.
        /// </summary>
        private struct ItemHighlight
        {
            public int modelIndex;
            public Vector3 arrowOffset;
            /// <summary>
            /// 0 means always show. Any other value names a flag that must be set, so flag 0 itself
            /// cannot serve as a condition.
            /// </summary>
            public int flagTest;

            public ItemHighlight(int modelIndex, Vector3 arrowOffset, int flagTest)
            {
                this.modelIndex = modelIndex;
                // The arrow sits 0.2 above the given offset. addItemHighlights measures Kate's
                // distance to this raised point, not to the model.
                this.arrowOffset = arrowOffset + new Vector3(0.0f, 0.2f, 0.0f);
                this.flagTest = flagTest;
            }
        }
        #endregion
        #region Other stuff
        //Used by some collision functions, defines an upward slope starting and ending at particular collision triangles, and its angle
        private struct Steps
        {
            public int stepsTriangle1;
            public int stepsTriangle2;
            public float angleGoingUp;

            public Steps(int stepsTriangle1, int stepsTriangle2, float angleGoingUp)
            {
                this.stepsTriangle1 = stepsTriangle1;
                this.stepsTriangle2 = stepsTriangle2;
                this.angleGoingUp = angleGoingUp;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Plays one of two alternating lines, using flag 0 only as a toggle. With the flag clear
        /// it plays speech 1 and NeedCarry1 and sets the flag, so the next call plays speech 2 and
        /// NeedCarry2 and clears it. The flag lives in saveGame, so the alternation is kept in
        /// saves too.
        /// </summary>
        private static void nothingToCarry()
        {
            if (saveGame.flags[0])
            {
                SubtitlesAndSpeech.startSpeech(2);
                kateHuman.startAnimation(kateAnimationNeedCarry2, false, false);
            }
            else
            {
                SubtitlesAndSpeech.startSpeech(1);
                kateHuman.startAnimation(kateAnimationNeedCarry1, false, false);
            }
            saveGame.flags[0] = !saveGame.flags[0];
        }


        /// <summary>
        /// Applies the selected inventory item to the current area. The chain checks (scene, area,
        /// item) in order and the first match wins. A match either points sceneArea at the area
        /// that handles the item and acts as an A press there, or shows a message. Any unmatched
        /// combination falls through to the generic "cannot use" message.
        /// </summary>
        private static void useInventoryItem()
        {
            bool actionAPressedNow = false;

            if (saveGame.scene == 1 && sceneArea == 4 && selectedInventoryItem == 6)
            {
                setSceneArea(5);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 1 && sceneArea == 1 && selectedInventoryItem == 10)
            {
                setSceneArea(7);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 0 && sceneArea == 3 && selectedInventoryItem == 10)
            {
                // The wrong key and the axe only show a message. sceneArea stays as it is, and the
                // inventory is not hidden.
                Message.setMessage("Use Item", "It's not the right key for this door. Maybe it fits in another door...", "OK", "", 0, true, true);
            }
            else if (saveGame.scene == 0 && sceneArea == 3 && selectedInventoryItem == 2)
            {
                Message.setMessage("Use Item", "I'm sure Rose would really appreciate you taking an axe to her door!", "OK", "", 0, true, true);
            }
            else if (saveGame.scene == 1 && sceneArea == 1 && selectedInventoryItem == 2)
            {
                Message.setMessage("Use Item", "There is a much less violent way to get in...", "OK", "", 0, true, true);
            }
            else if (saveGame.scene == 3 && sceneArea == 0 && selectedInventoryItem == 14)
            {
                // Using the matches at the fireplace goes to area 7 when flag 13 is set, and to
                // area 3 otherwise.
                if (saveGame.flags[13])
                {
                    setSceneArea(7);
                }
                else
                {
                    setSceneArea(3);
                }
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 3 && sceneArea == 1 && selectedInventoryItem == 2)
            {
                setSceneArea(4);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 3 && sceneArea == 0 && selectedInventoryItem == 5)
            {
                setSceneArea(6);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 3 && sceneArea == 0 && selectedInventoryItem == 17)
            {
                setSceneArea(9);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 3 && sceneArea == 8 && selectedInventoryItem == 17)
            {
                setSceneArea(10);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 5 && sceneArea == 1 && selectedInventoryItem == 9)
            {
                setSceneArea(2);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 5 && sceneArea == 11 && selectedInventoryItem == 8 && !saveGame.inventory[9])
            {
                // At area 11 the fruit (item 8) and the broken compass (item 4) are accepted only
                // after item 9 has left the inventory, and the screwdriver (item 16) only once
                // flag 21 is set. Otherwise these combinations reach the generic message.
                setSceneArea(12);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 5 && sceneArea == 11 && selectedInventoryItem == 4 && !saveGame.inventory[9])
            {
                setSceneArea(14);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 5 && sceneArea == 11 && selectedInventoryItem == 16 && saveGame.flags[21])
            {
                setSceneArea(15);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 6 && sceneArea == 1 && selectedInventoryItem == 11)
            {
                Message.setMessage("Use Item", "The key doesn't work on this door.", "OK", "", 0, true, true);
            }
            else if (saveGame.scene == 6 && sceneArea == 1 && saveGame.inventory[11] && selectedInventoryItem == 7)
            {
                // The compass (item 7) works here only while the servant's key (item 11) is also
                // held. Using item 11 itself is caught by the branch above and only shows a
                // message.
                setSceneArea(3);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 7 && sceneArea == 0 && selectedInventoryItem == 11)
            {
                setSceneArea(1);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 8 && sceneArea == 0 && selectedInventoryItem == 12)
            {
                setSceneArea(1);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 9 && sceneArea == 2 && selectedInventoryItem == 15)
            {
                setSceneArea(3);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 10 && sceneArea == 2 && selectedInventoryItem == 18)
            {
                setSceneArea(3);
                actionAPressedNow = true;
            }
            else if (saveGame.scene == 10 && sceneArea == 6 && selectedInventoryItem == 3)
            {
                setSceneArea(7);
                actionAPressedNow = true;
            }
            else
            {
                // Builds the message from itemNames; selecting item 15 gives "You cannot use the
                // rope here."
                Message.setMessage("Use Item", "You cannot use the " + itemNames[selectedInventoryItem].ToLower() + " here.", "OK", "", 0, true, true);
            }
            // Reached only after a branch has set a new sceneArea. It plays the select sound, runs
            // the A-press handling, then hides the inventory.
            if (actionAPressedNow)
            {
                Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);
                performActionAButtonPressed();
                hideInventory();
            }
            // Called on every path, after either the action or the message.
            Input.setKeyboardAndGamePadStates();
        }


        //Makes Kate stand up
        private static void resetKateToStanding(int frames, bool useCurrentCollisionTriangle)
        {
            // Freezes the current animation before blending to the standing pose over the given
            // number of frames.
            kateHuman.pauseAnimation();
            kateHuman.transitionHumanToStandingPosition(frames, false);

            // Moves her mesh to the height of the floor triangle plus kateHeightOffGround. For
            // example, on scene 0's steps (triangle 34, height 0.095) the target is 0.095 + 0.083
            // = 0.178. The chosen triangle index must be a real one, not the starting -1.
            kateHuman.addMeshPositionTransitionRealTime(null, collisionHeights[saveGame.scene][useCurrentCollisionTriangle ? collisionTriangle : previousCollisionTriangle] + kateHeightOffGround, null, frames);
            animatingHuman = 0;
        }


        /// <summary>
        /// An ordinary pick-up with no fruit attached.
        /// </summary>
        private static void pickUp(int itemIndex)
        {
            pickUp(itemIndex, -1);
        }
        /// <summary>
        /// Marks an item as held and reports it. A non-fruit item is reported only the first time,
        /// and later calls change nothing. With a fruit index the item is set and reported on every
        /// call, and that fruit's status becomes 1. The rucksack (item 1) is never reported.
        /// </summary>
        private static void pickUp(int itemIndex, int fruitIndex)
        {
            //Allows the apples etc. to be collected even if the item has already been collected
            if (!saveGame.inventory[itemIndex] || fruitIndex != -1)
            {
                saveGame.inventory[itemIndex] = true;
                if (itemIndex != 1)
                {
                    addMessage("Item added to inventory: " + itemNames[itemIndex], Color.White, null);
                }
            }
            if (fruitIndex != -1)
            {
                saveGame.fruitStatus[fruitIndex] = 1;
            }
        }

        /// <summary>
        /// Clears the held mark only. No message is posted, and totalInventoryItems stays the same
        /// until setTotalInventoryItems runs again.
        /// </summary>
        private static void drop(int itemIndex)
        {
            saveGame.inventory[itemIndex] = false;
        }

        /// <summary>
        /// Makes an objective available only once. Later calls for the same index do nothing, so
        /// setObjectives can call it every time without repeating messages.
        /// </summary>
        private static void addObjective(int objectiveIndex)
        {
            if (!saveGame.objectivesAvailable[objectiveIndex])
            {
                saveGame.objectivesAvailable[objectiveIndex] = true;

                addMessage(objectiveShortDescriptionsAdded[objectiveIndex], lightRed, null);
            }
        }
        /// <summary>
        /// Marks an objective done only once, with a green message and a sound. It does not require
        /// the objective to be available first.
        /// </summary>
        private static void completeObjective(int objectiveIndex)
        {
            if (!saveGame.objectivesCompleted[objectiveIndex])
            {
                saveGame.objectivesCompleted[objectiveIndex] = true;

                addMessage(objectiveShortDescriptionsAchieved[objectiveIndex], lightGreen, objectiveCompleteSoundEffect);
            }
        }


        /// <summary>
        /// Rebuilds the inventory list and counts. Held items from index 2 upwards are packed into
        /// inventoryItems in index order. Entries past totalInventoryItems keep older values, so
        /// readers must stop at the count. totalFruit counts fruit with status 1.
        /// </summary>
        private static void setTotalInventoryItems()
        {
            totalInventoryItems = 0;
            for (int i = 2; i < saveGame.inventory.Length; i++)
            {
                if (saveGame.inventory[i])
                {
                    // Stores at the current count, then raises it.
                    inventoryItems[totalInventoryItems++] = i;
                }
            }

            totalFruit = 0;
            for (int i = 0; i < saveGame.fruitStatus.Length; i++)
            {
                if (saveGame.fruitStatus[i] == 1)
                {
                    totalFruit++;
                }
            }

            // Three items give "Inventory (3 items)", one gives "Inventory (1 item)" and none
            // gives "Inventory (0 items)".
            inventoryHeader = "Inventory (" + totalInventoryItems + " item" + (totalInventoryItems == 1 ? "" : "s") + ")";
        }


        /// <summary>
        /// Adds and completes objectives from the current scene's state. It only moves objectives
        /// forward, through addObjective and completeObjective, so repeated runs are harmless and
        /// each message appears once. It does nothing while cameraZoomToCounter is 60.
        /// </summary>
        private static void setObjectives()
        {
            if (cameraZoomToCounter == 60)
            {
                return;
            }
            // Scenes 0-2 share one chain. Flag 10 opens objective 0, and flag 8 completes it and
            // opens 2 and 1; item checks follow.
            if (saveGame.scene <= 2)
            {
                if (saveGame.flags[10])
                {
                    addObjective(0);
                }
                if (saveGame.flags[8])
                {
                    completeObjective(0);
                    addObjective(2);
                    addObjective(1);
                }
                // In itemNames, items 2, 3, 14 and 18 are the axe, bracelet, matches and healing
                // potion.
                if (saveGame.inventory[2] && saveGame.inventory[3] && saveGame.inventory[14] && saveGame.inventory[18]) 
                {
                    completeObjective(2);
                }
                if (saveGame.inventory[17])
                {
                    completeObjective(1);
                }
                // Objective 3 needs the same four items plus the sleeping bag (item 17).
                if (saveGame.inventory[2] && saveGame.inventory[3] && saveGame.inventory[14] && saveGame.inventory[18] && saveGame.inventory[17])
                {
                    addObjective(3);
                }
            }
            else if (saveGame.scene == 3)
            {
                // In scene 3, flag 11 closes objective 3 and opens 4, and flag 14 closes 4 and
                // opens 5.
                if (saveGame.flags[11])
                {
                    completeObjective(3);
                    addObjective(4);
                }
                if (saveGame.flags[14])
                {
                    completeObjective(4);
                    addObjective(5);
                }
            }
            else if (saveGame.scene == 4 || saveGame.scene == 5)
            {
                // In scenes 4 and 5, flag 20 closes objective 5 and opens 7 and 6. Holding the
                // broken compass (item 4) opens objective 8.
                if (saveGame.flags[20])
                {
                    completeObjective(5);
                    addObjective(7);
                    addObjective(6);
                }
                if (saveGame.inventory[4])
                {
                    addObjective(8);
                }
                if (saveGame.flags[16])
                {
                    completeObjective(6);
                    addObjective(9);
                }
                // Whenever item 9, the medicine, is not held in scenes 4 and 5, this completes
                // objective 9 and opens 10.
                if (!saveGame.inventory[9])
                {
                    completeObjective(9);
                    addObjective(10);
                }
                // Flag 21 opens objective 11.
                if (saveGame.flags[21])
                {
                    addObjective(11);
                }
                // True only if every fruit has status 2. The loop stops at the first other value.
                bool allApples = true;
                for (int i = 0; i < saveGame.fruitStatus.Length; i++)
                {
                    if (saveGame.fruitStatus[i] != 2)
                    {
                        allApples = false;
                        break;
                    }
                }
                if (allApples)
                {
                    completeObjective(10);
                }
                // Holding the working compass (item 7) completes both 11 and 8.
                if (saveGame.inventory[7])
                {
                    completeObjective(11);
                    completeObjective(8);
                }
                // Objective 7 closes once the rope (15) and lantern (12) are held and objectives
                // 6, 8, 9, 10 and 11 are all complete. It then opens 12.
                if (saveGame.inventory[15] && saveGame.inventory[12] && saveGame.objectivesCompleted[6] && saveGame.objectivesCompleted[8] && saveGame.objectivesCompleted[9] && saveGame.objectivesCompleted[10] && saveGame.objectivesCompleted[11])
                {
                    completeObjective(7);
                    addObjective(12);
                }
            }
            else if (saveGame.scene == 6)
            {
                // Scene 6 uses the named flags. Saying the first line completes objective 12, and
                // meeting the servant opens 13.
                if (saveGame.flags[flagMountainside1SaidFirstLine])
                {
                    completeObjective(12);
                }
                if (saveGame.flags[flagMountainside1MetServant])
                {
                    addObjective(13);
                }
            }
            else if (saveGame.scene == 7)
            {
                // Reaching scene 7 is enough to complete 13 and open 14. Scenes 8-10 likewise
                // close the previous step on arrival.
                completeObjective(13);
                addObjective(14);
            }
            else if (saveGame.scene == 8)
            {
                completeObjective(14);
                addObjective(15);
                // Objective 15 completes once the lantern (item 12) has left the inventory.
                if (!saveGame.inventory[12])
                {
                    completeObjective(15);
                    addObjective(16);
                }
            }
            else if (saveGame.scene == 9)
            {
                completeObjective(16);
                addObjective(17);
                // Objective 17 completes once the rope (item 15) has left the inventory.
                if (!saveGame.inventory[15])
                {
                    completeObjective(17);
                    addObjective(18);
                }
            }
            else if (saveGame.scene == 10)
            {
                completeObjective(18);
                addObjective(19);
                addObjective(20);
                // Objective 19 completes once the healing potion (item 18) has left the inventory.
                // Objective 20 is only opened here.
                if (!saveGame.inventory[18])
                {
                    completeObjective(19);
                }
            }
        }


        /// <summary>
        /// Opens the objectives list, or shows a message when there is nothing to list. The totals
        /// it tests come from the latest setTotalObjectives call, because setObjectives does not
        /// recount them.
        /// </summary>
        private static void showObjectives()
        {
            setObjectives();
            // When the list is empty, only the message is shown, and objectiveCounter is not
            // touched.
            if (totalObjectivesComplete == 0 && totalObjectivesIncomplete == 0)
            {
                Message.setMessage("Objectives", "You do not have any objectives.", "OK", "", 0, true, true);
            }
            else
            {
                Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);
                // The list starts at its first entry. That is the highest-numbered incomplete
                // objective when there is one.
                currentlyHighlightedObjective = 0;
                setCurrentlyHighlightedObjectiveString();
                objectiveCounter = 1;
            }
        }

        /// <summary>
        /// Rebuilds the ordered objectives list and its texts. Incomplete objectives come first,
        /// then completed ones, each group from the highest index down; unused slots are -1.
        /// </summary>
        private static void setTotalObjectives()
        {
            totalObjectivesComplete = 0;
            totalObjectivesIncomplete = 0;
            for (int i = 0; i < 21; i++)
            {
                objectives[i] = -1;
            }
            int nextObjectiveSlot = 0;
            for (int i = 20; i >= 0; i--)
            {
                if (saveGame.objectivesAvailable[i] && !saveGame.objectivesCompleted[i])
                {
                    objectives[nextObjectiveSlot++] = i;
                    totalObjectivesIncomplete++;
                }
            }
            for (int i = 20; i >= 0; i--)
            {
                if (saveGame.objectivesAvailable[i] && saveGame.objectivesCompleted[i])
                {
                    objectives[nextObjectiveSlot++] = i;
                    totalObjectivesComplete++;
                }
            }
            // Worked example: with objectives 0-2 available and only 0 complete, objectives
            // becomes [2, 1, 0, -1, ...]. The texts then read "Total discovered: 3/21", "Total
            // completed: 1/3" and "Objectives (2 incomplete)". With nothing discovered, the
            // completed text is "Total completed: 0/0".
            totalDiscoveredObjectivesText = "Total discovered: " + (totalObjectivesComplete + totalObjectivesIncomplete) + "/" + 21;
            totalCompletedObjectivesText = "Total completed: " + totalObjectivesComplete + "/" + (totalObjectivesComplete + totalObjectivesIncomplete);
            objectivesHeader = "Objectives (" + totalObjectivesIncomplete + " incomplete)";
        }


        /// <summary>
        /// Runs the save point each frame. It pulses the marker, emits particles, reports a
        /// finished save, and sets or clears the save area as Kate arrives or leaves.
        /// </summary>
        private static void updateSaveGame()
        {
            // The alpha depends on the counter modulo 120, so the pulse repeats every 120 frames.
            GameModelManager.models[savePointModel].alphaForNextDrawCall = UsefulStuff.wave(60, (int)(Game1.globalAnimationLoopCounter % 120L), 0.2f, 0.9f);

            // Every fifth frame adds a spark; otherwise every ninth frame adds smoke. Frames
            // divisible by both, such as 45 and 90, only get the spark.
            if (Game1.globalAnimationLoopCounter % 5 == 0)
            {
                // Particles start just above the current scene's save point: 0.01 up for sparks
                // and 0.01525 up for smoke.
                ParticleEngine3D.addParticle(Particle3D.ParticleType.BlueSpark, savePointPositions[saveGame.scene] + new Vector3(0, 0.01f, 0), 0.03f, 0.0f, 0.03f);
            }
            else if (Game1.globalAnimationLoopCounter % 9 == 0)
            {
                ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, savePointPositions[saveGame.scene] + new Vector3(0, 0.01525f, 0), 0.02f, 0.0f, 0.02f);
            }

            // A requested save is reported only once the storage device is idle again and saving
            // is enabled. alreadySaved then keeps area 99 from being offered again straight away.
            if (waitingForSave && saveGameStorage.storageDeviceState == Storage.StorageDeviceState.Idle && !Storage.disableSaving)
            {
                addMessage("Game Saved", lightGreen, saveSoundEffect);
                waitingForSave = false;
                alreadySaved = true;
            }

            // Kate counts as being at the save point when she is within 0.1 of it.
            bool kateAtSavePoint = Vector3.Distance(kateHuman.position, savePointPositions[saveGame.scene]) < 0.1f;
            // Area 99 is set only if it is not already active, so setSceneArea is not called every
            // frame.
            if (kateAtSavePoint && !alreadySaved && !Storage.disableSaving)
            {
                if (sceneArea != 99)
                {
                    setSceneArea(99);
                }
            }
            else if (sceneArea == 99)
            {
                // Area 99 is cleared when Kate leaves the point, when a save has just finished
                // while she is still on it, or when saving is disabled.
                clearSceneArea();
            }

            // alreadySaved resets only after Kate steps away, so she must leave the point and come
            // back to save again.
            if (!kateAtSavePoint)
            {
                alreadySaved = false;
            }
        }

        /// <summary>
        /// Takes the object read from storage as the new saveGame. The cast throws if the object is
        /// not a SaveGame. A mismatched format code throws after saveGame has already been
        /// replaced.
        /// </summary>
        public void saveGameLoaded(object o)
        {
            //Set saveGame
            saveGame = (SaveGame)o;

            if (saveGame.uniqueFileFormatCode != uniqueFileFormatCode)
            {
                throw new Exception("BS: File format code invalid.");
            }
        }

        /// <summary>
        /// Returns saveGame boxed for storage. The box holds a copy of the fields but shares the
        /// same arrays.
        /// </summary>
        public object saveGameSaved()
        {
            return saveGame;
        }


        /// <summary>
        /// Queues a message after removing older copies of the same text from index 1 onwards;
        /// index 0 is never removed here. Example: adding "A" to ["A", "B", "A"] removes the entry
        /// at index 2, giving ["A", "B"], then appends to give ["A", "B", "A"].
        /// </summary>
        public static void addMessage(string message, Color colour, SoundEffect soundEffect)
        {
            for (int i = 1; i < messages.Count; i++)
            {
                if (messages[i] == message)
                {
                    messages.RemoveAt(i);
                    messageColours.RemoveAt(i);
                    messageSoundEffects.RemoveAt(i);
                    // Stepping back keeps the entry that slides into index i from being skipped.
                    i--;
                }
            }
            // The new message always ends up last, with its colour and sound at the same index.
            messages.Add(message);
            messageColours.Add(colour);
            messageSoundEffects.Add(soundEffect);                
        }


        /// <summary>
        /// Starts the options menu at its first option. Clearing optionsChanged means only changes
        /// made from now on trigger a save.
        /// </summary>
        private static void showOptionsMenu()
        {
            optionsMenuCounter = 1;
            optionsMenuOption = 0;
            optionsChanged = false;
        }
        private static void hideOptionsMenu()
        {
            // Mirrors the counter about 61: a counter of 60 becomes 1, and one of 20 becomes 41.
            optionsMenuCounter = 61 - optionsMenuCounter;
            // Writes to storage only if an option changed while the menu was open.
            if (optionsChanged)
            {
                saveGameStorage.save();
            }
        }

        /// <summary>
        /// Moves to a neighbouring scene when Kate crosses one of a scene's exit lines. Only scenes
        /// 0, 1, 2, 4 and 5 have exits checked here.
        /// </summary>
        private static void checkForSceneChanges()
        {
            if (saveGame.scene == 0 && kateHuman.position.Z > 0.54f)
            {
                sceneChange(1);
            }
            else if (saveGame.scene == 1)
            {
                if (kateHuman.position.Z > 0.1f)
                {
                    // In trial mode, the way from scene 1 to scene 2 ends the trial instead.
                    if (Guide.IsTrialMode)
                    {
                        endOfTrial();
                    }
                    else
                    {
                        sceneChange(2);
                    }
                }
                else if (kateHuman.position.Z < -1.41f)
                {
                    sceneChange(0);
                }
            }
            else if (saveGame.scene == 2)
            {
                // Two exits share the same edge. West of X 0.2 and past Z -1.5 leads to scene 1;
                // east of X 0.2 and past Z -1.4 leads to scene 3. X exactly 0.2 matches neither.
                if (kateHuman.position.X < 0.2f && kateHuman.position.Z < -1.5f)
                {
                    sceneChange(1);
                }
                else if (kateHuman.position.X > 0.2f && kateHuman.position.Z < -1.4f)
                {
                    sceneChange(3);
                }
            }
            else if (saveGame.scene == 4)
            {
                if (kateHuman.position.X > 0.99)
                {
                    sceneChange(5);
                }
            }
            else if (saveGame.scene == 5)
            {
                if (kateHuman.position.X > 0.67 && kateHuman.position.Z > 0.45)
                {
                    sceneChange(4);
                }
            }
        }


        /// <summary>
        /// Puts Sam back in his village. It activates him, chooses his base pose from whether item
        /// 9 is held, shows the compass scene when it applies, and then freezes him.
        /// </summary>
        private static void resetSamInHisOwnVillage()
        {
            samHuman.activate();
            if (saveGame.inventory[9])
            {
                samHuman.startAnimation(samAnimationVillageFloor, true, true);
            }
            else
            {
                samHuman.startAnimation(CutSequences.samAnimationWakeUp, true, true);
            }

            // With neither compass held (items 4 and 7) and flag 21 set, Sam plays the compass
            // animation and the compass model is placed at a fixed point. This later
            // startAnimation replaces the pose chosen above.
            if (!saveGame.inventory[4] && !saveGame.inventory[7] && saveGame.flags[21])
            {
                samHuman.startAnimation(samAnimationExamineCompass, false, false);

                GameModelManager.activateModel(compassModel);
                GameModelManager.models[compassModel].rotate(-MathHelper.PiOver2, MathHelper.PiOver2, 0.0f);
                GameModelManager.models[compassModel].position(-1.217898f, 0.07845076f, 0.1862f);
            }
            else
            {
                GameModelManager.deactivateModel(compassModel);
            }

            // Pauses whichever animation was started last.
            samHuman.pauseAnimation();
        }

        /// <summary>
        /// Turns the first four lever models to match saveGame.leverState.
        /// </summary>
        private static void rotateLevers()
        {
            for (int i = 0; i < 4; i++){
                // Each state maps to a rotation: 0 gives (0, 0, 0), 1 gives (-0.26, 0, -0.26), 2
                // gives (0, 0, -0.52) and 3 gives (0.26, 0, -0.26).
                GameModelManager.models[leverModels[i]].rotate(saveGame.leverState[i] == 1 ? -0.26f : saveGame.leverState[i] == 3 ? 0.26f : 0.0f, 0.0f, saveGame.leverState[i] == 0 ? 0.0f : saveGame.leverState[i] == 2 ? -0.52f : -0.26f);
            }
        }

        /// <summary>
        /// Adds flame and smoke at two fixed plinths in scenes 6 and 7, and nothing in other
        /// scenes.
        /// </summary>
        public static void mountainsideFlamesFromPlinths(int scene)
        {
            if (scene == 6)
            {
                // The two plinths take turns: counter % 4 == 0 feeds the first and == 2 the
                // second, so each gets particles every fourth frame. Smoke starts 0.03 above the
                // fire.
                if (Game1.globalAnimationLoopCounter % 4 == 0)
                {
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.04887f, 0.3166f, 0.1417f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.04887f, 0.3466f, 0.1417f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                }
                else if (Game1.globalAnimationLoopCounter % 4 == 2)
                {
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.0507f, 0.3166f, -0.2042f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.0507f, 0.3466f, -0.2042f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                }
            }
            else if (scene == 7)
            {
                if (Game1.globalAnimationLoopCounter % 4 == 0)
                {
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(-0.0018f, 0.3145531f, 0.2602f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(-0.0018f, 0.3445531f, 0.2602f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                }
                else if (Game1.globalAnimationLoopCounter % 4 == 2)
                {
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Fire, new Vector3(0.3241f, 0.3145531f, 0.1686f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                    ParticleEngine3D.addParticle(Particle3D.ParticleType.Smoke, new Vector3(0.3241f, 0.3445531f, 0.1686f), 0.00125f, 0.0f, 0.00125f, 0.38f);
                }
            }
        }


        //Values for diffuse lighting multiplier, shadows on/off and point light things.
        public static void setLightingAndShadows(int scene)
        {
            // Applies the scene's lighting from the per-scene tables; the scene must be an index
            // from 0 to 10.
            GameModelManager.diffuseLightingMultiplier = diffuseLighting[scene];

            // A zero start position turns shadows off whatever the other shadow tables hold.
            if (startingLightPosition[scene] == Vector3.Zero)
            {
                GameModelManager.turnShadowsOff();
            }
            else if (lightProjectionMode[scene] == Camera.ProjectionMode.Orthographic)
            {
                // Orthographic shadows aim along GameModelManager.sunDirection from the start
                // position and ignore startingLightTarget.
                GameModelManager.turnShadowsOn(startingLightPosition[scene], startingLightPosition[scene] + GameModelManager.sunDirection, Camera.ProjectionMode.Orthographic, sunOrthographicWidth[scene]);
            }
            else
            {
                GameModelManager.turnShadowsOn(startingLightPosition[scene], startingLightTarget[scene], lightProjectionMode[scene]);
            }

            // With no range, the point light's position, colour and randomness entries for that
            // scene are not read.
            if (pointLightRange[scene] == 0.0f)
            {
                GameModelManager.turnPointLightOff();
            }
            else
            {
                // The colour randomness vector is passed as three separate channel values.
                GameModelManager.turnPointLightOn(pointLightPosition[scene], pointLightRange[scene], pointLightColour[scene], pointLightPositionRandomness[scene], pointLightColourRandomness[scene].X, pointLightColourRandomness[scene].Y, pointLightColourRandomness[scene].Z);
            }
        }

        /// <summary>
        /// Copies the vertex data of the console's first mesh part into two float arrays. The
        /// original stays untouched, and the working copy is edited and written back by the console
        /// routine. This must run before setMountainRoom1ConsoleVertexIndicesAndLeverRotations.
        /// </summary>
        private static void getMountainRoom1ConsoleVertexIndices()
        {
            // Sized at eight floats per vertex. The offsets 0, 2 and 7 used in the console routine
            // rely on that layout.
            mountainRoom1ConsoleOriginalVertexData = new float[GameModelManager.models[mountainRoom1ConsoleModel].model.Meshes[0].MeshParts[0].NumVertices * 8];
            GameModelManager.models[mountainRoom1ConsoleModel].model.Meshes[0].MeshParts[0].VertexBuffer.GetData(mountainRoom1ConsoleOriginalVertexData);
            mountainRoom1ConsoleVertexData = new float[mountainRoom1ConsoleOriginalVertexData.Length];

            // The working copy starts out equal to the original.
            for (int i = 0; i < mountainRoom1ConsoleOriginalVertexData.Length; i++)
            {
                mountainRoom1ConsoleVertexData[i] = mountainRoom1ConsoleOriginalVertexData[i];
            }
        }

        /// <summary>
        /// Shows the console puzzles' state on the model. When reset is true it first clears the
        /// levers and draws new dial states. It then lifts parts of the console's vertex data lever
        /// by lever, rotates the six lever and six dial models, and writes the edited vertex data
        /// back once.
        /// </summary>
        private static void setMountainRoom1ConsoleVertexIndicesAndLeverRotations(bool reset)
        {
            if (reset)
            {
                for (int i = 0; i < saveGame.numberPuzzleState.Length; i++)
                {
                    saveGame.numberPuzzleState[i] = false;
                }
                for (int i = 0; i < saveGame.colourPuzzleState.Length; i++)
                {
                    // Redraws until dial i differs from dial i - 1, so no two neighbouring dials
                    // start the same. Dial 0 keeps its first draw.
                    do
                    {
                        saveGame.colourPuzzleState[i] = (byte)UsefulStuff.random.Next(4);
                    }
                    while (i != 0 && saveGame.colourPuzzleState[i] == saveGame.colourPuzzleState[i - 1]);
                }
            }


            // Number-side vertices get the extra 0.375 only once four or more console puzzles are
            // solved.
            float extraHeight = saveGame.mountainRoom1PuzzlesSolved < 4 ? 0.0f : 0.375f;

            // The vertex scan runs once per lever, making six passes over every vertex. A vertex
            // that no pass selects keeps its current working value.
            for (int leverNumber = 0; leverNumber < 6; leverNumber++)
            {
                for (int i = 0; i < mountainRoom1ConsoleVertexData.Length / 8; i++)
                {
                    //Number puzzles
                    if (mountainRoom1ConsoleOriginalVertexData[i * 8] < -0.267f)
                    {
                        // On the number side (float 0 below -0.267), float 2 is sorted into slots
                        // 0.0486721 wide starting at 0.1345279. For example, 0.2 gives (0.2 -
                        // 0.1345279) / 0.0486721 ≈ 1.35, truncated to 1, so lever 1. The int cast
                        // truncates toward zero, so values just below the start also land in slot
                        // 0.
                        if ((int)((mountainRoom1ConsoleOriginalVertexData[i * 8 + 2] - 0.1345279f) / 0.0486721f) == leverNumber)
                        {
                            // Float 7 becomes its original value plus extraHeight, plus 0.5 while
                            // the lever is on.
                            mountainRoom1ConsoleVertexData[i * 8 + 7] = mountainRoom1ConsoleOriginalVertexData[i * 8 + 7] + extraHeight + (saveGame.numberPuzzleState[leverNumber] ? 0.5f : 0.0f);                            
                        }
                    }
                    //Colour puzzles
                    else
                    {
                        // Colour-side slots are half as wide, two per lever: slot 2n + 1 for lever
                        // n on and 2n for off. The slot matching the state gets +0.5, and the
                        // other is restored to its original value. For example, lever 2 on raises
                        // slot 5 and restores slot 4.
                        if ((int)((mountainRoom1ConsoleOriginalVertexData[i * 8 + 2] - 0.1350000f) / 0.02433605) == leverNumber * 2 + (saveGame.numberPuzzleState[leverNumber] ? 1 : 0))
                        {
                            mountainRoom1ConsoleVertexData[i * 8 + 7] = mountainRoom1ConsoleOriginalVertexData[i * 8 + 7] + 0.5f;                            
                        }
                        else if ((int)((mountainRoom1ConsoleOriginalVertexData[i * 8 + 2] - 0.1350000f) / 0.02433605) == leverNumber * 2 + (saveGame.numberPuzzleState[leverNumber] ? 0 : 1))
                        {
                            mountainRoom1ConsoleVertexData[i * 8 + 7] = mountainRoom1ConsoleOriginalVertexData[i * 8 + 7];                           
                        }
                    }
                }

                //Rotating the levers
                GameModelManager.models[leverModels[leverNumber]].rotate((saveGame.numberPuzzleState[leverNumber] ? 1 : -1) * 0.15f, 0.0f, 0.0f);                        
            }
            // One write of the whole working array, after all six passes.
            GameModelManager.models[mountainRoom1ConsoleModel].model.Meshes[0].MeshParts[0].VertexBuffer.SetData(mountainRoom1ConsoleVertexData);

            //Rotating the dials
            for (int i = 0; i < 6; i++)
            {
                // Each dial state maps to a rotation: 0 gives (0, 0, 0.35), 1 gives (0, π/2, 0), 2
                // gives (0, π, -0.35) and any other value gives (0, -π/2, 0).
                if (saveGame.colourPuzzleState[i] == 0)
                {
                    GameModelManager.models[dialModels[i]].rotate(0.0f, 0.0f, 0.35f);
                }
                else if (saveGame.colourPuzzleState[i] == 1)
                {
                    GameModelManager.models[dialModels[i]].rotate(0.0f, MathHelper.PiOver2, 0.0f);                   
                }
                else if (saveGame.colourPuzzleState[i] == 2)
                {
                    GameModelManager.models[dialModels[i]].rotate(0.0f, (float)Math.PI, -0.35f);
                }
                else
                {
                    GameModelManager.models[dialModels[i]].rotate(0.0f, -MathHelper.PiOver2, 0.0f);
                }
            }
        }

        /// <summary>
        /// Every 60 frames, while cameraZoomToCounter is -1, adds arrows in the current scene. Each
        /// active highlighted model gets one when its flag test passes and its arrow point is
        /// within 0.5 of Kate.
        /// </summary>
        private static void addItemHighlights()
        {
            if (cameraZoomToCounter == -1 && Game1.globalAnimationLoopCounter % 60 == 0)
            {
                for (int i = 0; i < itemHighlight[saveGame.scene].Count; i++)
                {
                    if (GameModelManager.models[itemHighlight[saveGame.scene][i].modelIndex].active)
                    {
                        // A flagTest of 0 skips the flag check.
                        if (itemHighlight[saveGame.scene][i].flagTest == 0 || saveGame.flags[itemHighlight[saveGame.scene][i].flagTest])
                        {
                            // The distance runs from Kate to the model's world position plus the
                            // raised arrow offset.
                            if (Vector3.Distance(kateHuman.position, GameModelManager.models[itemHighlight[saveGame.scene][i].modelIndex].world.Translation + itemHighlight[saveGame.scene][i].arrowOffset) < 0.5)
                            {
                                ParticleEngine3D.addParticle(Particle3D.ParticleType.Arrow, GameModelManager.models[itemHighlight[saveGame.scene][i].modelIndex].world.Translation + itemHighlight[saveGame.scene][i].arrowOffset, 0.0f, 0.0f, 0.0f);
                            }
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Starts the end-of-trial counter and stands Kate up over 20 frames on the triangle she is
        /// on now.
        /// </summary>
        private static void endOfTrial()
        {
            endOfTrialCounter = 1;
            resetKateToStanding(20, true);
        }


        /// <summary>
        /// Builds the "n/total (state)" line for the highlighted objective. setTotalObjectives puts
        /// incomplete objectives first, so any index at or past totalObjectivesIncomplete is a
        /// completed one. Example: with 2 incomplete and 1 complete, index 0 gives "1/3
        /// (incomplete)" and index 2 gives "3/3 (complete)".
        /// </summary>
        private static void setCurrentlyHighlightedObjectiveString()
        {
            currentlyHighlightedObjectiveString = (currentlyHighlightedObjective + 1) + "/" + (totalObjectivesComplete + totalObjectivesIncomplete) + " (" + (currentlyHighlightedObjective >= totalObjectivesIncomplete ? "complete" : "incomplete") + ")";
        }
        #endregion
    }
}
