/*
 * Builds the whole in-game state of this component in one long constructor. It registers a storage
 * component for the saved game, prepares lookup strings, loads textures, sound effects and models
 * through the content pipeline, and registers each model with GameModelManager. It then builds two
 * Human characters with attached child models and scripts every character animation call by call.
 * Between stages it writes rising values to Game1.loadProgress. Later blocks use handles made by
 * earlier ones, so the order matters: a model must be registered before it is attached,
 * highlighted or reused, and each animation must exist before entries are added to it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI {

public partial class InGameControl : Microsoft.Xna.Framework.DrawableGameComponent {
	// The tables of steps used by the actions of each scene.
	private List<Steps>[] steps = new List<Steps>[11];

	// Sets up the saved game storage, loads the in-game textures, sounds and models, and builds the animations of the characters.
	public InGameControl(Game game) : base(game) {

		// Saved game variables are loaded and saved through the storage component.
		saveGameStorage = new Storage(game, null, typeof(SaveGame), "data.dat", new Storage.LoadFunctionDelegate(saveGameLoaded), new Storage.SaveFunctionDelegate(saveGameSaved));
		// The storage component joins Game.Components as soon as it is built, before saveGame is
		// assigned on the next line. It is given the SaveGame type and the name "data.dat" to work
		// with, and saveGameLoaded and saveGameSaved as its load and save delegates. The null
		// second argument is passed as it stands. Moving the Add call below other setup would not
		// change what is registered, but the component must be in the collection for the game to
		// update it with the others.
		Game.Components.Add(saveGameStorage);

		// saveGame starts as a new SaveGame built with true. Nothing in this constructor reads
		// back from saveGameStorage, so this object is the saved-game state seen by every line
		// below, including the flag passed to the screwdriver highlight further down.
		saveGame = new SaveGame(true);

		// Each of the 11 slots gets its own empty list before any entry is added. Code that
		// indexes steps by scene therefore finds an empty list, never null, for the scenes given
		// no entries here. The bound 11 is written separately from the array size in the field
		// initialiser. If one changes without the other, slots are left null or the loop throws
		// IndexOutOfRangeException.
		for (int t = 0; t < 11; t++) {
			steps[t] = new List<Steps>();
		}

		// Only slots 0 and 1 receive entries: two in slot 0 and one in slot 1, so slots 2 to 10
		// stay empty. Each Steps is built from two integers and a third value derived from
		// Math.PI: here π, then −π/2 for the next two. The float cast is needed because Math.PI is
		// a double. The order of the Add calls fixes each entry's index in its list, so reordering
		// them changes which entry is found first.
		steps[0].Add(new Steps(34,35,(float)Math.PI));
		steps[0].Add(new Steps(38,39,-(float)Math.PI/ 2f));
		steps[1].Add(new Steps(21,22,-(float)Math.PI/ 2f));

		// Game1.loadProgress is written between load stages with values that only rise. It starts
		// at 0.0007 here and reaches 0.3847 at the end of the constructor. A stage inserted
		// between two writes should get a value between its neighbours so the sequence keeps
		// rising. The gaps between values are uneven: the first village model alone moves it from
		// 0.0387 to 0.0981, while most texture steps move it by less than 0.01.
		Game1.loadProgress = 0.0007f;

		// Every non-empty text in this jagged array gets "{a} " put in front, and the array is
		// edited in place. Empty strings are skipped, so blank entries stay blank. A null entry
		// does not equal "", so it passes the test and becomes "{a} " through string
		// concatenation. Because the change is in place, running this loop again on the same
		// arrays would add a second prefix. The inner bound reads the length of each row, so rows
		// may differ in length.
		for (int i1 = 0; i1 < sceneAreaTextBeforeExamination.Length; i1++) {
			for (int i2 = 0; i2 < sceneAreaTextBeforeExamination[i1].Length; i2++) {
				if (sceneAreaTextBeforeExamination[i1][i2] != "") {
					sceneAreaTextBeforeExamination[i1][i2] = "{a} " + sceneAreaTextBeforeExamination[i1][i2];
				}
			}
		}
		// The texts shown after examination get the same in-place prefixing, with the same
		// handling of empty and null entries. The two arrays are walked separately, so they may
		// differ in shape from each other.
		for (int i1 = 0; i1 < sceneAreaTextAfterExamination.Length; i1++) {
			for (int i2 = 0; i2 < sceneAreaTextAfterExamination[i1].Length; i2++) {
				if (sceneAreaTextAfterExamination[i1][i2] != "") {
					sceneAreaTextAfterExamination[i1][i2] = "{a} " + sceneAreaTextAfterExamination[i1][i2];
				}
			}
		}
		// Both arrays are fixed at 10 entries and filled together, indexed by count minus one.
		// Index 0 holds "x1" and "You have 1 of this item.", and index 9 holds "x10" and "You have
		// 10 of this item.". A count of 0 or above 10 has no entry, and using it as an index would
		// throw.
		amountOfFruitStrings = new String[10];
		youHaveXFruitStrings = new String[10];
		for (int i1 = 0; i1 < amountOfFruitStrings.Length; i1++) {
			amountOfFruitStrings[i1] = "x" + (i1 + 1);
			youHaveXFruitStrings[i1] = "You have " + (i1 + 1) + " of this item.";
		}
		// Both arrays are sized from objectiveShortDescriptions, so each has exactly one entry per
		// short description. Entry i is short description i with "Game objective added: " or "Game
		// objective achieved: " in front. For a short description "Light the fire" at index 3,
		// entry 3 of the first array is "Game objective added: Light the fire". If
		// objectiveShortDescriptions were empty, both arrays would be empty and the loop would not
		// run.
		objectiveShortDescriptionsAdded = new String[objectiveShortDescriptions.Length];
		objectiveShortDescriptionsAchieved = new String[objectiveShortDescriptions.Length];
		for (int i1 = 0; i1 < objectiveShortDescriptions.Length; i1++) {
			objectiveShortDescriptionsAdded[i1] = "Game objective added: " + objectiveShortDescriptions[i1];
			objectiveShortDescriptionsAchieved[i1] = "Game objective achieved: " + objectiveShortDescriptions[i1];
		}

		// Textures are loaded through game.Content, with paths relative to the content root
		// written as verbatim strings with backslashes. XNA's ContentManager keeps loaded assets
		// by name, so loading the same name again returns the already loaded object rather than a
		// second copy. A missing asset makes Load throw, which ends the constructor at that point.
		items = game.Content.Load<Texture2D>(@"images\items");
		itemSelectBox = game.Content.Load<Texture2D>(@"images\itemselectbox");

		Game1.loadProgress = 0.0028f;

		// The puzzle textures are loaded one at a time, each followed by its own progress write.
		// The textures loaded are puzzle0, puzzle1, puzzle2, puzzle3 and puzzle6, in that order.
		puzzle0 = game.Content.Load<Texture2D>(@"images\puzzle0");

		Game1.loadProgress = 0.0073f;

		puzzle1 = game.Content.Load<Texture2D>(@"images\puzzle1");

		Game1.loadProgress = 0.0127f;

		puzzle2 = game.Content.Load<Texture2D>(@"images\puzzle2");

		Game1.loadProgress = 0.0175f;

		puzzle3 = game.Content.Load<Texture2D>(@"images\puzzle3");

		Game1.loadProgress = 0.02f;

		puzzle6 = game.Content.Load<Texture2D>(@"images\puzzle6");

		Game1.loadProgress = 0.0273f;

		// These four textures are loaded together with a single progress write after them, since
		// each is a small step compared with the puzzle images above.
		scrollBarTopAndBottom = game.Content.Load<Texture2D>(@"images\scrollbartopandbottom");
		controlsImage = game.Content.Load<Texture2D>(@"images\controls");
		doorLightImage = game.Content.Load<Texture2D>(@"images\doorlight");
		consolePatternsImage = game.Content.Load<Texture2D>(@"images\consolepatterns");

		Game1.loadProgress = 0.0313f;

		// The summer sound is the only effect wrapped in an instance here.
		// Audio.getSoundEffectInstance is given the loaded SoundEffect, and the instance it
		// returns is set to loop. In XNA, looping cannot be changed once an instance has been
		// played. Setting IsLooped right at creation, before any Play call can happen, keeps it
		// valid.
		summerSoundEffect = game.Content.Load<SoundEffect>(@"audio\summer");
		summerSoundEffectInstance = Audio.getSoundEffectInstance(summerSoundEffect);
		summerSoundEffectInstance.IsLooped = true;

		Game1.loadProgress = 0.0331f;

		// Each footstep array is filled by index, with asset names built from a prefix and the
		// index: gravel0, gravel1 and so on for as many slots as gravelFootstepsSoundEffect has.
		// The steps and grass sets follow the same pattern with "steps" and "grass". The arrays
		// must already exist at their final length. If an asset is missing for any index,
		// Content.Load throws partway through the loop.
		for (int i1 = 0; i1 < gravelFootstepsSoundEffect.Length; i1++) { gravelFootstepsSoundEffect[i1] = game.Content.Load<SoundEffect>(@"audio\gravel" + i1); }
		for (int i1 = 0; i1 < stoneFootstepsSoundEffect.Length; i1++) { stoneFootstepsSoundEffect[i1] = game.Content.Load<SoundEffect>(@"audio\steps" + i1); }
		for (int i1 = 0; i1 < grassFootstepsSoundEffect.Length; i1++) { grassFootstepsSoundEffect[i1] = game.Content.Load<SoundEffect>(@"audio\grass" + i1); }

		Game1.loadProgress = 0.0355f;

		// Unlike the summer loop, these effects are kept as plain SoundEffect objects and no
		// instances are created for them here. The puzzle sounds are single assets whose names
		// cover several puzzles, plus two separate sounds for puzzle 0.
		woodChopSoundEffect = game.Content.Load<SoundEffect>(@"audio\woodchop");
		fireStartSoundEffect = game.Content.Load<SoundEffect>(@"audio\firestart");
		objectiveCompleteSoundEffect = game.Content.Load<SoundEffect>(@"audio\objectivecomplete");
		saveSoundEffect = game.Content.Load<SoundEffect>(@"audio\save");
		puzzle125And6SoundEffect = game.Content.Load<SoundEffect>(@"audio\puzzle125and6");
		puzzle0SoundEffect1 = game.Content.Load<SoundEffect>(@"audio\puzzle0-1");
		puzzle0SoundEffect2 = game.Content.Load<SoundEffect>(@"audio\puzzle0-2");
		puzzle3And4SoundEffect = game.Content.Load<SoundEffect>(@"audio\puzzle3and4");

		Game1.loadProgress = 0.0387f;

		/**
		 * Kate's Village 1.
		 **/
		villageModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\village"),true,false,true);

		// The three village models are the largest single steps in the progress values. Loading
		// the first one moves loadProgress from 0.0387 to 0.0981, about 0.059 of the range. The
		// next two add only 0.0122 and 0.0064.
		Game1.loadProgress = 0.0981f;

		/**
		 * Kate's Village 2.
		 **/
		village2Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\village2"),true,false,true);

		Game1.loadProgress = 0.1103f;

		/**
		 * Kate's Village 3.
		 **/
		village3Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\village3"),true,false,true);

		Game1.loadProgress = 0.1167f;

		/**
		 * Sky Scene.
		 **/
		skyModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\sky"),false,false,false);
		/**
		 * Night Sky Scene.
		 **/
		nightSkyModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\nightsky"),false,false,false);

		/**
		 * Bracelet.
		 **/
		braceletModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\bracelet"),true,false,true);

		/**
		 * Match.
		 **/
		matchesModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\matches"),true,false,true);

		// The sky and night sky above pass false for all three flags of addModel, while the scene
		// and item models pass true, false, true. The axe and key below pass true, true, true, the
		// same pattern used further down for every part attached to the Human characters. The
		// flags are passed as they stand and are not checked anywhere in this constructor.
		Game1.loadProgress = 0.1313f;

		/**
		 * Axe.
		 **/
		axeModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\axe"),true,true,true);

		/**
		 * Pearl Key.
		 **/
		keyModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\key"),true,true,true);

		/**
		 * Coins.
		 **/
		coinsModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\coins"),true,false,true);

		/**
		 * Save Point.
		 **/
		savePointModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\savepoint"),true,false,false);

		/**
		 * Full Log.
		 **/
		logModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\log"),true,false,true);

		/**
		 * Chopped Logs.
		 **/
		choppedLogsModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\choppedlog"),true,false,true);

		/**
		 * Single Match.
		 **/
		singleMatchModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\singlematch"),true,false,true);

		// The save point above is registered with true, false, false, a pattern no other model in
		// this constructor uses.
		Game1.loadProgress = 0.1539f;

		/**
		 * Sam's Village 1.
		 **/
		samVillage1Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\samvillage1"),true,false,true);

		Game1.loadProgress = 0.1725f;

		/**
		 * Leaves on Sam's Village 1 Model.
		 **/
		samVillage1LeavesModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\samvillage1leaves"),true,false,true,true);

		// The two leaves models are the only registrations with a fifth argument, true. Both
		// leaves layers get it, while their village models, registered just before each, use the
		// four-argument form.
		Game1.loadProgress = 0.1779f;

		/**
		 * Sam's Village 2.
		 **/
		samVillage2Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\samvillage2"),true,false,true);

		Game1.loadProgress = 0.185f;

		/**
		 * Leaves on Sam's Village 2 Model.
		 **/
		samVillage2LeavesModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\samvillage2leaves"),true,false,true,true);

		Game1.loadProgress = 0.1864f;

		/**
		 * Sam's Village Door.
		 **/
		Model samVillageDoorModelTemp = game.Content.Load<Model>(@"models\samvillagedoor");
		// The door asset is loaded once into a local and registered twice. This gives two separate
		// handles, samVillageDoorModel1 and samVillageDoorModel2, that come from a single loaded
		// Model. Calling Content.Load twice with the same name would in any case return the same
		// cached Model, so the local just avoids the second lookup.
		samVillageDoorModel1 = GameModelManager.addModel(samVillageDoorModelTemp,true,false,true);
		// The second registration passes the same flags as the first, so the two handles differ
		// only in being separate registrations.
		samVillageDoorModel2 = GameModelManager.addModel(samVillageDoorModelTemp,true,false,true);

		/**
		 * Lantern.
		 **/
		lanternModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\lantern"),true,false,true);

		/**
		 * Rope.
		 **/
		ropeModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\rope"),true,false,true);

		/**
		 * Compass.
		 **/
		compassModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\compass"),true,false,true);

		/**
		 * Fruit.
		 **/
		Model fruitModelTemp = game.Content.Load<Model>(@"models\fruit");
		// The fruit, lever and dial models follow one pattern: a single Content.Load into a local,
		// then one addModel per array slot. The number of handles is therefore set by the array
		// length, not by the asset. fruitModels must have at least five slots, because the item
		// highlight loop further down reads fruitModels[0] to fruitModels[4].
		for (int i1 = 0; i1 < fruitModels.Length; i1++) { fruitModels[i1] = GameModelManager.addModel(fruitModelTemp,true,false,true); }

		/**
		 * Levers.
		 **/
		Model leverModelTemp = game.Content.Load<Model>(@"models\lever");
		// leverModels gets one handle per slot from the single lever asset, as with the fruit.
		for (int i1 = 0; i1 < leverModels.Length; i1++) { leverModels[i1] = GameModelManager.addModel(leverModelTemp,true,false,true); }

		/**
		 * Sam's Village Door Lights Model.
		 **/
		samVillageDoorLightsModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\samvillagedoorlights"),true,false,true);

		// The door lights model is registered as a model of its own, separate from the two door
		// handles above.
		Game1.loadProgress = 0.2097f;

		/**
		 * Mountainside 1.
		 **/
		mountainside1Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainside1"),true,false,true);

		// Each mountainside model has its own progress write, as the village models do. The first
		// one moves the value by 0.0235 and the second by only 0.004.
		Game1.loadProgress = 0.2332f;

		/**
		 * Mountainside 2.
		 **/
		mountainside2Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainside2"),true,false,true);

		Game1.loadProgress = 0.2372f;

		/**
		 * Kate's Room in the Mountain Range Starting Room 1.
		 **/
		mountainRoom1Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainroom1"),true,false,true);

		/**
		 * Console Model In Kate's Room in the Mountain Range Starting Room 1.
		 **/
		mountainRoom1ConsoleModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainroom1console"),false,false,false);
		// This call runs immediately after mountainRoom1ConsoleModel is assigned. Moving it above
		// the assignment would run it while that field does not yet hold the console handle. The
		// console model is also one of only three registrations, with the two sky models, that
		// pass false for all three flags.
		getMountainRoom1ConsoleVertexIndices();

		/**
		 * Lantern Model In Kate's Room in the Mountain Range Starting Room 1.
		 **/
		lanternLitModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\lanternlit"),true,false,true);

		/**
		 * Dial Model.
		 **/
		Model dialModelTemp = game.Content.Load<Model>(@"models\dial");
		// dialModels gets one handle per slot from one loaded dial asset, in the same way as the
		// fruit and levers.
		for (int i1 = 0; i1 < dialModels.Length; i1++) { dialModels[i1] = GameModelManager.addModel(dialModelTemp,true,false,true); }

		/**
		 * Broken Compass Model.
		 **/
		brokenCompassModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\brokencompass"),true,false,true);

		// The broken compass is registered as its own model, separate from compassModel above.
		// Both handles are used in this constructor, but only brokenCompassModel is added to an
		// item highlight list.
		Game1.loadProgress = 0.2635f;

		/**
		 * Kate's Room in the Mountain Range Starting Room 2.
		 **/
		mountainRoom2Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainroom2"),true,false,true);

		/**
		 * Weak Rope.
		 **/
		mountainRoom2WeakRopeModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainroom2weakrope"),true,false,true);

		/**
		 * Strong Rope.
		 **/
		mountainRoom2StrongRopeModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainroom2strongrope"),true,false,true);

		// The weak and strong rope models are registered as two separate handles next to
		// mountainRoom2Model, and the progress value is written once after all three.
		Game1.loadProgress = 0.2703f;

		/**
		 * Kate.
		 **/
		kateHuman = new Human(game,"kate");

		// kateHuman is built from the game and the name "kate" just before this write. The value
		// moves from 0.2703 to 0.3069 around it, the largest step after the first village model.
		Game1.loadProgress = 0.3069f;

		// addChildModel takes a registered handle, an integer and a flag. The belt and both boots
		// pass true and their return values are dropped. The key, bag, matches and axe below pass
		// false, and the handles they return are kept in kateChildModel fields, so later code can
		// refer to those attachments one by one. The boots use 111 and 117 as the integer, the
		// same pair samHuman's shoes use further down.
		kateHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\katebelt"),true,true,true),4,true);
		kateHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\katebootl"),true,true,true),111,true);
		kateHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\katebootr"),true,true,true),117,true);
		// keyModel and axeModel are reused here rather than registered again. The same handles
		// also serve as the scene copies and as entries in itemHighlight[2]. The key and the axe
		// both pass 38 as the integer argument.
		kateChildModelKey = kateHuman.addChildModel(keyModel,38,false);
		// bagModel is kept in its own field as well as being attached, so the same handle can be
		// reached directly and through kateChildModelBag.
		bagModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\katebag"),true,true,true);
		kateChildModelBag = kateHuman.addChildModel(bagModel,7,false);
		// The matches attachment is registered inline from "matchestogether" and is not kept in a
		// field of its own. Only the child handle returned by addChildModel is stored.
		kateChildModelMatches = kateHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\matchestogether"),true,true,true),72,false);
		kateChildModelAxe = kateHuman.addChildModel(axeModel,38,false);
		// kateHuman is added to Game.Components only after all its child models are attached. Its
		// animations are created afterwards through the same reference, which works because the
		// component in the collection is the same object.
		Game.Components.Add(kateHuman);

		Game1.loadProgress = 0.3244f;

		/**
		 * Sam.
		 **/
		samHuman = new Human(game,"sam");

		// samHuman is built from the game and the name "sam", the same way as kateHuman. The
		// progress value moves from 0.3244 to 0.3452 across it.
		Game1.loadProgress = 0.3452f;

		// The two shoes are attached with true and the integers 111 and 117, the same pair used
		// for the boots on kateHuman, and their returned handles are dropped.
		samHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\samshoel"),true,true,true),111,true);
		samHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\samshoer"),true,true,true),117,true);
		// screwdriverModel is registered once and used twice: attached to samHuman on the next
		// line with 44 and false, and added to itemHighlight[4] further down.
		screwdriverModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\screwdriver"),true,true,true);
		samChildModelScrewdriver = samHuman.addChildModel(screwdriverModel,44,false);
		// samBagModel is attached with 7, the same integer kateHuman's bag uses. Like bagModel, it
		// is kept both as a field and through the returned child handle.
		samBagModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\sambag"),true,true,true);
		samChildModelBag = samHuman.addChildModel(samBagModel,7,false);
		// As with kateHuman, samHuman joins Game.Components only after its four child models are
		// attached.
		Game.Components.Add(samHuman);

		Game1.loadProgress = 0.3539f;

		/**
		 * Models that are shown when specific items can be picked up.
		 **/
		for (int i1 = 0; i1 < 11; i1++) {
			// Each of the 11 itemHighlight slots gets an empty list first, as the steps table
			// does. Only slots 0, 1, 2, 4, 5 and 8 receive entries, so slots 3, 6, 7, 9 and 10
			// stay as empty lists rather than null.
			itemHighlight[i1] = new List<ItemHighlight>();
		}
		// ItemHighlight takes a model handle, a Vector3 and a third value. Entries built with
		// Vector3.Zero pass no offset. The others pass small offsets, such as (0.026, −0.014,
		// 0.034) for the matches, and these offsets are tied to each model, so moving a model in
		// its asset would need a new offset here.
		itemHighlight[0].Add(new ItemHighlight(braceletModel,Vector3.Zero,0));
		itemHighlight[1].Add(new ItemHighlight(matchesModel,new Vector3(0.026f,-0.014f,0.034f),0));
		itemHighlight[2].Add(new ItemHighlight(keyModel,new Vector3(0.07f,0.051f,0.011f),0));
		// Slot 2 holds two entries, the key and the axe, with offsets that differ by only a few
		// thousandths. They are added in that order, so the key is entry 0 and the axe entry 1.
		itemHighlight[2].Add(new ItemHighlight(axeModel,new Vector3(0.075f,0.051f,0.015f),0));
		itemHighlight[4].Add(new ItemHighlight(ropeModel,Vector3.Zero,0));
		itemHighlight[4].Add(new ItemHighlight(brokenCompassModel,Vector3.Zero,0));
		// The screwdriver entry is the only highlight that passes
		// flagSamVillageLeverPuzzleDoorOpen as its third argument. Every other entry passes 0.
		itemHighlight[4].Add(new ItemHighlight(screwdriverModel,new Vector3(-0.083f,0.07f,0.008f),flagSamVillageLeverPuzzleDoorOpen));
		// This nested loop adds the first five fruit handles to both slot 4 and slot 5. For i1 =
		// 0, the pair of slots 4 and 5 gets fruitModels[0], and so on up to fruitModels[4], making
		// ten Add calls. Slot 4 ends with eight entries: rope, broken compass, screwdriver, then
		// five fruits. Slot 5 ends with the same five fruit handles, so each fruit handle sits in
		// two lists at once.
		for (int i1 = 0; i1 < 5; i1++) {
			for (int i2 = 4; i2 <= 5; i2++) {
				itemHighlight[i2].Add(new ItemHighlight(fruitModels[i1],Vector3.Zero,0));
			}
		}
		// Slot 8 highlights mountainRoom1Model, the handle of a whole room model, with the offset
		// (−0.002, 0.0143, 0.0423). It is the only highlight whose model is not an item model.
		itemHighlight[8].Add(new ItemHighlight(mountainRoom1Model,new Vector3(-0.002f,0.0143f,0.0423f),0));

		// This step is only 0.0001 above the previous write, since it covers just the highlight
		// lists.
		Game1.loadProgress = 0.354f;

		/**
		 * Kate.
		 **/
		kateAnimationStartWalk = kateHuman.createAnimation(20,0,0);
		// createAnimation returns a handle that every later add call takes as its first argument.
		// The walk handles each get exactly one template entry and nothing else. StartWalk is
		// created with 20 and Walk with 72, and both pass 0.8 and 0.7 as the last two template
		// values.
		kateHuman.addAnimationTemplate(kateAnimationStartWalk,Human.TemplateAnimations.StartWalk,0,0.8f,0.7f);
		kateAnimationWalk = kateHuman.createAnimation(72,0,0);
		kateHuman.addAnimationTemplate(kateAnimationWalk,Human.TemplateAnimations.Walk,0,0.8f,0.7f);
		kateAnimationStartWalkUpSteps = kateHuman.createAnimation(20,0,0);
		// The up-steps and down-steps variants reuse the 20 and 72 of the flat walk but pass 1
		// instead of 0.7 as the last template value. Apart from that, they are set up the same
		// way.
		kateHuman.addAnimationTemplate(kateAnimationStartWalkUpSteps,Human.TemplateAnimations.StartWalkUpSteps,0,0.8f,1f);
		kateAnimationWalkUpSteps = kateHuman.createAnimation(72,0,0);
		kateHuman.addAnimationTemplate(kateAnimationWalkUpSteps,Human.TemplateAnimations.WalkUpSteps,0,0.8f,1f);
		kateAnimationStartWalkDownSteps = kateHuman.createAnimation(20,0,0);
		kateHuman.addAnimationTemplate(kateAnimationStartWalkDownSteps,Human.TemplateAnimations.StartWalkDownSteps,0,0.8f,1f);
		kateAnimationWalkDownSteps = kateHuman.createAnimation(72,0,0);
		kateHuman.addAnimationTemplate(kateAnimationWalkDownSteps,Human.TemplateAnimations.WalkDownSteps,0,0.8f,1f);
		// The run handles are shorter than the walk ones, 11 and 43. They pass 0.7 where the walks
		// pass 0.8, and 0.8 and 0.9 as the last value for the start and the loop.
		kateAnimationStartRun = kateHuman.createAnimation(11,0,0);
		kateHuman.addAnimationTemplate(kateAnimationStartRun,Human.TemplateAnimations.StartRun,0,0.7f,0.8f);
		kateAnimationRun = kateHuman.createAnimation(43,0,0);
		kateHuman.addAnimationTemplate(kateAnimationRun,Human.TemplateAnimations.Run,0,0.7f,0.9f);
		// kateAnimationLookAtBracelet combines bone movements, a mesh movement and a phonetic
		// track in one handle. It is created with 193, 0.4 and 0, where most later talking handles
		// end with 0.8. addAnimationBoneMovement takes the handle, a bone index, three values, a
		// start frame, an end frame and two flags, true and true throughout this animation. The
		// windows overlap freely, for example bone 7 over 0 to 80 and bone 10 over 24 to 78.
		kateAnimationLookAtBracelet = kateHuman.createAnimation(193,0.4f,0);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,7,0.25f,0.0007265955f,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,10,0.06999999f,0,0,24,78,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,11,0.12f,0,0,23,84,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,21,0.11f,0,0,20,84,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,27,0.14f,0,0,24,83,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,33,0.0005424321f,0,0,20,82,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,34,0.0005424023f,0,0,11,76,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,35,-0.5199998f,0,0,25,73,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,37,-0.8499995f,-0.24f,0,34,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,41,-0.3599999f,0.22f,0,23,81,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,43,-0.6399997f,0.1f,0.06999998f,30,85,true,true);
		// Bones 108, 109, 114 and 115 all run over 0 to 80 and come in two pairs with opposite
		// signs, −0.29 with 0.8599995 and −0.28 with 0.7999995.
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,108,-0.29f,0,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,109,0.8599995f,0,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,114,-0.28f,0,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,115,0.7999995f,0,0,0,80,true,true);
		// addAnimationMeshMovement takes three values, a window and two flags, with no bone index.
		// Here it moves the second value by −0.004 over 0 to 80, the same window as bones 7, 108,
		// 109, 114 and 115.
		kateHuman.addAnimationMeshMovement(kateAnimationLookAtBracelet,0,-0.004f,0,0,80,true,true);
		// Bone 11 already has an entry on its first value over 23 to 84. These two calls add
		// entries on its second value over 40 to 100 and 110 to 160, so one bone can carry several
		// entries in the same animation, each with its own window and values.
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,11,0,-0.09f,0,40,100,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtBracelet,11,0,0.15f,0,110,160,true,true);
		// audioShift moves the whole phonetic track by one amount. With audioShift at 11, the
		// first sound at 11 − 11 lands at 0 and the Rest at 165 lands at 154. Later animations
		// write audioShift + n with a negative audioShift instead, which has the same effect: −6 +
		// 6 = 0. Changing audioShift moves every sound of an animation together and keeps their
		// spacing.
		int audioShift = 11;
		// Each addAnimationPhoneticSound entry takes the handle, a Human.PhoneticSounds value, the
		// shifted frame, a second integer and a last value. The entries are written in rising
		// frame order. The mouth shapes use last values of 0.45 to 0.5, and each Rest entry uses
		// 1.
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.AI,11 - audioShift,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.CDGKNRSThYZ,15 - audioShift,11,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.MBP,27 - audioShift,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.AI,36 - audioShift,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.CDGKNRSThYZ,42 - audioShift,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.L,48 - audioShift,12,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.CDGKNRSThYZ,60 - audioShift,12,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.Rest,70 - audioShift,10,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.CDGKNRSThYZ,96 - audioShift,12,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.O,103 - audioShift,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.MBP,108 - audioShift,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.O,112 - audioShift,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.MBP,115 - audioShift,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.U,118 - audioShift,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.CDGKNRSThYZ,121 - audioShift,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.L,132 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.CDGKNRSThYZ,141 - audioShift,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.AI,150 - audioShift,10,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.CDGKNRSThYZ,162 - audioShift,5,0.5f);
		// The closing Rest lands at 154, and with its 17 it reaches 171, within the 193 passed to
		// createAnimation.
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtBracelet,Human.PhoneticSounds.Rest,165 - audioShift,17,1f);
		// The carry gesture is split into two halves that use the same bones with opposite values.
		// For example, bone 21 gets 0.11 over 6 to 45 and −0.11 over 46 to 91, and bone 37 gets
		// −0.25 then 0.25, so each bone's entries sum to zero. Bone 11 is split into three windows
		// whose values, 0.08, −0.13 and 0.05, also sum to zero.
		kateAnimationNeedCarry1 = kateHuman.createAnimation(95,0.4f,0.8f);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,21,0,0.11f,0,6,45,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,27,0,-0.06f,0,6,42,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,37,-0.25f,0,0,3,45,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,38,0,0.27f,-0.08f,2,42,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,43,-0.22f,0.02f,0,3,45,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,44,0,-0.14f,0,1,38,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,21,0,-0.11f,0,46,91,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,27,0,0.06f,0,48,85,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,37,0.25f,0,0,50,88,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,38,0,-0.27f,0.08f,51,91,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,43,0.22f,-0.02f,0,50,88,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,44,0,0.14f,0,47,89,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,11,0,0.08f,0,3,31,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,11,0,-0.13f,0,34,66,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry1,11,0,0.05f,0,68,92,true,true);
		// audioShift is still 11 from the bracelet animation, since nothing has changed it. The
		// first sound here therefore lands at 14 − 11 = 3, and the last at 89 − 11 = 78, which
		// with its 8 ends at 86, within 95.
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.L,14 - audioShift,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.E,22 - audioShift,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.CDGKNRSThYZ,30 - audioShift,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.MBP,37 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.CDGKNRSThYZ,42 - audioShift,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.E,46 - audioShift,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.CDGKNRSThYZ,51 - audioShift,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.AI,60 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.E,68 - audioShift,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.AI,72 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.FV,79 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry1,Human.PhoneticSounds.AI,89 - audioShift,8,0.5f);
		// This carry variant is built like the first with slightly different values and windows,
		// and it is created with 105 instead of 95. Bone 21 gets 0.13 then −0.13, and bone 11 gets
		// 0.06, −0.1 and 0.04, which again sum to zero.
		kateAnimationNeedCarry2 = kateHuman.createAnimation(105,0.4f,0.8f);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,21,0,0.13f,0,6,49,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,27,0,-0.07f,0,6,49,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,37,-0.23f,0,0,3,45,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,38,0,0.27f,-0.08f,2,48,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,43,-0.2f,0.02f,0,4,50,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,44,0,-0.11f,0,2,46,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,21,0,-0.13f,0,54,91,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,27,0,0.07f,0,56,100,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,37,0.23f,0,0,54,98,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,38,0,-0.27f,0.08f,51,97,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,43,0.2f,-0.02f,0,53,101,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,44,0,0.11f,0,51,99,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,11,0,0.06f,0,3,33,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,11,0,-0.1f,0,35,69,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationNeedCarry2,11,0,0.04f,0,72,102,true,true);
		// audioShift is still 11 here, so the first sound lands at 0 and the last E at 94 − 11 =
		// 83.
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.AI,11 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.E,24 - audioShift,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.L,30 - audioShift,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.E,36 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.O,45 - audioShift,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.MBP,50 - audioShift,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.CDGKNRSThYZ,57 - audioShift,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.AI,70 - audioShift,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.E,84 - audioShift,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationNeedCarry2,Human.PhoneticSounds.E,94 - audioShift,10,0.5f);
		// The key pick-up mirrors itself around frame 75. The mesh moves by −0.045 on its second
		// value over 0 to 75 and by +0.045 over 75 to 150. The large bone values of the first half
		// are reversed in the second: bone 7 gets 0.8799995 over 5 to 72, then −0.8799995 over 85
		// to 145, and bone 109 gets 1.359999 then −1.359999.
		kateAnimationPickUpKey = kateHuman.createAnimation(160,0.4f,0.8f);
		kateHuman.addAnimationMeshMovement(kateAnimationPickUpKey,0,-0.045f,0,0,75,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,7,0.8799995f,0,0,5,72,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,10,0.12f,0,0,10,75,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,11,0.17f,0,0,9,74,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,21,-0.7999995f,0,0,4,70,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,27,-0.4899998f,0,0,3,66,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,34,-0.15f,0,0,0,71,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,35,-0.51f,0.02f,0,1,79,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,37,-0.5199998f,0,0,6,68,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,107,-0.4999998f,0,0,8,65,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,108,-0.5899997f,0,0,7,70,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,109,1.359999f,0,0,5,73,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,113,-0.5199998f,0,0,3,78,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,114,-0.5099998f,0,0,5,67,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,115,1.329999f,0,0,6,75,true,true);
		// Bones 67 to 81 get one entry each over the short window 75 to 77. Both flags are false,
		// unlike every other entry in this animation. These bones have no reversing entry later in
		// the animation.
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,67,-0.01f,0.05f,-0.03000033f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,68,0,-0.2f,0.3499999f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,69,0,0,0.4499998f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,70,0,0,-0.6799996f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,71,0,0,-0.6099997f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,72,0,0,-0.9999993f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,73,0,0,-0.7099996f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,74,0,0,-0.5199998f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,75,0,0,-0.5899997f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,76,0,0,-0.5799997f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,77,0,0,-0.4999998f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,78,0,0,-0.5499998f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,79,0,0,-0.3899999f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,80,0,0,-0.4199999f,75,77,false,false);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,81,0,0,-0.4999998f,75,77,false,false);
		// This is the second mesh entry, +0.045 over 75 to 150. It starts on the same frame at
		// which the first one, −0.045 over 0 to 75, ends, so the two windows touch but do not
		// overlap.
		kateHuman.addAnimationMeshMovement(kateAnimationPickUpKey,0,0.045f,0,75,150,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,7,-0.8799995f,0.16f,0,85,145,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,10,0.23f,0.38f,0,83,153,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,11,-0.03f,0.07f,0,88,156,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,21,0.7999995f,0,0.04199998f,89,150,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,27,0.4899998f,0,0,92,156,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,34,0.15f,0,-0.01599897f,80,160,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,107,0.4999998f,0,0,80,150,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,108,0.5899997f,0,0,87,146,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,109,-1.359999f,0,0,89,155,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,113,0.5199998f,0,0,92,149,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,114,0.5099998f,0,0,90,160,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,115,-1.329999f,0,0,85,157,true,true);
		// Bones 163 and 164 appear only in the second half, over 80 to 160, and are given no
		// earlier entry that they would reverse.
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,163,0.13f,0,0,80,160,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpKey,164,0.15f,0,0,80,160,true,true);
		kateAnimationPickUpMatches = kateHuman.createAnimation(100,0.4f,0.8f);
		// This animation sets most of its pose up front with initial movements. The keyed
		// movements from startFrame to endFrame below only add small changes on top.
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,10,0.08999999f,0.4099999f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,11,0.06999999f,0.07999999f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,27,0.18f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,34,0.28f,0,0);
		// Bones 35 and 37 get the largest initial values in this animation, −2.039999 and
		// −2.299998. The keyed movements further down add only −0.4599998 and −0.18 to them over 2
		// to 100.
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,35,-2.039999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,37,-2.299998f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,40,-0.26f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,68,0.23f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,69,0.03000001f,0.01f,0);
		// Bones 70 to 81 get initial values mostly on their third component, for example
		// −0.9499995 for bone 72 and −1.699999 for bone 79. None of them has a keyed movement
		// later in this animation.
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,70,0,0,-0.15f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,71,0,0,-0.4699998f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,72,0,0,-0.9499995f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,73,0.01f,0,-0.13f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,74,0,0,-1.129999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,75,0,0,-1.629999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,76,-0.13f,0,-1.149999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,77,0,0,-1.149999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,78,0,0,-1.279999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,79,-0.12f,0,-1.699999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,80,0,0,-1.199999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,81,0,0,-1.109999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,163,0.04f,0.05999999f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpMatches,164,0.05999999f,0.05f,0);
		// audioShift switches to the added form from here on. With −6, the first sound lands at −6
		// + 6 = 0. The closing Reset lands at 82, which with its 5 reaches 87, within the 100
		// passed to createAnimation.
		audioShift = -6;
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.AI,audioShift + 6,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 12,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.O,audioShift + 19,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.E,audioShift + 30,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.WQ,audioShift + 41,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.L,audioShift + 46,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.O,audioShift + 52,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 58,3,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.AI,audioShift + 63,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.E,audioShift + 77,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickUpMatches,Human.PhoneticSounds.Reset,audioShift + 88,5,1f);
		// startFrame and endFrame are reused as the frame window for each following group of calls. Every
		// group must set them again before its calls, or it will silently inherit the previous
		// window.
		int startFrame = 2;
		int endFrame = 100;
		// All ten keyed movements share the one window, 2 to 100, so they run together across
		// almost the whole animation rather than in stages.
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,8,0,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,9,0,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,10,-0.04f,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,11,-0.09999999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,21,0.04f,0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,33,0.3399999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,34,0.06999999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,35,-0.4599998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,37,-0.18f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpMatches,38,0,-0.18f,0,startFrame,endFrame,true,true);
		// The door opening uses three windows with literal frames: 0 to 40, 30 to 60 and 60 to 90.
		// The values of each bone across them sum to zero. For bone 39, −0.22 − 0.15 + 0.37 = 0,
		// and for bone 44's first value, −0.5099998 + 0.28 + 0.2299998 = 0. Frames 90 to 155 carry
		// no entries.
		kateAnimationOpenDoor = kateHuman.createAnimation(155,0.4f,0.8f);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,34,0.001466826f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,39,-0.22f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,40,-0.21f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,41,-0.4199999f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,43,-0.4599999f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,44,-0.5099998f,-1.079999f,-0.05f,0,40,true,true);
		// The 30 to 60 window starts before the 0 to 40 window ends. Bones 39, 40 and 44 therefore
		// have two entries active together between frames 30 and 40.
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,7,0,0.05999999f,0,30,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,8,0,0.04f,0,30,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,9,0,0.05999999f,0,30,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,27,0,0.22f,0,30,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,39,-0.15f,0,0,30,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,40,-0.18f,-0.01f,0,30,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,44,0.28f,0.4399999f,0,30,60,true,true);
		// Bones 7, 8, 9 and 27 move on their second value over 30 to 60 and back by the exact
		// negative over 60 to 90. Bone 34's small first value is undone in the same window.
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,7,0,-0.05999999f,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,8,0,-0.04f,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,9,0,-0.05999999f,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,27,0,-0.22f,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,34,-0.001466826f,0,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,39,0.37f,0,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,40,0.39f,0.01f,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,41,0.4199999f,0,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,43,0.4599999f,0,0,60,90,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenDoor,44,0.2299998f,0.639999f,0.05f,60,90,true,true);
		// Three overlapping windows, 0 to 175, 150 to 275 and 250 to 375, sit inside a length of
		// 425. Each bone's values across them sum to zero: for bone 41, −0.09000002 − 0.17 +
		// 0.26000002 = 0, and for bone 43, −0.11 − 0.14 + 0.25 = 0. Each window starts 25 frames
		// before the previous one ends.
		kateAnimationLookInHouse = kateHuman.createAnimation(425,0.5f,0.8f);
		startFrame = 0;
		endFrame = 175;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,7,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,10,0,0.22f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,33,-0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,34,0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,37,-0.14f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,40,-0.13f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,41,-0.09000002f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,43,-0.11f,0,0,startFrame,endFrame,true,true);
		// startFrame and endFrame are both reset here. The second window starts while the first is
		// still active, from 150 to 175.
		startFrame = 150;
		endFrame = 275;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,7,0,-0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,10,0,-0.26f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,11,0,-0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,27,-0.05999999f,0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,40,0.03f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,41,-0.17f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,43,-0.14f,0,0,startFrame,endFrame,true,true);
		// In the third window, bones 33, 34 and 37 undo what the first window gave them, while
		// bones 27, 40, 41 and 43 close the totals begun in the second.
		startFrame = 250;
		endFrame = 375;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,7,0,0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,10,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,27,0.05999999f,-0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,33,0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,34,-0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,37,0.14f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,40,0.1f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,41,0.26000002f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouse,43,0.25f,0,0,startFrame,endFrame,true,true);
		// The 0 to 40 entries for bones 34, 39, 40, 41, 43 and 44 use exactly the values at the
		// start of kateAnimationOpenDoor. Bones 10 and 11 turn over 0 to 60 and turn back by the
		// exact negative over 70 to 110. Bone 41 sums to zero over its three windows: −0.4199999 −
		// 0.18 + 0.5999999.
		kateAnimationTryToOpenLockedDoor = kateHuman.createAnimation(120,0.4f,0.8f);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,10,0.11f,-0.27f,0,0,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,11,0.12f,-0.33f,0,0,60,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,34,0.001466826f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,39,-0.22f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,40,-0.21f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,41,-0.4199999f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,43,-0.4599999f,0,0,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,44,-0.5099998f,-1.079999f,-0.05f,0,40,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,27,0,0.11f,0,40,70,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,41,-0.18f,0,0,40,70,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,43,-0.14f,-0.08999999f,0,40,70,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,44,0,-0.3699999f,0,40,70,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,10,-0.11f,0.27f,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,11,-0.12f,0.33f,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,27,0,-0.11f,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,34,-0.001466826f,0,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,39,0.22f,0,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,40,0.21f,0,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,41,0.5999999f,0,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,43,0.5999999f,0.08999999f,0,70,110,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenLockedDoor,44,0.5099998f,1.439999f,0.05f,70,110,true,true);
		// Bone 3 moves by −0.3999997 on its second value over 0 to 80 and by +0.3999997 over 220
		// to 300. Bone 10's second value sums to zero over three entries: −0.28 − 0.08 + 0.36. The
		// phonetic calls sit between the two groups of bone calls, and each call carries its own
		// frames.
		kateAnimationRoseHouse = kateHuman.createAnimation(300,0.4f,0.8f);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,3,0,-0.3999997f,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,7,0,-0.11f,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,8,0,-0.15f,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,9,0,-0.19f,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,10,0,-0.28f,0,0,80,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,11,0,-0.08f,0,0,80,true,true);
		// With audioShift at −10, the first sound lands at 3 and the closing Reset at 278. 278
		// plus its 10 gives 288, below the 300 passed to createAnimation.
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 13,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.AI,audioShift + 16,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 19,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.MBP,audioShift + 27,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.AI,audioShift + 32,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.FV,audioShift + 42,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.E,audioShift + 48,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 55,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.O,audioShift + 60,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 66,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.O,audioShift + 81,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 90,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.Rest,audioShift + 96,3,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.MBP,audioShift + 132,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 136,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.L,audioShift + 145,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.O,audioShift + 150,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 165,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.AI,audioShift + 184,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.E,audioShift + 193,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 198,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.L,audioShift + 205,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.AI,audioShift + 208,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.E,audioShift + 216,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.FV,audioShift + 220,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.O,audioShift + 228,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.E,audioShift + 239,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 248,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.E,audioShift + 257,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.O,audioShift + 264,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 270,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.O,audioShift + 276,7,0.55f);
		kateHuman.addAnimationPhoneticSound(kateAnimationRoseHouse,Human.PhoneticSounds.Reset,audioShift + 288,10,1f);
		// These middle entries run over 56 to 199 and do not touch bone 3. Bones 12 and 27 get
		// opposite values here and in the last group: −0.02 then 0.02, and −0.08 then 0.08.
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,10,0,-0.08f,0,70,187,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,11,0.14f,-0.04f,0,56,199,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,12,0,-0.02f,0,90,177,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,27,-0.08f,0,0,100,180,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,3,0,0.3999997f,0,220,300,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,7,0,0.11f,0,190,300,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,8,0,0.15f,0,190,300,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,9,0,0.19f,0,190,300,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,10,0,0.36f,0,190,300,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,11,-0.14f,0.12f,0,190,300,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,12,0,0.02f,0,190,290,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationRoseHouse,27,0.08f,0,0,190,290,true,true);
		// The coin pick-up is created with 450, 0.5 and 0. The 0 differs from the 0.8 used by most
		// talking animations and matches the two walk-away handles, which also end with a turn and
		// walk.
		kateAnimationPickUpCoins = kateHuman.createAnimation(450,0.5f,0f);
		startFrame = 0;
		endFrame = 75;
		// The first three windows use the same bone values as kateAnimationWalkAwayFromOwnHouse
		// and kateAnimationLookInHouseShort. Each bone's values sum to zero across them: bone 10
		// gives 0.22 − 0.26 + 0.04 = 0, and bone 7 gives −0.04 + 0.05 − 0.01 = 0.
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,10,0,0.22f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,33,-0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,34,0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,37,-0.14f,0,0,startFrame,endFrame,true,true);
		startFrame = 90;
		endFrame = 140;
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,7,0,0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,10,0,-0.26f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,11,0,-0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,27,-0.05999999f,0.06999999f,0,startFrame,endFrame,true,true);
		startFrame = 130;
		endFrame = 200;
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,7,0,-0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,10,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,27,0.05999999f,-0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,33,0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,34,-0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,37,0.14f,0,0,startFrame,endFrame,true,true);
		startFrame = 200;
		endFrame = 250;
		// StartWalk is added twice over 200 to 250, split at the integer midpoint (250 + 200) / 2
		// = 225: the first half with 0.6 and the second with −0.6. Integer division truncates, so
		// an odd sum such as 201 + 250 would give 225, not 225.5.
		kateHuman.addAnimationTemplate(kateAnimationPickUpCoins,Human.TemplateAnimations.StartWalk,startFrame,(endFrame + startFrame) / 2,0.6f);
		kateHuman.addAnimationTemplate(kateAnimationPickUpCoins,Human.TemplateAnimations.StartWalk,(endFrame + startFrame) / 2,endFrame,-0.6f);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,3,0,-0.01600004f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,7,0.14f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,27,-0.4999997f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,33,0.14f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,34,-0.19f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,39,-0.3399999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,40,-0.4199999f,0,0,startFrame,endFrame,true,true);
		// The mesh moves by −0.01 on its first value here and by 0.02 over 380 to 450. The two sum
		// to 0.01 rather than zero.
		kateHuman.addAnimationMeshMovement(kateAnimationPickUpCoins,-0.01f,0,0,startFrame,endFrame,true,true);
		startFrame = 280;
		endFrame = 330;
		// This window reverses the 200 to 250 bone entries exactly, for example bone 27 with
		// −0.4999997 then +0.4999997 and bone 40 with −0.4199999 then +0.4199999. Frames 250 to
		// 280 carry no bone entries.
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,7,-0.14f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,27,0.4999997f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,33,-0.14f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,34,0.19f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,39,0.3399999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,40,0.4199999f,0,0,startFrame,endFrame,true,true);
		startFrame = 380;
		endFrame = 450;
		// Bone 3 gets 3.14 on its second value over 380 to 450, together with a mesh movement and
		// a second split StartWalk pair at the midpoint (450 + 380) / 2 = 415. The same three-part
		// ending closes kateAnimationWalkAwayFromOwnHouse and its short form. The last window ends
		// at 450, the value passed to createAnimation.
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpCoins,3,0,3.14f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationMeshMovement(kateAnimationPickUpCoins,0.02f,0,-0,startFrame,endFrame,true,true);
		kateHuman.addAnimationTemplate(kateAnimationPickUpCoins,Human.TemplateAnimations.StartWalk,startFrame,(endFrame + startFrame) / 2,0.6f);
		kateHuman.addAnimationTemplate(kateAnimationPickUpCoins,Human.TemplateAnimations.StartWalk,(endFrame + startFrame) / 2,endFrame,-0.6f);
		// The walk-away repeats the coin pick-up's opening on stretched windows: 0 to 100, 95 to
		// 175 and 170 to 250. The turn follows over 250 to 320, with its StartWalk pair split at
		// (320 + 250) / 2 = 285. The turn starts exactly as the third window ends and finishes at
		// 320, the value passed to createAnimation.
		kateAnimationWalkAwayFromOwnHouse = kateHuman.createAnimation(320,0.5f,0f);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,10,0,0.22f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,33,-0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,34,0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,37,-0.14f,0,0,startFrame,endFrame,true,true);
		startFrame = 95;
		endFrame = 175;
		// Each window starts five frames before the previous one ends: 95 against 100 here, and
		// 170 against 175 below.
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,7,0,0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,10,0,-0.26f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,11,0,-0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,27,-0.05999999f,0.06999999f,0,startFrame,endFrame,true,true);
		startFrame = 170;
		endFrame = 250;
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,7,0,-0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,10,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,27,0.05999999f,-0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,33,0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,34,-0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,37,0.14f,0,0,startFrame,endFrame,true,true);
		// This turn block, bone 3 by 3.14, a mesh movement of 0.02 and two StartWalk halves of 0.6
		// and −0.6, is the same one used at the end of the coin pick-up.
		startFrame = 250;
		endFrame = 320;
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouse,3,0,3.14f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationMeshMovement(kateAnimationWalkAwayFromOwnHouse,0.02f,0,-0,startFrame,endFrame,true,true);
		kateHuman.addAnimationTemplate(kateAnimationWalkAwayFromOwnHouse,Human.TemplateAnimations.StartWalk,startFrame,(endFrame + startFrame) / 2,0.6f);
		kateHuman.addAnimationTemplate(kateAnimationWalkAwayFromOwnHouse,Human.TemplateAnimations.StartWalk,(endFrame + startFrame) / 2,endFrame,-0.6f);
		// The short look-in uses the first three windows of the walk-away with the same bone
		// values but no turn. Its last window ends at 250, the value passed to createAnimation,
		// and all seven bones sum to zero.
		kateAnimationLookInHouseShort = kateHuman.createAnimation(250,0.5f,0.8f);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,10,0,0.22f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,33,-0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,34,0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,37,-0.14f,0,0,startFrame,endFrame,true,true);
		startFrame = 95;
		endFrame = 175;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,7,0,0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,10,0,-0.26f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,11,0,-0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,27,-0.05999999f,0.06999999f,0,startFrame,endFrame,true,true);
		startFrame = 170;
		endFrame = 250;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,7,0,-0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,10,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,27,0.05999999f,-0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,33,0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,34,-0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseShort,37,0.14f,0,0,startFrame,endFrame,true,true);
		// The shop door uses four windows. The first, 10 to 120, carries only bones 10 and 11, and
		// the 100 to 165 window reverses them exactly. Bone 27 sums to zero on both values over
		// three windows: first value 0.5199998 − 0.5199998, second value 0.01 − 0.33 + 0.32. Bone
		// 44's first value sums to about zero too: −0.8499995 − 0.4799998 + 1.3299994.
		kateAnimationOpenShopDoor = kateHuman.createAnimation(175,0.5f,0.8f);
		startFrame = 10;
		endFrame = 120;
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,10,0.04f,-0.16f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,11,0.01f,-0.3799999f,0,startFrame,endFrame,true,true);
		startFrame = 0;
		endFrame = 50;
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,27,0.5199998f,0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,39,-0.637f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,40,-0.63f,-0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,41,-1.029999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,43,-1.799999f,-0.24f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,44,-0.8499995f,-1.269999f,0,startFrame,endFrame,true,true);
		startFrame = 50;
		endFrame = 100;
		// Bones 7, 8 and 9 move on their second value over 50 to 100 and back by the exact
		// negatives over 100 to 165.
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,7,0,0.15f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,8,0,0.09999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,9,0,0.09999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,27,0,-0.33f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,39,-0.48f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,40,-0.48f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,41,0.33f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,43,0.6499997f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,44,-0.4799998f,0,0,startFrame,endFrame,true,true);
		startFrame = 100;
		endFrame = 165;
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,7,0,-0.15f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,8,0,-0.09999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,9,0,-0.09999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,10,-0.04f,0.16f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,11,-0.01f,0.3799999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,27,-0.5199998f,0.32f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,39,1.11f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,40,1.11f,0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,41,0.699999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,43,1.169999f,0.24f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationOpenShopDoor,44,1.3299994f,1.269999f,0,startFrame,endFrame,true,true);
		// The axe line is phonetic only, with no bone movements. With audioShift at −7, the first
		// entry lands at 0 and the closing Reset at 113, and 113 plus its 5 gives 118, the value
		// passed to createAnimation.
		kateAnimationPickedUpAxe = kateHuman.createAnimation(118,0.5f,0.8f);
		audioShift = -7;
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 7,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.AI,audioShift + 10,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.AI,audioShift + 16,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.WQ,audioShift + 24,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.O,audioShift + 30,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.AI,audioShift + 42,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 49,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 54,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.WQ,audioShift + 63,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.E,audioShift + 66,2,0.4f);
		// Two U entries are added at the same shifted frame, 62. The first has 2 and 0.4 and the
		// second 6 and 0.5.
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.U,audioShift + 69,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.U,audioShift + 69,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.FV,audioShift + 84,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 90,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.O,audioShift + 94,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.AI,audioShift + 102,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.WQ,audioShift + 111,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.O,audioShift + 114,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPickedUpAxe,Human.PhoneticSounds.Reset,audioShift + 120,5,1f);
		// One window covers the whole 110 frames for bones 3, 10 and 11, and none of the three is
		// given a reversing entry.
		kateAnimationPayForRucksack = kateHuman.createAnimation(110,0.5f,0.8f);
		startFrame = 0;
		endFrame = 110;
		kateHuman.addAnimationBoneMovement(kateAnimationPayForRucksack,3,0,-0.3599999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPayForRucksack,10,0,-0.3f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPayForRucksack,11,0,-0.11f,0,startFrame,endFrame,true,true);
		// With audioShift at −8, the first sound lands at 0 and the closing Reset at 96. 96 + 10 =
		// 106, within 110.
		audioShift = -8;
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.WQ,audioShift + 8,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.E,audioShift + 12,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.L,audioShift + 19,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.AI,audioShift + 24,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.U,audioShift + 30,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.O,audioShift + 39,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 45,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.AI,audioShift + 49,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.FV,audioShift + 54,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.AI,audioShift + 59,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.MBP,audioShift + 66,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.AI,audioShift + 72,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.FV,audioShift + 80,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.O,audioShift + 87,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.AI,audioShift + 94,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationPayForRucksack,Human.PhoneticSounds.Reset,audioShift + 104,10,1f);
		// All 24 movements of the bracelet pick-up share the single window 0 to 120 with both
		// flags true. They cover bones 7, 33, 34, 38, 40, 67 to 82, 109 and 115, plus one mesh
		// movement. There are no reversing entries and no phonetic track.
		kateAnimationPickUpBracelet = kateHuman.createAnimation(120,0.5f,0.8f);
		startFrame = 0;
		endFrame = 120;
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,7,0.4799998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,33,-1.159999f,-0.4699998f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,34,-1.179999f,-0.4619985f,0.01000001f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,38,0.29f,-1.369999f,0.9699994f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,40,-0.23f,0.26f,0.01f,startFrame,endFrame,true,true);
		// Bones 67 to 82 cover one more bone than the finger range in the key pick-up, which stops
		// at 81. Apart from bone 67, all move only on their third value.
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,67,0.2600001f,0,0.05000001f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,68,0,0,-0.4099999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,69,0,0,-0.4199999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,70,0,0,-0.6199997f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,71,0,0,-0.4299999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,72,0,0,-0.3699999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,73,0,0,-0.5599998f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,74,0,0,-0.4299999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,75,0,0,-0.4399998f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,76,0,0,-0.5699998f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,77,0,0,-0.4199999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,78,0,0,-0.4099999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,79,0,0,-0.3899999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,80,0,0,-0.32f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,81,0,0,-0.26f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,82,0,0,-0.11f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,109,0.7699996f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpBracelet,115,0.6899996f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationMeshMovement(kateAnimationPickUpBracelet,0.001f,-0.02850001f,-0.009499998f,startFrame,endFrame,true,true);
		// The very short look-in is a half-scale copy of kateAnimationLookInHouseShort. Its
		// windows are 0 to 50, 45 to 85 and 85 to 125 against 0 to 100, 95 to 175 and 170 to 250.
		// Its values are halved: bone 10 gets 0.11, −0.13 and 0.02 against 0.22, −0.26 and 0.04.
		// Bone 7 gets −0.02, 0.025 and −0.005, which again sum to zero.
		kateAnimationLookInHouseVeryShort = kateHuman.createAnimation(125,0.5f,0.8f);
		startFrame = 0;
		endFrame = 50;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,7,0,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,10,0,0.11f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,11,0,0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,33,-0.01f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,34,0.01f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,37,-0.07f,0,0,startFrame,endFrame,true,true);
		startFrame = 45;
		endFrame = 85;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,7,0,0.025f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,10,0,-0.13f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,11,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,27,-0.03f,0.035f,0,startFrame,endFrame,true,true);
		startFrame = 85;
		endFrame = 125;
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,7,0,-0.005f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,10,0,0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,11,0,0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,27,0.03f,-0.035f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,33,0.01f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,34,-0.01f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookInHouseVeryShort,37,0.07f,0,0,startFrame,endFrame,true,true);
		// audioShift is set before the bone movements but used only by the phonetic entries
		// further down. −9 + 9 puts the first sound at 0, and −9 + 154 puts the closing Reset at
		// 145. With its 10, it ends at 155, the value passed to createAnimation.
		kateAnimationWhereWouldIGo = kateHuman.createAnimation(155,0.5f,0.8f);
		audioShift = -9;
		startFrame = 0;
		endFrame = 155;
		// Bones 7 to 11 move over the whole length, 0 to 155. The gesture bones that follow join
		// only in the last window, 100 to 155.
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,7,0,0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,8,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,9,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,10,0,0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,11,0,0.05999999f,0,startFrame,endFrame,true,true);
		startFrame = 100;
		endFrame = 155;
		// The entry for bone 21 is the only one in this animation that passes false as the first
		// of the two trailing flags.
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,21,0,0,0.1f,startFrame,endFrame,false,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,33,-0.2704039f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,34,-0.27f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,35,0,0,-0.26f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,37,0.0003926158f,0,-0.22f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,38,0,0.6799996f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,39,-0.21f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,40,-0.3899999f,0,-0.05f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,41,0,0,0.22f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,43,0,0,0.2f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWhereWouldIGo,44,0,-0.7399996f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.AI,audioShift + 9,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.MBP,audioShift + 19,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.AI,audioShift + 24,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.L,audioShift + 34,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.E,audioShift + 38,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.O,audioShift + 45,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 55,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.FV,audioShift + 66,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.L,audioShift + 76,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 84,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.Rest,audioShift + 90,8,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.MBP,audioShift + 115,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.U,audioShift + 119,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.WQ,audioShift + 126,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.AI,audioShift + 132,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.O,audioShift + 144,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWhereWouldIGo,Human.PhoneticSounds.Reset,audioShift + 154,10,1f);
		// Seven bones share one window, 0 to 140, the whole length passed to createAnimation. With
		// audioShift at −8, the phonetic track runs from 0 to the closing Reset at 130, and 130
		// plus 10 gives 140.
		kateAnimationSureThereAreStillSomeThings = kateHuman.createAnimation(140,0.5f,0.8f);
		startFrame = 0;
		endFrame = 140;
		kateHuman.addAnimationBoneMovement(kateAnimationSureThereAreStillSomeThings,3,0,0.3499999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSureThereAreStillSomeThings,4,0,0.12f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSureThereAreStillSomeThings,7,0,0.27f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSureThereAreStillSomeThings,8,0,0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSureThereAreStillSomeThings,9,0,-0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSureThereAreStillSomeThings,10,0,0.3f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSureThereAreStillSomeThings,11,-0.04f,0.01f,0,startFrame,endFrame,true,true);
		audioShift = -8;
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.AI,audioShift + 8,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.MBP,audioShift + 12,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.U,audioShift + 21,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 33,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.AI,audioShift + 48,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.O,audioShift + 60,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.AI,audioShift + 69,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.AI,audioShift + 82,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.E,audioShift + 91,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.AI,audioShift + 105,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.WQ,audioShift + 115,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.MBP,audioShift + 123,3,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.E,audioShift + 128,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSureThereAreStillSomeThings,Human.PhoneticSounds.Reset,audioShift + 138,10,1f);
		// This is the shorter form of kateAnimationWalkAwayFromOwnHouse, with windows 0 to 57, 55
		// to 97 and 95 to 145. The turn runs over 90 to 160, split at (160 + 90) / 2 = 125. In the
		// long form the turn starts as the third window ends. Here it starts at 90, before the
		// second window finishes, so the turn overlaps the return movements.
		kateAnimationWalkAwayFromOwnHouseShort = kateHuman.createAnimation(160,0.5f,0);
		startFrame = 0;
		endFrame = 57;
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,10,0,0.12f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,33,-0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,34,0.02f,0,0,startFrame,endFrame,true,true);
		// Bone 37 gets −0.08 here and +0.08 in the third window. Bone 10 sums to zero over 0.12,
		// −0.16 and 0.04.
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,37,-0.08f,0,0,startFrame,endFrame,true,true);
		startFrame = 55;
		endFrame = 97;
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,7,0,0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,10,0,-0.16f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,11,0,-0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,27,-0.05999999f,0.06999999f,0,startFrame,endFrame,true,true);
		startFrame = 95;
		endFrame = 145;
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,7,0,-0.01f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,10,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,11,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,27,0.05999999f,-0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,33,0.02086427f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,34,-0.02f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,37,0.08f,0,0,startFrame,endFrame,true,true);
		startFrame = 90;
		endFrame = 160;
		kateHuman.addAnimationBoneMovement(kateAnimationWalkAwayFromOwnHouseShort,3,0,3.14f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationMeshMovement(kateAnimationWalkAwayFromOwnHouseShort,0.02f,0,-0,startFrame,endFrame,true,true);
		kateHuman.addAnimationTemplate(kateAnimationWalkAwayFromOwnHouseShort,Human.TemplateAnimations.StartWalk,startFrame,(endFrame + startFrame) / 2,0.6f);
		kateHuman.addAnimationTemplate(kateAnimationWalkAwayFromOwnHouseShort,Human.TemplateAnimations.StartWalk,(endFrame + startFrame) / 2,endFrame,-0.6f);
		// Two windows, 0 to 205 and 190 to 390, overlap by 15 frames. Their values are not exact
		// opposites: bone 7's second value gets 0.07999999 and then −0.05.
		kateAnimationFirstLine = kateHuman.createAnimation(390,0.5f,0.8f);
		startFrame = 0;
		endFrame = 205;
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,7,0,0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,8,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,9,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,10,-0.04f,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,11,-0.04f,-0.03f,0,startFrame,endFrame,true,true);
		startFrame = 190;
		endFrame = 390;
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,7,0,-0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,8,0,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,9,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,10,0.03f,-0.03f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLine,11,0,-0.09999999f,0,startFrame,endFrame,true,true);
		// With audioShift at −10, the first sound lands at 0 and the closing Reset at 344. 344
		// plus 15 gives 359, within the 390 passed to createAnimation.
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 10,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.L,audioShift + 18,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 24,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.L,audioShift + 30,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 34,3,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 40,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 46,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.L,audioShift + 57,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 63,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.Rest,audioShift + 79,10,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 115,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.E,audioShift + 126,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 134,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.U,audioShift + 141,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 149,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.FV,audioShift + 159,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.L,audioShift + 165,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 171,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.FV,audioShift + 177,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.L,audioShift + 187,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 192,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 206,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.FV,audioShift + 214,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 218,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 227,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.WQ,audioShift + 240,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.E,audioShift + 246,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 260,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 272,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 286,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 296,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.WQ,audioShift + 312,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.AI,audioShift + 318,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 323,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 330,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.O,audioShift + 336,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLine,Human.PhoneticSounds.Reset,audioShift + 354,15,1f);
		// The body movements for the heavy log run over the whole 100 frames. Bones 7 to 11 have
		// no reversing entries here.
		kateAnimationLogTooHeavyToPickUp = kateHuman.createAnimation(100,0.5f,0.8f);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,7,0,0.11f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,8,0,0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,9,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,10,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,11,0.17f,0.12f,0,startFrame,endFrame,true,true);
		// Only endFrame changes here, so startFrame is still 0 from above. The finger and arm movements
		// that follow run over frames 0 to 40, inside the 0 to 100 window of the body movements.
		endFrame = 40;
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,33,-0.5899997f,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,34,-0.5399998f,0,0,startFrame,endFrame,true,true);
		// Bones 67, 68, 69 and 73 to 81 move in this 0 to 40 window. Bones 70, 71 and 72 have no
		// entry, and those after 69 move only on their third value.
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,67,0.14f,0,0.12f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,68,0.3f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,69,0.2f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,73,0,0,-0.5999997f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,74,0,0,-0.24f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,75,0,0,-0.32f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,76,0,0,-0.5899997f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,77,0,0,-0.27f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,78,0,0,-0.23f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,79,0,0,-0.4499999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,80,0,0,-0.09999999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLogTooHeavyToPickUp,81,0,0,-0.24f,startFrame,endFrame,true,true);
		// With audioShift at −10, the first sound at 17 lands at 7, so this track starts 7 frames
		// in rather than at 0. The closing Reset lands at 84, and 84 + 10 = 94, within 100.
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.AI,audioShift + 17,11,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.O,audioShift + 42,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.E,audioShift + 54,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.FV,audioShift + 60,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.AI,audioShift + 64,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 68,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.AI,audioShift + 75,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.U,audioShift + 84,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLogTooHeavyToPickUp,Human.PhoneticSounds.Reset,audioShift + 94,10,1f);
		// This animation uses two windows, 0 to 120 and 110 to 225. Bone 3 gets +0.11 on its
		// second value in both, so its entries add to 0.22 rather than cancelling. Bone 7's second
		// value gets 0.06999999 and then −0.15.
		kateAnimationWishFireWasLit = kateHuman.createAnimation(225,0.5f,0.8f);
		startFrame = 0;
		endFrame = 120;
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,3,0,0.11f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,7,0,0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,8,0,0.09999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,9,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,10,0.27f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,11,0.07999999f,-0.05999999f,0,startFrame,endFrame,true,true);
		startFrame = 110;
		endFrame = 225;
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,3,0,0.11f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,7,0,-0.15f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,10,-0.17f,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationWishFireWasLit,11,0.04f,-0.04f,0,startFrame,endFrame,true,true);
		// −12 is used for audioShift only here in this constructor. 12 − 12 puts the first sound
		// at 0, and the closing Reset lands at 204, with 204 + 10 = 214, within 225.
		audioShift = -12;
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.E,audioShift + 12,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.MBP,audioShift + 16,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.U,audioShift + 20,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.MBP,audioShift + 32,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 36,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.FV,audioShift + 42,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 48,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.E,audioShift + 66,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 76,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.L,audioShift + 87,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.O,audioShift + 93,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 102,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.O,audioShift + 120,10,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.Rest,audioShift + 140,10,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 156,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.WQ,audioShift + 164,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 170,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 174,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.L,audioShift + 183,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 189,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 193,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.AI,audioShift + 197,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.O,audioShift + 206,10,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationWishFireWasLit,Human.PhoneticSounds.Reset,audioShift + 216,10,1f);
		// Two windows, 0 to 120 and 130 to 250, leave a ten-frame gap between them in which no
		// bone entry is active.
		kateAnimationFirstLineInForestClearing = kateHuman.createAnimation(250,0.5f,0.8f);
		startFrame = 0;
		endFrame = 120;
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,8,0,-0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,9,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,10,-0.05999999f,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,11,0,-0.03f,0,startFrame,endFrame,true,true);
		startFrame = 130;
		endFrame = 250;
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,8,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,10,0.07999999f,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationFirstLineInForestClearing,11,0,0.01f,0,startFrame,endFrame,true,true);
		// With audioShift at −10, the first sound lands at 3 and the closing Reset at 241. 241 + 9
		// = 250, the value passed to createAnimation.
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.AI,audioShift + 13,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.L,audioShift + 22,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.O,audioShift + 26,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 30,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.L,audioShift + 34,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.AI,audioShift + 38,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.O,audioShift + 52,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.MBP,audioShift + 60,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.L,audioShift + 66,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.AI,audioShift + 72,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.E,audioShift + 82,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.U,audioShift + 92,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.AI,audioShift + 105,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.FV,audioShift + 120,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.AI,audioShift + 132,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.Rest,audioShift + 142,10,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.AI,audioShift + 177,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.E,audioShift + 189,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.FV,audioShift + 205,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.E,audioShift + 209,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.O,audioShift + 225,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 240,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.O,audioShift + 246,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationFirstLineInForestClearing,Human.PhoneticSounds.Reset,audioShift + 251,9,1f);
		// Wood chopping starts from an initial pose built with addAnimationInitialBoneMovement and
		// addAnimationInitialMeshMovement, which take no frames. The 0 to 100 entries for bones 35
		// and 37 carry the exact negatives of their initial first values: 0.7299997 against
		// −0.7299997, and 0.9899995 against −0.9899994.
		kateAnimationChopWood = kateHuman.createAnimation(100,0.5f,0.8f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,3,-0.22f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,4,0.07999999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,7,0.5299998f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,33,-0.5899997f,0,-0.01000001f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,34,-0.5999997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,35,-0.7299997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,37,-0.9899994f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,39,-0.12f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,40,-0.18f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,70,0,-0.32f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,71,0,-0.3599999f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,72,0,-0.3f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,73,0,-0.3499999f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,74,0,-0.16f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,75,0,-0.2f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,76,0,-0.22f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,77,0,-0.16f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,78,0,-0.18f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,79,0,0.04f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,80,0,-0.14f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,81,0,-0.18f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,109,2.109998f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationChopWood,115,2.094998f,0,0);
		// The initial mesh offset is given here once, with its three values and no window. No
		// keyed mesh movement follows it in this animation.
		kateHuman.addAnimationInitialMeshMovement(kateAnimationChopWood,-0.04350004f,-0.05050006f,0.0195f);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,7,0.07999999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,10,0.12f,0.13f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,11,0.05f,0.22f,0,startFrame,endFrame,true,true);
		// From bone 33 on, the 0 to 100 entries pass true and false as flags, where the body
		// entries above pass true and true. The finger bones 70 to 81 move on their third value
		// here, while their initial values were on the second.
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,33,-0.07999998f,0,0,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,34,-0.08999997f,0,0,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,35,0.7299997f,0,0,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,37,0.9899995f,0,0,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,70,0,0,-0.29f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,71,0,0,-0.05f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,72,0,0,-0.17f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,73,0,0,-0.2f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,74,0,0,-0.22f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,75,0,0,-0.23f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,76,0,0,-0.16f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,77,0,0,-0.08999999f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,78,0,0,-0.16f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,79,0,0,-0.16f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,80,0,0,-0.06999999f,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,81,0,0,-0.12f,startFrame,endFrame,true,false);
		// startFrame stays 0, so these four bones get a second movement over 0 to 80. It overlaps the
		// 0 to 100 movements already added to the same bones, and the two are layered rather than
		// replaced.
		endFrame = 80;
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,33,-0.27f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,34,-0.28f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,35,-0.4999998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,37,-0.6899996f,0,0,startFrame,endFrame,true,true);
		// The 80 to 100 entries for bones 34 and 37 exactly reverse their 0 to 80 entries: 0.28
		// against −0.28, and 0.6899996 against −0.6899996. Bones 33 and 35 sum to −0.03 and −0.01
		// over the same two windows. These last four again pass true and false as flags.
		startFrame = 80;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,33,0.24f,0,0,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,34,0.28f,0,0,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,35,0.4899998f,0,0,startFrame,endFrame,true,false);
		kateHuman.addAnimationBoneMovement(kateAnimationChopWood,37,0.6899996f,0,0,startFrame,endFrame,true,false);
		// The initial pose covers bones 7, 33, 34, 39 and 40, then 107, 108, 109, 113, 114 and
		// 115, plus a mesh offset of −0.03 on the second value. The 0 to 100 entries then move
		// each of these further in the same direction, for example bone 7 from 0.8899994 by
		// another 0.32, and the mesh by another −0.02.
		kateAnimationPickUpChoppedWood = kateHuman.createAnimation(100,0.5f,0.8f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,7,0.8899994f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,33,-1.119999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,34,-1.139999f,0.02f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,39,-0.9099994f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,40,-0.8899994f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,107,-0.6499997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,108,-0.6599997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,109,1.329999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,113,-0.6599997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,114,-0.6399997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationPickUpChoppedWood,115,1.309999f,0,0);
		kateHuman.addAnimationInitialMeshMovement(kateAnimationPickUpChoppedWood,0,-0.03f,0);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,7,0.32f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,33,-0.7299998f,0,-0.25f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,34,-0.7299998f,0,-0.25f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,39,-0.9999997f,0,-0.05f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,40,-0.9999996f,0,-0.05f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,107,-0.5099998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,108,-0.3499999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,109,0.4999998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,113,-0.3499999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,114,-0.3699999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationPickUpChoppedWood,115,0.4799998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationMeshMovement(kateAnimationPickUpChoppedWood,0,-0.02f,0,startFrame,endFrame,true,true);
		// Bones 33 and 34 start at −1.17 from the initial pose, dip a further −0.22 over 30 to 50,
		// then get +1.39 over 70 to 200, so the three values sum to zero. The finger bones with
		// initial values are reversed over 70 to 200 with exact negatives, for example bone 72
		// with −0.5699998 then +0.5699998.
		kateAnimationThrowMatchOntoFire = kateHuman.createAnimation(200,0.5f,0.8f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,33,-1.17f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,34,-1.17f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,70,0.11f,-0.05f,-0.2500001f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,71,0,0,-0.5099999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,72,0,0,-0.5699998f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,73,0,0,-0.4499998f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,76,0,0,-0.3599999f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,77,0,0,0.19f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationThrowMatchOntoFire,79,0,0,-0.17f);
		startFrame = 30;
		endFrame = 50;
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,33,-0.22f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,34,-0.22f,0,0,startFrame,endFrame,true,true);
		startFrame = 70;
		endFrame = 200;
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,33,1.39f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,34,1.39f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,70,-0.11f,0.05f,0.2500001f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,71,0,0,0.5099999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,72,0,0,0.5699998f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,73,0,0,0.4499998f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,76,0,0,0.3599999f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,77,0,0,-0.19f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,79,0,0,0.17f,startFrame,endFrame,true,true);
		// Bones 7, 10 and 11 have no initial value and join only in the 70 to 200 window, after
		// the 50 to 70 gap in which nothing moves.
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,7,0,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,10,0.21f,-0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationThrowMatchOntoFire,11,0.04f,0,0,startFrame,endFrame,true,true);
		// The blank handles of 60, 180 and 360 frames get no entries of any kind and pass 0 for
		// both float arguments.
		kateAnimation60FrameBlank = kateHuman.createAnimation(60,0,0);
		// This animation is created with 0 and 0 as its float arguments, the values the blank and
		// walk handles use, yet it has both bone movements and a phonetic track. Three bones move
		// over the whole 175 frames.
		kateAnimationTooColdToSleep = kateHuman.createAnimation(175,0,0);
		startFrame = 0;
		endFrame = 175;
		kateHuman.addAnimationBoneMovement(kateAnimationTooColdToSleep,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTooColdToSleep,10,-0.05999999f,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTooColdToSleep,11,0,-0.03f,0,startFrame,endFrame,true,true);
		// With audioShift at −10, the first sound lands at 2 and the closing Reset at 163. 163
		// plus 8 gives 171, within 175.
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.AI,audioShift + 12,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.E,audioShift + 24,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.FV,audioShift + 28,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.L,audioShift + 34,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.E,audioShift + 49,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.O,audioShift + 60,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.E,audioShift + 75,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.MBP,audioShift + 81,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.Rest,audioShift + 91,8,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.MBP,audioShift + 118,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.U,audioShift + 122,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.AI,audioShift + 126,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 136,3,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.AI,audioShift + 142,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.O,audioShift + 154,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 164,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.O,audioShift + 164,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationTooColdToSleep,Human.PhoneticSounds.Reset,audioShift + 173,8,1f);
		// Seven bones move in one window over the full 100 frames. The phonetic Reset lands at 90,
		// and its 10 reaches exactly 100.
		kateAnimationDirectionICameFrom = kateHuman.createAnimation(100,0.5f,0.8f);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationDirectionICameFrom,7,0,0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDirectionICameFrom,8,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDirectionICameFrom,9,0,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDirectionICameFrom,10,-0.05f,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDirectionICameFrom,11,-0.04f,0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDirectionICameFrom,33,-0.31f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDirectionICameFrom,34,-0.3f,0,-0.0009986028f,startFrame,endFrame,true,true);
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.AI,audioShift + 14,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 21,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.AI,audioShift + 33,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.E,audioShift + 39,7,0.55f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.O,audioShift + 55,4,0.55f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.AI,audioShift + 63,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 69,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.FV,audioShift + 81,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.O,audioShift + 87,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDirectionICameFrom,Human.PhoneticSounds.Reset,audioShift + 100,10,1f);
		// Two back-to-back windows, 0 to 145 and 145 to 290, split the length 290 in half. The
		// phonetic track uses last values of 0.5 to 0.6, higher than the 0.4 to 0.5 of most other
		// tracks. Its Reset at 280 plus 10 ends at 290.
		kateAnimationDiscoveredSam = kateHuman.createAnimation(290,0.5f,0.8f);
		startFrame = 0;
		endFrame = 145;
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,7,0,0.13f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,8,0,0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,9,0,0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,10,0.11f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,11,-1.490116e-08f,0.09999999f,0,startFrame,endFrame,true,true);
		startFrame = 145;
		endFrame = 290;
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,7,0,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,8,0,-0.02f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,9,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,10,-0.04f,-0.12f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDiscoveredSam,11,-0.11f,0,0,startFrame,endFrame,true,true);
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 12,5,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.O,audioShift + 21,3,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 28,2,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.O,audioShift + 33,3,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.WQ,audioShift + 39,2,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.O,audioShift + 43,2,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.E,audioShift + 47,2,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 52,5,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.Rest,audioShift + 62,5,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.MBP,audioShift + 85,2,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.U,audioShift + 89,2,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 91,5,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 100,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 104,6,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.U,audioShift + 117,3,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.L,audioShift + 123,2,0.55f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.E,audioShift + 127,5,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 136,6,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.E,audioShift + 148,5,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.Rest,audioShift + 158,5,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 193,3,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.E,audioShift + 199,5,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.O,audioShift + 208,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.FV,audioShift + 212,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 216,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 220,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 224,3,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.WQ,audioShift + 230,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 234,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.O,audioShift + 238,4,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.WQ,audioShift + 246,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 250,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 254,2,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.AI,audioShift + 258,6,0.56f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.U,audioShift + 270,10,0.6f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDiscoveredSam,Human.PhoneticSounds.Reset,audioShift + 290,10,1f);
		// Three bones move over the full 165 frames. With audioShift at −5, the first sound at 11
		// lands at 6, and the Reset at 155 plus 10 ends at 165, the length passed to
		// createAnimation.
		kateAnimationLetHimRest = kateHuman.createAnimation(165,0.5f,0.8f);
		startFrame = 0;
		endFrame = 165;
		kateHuman.addAnimationBoneMovement(kateAnimationLetHimRest,7,0,0.13f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLetHimRest,10,0.04f,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLetHimRest,11,0.08999999f,0.07999999f,0,startFrame,endFrame,true,true);
		audioShift = -5;
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.AI,audioShift + 11,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.L,audioShift + 20,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.E,audioShift + 24,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.AI,audioShift + 32,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.E,audioShift + 47,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.U,audioShift + 65,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.AI,audioShift + 80,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.O,audioShift + 90,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.E,audioShift + 99,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.AI,audioShift + 114,9,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.O,audioShift + 132,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.O,audioShift + 148,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLetHimRest,Human.PhoneticSounds.Reset,audioShift + 160,10,1f);
		// Windows 0 to 125 and 80 to 235 overlap by 45 frames. The handle is created with 420, but
		// nothing moves after 235, and the phonetic track ends with a Reset at 191 plus 9, which
		// gives 200.
		kateAnimationSamVillageFirstLine = kateHuman.createAnimation(420,0.5f,0.8f);
		startFrame = 0;
		endFrame = 125;
		kateHuman.addAnimationBoneMovement(kateAnimationSamVillageFirstLine,7,0,0.31f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSamVillageFirstLine,10,-0.05999999f,0.08999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSamVillageFirstLine,11,-0.01f,0.05f,0,startFrame,endFrame,true,true);
		startFrame = 80;
		endFrame = 235;
		kateHuman.addAnimationBoneMovement(kateAnimationSamVillageFirstLine,7,0,-0.12f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSamVillageFirstLine,10,0,-0.06999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationSamVillageFirstLine,11,0,-0.05f,0,startFrame,endFrame,true,true);
		audioShift = -5;
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 13,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.E,audioShift + 24,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.MBP,audioShift + 37,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.E,audioShift + 41,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.O,audioShift + 49,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 53,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.FV,audioShift + 62,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 66,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.L,audioShift + 70,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 74,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.Rest,audioShift + 86,8,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.MBP,audioShift + 105,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.U,audioShift + 109,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 113,2,0.35f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.L,audioShift + 117,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.O,audioShift + 121,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 130,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.E,audioShift + 139,3,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.E,audioShift + 150,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 163,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.MBP,audioShift + 171,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.AI,audioShift + 175,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.O,audioShift + 184,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationSamVillageFirstLine,Human.PhoneticSounds.Reset,audioShift + 196,9,1f);
		// A single window, 0 to 130, sits inside the length 135. With audioShift at −5, the first
		// sound lands at 6 and the Reset at 95, which with its 5 ends at 100.
		kateAnimationDoYouThinkYouCouldFixThis = kateHuman.createAnimation(135,0.5f,0.8f);
		startFrame = 0;
		endFrame = 130;
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouThinkYouCouldFixThis,7,0,0.1f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouThinkYouCouldFixThis,10,-0.04999999f,0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouThinkYouCouldFixThis,11,-0.01f,0.04f,0,startFrame,endFrame,true,true);
		audioShift = -5;
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.O,audioShift + 11,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.AI,audioShift + 25,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.O,audioShift + 36,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.FV,audioShift + 45,3,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.AI,audioShift + 51,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.AI,audioShift + 65,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.FV,audioShift + 74,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.O,audioShift + 78,3,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.E,audioShift + 84,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouThinkYouCouldFixThis,Human.PhoneticSounds.Reset,audioShift + 100,5,1f);
		// Three bones move over the full 300 frames, with no phonetic track. Bones 10 and 11 use
		// the same values, (0.05, −0.2) and (0, −0.06999999), as kateAnimationReady below.
		kateAnimationLookAtLightsOnDoor = kateHuman.createAnimation(300,0.5f,0.8f);
		startFrame = 0;
		endFrame = 300;
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtLightsOnDoor,7,0,-0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtLightsOnDoor,10,0.05f,-0.2f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtLightsOnDoor,11,0,-0.06999999f,0,startFrame,endFrame,true,true);
		// The four windows form a mirror. The 120 to 180 window carries the exact negatives of 0
		// to 60, and 90 to 120 carries the negatives of 60 to 90. Every bone therefore sums to
		// zero, for example bone 44 with −1.089999 and −1.75, then +1.089999 and +1.75.
		kateAnimationTryToOpenMountainDoor = kateHuman.createAnimation(180,0.5f,0.8f);
		startFrame = 0;
		endFrame = 60;
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,10,0.02f,-0.17f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,11,0.05999999f,-0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,39,-0.6199997f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,40,-0.6299998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,41,-1.579999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,43,-1.579999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,44,-1.089999f,-1.75f,0,startFrame,endFrame,true,true);
		startFrame = 60;
		endFrame = 90;
		// The middle pair of windows moves bones 7 and 43 by small amounts and straight back, 0.03
		// then −0.03, and −0.06999999 then +0.06999999.
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,7,0,0.03f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,43,-0.06999999f,0,0,startFrame,endFrame,true,true);
		startFrame = 90;
		endFrame = 120;
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,7,0,-0.03f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,43,0.06999999f,0,0,startFrame,endFrame,true,true);
		startFrame = 120;
		endFrame = 180;
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,10,-0.02f,0.17f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,11,-0.05999999f,0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,39,0.6199997f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,40,0.6299998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,41,1.579999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,43,1.579999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationTryToOpenMountainDoor,44,1.089999f,1.75f,0,startFrame,endFrame,true,true);
		// Bones 10 and 11 move over the whole 180 frames. With audioShift at −5, the first sound
		// lands at 10 and the closing Reset at 106, which with its 9 ends at 115.
		kateAnimationReady = kateHuman.createAnimation(180,0.5f,0.8f);
		startFrame = 0;
		endFrame = 180;
		kateHuman.addAnimationBoneMovement(kateAnimationReady,10,0.05f,-0.2f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationReady,11,0,-0.06999999f,0,startFrame,endFrame,true,true);
		audioShift = -5;
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.WQ,audioShift + 15,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.E,audioShift + 19,4,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.E,audioShift + 30,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.AI,audioShift + 42,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.Rest,audioShift + 52,7,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.L,audioShift + 75,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.E,audioShift + 79,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.O,audioShift + 95,8,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationReady,Human.PhoneticSounds.Reset,audioShift + 111,9,1f);
		kateAnimation180FrameBlank = kateHuman.createAnimation(180,0,0);
		// Windows 0 to 90, 67 to 160 and 130 to 240 each overlap the next. Bone 7 returns with
		// −0.12 then +0.12, and bone 39 sums to zero: −0.4699998 + 0.32 + 0.15. Bone 44 moves on
		// all three values in each window.
		kateAnimationLookAtWeakRope = kateHuman.createAnimation(260,0.5f,0.8f);
		startFrame = 0;
		endFrame = 90;
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,7,0,-0.12f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,10,0.17f,-0.15f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,11,0.05999999f,-0.12f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,39,-0.4699998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,40,-0.4799998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,41,-0.5299998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,43,-0.5299998f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,44,0.6199997f,-1.409999f,1.399999f,startFrame,endFrame,true,true);
		startFrame = 67;
		endFrame = 160;
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,10,0.04f,0.04f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,11,0,0.14f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,39,0.32f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,40,0.3f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,41,0.24f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,43,0.25f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,44,-0.7099996f,0.6499997f,-0.8299995f,startFrame,endFrame,true,true);
		startFrame = 130;
		endFrame = 240;
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,7,0,0.12f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,10,-0.07999999f,0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,11,-0.05f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,39,0.15f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,40,0.17f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,41,0.2800001f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,43,0.27f,0,0.02f,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationLookAtWeakRope,44,0.11f,0.7599996f,-0.5699998f,startFrame,endFrame,true,true);
		// With audioShift at −10, the first sound lands at 10 and the closing Reset at 241. With
		// its 9, it ends at 250, within 260.
		audioShift = -10;
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 20,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.O,audioShift + 32,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.MBP,audioShift + 40,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 44,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.O,audioShift + 54,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 63,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.E,audioShift + 71,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 83,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.MBP,audioShift + 95,2,0.35f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.L,audioShift + 99,2,0.35f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 103,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.Rest,audioShift + 117,7,1f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.MBP,audioShift + 144,2,0.35f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.U,audioShift + 148,2,0.35f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 152,2,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.L,audioShift + 156,2,0.35f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.O,audioShift + 160,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 168,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.O,audioShift + 178,5,0.45f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.O,audioShift + 188,10,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 208,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 220,6,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.MBP,audioShift + 233,5,0.4f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.AI,audioShift + 237,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationLookAtWeakRope,Human.PhoneticSounds.Reset,audioShift + 251,9,1f);
		// The switch animation starts from a large initial pose, with bone 3 at (0.4399998, −2.09,
		// 0) and a mesh offset of about (−0.19, −0.158, −0.014). Four small keyed movements follow
		// over the whole 100 frames, and there is no phonetic track.
		kateAnimationActivateDungeonSwitch = kateHuman.createAnimation(100,0.5f,0.8f);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,3,0.4399998f,-2.09f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,37,-0.8499995f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,39,-0.4499998f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,40,-0.4399998f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,41,-0.6999997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,43,-0.7199997f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,44,-0.6799996f,-1.169999f,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,107,-1.219999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,108,-1.199999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,109,2.549998f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,113,-1.199999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,114,-1.209999f,0,0);
		kateHuman.addAnimationInitialBoneMovement(kateAnimationActivateDungeonSwitch,115,2.529998f,0,0);
		kateHuman.addAnimationInitialMeshMovement(kateAnimationActivateDungeonSwitch,-0.1897498f,-0.15775f,-0.01400007f);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationActivateDungeonSwitch,7,0,0.05999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationActivateDungeonSwitch,39,-0.05999999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationActivateDungeonSwitch,40,-0.06999999f,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationActivateDungeonSwitch,44,0.23f,-0.01f,0,startFrame,endFrame,true,true);
		// This is the only animation in this constructor that calls addAnimationShapeKey. Five
		// shape key indices each get 0 as the value after the index, over the first window 0 to
		// 100. Bones 7, 10 and 11 move over 0 to 100 and return by the exact negative over 100 to
		// 200.
		kateAnimationDoYouKnowHowToUnlockTheDoor = kateHuman.createAnimation(200,0.5f,0.8f);
		startFrame = 0;
		endFrame = 100;
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouKnowHowToUnlockTheDoor,7,0,-0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouKnowHowToUnlockTheDoor,10,0.02f,-0.03f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouKnowHowToUnlockTheDoor,11,0.03f,-0.05f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationShapeKey(kateAnimationDoYouKnowHowToUnlockTheDoor,0,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationShapeKey(kateAnimationDoYouKnowHowToUnlockTheDoor,3,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationShapeKey(kateAnimationDoYouKnowHowToUnlockTheDoor,12,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationShapeKey(kateAnimationDoYouKnowHowToUnlockTheDoor,13,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationShapeKey(kateAnimationDoYouKnowHowToUnlockTheDoor,31,0,startFrame,endFrame,true,true);
		startFrame = 100;
		endFrame = 200;
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouKnowHowToUnlockTheDoor,7,0,0.07999999f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouKnowHowToUnlockTheDoor,10,-0.02f,0.03f,0,startFrame,endFrame,true,true);
		kateHuman.addAnimationBoneMovement(kateAnimationDoYouKnowHowToUnlockTheDoor,11,-0.03f,0.05f,0,startFrame,endFrame,true,true);
		// With audioShift at −8, the first sound lands at 6 and the closing Reset at 81. With its
		// 8, it ends at 89, well inside 200.
		audioShift = -8;
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.O,audioShift + 14,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.O,audioShift + 25,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.O,audioShift + 35,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.U,audioShift + 49,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.O,audioShift + 58,4,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 66,5,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.O,audioShift + 75,7,0.5f);
		kateHuman.addAnimationPhoneticSound(kateAnimationDoYouKnowHowToUnlockTheDoor,Human.PhoneticSounds.Reset,audioShift + 89,8,1f);
		// This is the last of the three blank handles, 360 frames with no entries.
		kateAnimation360FrameBlank = kateHuman.createAnimation(360,0,0);
		
		// The step from 0.354 to 0.381 covers all of kateHuman's animation setup above.
		Game1.loadProgress = 0.381f;
		
		/**
		 * Sam.
		 **/
		samAnimationVillageFloor = samHuman.createAnimation(2,0,0);
		// samHuman's floor animation is a two-frame handle built only from initial values, an
		// initial mesh offset and the CloseEyes template, with no keyed movements, so all its
		// content is the initial pose. Bones 85 to 96 are set here and in samAnimationFixCompass.
		// None of kateHuman's animations in this constructor uses them.
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,3,-1.569999f,0,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,4,6.283185f,0,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,7,0,0.28f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,8,0,0.12f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,9,0,0.05999999f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,10,0.16f,0.2f,-0.11f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,11,0.23f,0.4699998f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,21,0,-0.4399998f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,27,-0.27f,0.16f,-0.04000001f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,33,-0.07999999f,0,-1.369999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,34,-0.05999999f,0,-1.379999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,35,0,0,-0.21f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,37,0,0,-0.21f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,38,-0.06999998f,0,-0.09999997f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,39,0,0,1.439999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,40,0,0,1.449999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,41,-0.1500001f,1.189999f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,43,-0.9399994f,1.169999f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,44,-0.28f,0.7299996f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,67,0.17f,0,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,70,0,0,-0.18f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,71,0,0,-0.27f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,72,0,0,-0.3499999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,73,0,0,-0.21f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,74,0,0,-0.14f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,75,0,0,-0.24f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,76,0,0,-0.21f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,77,0,0,-0.17f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,78,0,0,-0.19f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,79,0,0,-0.26f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,80,0,0,-0.14f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,81,0,0,-0.17f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,85,0,0,0.3499999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,86,0,0,0.4099999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,87,0,0,0.3699999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,88,0,0,0.3999999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,89,0,0,0.3f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,90,0,0,0.28f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,91,0,0,0.32f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,92,0,0,0.27f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,93,0,0,0.25f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,94,0,0,0.19f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,95,0,0,0.09999999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,96,0,0,0.09999999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,111,0,0.6099997f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationVillageFloor,117,0.18f,0.3799999f,0.01f);
		samHuman.addAnimationInitialMeshMovement(samAnimationVillageFloor,-1.235005f,0.01750006f,0.1999999f);
		// addAnimationInitialTemplate applies CloseEyes with 1 and no frames, the only initial
		// template in this constructor. It is added after the initial bone and mesh values.
		samHuman.addAnimationInitialTemplate(samAnimationVillageFloor,Human.TemplateAnimations.CloseEyes,1f);
		// samHuman's two thank-you animations use the same two bone movements, bone 10 at (−0.08,
		// −0.05) and bone 11 at (−0.06, −0.04), over their whole lengths of 140 and 130. They
		// differ only in length and phonetic track.
		samAnimationThanksAreThereAnyMore = samHuman.createAnimation(140,0.5f,0.8f);
		startFrame = 0;
		endFrame = 140;
		samHuman.addAnimationBoneMovement(samAnimationThanksAreThereAnyMore,10,-0.08f,-0.05f,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationThanksAreThereAnyMore,11,-0.06f,-0.04f,0,startFrame,endFrame,true,true);
		// With audioShift at −5, the first sound lands at 12 and the closing Reset at 128. 128
		// plus 7 gives 135, within 140.
		audioShift = -5;
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.AI,audioShift + 17,7,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 32,5,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.Rest,audioShift + 42,10,1f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.AI,audioShift + 90,4,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.E,audioShift + 98,4,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.AI,audioShift + 105,4,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.MBP,audioShift + 113,2,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.O,audioShift + 117,8,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksAreThereAnyMore,Human.PhoneticSounds.Reset,audioShift + 133,7,1f);
		samAnimationThanksKateHadEnough = samHuman.createAnimation(130,0.5f,0.8f);
		startFrame = 0;
		endFrame = 130;
		samHuman.addAnimationBoneMovement(samAnimationThanksKateHadEnough,10,-0.08f,-0.05f,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationThanksKateHadEnough,11,-0.06f,-0.04f,0,startFrame,endFrame,true,true);
		// Here the first sound lands at 7 and the Reset at 122. 122 plus 8 gives 130, the length
		// passed to createAnimation.
		audioShift = -5;
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.AI,audioShift + 12,5,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 21,5,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.AI,audioShift + 30,5,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.Rest,audioShift + 40,7,1f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.AI,audioShift + 81,2,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.FV,audioShift + 85,4,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.AI,audioShift + 93,4,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.E,audioShift + 101,2,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.O,audioShift + 105,3,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.O,audioShift + 117,5,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationThanksKateHadEnough,Human.PhoneticSounds.Reset,audioShift + 127,8,1f);
		samAnimationExamineCompass = samHuman.createAnimation(220,0.5f,0.8f);
		// The compass examination starts from an initial pose on eight bones. The keyed movements
		// of bones 10 and 11 over 0 to 220 are then added on top of their initial values.
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,7,-0.07999999f,0,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,10,-0.16f,-0.07999999f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,11,-0.05999999f,-0.04f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,39,-0.9399995f,0,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,40,-0.9399995f,0,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,41,-0.5399998f,0.25f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,43,-0.5299998f,0.27f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationExamineCompass,44,0,1.069999f,0);
		startFrame = 0;
		endFrame = 220;
		samHuman.addAnimationBoneMovement(samAnimationExamineCompass,10,-0.19f,0.04f,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationExamineCompass,11,-0.16f,0.14f,0,startFrame,endFrame,true,true);
		// audioShift is positive here, so the track moves later rather than earlier. The first
		// sound at 10 lands at 65, and the closing Reset at 212, which with its 8 ends at 220, the
		// length passed to createAnimation. The first 65 frames have no phonetic entries.
		audioShift = 55;
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.AI,audioShift + 10,2,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.L,audioShift + 14,5,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.AI,audioShift + 24,8,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.CDGKNRSThYZ,audioShift + 40,3,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.AI,audioShift + 46,14,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.Rest,audioShift + 74,8,1f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.MBP,audioShift + 91,2,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.U,audioShift + 95,2,0.35f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.AI,audioShift + 99,3,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.MBP,audioShift + 105,2,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.AI,audioShift + 109,3,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.E,audioShift + 116,6,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.O,audioShift + 128,4,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.O,audioShift + 141,8,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationExamineCompass,Human.PhoneticSounds.Reset,audioShift + 157,8,1f);
		// The compass fix starts from an initial pose that includes bones 85 to 96, the range also
		// set in samAnimationVillageFloor. It then moves seven bones over the full 150 frames.
		samAnimationFixCompass = samHuman.createAnimation(150,0.5f,0.8f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,10,0.07999999f,-0.05999999f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,11,0.3999999f,-0.15f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,33,-1.119999f,0,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,34,-1.119999f,0,0.23f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,35,0,0.04f,0.07999999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,37,0.14f,0.05999999f,-0.1780001f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,38,-0.04999998f,-0.22f,-0.9199995f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,39,-0.18f,-0.18f,-0.8499995f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,40,-0.19f,-0.19f,-0.8499995f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,41,0.4699998f,1.589999f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,43,0.4299999f,1.529999f,0);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,44,0.9899994f,-1.059999f,0.27f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,85,0.2f,0,0.5099998f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,86,0,0,0.8299995f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,87,0,0,0.4199999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,88,0,0,0.6999996f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,89,0,0,0.7699996f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,90,0,0,0.4999998f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,91,-0.18f,0,0.19f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,92,0,0,1.009999f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,93,0,0,0.5099998f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,94,-0.22f,0,0.33f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,95,0,0,0.16f);
		samHuman.addAnimationInitialBoneMovement(samAnimationFixCompass,96,0,0,0.07999999f);
		startFrame = 0;
		endFrame = 150;
		samHuman.addAnimationBoneMovement(samAnimationFixCompass,10,-0.22f,0.07999999f,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationFixCompass,11,-0.18f,0.05999999f,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationFixCompass,39,0.4399998f,0,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationFixCompass,40,0.4499998f,0,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationFixCompass,41,0,-0.33f,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationFixCompass,43,0,-0.2f,0,startFrame,endFrame,true,true);
		samHuman.addAnimationBoneMovement(samAnimationFixCompass,44,-0.6999996f,0,-0.2f,startFrame,endFrame,true,true);
		// With audioShift at 25, the first sound lands at 38 and the closing Reset at 124. 124
		// plus 10 gives 134, within 150.
		audioShift = 25;
		samHuman.addAnimationPhoneticSound(samAnimationFixCompass,Human.PhoneticSounds.O,audioShift + 13,6,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationFixCompass,Human.PhoneticSounds.AI,audioShift + 26,6,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationFixCompass,Human.PhoneticSounds.Rest,audioShift + 39,6,1f);
		samHuman.addAnimationPhoneticSound(samAnimationFixCompass,Human.PhoneticSounds.O,audioShift + 70,3,0.4f);
		samHuman.addAnimationPhoneticSound(samAnimationFixCompass,Human.PhoneticSounds.AI,audioShift + 76,5,0.45f);
		samHuman.addAnimationPhoneticSound(samAnimationFixCompass,Human.PhoneticSounds.U,audioShift + 87,6,0.5f);
		samHuman.addAnimationPhoneticSound(samAnimationFixCompass,Human.PhoneticSounds.Reset,audioShift + 99,10,1f);
		// The samHuman animations add only 0.0013 to the progress value.
		Game1.loadProgress = 0.3823f;
		
		/** 
		 * Item descriptions.
		 **/
		itemDescriptionsSplitIntoLines = new string[19][];
		// Each item gets one entry: the result of Text.splitText given that item's description,
		// Text.fontSmall and 718. itemDescriptions must have at least 19 entries or the loop
		// throws, and any entries past 19 are not split. The count 19 appears in both the array
		// size and the loop bound, so both must change together.
		for (int i1 = 0; i1 < 19; i1++) {
			itemDescriptionsSplitIntoLines[i1] = Text.splitText(itemDescriptions[i1],Text.fontSmall,718);
		}
		
		/**
		 * Objective descriptions.
		 **/
		objectiveDescriptionsSplitIntoLines = new string[21][];
		// The objectives follow the same pattern with 21 entries and the value 688, which is 30
		// less than the item value. objectiveDescriptions must have at least 21 entries. This 21
		// is separate from objectiveShortDescriptions.Length, which sized the added and achieved
		// strings above, so nothing here ties the two counts together.
		for (int i1 = 0; i1 < 21; i1++) {
			objectiveDescriptionsSplitIntoLines[i1] = Text.splitText(objectiveDescriptions[i1],Text.fontSmall,688);
		}

		// This is the last progress write of the constructor. The value stops at 0.3847, and
		// nothing past it is written here.
		Game1.loadProgress = 0.3847f;
	}
}
}
