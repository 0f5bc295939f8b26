/*
 * Declares the shared static state of the cut sequence component and loads everything its scenes
 * use. Per-sequence tables with fifteen entries, indexed by sequence id 0 to 14, hold lengths,
 * names, menu order, particle frames, presence modes and skip and subtitle switches. The other
 * statics hold content handles, model ids, Humans and animation ids. The constructor fills them in
 * one pass: textures, songs and sound effects, then models registered with GameModelManager, then
 * the cutscene Humans with their child models, and last the animations on those Humans and on
 * InGameControl's Kate and Sam. It raises Game1.loadProgress between groups, and two private
 * helpers set the shadow and point light setups for the intro's house and village shots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;


namespace BlackstonePartI
{
    /// <summary>
    /// The in-between cut sequences.
    /// </summary>
    public partial class CutSequences : Microsoft.Xna.Framework.DrawableGameComponent
    {

        #region Variables - mostly public static, to be accessible to all scene classes
        /// <summary>
        /// cutSequence and subtitlesCounter start at -1, outside the 0 to 14 range of the
        /// per-sequence tables below. The other counters and offsets start at the int default of 0.
        /// </summary>
        public static int cutSequence = -1, animationLoopCounter, cutSequenceFade, subtitlesCounter = -1, beginMovementOffset, endMovementOffset;
        public static bool cutSequencePlayedFromMainMenu;
        /// <summary>
        /// Both subtitle strings start empty rather than null, so they can be measured or compared
        /// before any line is set.
        /// </summary>
        public static string subtitlesMessage = "", queuedSubtitlesMessage = "";
        // Credit lines of sequence 13: "" blank, "-d" or "-dd" faces, otherwise a colour code ("W" white) and the text.
        public static string[] credits = { "BThe End", "", "-0", "", "WThank you for playing" };
        /// <summary>
        /// Static field initializers run in the order they are written, so credits must be declared
        /// above this table. Otherwise credits.Length would be read while credits is still null and
        /// throw. The credits entry grows with the number of credit lines: with the five lines
        /// above it is 900 + 33 * 5 = 1065.
        /// </summary>
        public static int[] cutSequenceLengths = { 11000, 5150, 1900, 5050, 2150, 1000, 3250, 5260, 1860, 2000, 135, 4500, 10000,
            900 + 33 * credits.Length, 1050 };
        /// <summary>
        /// Fifteen names, one per sequence id, so cutSequenceNames[i] labels the sequence whose
        /// length is cutSequenceLengths[i].
        /// </summary>
        public static string[] cutSequenceNames = { "Introduction", "Leaving the Village", "The Mystery House", "The Honey Pot", "The Campfire",
            "Finding Sam", "Sam Wakes Up", "The Mountain Path", "The Servant", "The Mountainside", "The Door", "The Dungeon", "The Stone",
            "Credits", "The Bracelet" };
        // Cut sequence ids in the order the extras menu lists them.
        public static int[] sequenceOrder = { 0, 3, 2, 1, 4, 5, 6, 7, 8, 9, 11, 14, 12, 13 };
        /// <summary>
        /// One entry per sequence id. Sequence 1 uses 60, sequences 5 and 11 use 100, and every
        /// other sequence uses 1.
        /// </summary>
        public static int[] deactivateParticlesFrame = { 1, 60, 1, 1, 1, 100, 1, 1, 1, 1, 1, 100, 1, 1, 1 };
        /// <summary>
        /// ConvertAll over a fresh fifteen-int array is used only for its length: every entry of
        /// the first array becomes SinglePlayer. The FromMenu array keeps the enum's default value
        /// in all fifteen slots until something assigns it.
        /// </summary>
        public static GamerPresenceMode[] cutSequenceGamerPresence = Array.ConvertAll(new int[15], i => GamerPresenceMode.SinglePlayer),
            cutSequenceGamerPresenceFromMenu = new GamerPresenceMode[15];
        /// <summary>
        /// Both switch tables start with all fifteen entries true, so every sequence offers
        /// skipping and subtitle toggling unless an entry is cleared.
        /// </summary>
        public static bool[] showSkipOption = Array.ConvertAll(new int[15], i => true), showToggleSubtitles = Array.ConvertAll(new int[15], i => true);
        // Sequence 0 plays before any controller has joined, so its prompt has no {g0}.
        public static string[] skipText = Array.ConvertAll(Enumerable.Range(0, 15).ToArray(), i => i > 0 ? "{g0}{start} Skip" : "{start} Skip");
        /// <summary>
        /// A jagged array of ten arrays in which midPoints[i] has length i. midPoints[0] is empty
        /// and midPoints[9] holds nine ints, all starting at 0.
        /// </summary>
        public static int[][] midPoints = Enumerable.Range(0, 10).Select(i => new int[i]).ToArray();

        /// <summary>
        /// Created and added to Game.Components in the constructor, and null until it has run.
        /// </summary>
        public static Human roseHuman, ebenezerHuman, nathanielHuman, servantHuman, womanOnStoneHuman, manOnStoneHuman;
        /// <summary>
        /// Ids returned by Human.addChildModel when the prop models are attached in the
        /// constructor.
        /// </summary>
        public static int roseChildModelCut, roseChildModelPotion, ebenezerChildModelStone, servantChildModelKey;
        /// <summary>
        /// Ids returned by GameModelManager.addModel. doorModel1 to doorModel3 are three separate
        /// registrations of one loaded door Model.
        /// </summary>
        public static int doorModel1, doorModel2, doorModel3, shopDoorModel, stoneTabletModel, insideHouseModel, ebenezerOfficeModel,
            ebenezerOfficeFloorModel, stoneModel, letterModel, forestClearingModel, rockyTerrainModel, sleepingBagModel, dungeonModel,
            mountainPathModel, mountainPathExtras1Model, mountainPathExtras2Model, mountainPathLeaves1Model, mountainPathLeaves2Model, ropeModel;
        /// <summary>
        /// stoneVertexData holds the stone's first mesh part as raw floats, eight per vertex.
        /// </summary>
        public static float[] stoneVertexData, ebenezerOfficeFloorModelVertexData;
        /// <summary>
        /// Filled by getEbenezerOfficeModelHoleInFloorVertices, which the constructor calls right
        /// after the office floor model is registered.
        /// </summary>
        public static List<int> ebenezerOfficeFloorModelHoleVertices;
        public static Texture2D stoneScreenshots, stoneLightImage, facesImage;
        public static Song intro1Song, intro2Song, stringsOctave1, leaveVillageSong, leaveVillageSong2, leaveVillageSong3, mysteryHouseSong,
            preGameSong, preGameSong2, leaveForestSong, kateDiscoversSamSong, mountainSong, killThemSong, dungeonSong, endSong;
        public static SoundEffect bangOnTableSoundEffect, doorCloseSoundEffect, doorOpenSoundEffect, ebenezerScarySoundEffect;
        /// <summary>
        /// Each instance is made once at load. Earthquake, fire and sparkling stone are set to
        /// loop. The two stone light instances come from the same SoundEffect, so that sound can
        /// play twice at once.
        /// </summary>
        public static SoundEffectInstance doorOpenSoundEffectInstance, earthquakeSoundEffectInstance, ebenezerScarySoundEffectInstance,
            fireSoundEffectInstance, sparklingStoneSoundEffectInstance, stoneLightSoundEffectInstance, stoneLightSoundEffectInstance2;
        /// <summary>
        /// Animation ids returned by createAnimation. Each id only has meaning on the Human that
        /// created it.
        /// </summary>
        public static int ebenezerAnimationIntro, ebenezerAnimationIntro2, ebenezerAnimationIntro3, ebenezerAnimationIntro4,
            ebenezerAnimationIntro5, ebenezerAnimationLookAtStone, ebenezerAnimationTurnToRose, ebenezerAnimationTurnAwayFromRose,
            ebenezerAnimationWhatDidYouSay, ebenezerAnimationComeOnLetsGo, ebenezerAnimationInOffice, ebenezerAnimationFoundLetter,
            ebenezerAnimationIThoughtIAskedYouToTripleCheck, ebenezerAnimationAreYouCallingMeALiar, ebenezerAnimationWellYouObviously,
            ebenezerAnimationKillThem, ebenezerAnimationEndSequence, ebenezerAnimationReactToEarthquake, ebenezerAnimationEndSequence2;
        /// <summary>
        /// Kate's animations are created on InGameControl.kateHuman rather than on a Human built in
        /// this class.
        /// </summary>
        public static int kateAnimationIntro, kateAnimationLeaveVillage, kateAnimationLeaveVillage2, kateAnimationLeaveVillage3,
            kateAnimationGoIntoMysteryHouse, kateAnimationReadMysteryHouseLetter, kateAnimationInSleepingBag, kateAnimationDiscoverSam,
            kateAnimationTalkToSam, kateAnimationTalkToSam2, kateAnimationLeaveSamVillage, kateAnimationSittingOnPath, kateAnimationAndYouAre,
            kateAnimationDidHeMeanThisDoor, kateAnimationSouthDoor, kateAnimationEnterDungeon, kateAnimationOKButLetMeHelpYou,
            kateAnimationEnterEbenezerOffice, kateAnimationReactToEarthquake, kateAnimationLeaveEbenezerOffice, kateAnimationEndSequence,
            kateAnimationGiveWomanBracelet;
        /// <summary>
        /// Sam's animations are created on InGameControl.samHuman.
        /// </summary>
        public static int samAnimationWakeUp, samAnimationWakeUp2, samAnimationLeaveSamVillage, samAnimationStartWalk, samAnimationWalk,
            samAnimationSittingOnPath, samAnimationTalkToServant, samAnimationSouthDoor, samAnimationEnterDungeon,
            samAnimationEnterEbenezerOffice, samAnimationReactToEarthquake, samAnimationLeaveEbenezerOffice, samAnimationEndSequence;
        public static int roseAnimationIntro, roseAnimationIntro2, roseAnimationIntro3, roseAnimationIntro4, roseAnimationTiedUp,
            roseAnimationDiscoverKate, roseAnimationJustSayingGoodbye, roseAnimationInDungeon, roseAnimationInDungeonSeesKate,
            roseAnimationEndSequence, roseAnimationThanksICouldReallyUseThat;
        public static int nathanielAnimationWalkIntoVillage2, nathanielAnimationFirstTalkToEbenezer, nathanielAnimationSecondTalkToEbenezer,
            nathanielAnimationTurnToStone, nathanielAnimationIDidSir, nathanielAnimationNoNoNo, nathanielAnimationShallWeStickToOurPlan,
            nathanielAnimationReactToEarthquake, nathanielAnimationFallInHole, nathanielAnimationFallDownHole;
        public static int servantAnimationFirstTalkToKate, servantAnimationStartWalk, servantAnimationWalk, servantAnimationInEbenezerOffice,
            servantAnimationReactToEarthquake, servantAnimationLeaveNathanielToDie;
        /// <summary>
        /// The woman on the stone also plays this id, which works because her first animation is
        /// created with the same length right after it.
        /// </summary>
        public static int manOnStoneAnimationOnStone;
        public static int womanOnStoneAnimationInDungeon, womanOnStoneAnimationEndSequence, womanOnStoneAnimationGivenBracelet,
            womanOnStoneAnimationWhyWouldITellYou;
        #endregion

        /// <summary>
        /// Loads all cut sequence content and builds its Humans and animations, storing every
        /// handle in the static fields above. Game1.loadProgress is raised in steps from 0.3912 to
        /// 0.83 between groups. Each value is larger than the last, so reported progress only moves
        /// forward while this runs.
        /// </summary>
        public CutSequences(Game game) : base(game)
        {
            // The three textures are loaded first, before the first progress step.
            stoneScreenshots = game.Content.Load<Texture2D>(@"images\stonescreenshots");
            stoneLightImage = game.Content.Load<Texture2D>(@"images\stonelight");
            facesImage = game.Content.Load<Texture2D>(@"images\faces");

            Game1.loadProgress = 0.3912f;

            // Fifteen songs loaded through the content pipeline, one per Song field.
            intro1Song = game.Content.Load<Song>(@"audio\intro1");
            intro2Song = game.Content.Load<Song>(@"audio\intro2");
            stringsOctave1 = game.Content.Load<Song>(@"audio\stringsoctave1");
            leaveVillageSong = game.Content.Load<Song>(@"audio\leavevillage");
            leaveVillageSong2 = game.Content.Load<Song>(@"audio\leavevillage2");
            leaveVillageSong3 = game.Content.Load<Song>(@"audio\leavevillage3");
            mysteryHouseSong = game.Content.Load<Song>(@"audio\mysteryhouse");
            preGameSong = game.Content.Load<Song>(@"audio\pregame");
            preGameSong2 = game.Content.Load<Song>(@"audio\pregame2");
            leaveForestSong = game.Content.Load<Song>(@"audio\leaveforest");
            kateDiscoversSamSong = game.Content.Load<Song>(@"audio\katediscoverssam");
            mountainSong = game.Content.Load<Song>(@"audio\mountain");
            killThemSong = game.Content.Load<Song>(@"audio\killthem");
            dungeonSong = game.Content.Load<Song>(@"audio\dungeon");
            endSong = game.Content.Load<Song>(@"audio\end");

            Game1.loadProgress = 0.4206f;

            // Effects that are only kept as a SoundEffect are loaded here; the others are wrapped
            // in instances straight away.
            bangOnTableSoundEffect = game.Content.Load<SoundEffect>(@"audio\bangontable");
            doorCloseSoundEffect = game.Content.Load<SoundEffect>(@"audio\doorclose");
            doorOpenSoundEffect = game.Content.Load<SoundEffect>(@"audio\dooropen");
            ebenezerScarySoundEffect = game.Content.Load<SoundEffect>(@"audio\ebenezerscary");
            doorOpenSoundEffectInstance = Audio.getSoundEffectInstance(doorOpenSoundEffect);
            ebenezerScarySoundEffectInstance = Audio.getSoundEffectInstance(ebenezerScarySoundEffect);
            // The earthquake, fire and sparkling stone effects are not kept as fields; only their
            // instances are stored.
            earthquakeSoundEffectInstance = Audio.getSoundEffectInstance(game.Content.Load<SoundEffect>(@"audio\earthquake"));
            // XNA only accepts a change to IsLooped before an instance is first played, so looping
            // is fixed here at load time.
            earthquakeSoundEffectInstance.IsLooped = true;
            fireSoundEffectInstance = Audio.getSoundEffectInstance(game.Content.Load<SoundEffect>(@"audio\fire"));
            fireSoundEffectInstance.IsLooped = true;
            sparklingStoneSoundEffectInstance = Audio.getSoundEffectInstance(game.Content.Load<SoundEffect>(@"audio\sparklingstone"));
            sparklingStoneSoundEffectInstance.IsLooped = true;
            // One stone light effect backs two instances, so one can start while the other is
            // still sounding.
            SoundEffect stoneLightSoundEffect = game.Content.Load<SoundEffect>(@"audio\stonelight");
            stoneLightSoundEffectInstance = Audio.getSoundEffectInstance(stoneLightSoundEffect);
            stoneLightSoundEffectInstance2 = Audio.getSoundEffectInstance(stoneLightSoundEffect);

            Game1.loadProgress = 0.4391f;

            // The door Model is loaded once and registered three times, giving three ids that
            // share the same loaded data.
            Model doorModelTemp = game.Content.Load<Model>(@"models\door");
            doorModel1 = GameModelManager.addModel(doorModelTemp, true, false, true);
            doorModel2 = GameModelManager.addModel(doorModelTemp, true, false, true);
            doorModel3 = GameModelManager.addModel(doorModelTemp, true, false, true);
            shopDoorModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\shopdoor"), true, false, true);
            stoneTabletModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\stonetablet"), true, false, true);
            insideHouseModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\insidehouse"), true, false, true);

            Game1.loadProgress = 0.482f;

            ebenezerOfficeModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\ebenezeroffice"), true, false, true);
            ebenezerOfficeFloorModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\ebenezerofficefloor"), true, false, true);
            // Called only after ebenezerOfficeFloorModel holds the floor's id.
            getEbenezerOfficeModelHoleInFloorVertices();
            // The stone Model is kept in a local because it is used three times: for stoneModel,
            // for its vertex data, and for Ebenezer's child model.
            Model stoneModelTemp = game.Content.Load<Model>(@"models\stone");
            stoneModel = GameModelManager.addModel(stoneModelTemp, true, false, true);
            // The array size assumes eight floats per vertex. For example, a part with 100
            // vertices gives 800 floats. GetData then copies that many floats from the start of
            // the part's vertex buffer.
            stoneVertexData = new float[stoneModelTemp.Meshes[0].MeshParts[0].NumVertices * 8];
            stoneModelTemp.Meshes[0].MeshParts[0].VertexBuffer.GetData(stoneVertexData);
            letterModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\letter"), true, false, true);

            Game1.loadProgress = 0.5317f;

            forestClearingModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\forestclearing"), true, false, true);
            rockyTerrainModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\rockyterrain"), true, false, true);
            sleepingBagModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\sleepingbag"), true, false, true);

            Game1.loadProgress = 0.5872f;

            dungeonModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\dungeon"), true, false, true);

            Game1.loadProgress = 0.6135f;

            mountainPathModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainpath"), true, false, true);
            mountainPathExtras1Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainpathextras1"), true, false, true);
            mountainPathExtras2Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainpathextras2"), true, false, true);
            // The two leaf models are the only registrations here with a fifth argument, set to
            // true.
            mountainPathLeaves1Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainpathleaves1"), true, false, true, true);
            mountainPathLeaves2Model = GameModelManager.addModel(game.Content.Load<Model>(@"models\mountainpathleaves2"), true, false, true, true);
            ropeModel = GameModelManager.addModel(game.Content.Load<Model>(@"models\rope"), true, false, true);

            Game1.loadProgress = 0.6658f;

            // Each cutscene Human is built by name, given any child models, and added to
            // Game.Components so the game runs it with its other components.
            roseHuman = new Human(game, "rose");
            // Rose gets two child models, each registered with addModel and attached at its own
            // index. Their returned ids are kept so the scenes can refer to them.
            roseChildModelCut = roseHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\rosecut"), true, true, true), 11, false);
            roseChildModelPotion = roseHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\potion"), true, true, true), 38, false);
            Game.Components.Add(roseHuman);

            Game1.loadProgress = 0.6927f;

            ebenezerHuman = new Human(game, "ebenezer");
            // The stone Model loaded earlier is registered a second time as Ebenezer's child
            // model, with an id separate from stoneModel.
            ebenezerChildModelStone = ebenezerHuman.addChildModel(GameModelManager.addModel(stoneModelTemp, true, true, true), 44, false);
            Game.Components.Add(ebenezerHuman);

            Game1.loadProgress = 0.7196f;

            nathanielHuman = new Human(game, "nathaniel");
            Game.Components.Add(nathanielHuman);

            Game1.loadProgress = 0.7465f;

            servantHuman = new Human(game, "servant");
            // The servant's key is loaded and attached in one expression, with only the child
            // model id stored.
            servantChildModelKey = servantHuman.addChildModel(GameModelManager.addModel(game.Content.Load<Model>(@"models\key"), true, true, true), 38, false);
            Game.Components.Add(servantHuman);

            Game1.loadProgress = 0.7734f;

            // The woman and the man on the stone get no child models, so they are only created and
            // registered.
            womanOnStoneHuman = new Human(game, "womanonstone");
            Game.Components.Add(womanOnStoneHuman);
            manOnStoneHuman = new Human(game, "manonstone");
            Game.Components.Add(manOnStoneHuman);

            Game1.loadProgress = 0.8003f;

            // Each animation is created with a length and two zeros, and the returned id is kept
            // in its field. The order of calls on a Human decides which id each animation
            // receives.
            ebenezerAnimationIntro = ebenezerHuman.createAnimation(950, 0, 0);
            ebenezerAnimationIntro2 = ebenezerHuman.createAnimation(365, 0, 0);
            ebenezerAnimationIntro3 = ebenezerHuman.createAnimation(450, 0, 0);
            ebenezerAnimationIntro4 = ebenezerHuman.createAnimation(1035, 0, 0);
            ebenezerAnimationIntro5 = ebenezerHuman.createAnimation(1690, 0, 0);
            ebenezerAnimationLookAtStone = ebenezerHuman.createAnimation(510, 0, 0);
            ebenezerAnimationTurnToRose = ebenezerHuman.createAnimation(310, 0, 0);
            ebenezerAnimationTurnAwayFromRose = ebenezerHuman.createAnimation(700, 0, 0);
            ebenezerAnimationWhatDidYouSay = ebenezerHuman.createAnimation(470, 0, 0);
            ebenezerAnimationComeOnLetsGo = ebenezerHuman.createAnimation(620, 0, 0);
            ebenezerAnimationInOffice = ebenezerHuman.createAnimation(1050, 0, 0);
            ebenezerAnimationFoundLetter = ebenezerHuman.createAnimation(350, 0, 0);
            ebenezerAnimationIThoughtIAskedYouToTripleCheck = ebenezerHuman.createAnimation(1270, 0, 0);
            ebenezerAnimationAreYouCallingMeALiar = ebenezerHuman.createAnimation(1680, 0, 0);
            ebenezerAnimationWellYouObviously = ebenezerHuman.createAnimation(510, 0, 0);
            ebenezerAnimationKillThem = ebenezerHuman.createAnimation(145, 0, 0);
            ebenezerAnimationEndSequence = ebenezerHuman.createAnimation(740, 0, 0);
            ebenezerAnimationReactToEarthquake = ebenezerHuman.createAnimation(1990, 0, 0);
            ebenezerAnimationEndSequence2 = ebenezerHuman.createAnimation(1100, 0, 0);
            // InGameControl.kateHuman and samHuman must already exist when this constructor runs,
            // or these calls throw a NullReferenceException.
            kateAnimationIntro = InGameControl.kateHuman.createAnimation(1380, 0, 0);
            kateAnimationLeaveVillage = InGameControl.kateHuman.createAnimation(2040, 0, 0);
            kateAnimationLeaveVillage2 = InGameControl.kateHuman.createAnimation(1300, 0, 0);
            kateAnimationLeaveVillage3 = InGameControl.kateHuman.createAnimation(350, 0, 0);
            kateAnimationGoIntoMysteryHouse = InGameControl.kateHuman.createAnimation(1080, 0, 0);
            kateAnimationReadMysteryHouseLetter = InGameControl.kateHuman.createAnimation(820, 0, 0);
            kateAnimationInSleepingBag = InGameControl.kateHuman.createAnimation(1200, 0, 0);
            kateAnimationDiscoverSam = InGameControl.kateHuman.createAnimation(800, 0, 0);
            kateAnimationTalkToSam = InGameControl.kateHuman.createAnimation(1700, 0, 0);
            kateAnimationTalkToSam2 = InGameControl.kateHuman.createAnimation(1250, 0, 0);
            kateAnimationLeaveSamVillage = InGameControl.kateHuman.createAnimation(390, 0, 0);
            kateAnimationSittingOnPath = InGameControl.kateHuman.createAnimation(755, 0, 0);
            kateAnimationAndYouAre = InGameControl.kateHuman.createAnimation(1295, 0, 0);
            kateAnimationDidHeMeanThisDoor = InGameControl.kateHuman.createAnimation(190, 0, 0);
            kateAnimationSouthDoor = InGameControl.kateHuman.createAnimation(560, 0, 0);
            kateAnimationEnterDungeon = InGameControl.kateHuman.createAnimation(3525, 0, 0);
            kateAnimationOKButLetMeHelpYou = InGameControl.kateHuman.createAnimation(225, 0, 0);
            kateAnimationEnterEbenezerOffice = InGameControl.kateHuman.createAnimation(910, 0, 0);
            kateAnimationReactToEarthquake = InGameControl.kateHuman.createAnimation(1850, 0, 0);
            kateAnimationLeaveEbenezerOffice = InGameControl.kateHuman.createAnimation(220, 0, 0);
            kateAnimationEndSequence = InGameControl.kateHuman.createAnimation(800, 0, 0);
            kateAnimationGiveWomanBracelet = InGameControl.kateHuman.createAnimation(1050, 0, 0);
            samAnimationWakeUp = InGameControl.samHuman.createAnimation(2150, 0, 0);
            samAnimationWakeUp2 = InGameControl.samHuman.createAnimation(1100, 0, 0);
            samAnimationLeaveSamVillage = InGameControl.samHuman.createAnimation(340, 0, 0);
            // Sam's start and walk animations are much shorter than the others (25 and 88) and are
            // used for walking. The servant gets a similar pair below.
            samAnimationStartWalk = InGameControl.samHuman.createAnimation(25, 0, 0);
            samAnimationWalk = InGameControl.samHuman.createAnimation(88, 0, 0);
            samAnimationSittingOnPath = InGameControl.samHuman.createAnimation(755, 0, 0);
            samAnimationTalkToServant = InGameControl.samHuman.createAnimation(510, 0, 0);
            samAnimationSouthDoor = InGameControl.samHuman.createAnimation(560, 0, 0);
            samAnimationEnterDungeon = InGameControl.samHuman.createAnimation(3750, 0, 0);
            samAnimationEnterEbenezerOffice = InGameControl.samHuman.createAnimation(910, 0, 0);
            samAnimationReactToEarthquake = InGameControl.samHuman.createAnimation(1870, 0, 0);
            samAnimationLeaveEbenezerOffice = InGameControl.samHuman.createAnimation(200, 0, 0);
            samAnimationEndSequence = InGameControl.samHuman.createAnimation(1100, 0, 0);
            roseAnimationIntro = roseHuman.createAnimation(375, 0, 0);
            roseAnimationIntro2 = roseHuman.createAnimation(490, 0, 0);
            roseAnimationIntro3 = roseHuman.createAnimation(435, 0, 0);
            roseAnimationIntro4 = roseHuman.createAnimation(700, 0, 0);
            roseAnimationTiedUp = roseHuman.createAnimation(350, 0, 0);
            roseAnimationDiscoverKate = roseHuman.createAnimation(690, 0, 0);
            roseAnimationJustSayingGoodbye = roseHuman.createAnimation(960, 0, 0);
            roseAnimationInDungeon = roseHuman.createAnimation(750, 0, 0);
            roseAnimationInDungeonSeesKate = roseHuman.createAnimation(3200, 0, 0);
            roseAnimationEndSequence = roseHuman.createAnimation(1100, 0, 0);
            roseAnimationThanksICouldReallyUseThat = roseHuman.createAnimation(200, 0, 0);
            nathanielAnimationWalkIntoVillage2 = nathanielHuman.createAnimation(1200, 0, 0);
            nathanielAnimationFirstTalkToEbenezer = nathanielHuman.createAnimation(430, 0, 0);
            nathanielAnimationSecondTalkToEbenezer = nathanielHuman.createAnimation(295, 0, 0);
            nathanielAnimationTurnToStone = nathanielHuman.createAnimation(2375, 0, 0);
            nathanielAnimationIDidSir = nathanielHuman.createAnimation(1400, 0, 0);
            nathanielAnimationNoNoNo = nathanielHuman.createAnimation(1570, 0, 0);
            nathanielAnimationShallWeStickToOurPlan = nathanielHuman.createAnimation(240, 0, 0);
            nathanielAnimationReactToEarthquake = nathanielHuman.createAnimation(150, 0, 0);
            nathanielAnimationFallInHole = nathanielHuman.createAnimation(700, 0, 0);
            nathanielAnimationFallDownHole = nathanielHuman.createAnimation(630, 0, 0);
            servantAnimationFirstTalkToKate = servantHuman.createAnimation(1245, 0, 0);
            servantAnimationStartWalk = servantHuman.createAnimation(25, 0, 0);
            servantAnimationWalk = servantHuman.createAnimation(85, 0, 0);
            servantAnimationInEbenezerOffice = servantHuman.createAnimation(1270, 0, 0);
            servantAnimationReactToEarthquake = servantHuman.createAnimation(900, 0, 0);
            servantAnimationLeaveNathanielToDie = servantHuman.createAnimation(680, 0, 0);
            // The man and the woman on the stone both get a 4300-length animation as their first
            // one.
            manOnStoneAnimationOnStone = manOnStoneHuman.createAnimation(4300, 0, 0);
            // womanOnStoneHuman plays manOnStoneAnimationOnStone too, so her first animation gets the same index.
            womanOnStoneHuman.createAnimation(4300, 0, 0);
            // Her later animations take the ids that follow that first slot.
            womanOnStoneAnimationInDungeon = womanOnStoneHuman.createAnimation(3560, 0, 0);
            womanOnStoneAnimationEndSequence = womanOnStoneHuman.createAnimation(800, 0, 0);
            womanOnStoneAnimationGivenBracelet = womanOnStoneHuman.createAnimation(850, 0, 0);
            womanOnStoneAnimationWhyWouldITellYou = womanOnStoneHuman.createAnimation(200, 0, 0);

            // The constructor leaves progress at 0.83.
            Game1.loadProgress = 0.83f;
        }

        #region intro project400 functions

        /// <summary>
        /// sets shadows for the shot on Rose if onRose is true, otherwise it sets the other in-house shadows
        /// </summary>
        private void setIntroInHouseShadows(bool onRose)
        {
            // Both branches use the same 0.0025 value and Normal projection. Only the two vectors
            // differ between the shot on Rose and the other in-house shots.
            if (onRose)
            {
                GameModelManager.turnShadowsOn(new Vector3(-.0125f, 0.515f, 0.4425f), 0.0025f,
                    new Vector3(0f, .222f, -.237f), Camera.ProjectionMode.Normal);
            }
            else
            {
                // The false branch covers every in-house shot that is not on Rose.
                GameModelManager.turnShadowsOn(new Vector3(0f, 0.62f, 0.3775f), 0.0025f,
                   new Vector3(0f, -.3375f, 0.2627f), Camera.ProjectionMode.Normal);

            }
        }

        /// <summary>
        /// village 2 shadows, else village 1 shadows
        /// </summary>
        private void setIntroVillageShadows(bool village2)
        {

            // Each branch pairs a WideFieldOfView shadow setup with a point light. The point
            // light's position repeats the shadow's first vector, so both come from the same spot.
            if (village2)
            {
                GameModelManager.turnShadowsOn(new Vector3(.6125f, 0.1725f, 0.28f), 0.0025f,
                  new Vector3(-.25f, 0.0125f, -.3925f), Camera.ProjectionMode.WideFieldOfView);
                // Apart from its position, the point light's arguments are the same in both
                // branches.
                GameModelManager.turnPointLightOn(new Vector3(.6125f, 0.1725f, 0.28f), 0.8f, new Vector3(.4f, .15f, 0), .005f, .06f, .03f, 0);
            }
            else
            {
                // The x value .588f + .0005f comes to .5885f. The same sum is repeated for the
                // point light so the two positions stay equal.
                GameModelManager.turnShadowsOn(new Vector3(.588f + .0005f, 0.1920f, -.2325f), 0.0025f,
                    new Vector3(-.0365f, 0.0525f, -.5875f), Camera.ProjectionMode.WideFieldOfView);
                GameModelManager.turnPointLightOn(new Vector3(.588f + .0005f, 0.1920f, -.2325f), 0.8f, new Vector3(.4f, .15f, 0), .005f, .06f, .03f, 0);

            }
        }

        #endregion
    }
}
