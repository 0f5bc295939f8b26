/*
 * Runs the title screen as an XNA drawable component: a press-start prompt, the main menu, an
 * options menu and an extras menu for replaying unlocked cut sequences and puzzles. It also runs
 * the timed transitions into a new game, a resumed game, a cut sequence or a puzzle. Update reads
 * input and advances one shared static counter, animationLoopCounter2, and the value of that
 * counter selects the current menu or transition. Draw reads the same counter to compute the alpha
 * and scale of every element, so both methods must agree on its bands. returnToTitleScreen resets
 * this state and the 3D backdrop, and it can be called from outside to come back here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
namespace BlackstonePartI
{
    public class TitleScreen : DrawableGameComponent
    {
        /// <summary>
        /// Each constant is the base of one band of animationLoopCounter2. 1e12 fades out the main
        /// menu after a choice, 2e12 fades out after Back, 3e12 shows options, 4e12 fades options
        /// back to the main menu, 5e12 shows extras, 6e12 fades extras back, 7e12 fades out to a
        /// cut sequence, 8e12 fades out to a puzzle, and 9e12 caps the puzzle band. At 60 updates
        /// per second, counting up from one base would take hundreds of years to reach the next, so
        /// per-frame increments stay inside their band.
        /// </summary>
        private const long L1E12=1000000000000L;
        private const long L2E12=2000000000000L;
        private const long L3E12=3000000000000L;
        private const long L4E12=4000000000000L;
        private const long L5E12=5000000000000L;
        private const long L6E12=6000000000000L;
        private const long L7E12=7000000000000L;
        private const long L8E12=8000000000000L;
        private const long L9E12=9000000000000L;
        /// <summary>
        /// This is the display order of the extras puzzle list. The switch in Update maps each
        /// position to the index passed to InGameControl.startPuzzle, and that index differs from
        /// the position: for example, position 4 starts puzzle 6 and position 5 starts puzzle 0.
        /// </summary>
        private static readonly string[] puzzleNames = {"Pipes (easy)", "Pipes (hard)", "Marbles (easy)",
            "Marbles (hard)", "Numbers", "Coloured marbles"};
        private static Texture2D gameLogo;
        private static Texture2D bergImage;
        public static SoundEffect logoMoveInSoundEffect;
        public static SoundEffect menuMoveSoundEffect;
        public static SoundEffect menuSelectSoundEffect;
        /// <summary>
        /// Counts frames since the title screen was last entered. Unlike animationLoopCounter2, it
        /// advances even before a controller joins and while a message is showing, so it drives the
        /// initial screen fade and the pulse of the press-start prompt.
        /// </summary>
        private static long animationLoopCounter=0;
        /// <summary>
        /// State counter for the whole screen. At 0 it is waiting for a controller; from 1 to below
        /// L1E12 it is the main menu, where the logo animates in until 60 and selection is accepted
        /// from 60 on. Higher values fall into the bands of the constants above.
        /// </summary>
        public static long animationLoopCounter2=0;
        /// <summary>
        /// Index of the highlighted main-menu entry, from 0 (Start New Game) to 4 (Return to
        /// Dashboard) in draw order. It keeps its value through the L1E12 fade so the handler at
        /// L1E12+60 knows what was chosen.
        /// </summary>
        private static int selectedMenuOption=0;
        private static int selectedOptionsMenuOption=0;
        private static int selectedExtraMenuOption=0;
        /// <summary>
        /// Set when any option is toggled, so the save file is written on leaving the options menu
        /// only if something changed.
        /// </summary>
        private static bool optionsChanged=false;
        /// <summary>
        /// A position in CutSequences.sequenceOrder, not a cut-sequence index. It indexes the label
        /// arrays directly, but goes through sequenceOrder for cutSequencesUnlocked and for
        /// playback.
        /// </summary>
        private static int selectedCutSequence=0;
        private static int selectedPuzzle=0;
        /// <summary>
        /// Indexed by cut-sequence index and sized from cutSequenceLengths. goToExtrasMenu refills
        /// it each time the extras menu opens and writes entries 0 to 14, so there must be at least
        /// fifteen cut sequences.
        /// </summary>
        private static bool[] cutSequencesUnlocked =
            new bool[CutSequences.cutSequenceLengths.Length];
        /// <summary>
        /// These label arrays are indexed by menu position and built once in the constructor, so
        /// Draw only picks a prebuilt string.
        /// </summary>
        private static string[] puzzleNamesSelected;
        private static string[] puzzleNamesUnselected;
        private static string[] cutSequenceNamesSelected;
        private static string[] cutSequenceNamesUnselected;
        private static string[] cutSequenceNamesLockedSelected;
        private static string[] cutSequenceNamesLockedUnselected;
        /// <summary>
        /// Builds selected and unselected labels for every puzzle and cut sequence, then loads the
        /// logo, the studio image and the menu sound effects through the game's content manager,
        /// updating Game1.loadProgress between loads. All of these are static, so constructing
        /// another instance rebuilds and reloads them for the whole class.
        /// </summary>
        public TitleScreen(Game game) : base(game)
        {
            //Load puzzle name strings
            puzzleNamesSelected=new string[puzzleNames.Length];
            puzzleNamesUnselected=new string[puzzleNames.Length];
            for(int i=0;i<puzzleNames.Length;i++)
            {
                // Labels are numbered from 1. The selected form wraps the same text in the {lb}
                // and {rb} tokens, so position 0 becomes "{lb} 1 - Pipes (easy) {rb}".
                puzzleNamesSelected[i]="{lb} "+(i+1)+" - "+puzzleNames[i]+" {rb}";
                puzzleNamesUnselected[i]=(i+1)+" - "+puzzleNames[i];
            }
            //Load cut sequence name strings
            cutSequenceNamesSelected=new string[CutSequences.sequenceOrder.Length];
            cutSequenceNamesUnselected=new string[CutSequences.sequenceOrder.Length];
            cutSequenceNamesLockedSelected=new string[CutSequences.sequenceOrder.Length];
            cutSequenceNamesLockedUnselected=new string[CutSequences.sequenceOrder.Length];
            for(int i=0;i<CutSequences.sequenceOrder.Length;i++)
            {
                // Name and length are looked up through sequenceOrder[i], so label i describes
                // whichever cut sequence sits at menu position i, with its frame count shown as
                // minutes and seconds by framesToTime.
                cutSequenceNamesSelected[i]="{lb} "+(i+1)+" - "+
                    CutSequences.cutSequenceNames[CutSequences.sequenceOrder[i]]+" ("+
                    framesToTime(CutSequences.cutSequenceLengths[CutSequences.sequenceOrder[i]])+
                    ") {rb}";
                cutSequenceNamesUnselected[i]=(i+1)+" - "+
                    CutSequences.cutSequenceNames[CutSequences.sequenceOrder[i]]+" ("+
                    framesToTime(CutSequences.cutSequenceLengths[CutSequences.sequenceOrder[i]])+")";
                // Locked labels keep the number but hide the name and the length; Draw uses them
                // when cutSequencesUnlocked marks the sequence at that position as locked.
                cutSequenceNamesLockedSelected[i]="{lb} "+(i+1)+" - Locked {rb}";
                cutSequenceNamesLockedUnselected[i]=(i+1)+" - Locked";
            }
            //Load content
            gameLogo=game.Content.Load<Texture2D>("images\\logo");
            Game1.loadProgress=0.8389f;
            logoMoveInSoundEffect=
                game.Content.Load<SoundEffect>("audio\\logomovein");
            menuMoveSoundEffect=
                game.Content.Load<SoundEffect>("audio\\menumove");
            menuSelectSoundEffect=
                game.Content.Load<SoundEffect>("audio\\menuselect");
            bergImage=game.Content.Load<Texture2D>("images\\berg");
            Game1.loadProgress=0.8443f;
        }
        /// <summary>
        /// Each frame handles answered messages and waits for a controller to join, then advances
        /// animationLoopCounter2 and acts according to its band. Input is read only in the main,
        /// options and extras bands. Each transition is timed by letting the counter run 60 frames
        /// past a band base and then acting when it equals base+60.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Nothing advances while another game state runs, a cut sequence plays or the window
            // is inactive, so both counters freeze and any transition resumes where it stopped.
            if(Game1.gameState!=Game1.GameState.TitleScreen||
                CutSequences.cutSequencePlaying()||!Program.game.IsActive)
            {
                return;
            }
            animationLoopCounter++;
            //Check for completed messages
            string messageTitle=Message.getTitle();
            if(messageTitle=="Start New Game")
            {
                if(Message.getResponse()==1)
                {
                    //Yes
                    animationLoopCounter2=L1E12;
                }
                //If 'no' is selected the menu stays as it is
            }
            else if(messageTitle=="Sign In")
            {
                // Retry calls Input.clearControllersInGame. Disable Saving sets
                // Storage.disableSaving, which greys out Resume Game in Draw and makes choosing it
                // show a message instead.
                switch(Message.getResponse())
                {
                    case 1:
                        //Retry
                        Input.clearControllersInGame(false);
                    break;
                    case 2:
                        //Disable saving
                        Storage.disableSaving=true;
                    break;
                }
            }
            else if(messageTitle=="Resume Game"||messageTitle=="Extras")
            {
                // Response 2 is the Purchase button of the trial-mode messages. The Resume Game
                // messages shown for disabled saving or an unstarted game have an empty second
                // button.
                if(Message.getResponse()==2)
                {
                    //Purchase
                    purchaseGame();
                }
            }
            // While any message is showing, menu input and animationLoopCounter2 are held, though
            // animationLoopCounter keeps advancing.
            if(Message.isActive())
            {
                return;
            }
            // A value of -1 means no controller has joined yet. The first controller to join is
            // bound to the save storage and gets saving re-enabled, and if no profile is signed in
            // on it a message offers to retry or to disable saving.
            if(Input.playerControllers[0]==-1)
            {
                if(Input.detectControllerJoiningGame())
                {
                    Storage.disableSaving=false;
                    InGameControl.saveGameStorage.setPlayerIndex(
                        Input.intToPlayerIndex(Input.playerControllers[0]));
                    if(Input.playerSignedIn(0))
                    {
                        InGameControl.saveGameStorage.resetStorage();
                    }
                    else
                    {
                        Message.setMessage("Sign In",
                            "The controller you are using does not have a "+
                            "profile signed in. Sign in now and press {a} to "+
                            "activate saving, or press {b} to disable saving.",
                            "Retry","Disable Saving",0);
                    }
                    // Returning here skips the increment on the join frame, so the logo animation
                    // starts counting on the next frame.
                    return;
                }
            }
            else
            {
                // Counts only once a controller has joined. Before that it stays at 0, so the
                // press-start prompt stays up and the menu stays hidden.
                animationLoopCounter2++;
            }
            // Main-menu band; it is left as soon as a choice sets a higher band base.
            if(Input.playerControllers[0]!=-1&&
                animationLoopCounter2>0&&animationLoopCounter2<L1E12)
            {
                if(Input.movingUp(true,0))
                {
                    // Adding 4 before mod 5 steps back one entry with wrap-around: from 0 it gives
                    // 4, and from 3 it gives 2. Moving down wraps 4 back to 0.
                    selectedMenuOption=(selectedMenuOption+4)%5;
                    Audio.playSoundEffect(menuMoveSoundEffect);
                }
                else if(Input.movingDown(true,0))
                {
                    selectedMenuOption=(selectedMenuOption+1)%5;
                    Audio.playSoundEffect(menuMoveSoundEffect);
                }
                // Selection is ignored until the logo has finished animating in at 60 frames.
                if(animationLoopCounter2>=60)
                {
                    // Option 0 asks for confirmation only when a game has already been started;
                    // otherwise it falls through to the final else and starts the L1E12 fade.
                    // Option 3 shows a message in trial mode, and option 1 shows one in trial
                    // mode, when saving is disabled or when no game has started. These are the
                    // same conditions under which Draw greys those entries.
                    if(Input.stateStart(true,0)||
                        Input.stateA(true,0))
                    {
                        //Check which option has been selected
                        if(selectedMenuOption==0&&InGameControl.saveGame.gameStarted)
                        {
                            Message.setMessage("Start New Game",
                                "Starting a new game will cause you to lose " +
                                "all progress from your previous game. Are " +
                                "you sure you want to start a new game?",
                                "Yes","No",0);
                        }
                        else if(selectedMenuOption==1&&Guide.IsTrialMode)
                        {
                            Message.setMessage("Resume Game",
                                "Resuming your game is only available in the "+
                                "full version of the game.","OK","Purchase",0);
                        }
                        else if(selectedMenuOption==1&&Storage.disableSaving)
                        {
                            Message.setMessage("Resume Game",
                                "Loading and saving has been disabled. Press {b} " +
                                "from the menu to reselect a storage device.",
                                "OK","",0);
                        }
                        else if(selectedMenuOption==1&&!InGameControl.saveGame.gameStarted)
                        {
                            Message.setMessage("Resume Game",
                                "You have not started a game yet.",
                                "OK","",0);
                        }
                        else if(selectedMenuOption==3&&Guide.IsTrialMode)
                        {
                            Message.setMessage("Extras",
                                "The extras menu, where you can view cut sequences "+
                                "and play the in-game puzzles, is only available " +
                                "in the full version of the game.","OK","Purchase",0);
                        }
                        else if(selectedMenuOption==3)
                        {
                            //Extras
                            Audio.playSoundEffect(menuSelectSoundEffect);
                            // Extras jumps straight to the L5E12 band without the L1E12 fade, so
                            // the L1E12+60 handler never sees option 3.
                            goToExtrasMenu();
                        }
                        else
                        {
                            Audio.playSoundEffect(menuSelectSoundEffect);
                            // The options menu opens on its first entry with no pending changes
                            // each time.
                            if(selectedMenuOption==2)
                            {
                                //Options
                                selectedOptionsMenuOption=0;
                                optionsChanged=false;
                            }
                            // Options 0, 1, 2 and 4 all fade out through the L1E12 band, and the
                            // chosen action runs at L1E12+60.
                            animationLoopCounter2=L1E12;
                        }
                    }
                    else if(Input.stateBack(true,0)||Input.stateB(true,0))
                    {
                        // Back fades the screen out over 60 frames. At L2E12+60,
                        // returnToTitleScreen(true,false) puts the player back at the press-start
                        // prompt with the controllers cleared.
                        animationLoopCounter2=L2E12;
                        Audio.playSoundEffect(menuSelectSoundEffect);
                    }
                    else if(Guide.IsTrialMode&&Input.stateX(true,0))
                    {
                        purchaseGame();
                    }
                }
            }
            else if(animationLoopCounter2==L1E12+60)
            {
                // Starting or resuming a game first applies the saved music and sound options,
                // because returnToTitleScreen unmutes both. Cut sequence 3 is the one
                // goToExtrasMenu marks as Introduction. The returns skip the rest of this frame's
                // Update. Options jumps straight into the L3E12 band, because the L1E12 draw
                // branch has already crossfaded the options menu in.
                if(selectedMenuOption==0)
                {
                    //Start a new game
                    setMusicAndSoundEffectsOnOrOff(true);
                    CutSequences.playCutSequence(3,false);
                    return;
                }
                else if(selectedMenuOption==1)
                {
                    //Resume game
                    setMusicAndSoundEffectsOnOrOff(true);
                    InGameControl.resetGame(false);
                    return;
                }
                else if(selectedMenuOption==2)
                {
                    //Options
                    animationLoopCounter2=L3E12;
                }
                else if(selectedMenuOption==4)
                {
                    //Return to XBox 360 Dashboard
                    Program.game.Exit();
                }
            }
            else if(animationLoopCounter2==L2E12+60)
            {
                // The fade-out after Back has finished.
                returnToTitleScreen(true,false);
            }
            else if(animationLoopCounter2>=L3E12&&animationLoopCounter2<L4E12)
            {
                //Options menu is visible
                if(Input.movingUp(true,0))
                {
                    // The options menu has four entries, so adding 3 before mod 4 steps back one
                    // entry with wrap-around.
                    selectedOptionsMenuOption=(selectedOptionsMenuOption+3)%4;
                    Audio.playSoundEffect(menuMoveSoundEffect);
                }
                else if(Input.movingDown(true,0))
                {
                    selectedOptionsMenuOption=(selectedOptionsMenuOption+1)%4;
                    Audio.playSoundEffect(menuMoveSoundEffect);
                }
                if(Input.stateStart(true,0)||Input.stateA(true,0))
                {
                    //Check which option has been selected
                    if(selectedOptionsMenuOption==0)
                    {
                        Audio.playSoundEffect(menuSelectSoundEffect);
                        //Toggle music
                        InGameControl.saveGame.gameMusicTurnedOn=
                            !InGameControl.saveGame.gameMusicTurnedOn;
                        // Each toggle changes the save data at once, and Draw shows ON or OFF from
                        // the same fields. Muting is not applied here: the title screen stays
                        // unmuted until setMusicAndSoundEffectsOnOrOff(true) runs when a game
                        // starts.
                        optionsChanged=true;
                    }
                    else if(selectedOptionsMenuOption==1)
                    {
                        Audio.playSoundEffect(menuSelectSoundEffect);
                        //Toggle sound effects
                        InGameControl.saveGame.gameSoundEffectsTurnedOn=
                            !InGameControl.saveGame.gameSoundEffectsTurnedOn;
                        optionsChanged=true;
                    }
                    else if(selectedOptionsMenuOption==2)
                    {
                        Audio.playSoundEffect(menuSelectSoundEffect);
                        //Toggle subtitles
                        InGameControl.saveGame.subtitlesTurnedOn=
                            !InGameControl.saveGame.subtitlesTurnedOn;
                        optionsChanged=true;
                    }
                    else if(selectedOptionsMenuOption==3)
                    {
                        //Return to main menu
                        animationLoopCounter2=L4E12;
                        // L4E12 crossfades back to the main menu, and the file is written only if
                        // a toggle changed something. Back below does the same.
                        Audio.playSoundEffect(menuSelectSoundEffect);
                        //Save options
                        if(optionsChanged)
                        {
                            InGameControl.saveGameStorage.save();
                        }
                    }
                }
                else if(Input.stateBack(true,0)||Input.stateB(true,0))
                {
                    //Return to main menu
                    animationLoopCounter2=L4E12;
                    Audio.playSoundEffect(menuSelectSoundEffect);
                    //Save options
                    if(optionsChanged)
                    {
                        InGameControl.saveGameStorage.save();
                    }
                }
            }
            else if(animationLoopCounter2>=L5E12&&animationLoopCounter2<L6E12)
            {
                //Extras menu is visible
                if(Input.movingUp(true,0))
                {
                    // The extras menu has three entries, so adding 2 before mod 3 steps back with
                    // wrap-around.
                    selectedExtraMenuOption=(selectedExtraMenuOption+2)%3;
                    Audio.playSoundEffect(menuMoveSoundEffect);
                }
                else if(Input.movingDown(true,0))
                {
                    selectedExtraMenuOption=(selectedExtraMenuOption+1)%3;
                    Audio.playSoundEffect(menuMoveSoundEffect);
                }
                // The shoulder buttons cycle only the list of the highlighted entry: cut sequences
                // on entry 0, puzzles on entry 1.
                if(selectedExtraMenuOption==0)
                {
                    if(Input.stateLeftShoulder(true,0))
                    {
                        // Adding Length-1 before the modulo steps back one position without going
                        // negative.
                        selectedCutSequence=(selectedCutSequence+
                            CutSequences.sequenceOrder.Length-1)%
                            CutSequences.sequenceOrder.Length;
                        Audio.playSoundEffect(menuMoveSoundEffect);
                    }
                    else if(Input.stateRightShoulder(true,0))
                    {
                        selectedCutSequence=(selectedCutSequence+1)%
                            CutSequences.sequenceOrder.Length;
                        Audio.playSoundEffect(menuMoveSoundEffect);
                    }
                }
                else if(selectedExtraMenuOption==1)
                {
                    if(Input.stateLeftShoulder(true,0))
                    {
                        // With six puzzles, stepping back from 0 gives (0+5)%6=5, the last puzzle.
                        selectedPuzzle=(selectedPuzzle+
                            puzzleNames.Length-1)%puzzleNames.Length;
                        Audio.playSoundEffect(menuMoveSoundEffect);
                    }
                    else if(Input.stateRightShoulder(true,0))
                    {
                        selectedPuzzle=(selectedPuzzle+1)%puzzleNames.Length;
                        Audio.playSoundEffect(menuMoveSoundEffect);
                    }
                }
                if(Input.stateStart(true,0)||Input.stateA(true,0))
                {
                    //Check which option has been selected
                    if(selectedExtraMenuOption==0)
                    {
                        // Unlock status is looked up by cut-sequence index through sequenceOrder.
                        // A locked choice only plays the move sound with the extra arguments 1 and
                        // -0.5f and does not start the fade.
                        if(cutSequencesUnlocked[CutSequences.sequenceOrder[
                            selectedCutSequence]])
                        {
                            Audio.playSoundEffect(menuMoveSoundEffect);
                            //Play selected cut sequence
                            animationLoopCounter2=L7E12;
                        }
                        else
                        {
                            Audio.playSoundEffect(menuMoveSoundEffect,1,-0.5f);
                        }
                        // The return skips the Back check below on this frame.
                        return;
                    }
                    else if(selectedExtraMenuOption==1)
                    {
                        // Choosing a puzzle fades out through the L8E12 band, and the puzzle
                        // starts at L8E12+60.
                        Audio.playSoundEffect(menuMoveSoundEffect);
                        //Start selected puzzle
                        animationLoopCounter2=L8E12;
                        return;
                    }
                    else
                    {
                        //Back to main menu
                        animationLoopCounter2=L6E12;
                        Audio.playSoundEffect(menuSelectSoundEffect);
                    }
                }
                if(Input.stateBack(true,0)||Input.stateB(true,0))
                {
                    //Back to main menu
                    animationLoopCounter2=L6E12;
                    Audio.playSoundEffect(menuSelectSoundEffect);
                }
            }
            else if(animationLoopCounter2==L4E12+60||
                animationLoopCounter2==L6E12+60)
            {
                // Setting 999 puts the counter back in the main-menu band but past 60, 180 and
                // 240. As a result, the logo animation, the two start-up sounds, the white overlay
                // and the blue sparks do not replay after options or extras.
                animationLoopCounter2=999;
            }
            // These sounds fire only when the counter passes exactly 40 and 60.
            // returnToTitleScreen(false,…) sets 60, and the next Update increments the counter to
            // 61 before this check, so returning from a puzzle replays neither sound.
            if(animationLoopCounter2==40)
            {
                Audio.playSoundEffect(logoMoveInSoundEffect);
            }
            if(animationLoopCounter2==60)
            {
                Audio.playSoundEffectInstance(
                    CutSequences.stoneLightSoundEffectInstance,1);
            }
            // Smoke is added every seventh global frame, except once the puzzle fade has finished
            // and while the puzzle runs.
            if(Game1.globalAnimationLoopCounter%7==0)
            {
                if(animationLoopCounter2<L8E12+60||
                    animationLoopCounter2>=L9E12)
                {
                    ParticleEngine3D.addParticle(
                        Particle3D.ParticleType.Smoke,
                        new Vector3(0.383f,0.1f,-0.355f),
                        0.001f,0,0.001f);
                }
            }
            // Blue sparks appear only while the counter is between 60 and 239, on every sixth
            // global frame.
            if(animationLoopCounter2>=60&&animationLoopCounter2<240&&
                Game1.globalAnimationLoopCounter%6==0)
            {
                ParticleEngine3D.addParticle(
                    Particle3D.ParticleType.BlueSpark,
                    new Vector3(0.61f,0.16f,-0.228f),
                    0,0.02f,0.047f);
            }
            // && binds tighter than ||, so audio fades over 60 frames in two cases: after
            // main-menu choices 0, 1 or 4, which leave the title screen, and throughout the
            // cut-sequence and puzzle fades. Options keeps the audio playing. The fade offset is
            // the counter mod L1E12, so 7e12+30 gives 30.
            if(animationLoopCounter2>=L1E12&&
                animationLoopCounter2<L1E12+60&&
                (selectedMenuOption==0||selectedMenuOption==1||
                selectedMenuOption==4)||
                animationLoopCounter2>=L7E12&&
                animationLoopCounter2<L8E12+60)
            {
                // On the last fade frame (offset 59) the music and the stone-light sound instance
                // are stopped rather than faded further.
                if(animationLoopCounter2%L1E12==59)
                {
                    MediaPlayer.Stop();
                    CutSequences.stoneLightSoundEffectInstance.Stop();
                }
                else
                {
                    UsefulStuff.fadeMediaPlayer(0,60,
                        (int)(animationLoopCounter2%L1E12),true);
                    UsefulStuff.fadeMasterSoundEffectVolume(0,60,
                        (int)(animationLoopCounter2%L1E12),true);
                }
            }
            // The cut-sequence fade has finished; the chosen position is mapped through
            // sequenceOrder to the sequence to play.
            if(animationLoopCounter2==L7E12+60)
            {
                //Sequence has now faded out
                CutSequences.playCutSequence(
                    CutSequences.sequenceOrder[selectedCutSequence],true);
            }
            else if(animationLoopCounter2==L8E12+60)
            {
                //Sequence has now faded out
                GameModelManager.deactivateAllModels();
                // Maps the extras puzzle positions, in puzzleNames order, to the puzzle indices
                // expected by startPuzzle.
                switch(selectedPuzzle)
                {
                    case 0:
                        InGameControl.startPuzzle(1);
                    break;
                    case 1:
                        InGameControl.startPuzzle(2);
                    break;
                    case 2:
                        InGameControl.startPuzzle(3);
                    break;
                    case 3:
                        InGameControl.startPuzzle(4);
                    break;
                    case 4:
                        InGameControl.startPuzzle(6);
                    break;
                    case 5:
                        InGameControl.startPuzzle(0);
                    break;
                }
                // Moving to L8E12+61 keeps this block from running again and starts the wait
                // below; the counter keeps rising each frame but stays below L9E12. Volumes are
                // reset after the fade. When puzzleIndex reads -1, the puzzle has ended, and the
                // player goes straight back to the usable main menu with the controller kept and
                // music restarted.
                animationLoopCounter2=L8E12+61;
                Audio.resetVolumes();
            }
            else if(animationLoopCounter2>=L8E12+61&&
                animationLoopCounter2<L9E12&&InGameControl.puzzleIndex==-1)
            {
                //Puzzle complete
                returnToTitleScreen(false,true);
            }
            base.Update(gameTime);
        }
        /// <summary>
        /// Draws only in the 2D pass. It computes alpha and scale for the logo and each menu from
        /// the band of animationLoopCounter2, then draws the logo, the menus, the studio credit and
        /// the white overlay, and finally the full-screen fades on top.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if(Game1.drawPass!=Game1.DrawPasses._2DPass||
                CutSequences.cutSequencePlaying()||!Program.game.IsActive||
                Game1.gameState!=Game1.GameState.TitleScreen)
            {
                return;
            }
            // Nothing is drawn once the puzzle fade has finished and while the puzzle runs.
            if(animationLoopCounter2>=L8E12+60&&
                animationLoopCounter2<L9E12)
            {
                return;
            }
            // The prompt fades out over the first 60 frames after a controller joins. Its scale is
            // the pulse times 2 minus that alpha, so it grows as it fades. The pulse uses
            // animationLoopCounter, so it runs before anyone joins.
            if(Input.playerControllers[0]==-1||animationLoopCounter2<60)
            {
                Text.drawText("{start} PRESS START...",2,-999999,-999999,
                    Color.White*
                    UsefulStuff.transition(60,0,(int)animationLoopCounter2,false),
                    Color.Black*
                    UsefulStuff.transition(60,0,(int)animationLoopCounter2,false),
                    UsefulStuff.wave(600,(int)animationLoopCounter,0.08f,1)*
                    (2-UsefulStuff.transition(60,0,(int)animationLoopCounter2,
                    false)));
            }
            if(Input.playerControllers[0]!=-1)
            {
                if(animationLoopCounter2>0)
                {
                    //Draw menu
                    float logoAlpha,menuAlpha,menuScale,logoScale,whiteOverlayAlpha;
                    float extrasMenuAlpha,optionsMenuAlpha,
                        optionsMenuScale;
                    float extrasMenuScale;
                    // The branches are tested from the highest band down, so each else-if covers
                    // everything from its base up to the next higher one. For example, the L7E12
                    // branch also covers the puzzle fade in the L8E12 band, using the offset mod
                    // L1E12.
                    if(animationLoopCounter2<60)
                    {
                        logoAlpha=UsefulStuff.transition(0,60,
                            (int)animationLoopCounter2,false);
                        menuScale=logoAlpha;
                        menuAlpha=logoAlpha;
                        logoScale=UsefulStuff.transition(40,60,
                            (int)animationLoopCounter2,true);
                        whiteOverlayAlpha=0;
                        optionsMenuAlpha=0;
                        optionsMenuScale=0;
                        extrasMenuAlpha=0;
                        extrasMenuScale=0;
                    }
                    else if(animationLoopCounter2>=L7E12)
                    {
                        //Fading out extras menu
                        menuAlpha=0;
                        // The extras menu and the logo fade together toward a cut sequence or a
                        // puzzle, while extrasMenuScale rises toward 2 as the alpha drops.
                        logoAlpha=UsefulStuff.transition(60,0,
                            (int)(animationLoopCounter2%L1E12),false);
                        menuScale=menuAlpha;
                        logoScale=1;
                        whiteOverlayAlpha=0;
                        optionsMenuAlpha=0;
                        optionsMenuScale=0;
                        extrasMenuAlpha=logoAlpha;
                        extrasMenuScale=2-extrasMenuAlpha;
                    }
                    else if(animationLoopCounter2>=L6E12)
                    {
                        //Fading out extras menu, fading in main menu
                        menuAlpha=
                            UsefulStuff.transition(0,60,
                            (int)(animationLoopCounter2-L6E12),false);
                        // As the main menu fades in and scales up, the extras menu takes the
                        // complementary alpha, and its scale of menuAlpha+1 rises toward 2.
                        logoAlpha=1;
                        menuScale=menuAlpha;
                        logoScale=1;
                        whiteOverlayAlpha=0;
                        optionsMenuAlpha=0;
                        optionsMenuScale=0;
                        extrasMenuAlpha=1-menuAlpha;
                        extrasMenuScale=menuAlpha+1;
                    }
                    else if(animationLoopCounter2>=L5E12)
                    {
                        //Selecting cut sequences menu or selecting puzzle menu
                        menuAlpha=
                            UsefulStuff.transition(60,0,
                            (int)(animationLoopCounter2-L5E12),false);
                        // The main menu fades out and grows toward scale 2, while the extras menu
                        // fades in with a scale one less than the main menu's.
                        logoAlpha=1;
                        menuScale=2-menuAlpha;
                        logoScale=1;
                        whiteOverlayAlpha=0;
                        optionsMenuAlpha=0;
                        optionsMenuScale=0;
                        extrasMenuAlpha=1-menuAlpha;
                        extrasMenuScale=menuScale-1;
                    }
                    else if(animationLoopCounter2>=L4E12)
                    {
                        //Fading out options menu, fading in main menu
                        menuAlpha=
                            UsefulStuff.transition(0,60,
                            (int)(animationLoopCounter2-L4E12),false);
                        logoAlpha=1;
                        menuScale=menuAlpha;
                        logoScale=1;
                        whiteOverlayAlpha=0;
                        optionsMenuAlpha=1-menuAlpha;
                        optionsMenuScale=menuAlpha+1;
                        extrasMenuAlpha=0;
                        extrasMenuScale=0;
                    }
                    else if(animationLoopCounter2>=L3E12)
                    {
                        //Selecting options menu
                        menuAlpha=0;
                        menuScale=0;
                        logoAlpha=1;
                        logoScale=1;
                        whiteOverlayAlpha=0;
                        optionsMenuAlpha=1;
                        optionsMenuScale=1;
                        extrasMenuAlpha=0;
                        extrasMenuScale=0;
                    }
                    else if(animationLoopCounter2>=L1E12)
                    {
                        //Fading in/out menu
                        menuAlpha=
                            UsefulStuff.transition(60,0,
                            (int)(animationLoopCounter2%L1E12),false);
                        // This branch covers both the L1E12 and L2E12 bands. Only for option 2 in
                        // the L1E12 band does the logo stay solid and the options menu crossfade
                        // in; otherwise the logo fades with the menu.
                        menuScale=2-menuAlpha;
                        logoAlpha=
                            (selectedMenuOption==2&&animationLoopCounter2<L2E12?
                            1:menuAlpha);
                        logoScale=1;
                        whiteOverlayAlpha=0;
                        optionsMenuAlpha=(selectedMenuOption==2&&
                            animationLoopCounter2<L2E12?1-menuAlpha:0);
                        optionsMenuScale=(selectedMenuOption==2&&
                            animationLoopCounter2<L2E12?menuScale-1:0);
                        extrasMenuAlpha=0;
                        extrasMenuScale=0;
                    }
                    else
                    {
                        //Selecting menu
                        logoAlpha=1;
                        menuAlpha=1;
                        menuScale=1;
                        logoScale=1;
                        // The white overlay is drawn only while the counter is below 180, in the
                        // early frames of the main menu.
                        whiteOverlayAlpha=animationLoopCounter2<180?
                            UsefulStuff.transition(180,75,
                            (int)animationLoopCounter2,false,true):0;
                        optionsMenuAlpha=0;
                        optionsMenuScale=0;
                        extrasMenuAlpha=0;
                        extrasMenuScale=0;
                    }
                    Color logoColour=Color.White*logoAlpha;
                    if(logoAlpha>0)
                    {
                        // The logo is drawn centred on its origin (512,245) at x 640, and 7 pixels
                        // higher in trial mode.
                        Game1.spriteBatch.Draw(gameLogo,new Vector2(640,
                            (Guide.IsTrialMode?271:278)),null,
                            logoColour,0,new Vector2(512,245),
                            logoScale,SpriteEffects.None,0);
                    }
                    if(menuAlpha>0)
                    {
                        //Draw menu
                        Color colourAlpha=Color.CornflowerBlue*menuAlpha;
                        Color whiteAlpha=Color.White*menuAlpha;
                        Color blackAlpha=Color.Black*menuAlpha;
                        Color colourAlphaShadow=colourAlpha*0.5f;
                        Color whiteAlphaShadow=whiteAlpha*0.5f;
                        Color blackAlphaShadow=blackAlpha*0.5f;
                        // In trial mode the menu starts 24 pixels higher, leaving room for the
                        // purchase prompt at +300.
                        int menuPosition=Guide.IsTrialMode?315:339;
                        Text.drawText("Start New Game",Text.fontMedium,-999999,menuPosition,
                            selectedMenuOption==0?colourAlpha:whiteAlpha,
                            blackAlpha,menuScale);
                        // Resume Game is drawn in the half-alpha shadow colours unless a game has
                        // started, saving is enabled and the game is not in trial mode.
                        Text.drawText("Resume Game",Text.fontMedium,-999999,menuPosition+50,
                            (InGameControl.saveGame.gameStarted&&!Storage.disableSaving&&
                            !Guide.IsTrialMode)?
                            (selectedMenuOption==1?colourAlpha:whiteAlpha):
                            (selectedMenuOption==1?colourAlphaShadow:
                            whiteAlphaShadow),
                            (InGameControl.saveGame.gameStarted&&!Storage.disableSaving&&
                            !Guide.IsTrialMode)?
                            blackAlpha:blackAlphaShadow,menuScale);
                        Text.drawText("Options",Text.fontMedium,-999999,menuPosition+100,
                            selectedMenuOption==2?colourAlpha:whiteAlpha,
                            blackAlpha,menuScale);
                        // Extras is greyed only in trial mode, matching the message that Update
                        // shows for it.
                        Text.drawText("Extras",Text.fontMedium,-999999,menuPosition+150,
                            Guide.IsTrialMode?
                            (selectedMenuOption==3?colourAlphaShadow:whiteAlphaShadow):
                            (selectedMenuOption==3?colourAlpha:whiteAlpha),
                            Guide.IsTrialMode?blackAlphaShadow:blackAlpha,menuScale);
                        Text.drawText("Return to XBox 360 Dashboard",Text.fontMedium,-999999,
                            menuPosition+200,selectedMenuOption==4?
                            colourAlpha:whiteAlpha,blackAlpha,menuScale);
                        Text.drawText("{g0}{a} Select    {b} Back",Text.fontSmall,-999999,
                            menuPosition+(Guide.IsTrialMode?260:270),whiteAlpha,
                            blackAlpha,menuScale);
                        if(Guide.IsTrialMode)
                        {
                            // The purchase prompt pulses on the global frame counter,
                            // independently of the title-screen counters.
                            float extraPromptFlash=UsefulStuff.wave(80,
                                (int)Game1.globalAnimationLoopCounter,0.3f,0.7f);
                            Text.drawText("{g0}{x} Purchase Full Version!",Text.fontSmall,-999999,
                                menuPosition+300,whiteAlpha*extraPromptFlash,
                                blackAlpha*extraPromptFlash,menuScale);
                        }
                    }
                    if(optionsMenuAlpha>0)
                    {
                        //Draw options menu
                        Color colourAlpha=Color.CornflowerBlue*
                            optionsMenuAlpha;
                        Color whiteAlpha=Color.White*optionsMenuAlpha;
                        Color blackAlpha=Color.Black*optionsMenuAlpha;
                        int menuPosition=364;
                        Text.drawText(InGameControl.saveGame.gameMusicTurnedOn?
                            "Game Music: ON":"Game Music: OFF",Text.fontMedium,-999999,menuPosition,
                            selectedOptionsMenuOption==0?colourAlpha:whiteAlpha,
                            blackAlpha,optionsMenuScale);
                        Text.drawText(InGameControl.saveGame.gameSoundEffectsTurnedOn?
                            "Game Sound Effects: ON":"Game Sound Effects: OFF",
                            Text.fontMedium,-999999,menuPosition+50,selectedOptionsMenuOption==1?
                            colourAlpha:whiteAlpha,blackAlpha,optionsMenuScale);
                        Text.drawText(InGameControl.saveGame.subtitlesTurnedOn?
                            "Subtitles: ON":"Subtitles: OFF",Text.fontMedium,-999999,menuPosition+100,
                            selectedOptionsMenuOption==2?colourAlpha:whiteAlpha,
                            blackAlpha,optionsMenuScale);
                        Text.drawText("Return to Main Menu",Text.fontMedium,-999999,menuPosition+150,
                            selectedOptionsMenuOption==3?colourAlpha:whiteAlpha,
                            blackAlpha,optionsMenuScale);
                        Text.drawText("{g0}{a} Select    {b} Back",Text.fontSmall,-999999,
                            menuPosition+220,whiteAlpha,
                            blackAlpha,optionsMenuScale);
                    }
                    if(extrasMenuAlpha>0)
                    {
                        //Draw extras menu for cut sequences
                        Color colourAlpha=Color.CornflowerBlue*
                            extrasMenuAlpha;
                        Color whiteAlpha=Color.White*
                            extrasMenuAlpha;
                        Color blackAlpha=Color.Black*
                            extrasMenuAlpha;
                        int menuPosition=339;
                        Text.drawText("Cut Sequences",Text.fontMedium,-999999,menuPosition,
                            selectedExtraMenuOption==0?colourAlpha:whiteAlpha,
                            blackAlpha,extrasMenuScale);
                        // The lock check goes through sequenceOrder, while the labels are indexed
                        // by position. A locked entry is always drawn grey, so only its tokens
                        // show whether it is highlighted.
                        if(cutSequencesUnlocked[CutSequences.sequenceOrder[
                            selectedCutSequence]])
                        {
                            Text.drawText(selectedExtraMenuOption==0?
                                cutSequenceNamesSelected[selectedCutSequence]:
                                cutSequenceNamesUnselected[selectedCutSequence],Text.fontSmall,-999999,
                                menuPosition+55,selectedExtraMenuOption==0?
                                colourAlpha:whiteAlpha,blackAlpha,extrasMenuScale);
                        }
                        else
                        {
                            //Locked
                            Text.drawText(selectedExtraMenuOption==0?
                                cutSequenceNamesLockedSelected[selectedCutSequence]:
                                cutSequenceNamesLockedUnselected[selectedCutSequence],Text.fontSmall,
                                -999999,menuPosition+55,Color.Gray*
                                extrasMenuAlpha,blackAlpha,extrasMenuScale);
                        }
                        Text.drawText("Puzzles",Text.fontMedium,-999999,menuPosition+100,
                        selectedExtraMenuOption==1?colourAlpha:whiteAlpha,
                            blackAlpha,extrasMenuScale);
                        Text.drawText(selectedExtraMenuOption==1?
                            puzzleNamesSelected[selectedPuzzle]:
                            puzzleNamesUnselected[selectedPuzzle],Text.fontSmall,-999999,
                            menuPosition+155,selectedExtraMenuOption==1?
                            colourAlpha:whiteAlpha,blackAlpha,extrasMenuScale);
                        Text.drawText("Return to Main Menu",Text.fontMedium,-999999,
                            menuPosition+200,
                            selectedExtraMenuOption==2?
                            colourAlpha:whiteAlpha,
                            blackAlpha,extrasMenuScale);
                        Text.drawText("{g0}{a} Select    {b} Back",Text.fontSmall,-999999,
                            menuPosition+270,whiteAlpha,
                            blackAlpha,extrasMenuScale);
                    }
                    //Draw Galnonor Software logo
                    if(animationLoopCounter2>75)
                    {
                        // The studio image and name appear after 75 frames and share the logo's
                        // alpha, so they fade with it.
                        Color blackAlpha=Color.Black*logoAlpha;
                        Game1.spriteBatch.Draw(bergImage,new Vector2(409,71),
                            logoColour);
                        Text.drawText("GALNONOR SOFTWARE",Text.fontSmall,-999999,72,
                            logoColour,blackAlpha);
                        Text.drawText(".com",Text.fontSmall,834,87,logoColour,blackAlpha,0.5f);
                    }
                    //White overlay
                    if(whiteOverlayAlpha>0)
                    {
                        // The overlay is drawn last inside the menu block, so it whitens
                        // everything drawn before it.
                        Game1.spriteBatch.Draw(Game1.whiteScreen,
                            new Vector2(0,0),Color.White*whiteOverlayAlpha);
                    }
                }
            }
            // The fade-in covers the first 60 frames after the title screen is entered. It is
            // drawn after everything else, so it covers the menus and the logo.
            if(animationLoopCounter<60)
            {
                UsefulStuff.fadeScreen(0,60,(int)animationLoopCounter,false);
            }
            // These screen fades follow the audio fades in Update: in the L1E12 band only for
            // choices 0, 1 and 4, always after Back, and throughout the cut-sequence and puzzle
            // fades.
            if(animationLoopCounter2>=L1E12&&
                animationLoopCounter2<L1E12+60)
            {
                if(selectedMenuOption==0||selectedMenuOption==1||
                    selectedMenuOption==4)
                {
                    UsefulStuff.fadeScreen(0,60,
                        (int)(animationLoopCounter2-L1E12),true);
                }
            }
            if(animationLoopCounter2>=L2E12&&
                animationLoopCounter2<L2E12+60)
            {
                UsefulStuff.fadeScreen(0,60,
                    (int)(animationLoopCounter2-L2E12),true);
            }
            if(animationLoopCounter2>=L7E12&&
                animationLoopCounter2<L8E12+60)
            {
                UsefulStuff.fadeScreen(0,60,
                    (int)(animationLoopCounter2%L1E12),true);
            }
            base.Draw(gameTime);
        }
        /// <summary>
        /// Puts the game back on the title screen and rebuilds its backdrop. With
        /// pressStartRequired, the counter goes to 0 and the controllers are cleared, so Start must
        /// be pressed again. Otherwise the counter goes to 60, so the menu appears with the logo in
        /// place and accepts a choice on the next frame. Resetting animationLoopCounter replays the
        /// screen fade-in either way.
        /// </summary>
        public static void returnToTitleScreen(bool pressStartRequired,
            bool restartMusic)
        {
            Game1.gameState=Game1.GameState.TitleScreen;
            animationLoopCounter=0;
            animationLoopCounter2=pressStartRequired?0:60;
            selectedMenuOption=0;
            if(pressStartRequired)
            {
                Input.clearControllersInGame(false);
            }
            GameModelManager.deactivateAllModels();
            Human.deactivateAllHumans();
            // Only the village and sky models stay active, and a single camera is set to a fixed
            // view.
            GameModelManager.activateModel(InGameControl.villageModel);
            GameModelManager.activateModel(InGameControl.skyModel);
            InGameControl.setLightingAndShadows(0);
            Camera.activeCameras=1;
            Game1.cameras[0].setView(
                new Vector3(0.736f,0.1595f,-0.24f),
                new Vector3(0.075f,0.08f,-0.1925f));
            ParticleEngine3D.deactivateAllParticles();
            ParticleEngine3D.unpause();
            // Passing false unmutes music and sound effects whatever the saved options say, so the
            // title screen is always audible.
            setMusicAndSoundEffectsOnOrOff(false);
            Audio.resetVolumes();
            if(restartMusic)
            {
                //Pick up in middle of introductory music
                Audio.playSong(CutSequences.intro2Song,false);
            }
            Input.setPresence(GamerPresenceMode.AtMenu);
            // Forces a full garbage collection after the models and particles have been
            // deactivated.
            GC.Collect();
        }
        /// <summary>
        /// With startingGame true, the saved options decide the muting; with false, both are
        /// unmuted. For example, with music switched off in the options, the title screen still
        /// plays music and a new game starts muted.
        /// </summary>
        public static void setMusicAndSoundEffectsOnOrOff(bool startingGame)
        {
            if(startingGame&&!InGameControl.saveGame.gameMusicTurnedOn)
            {
                Audio.muteMediaPlayer();
            }
            else
            {
                Audio.unmuteMediaPlayer();
            }
            if(startingGame&&!InGameControl.saveGame.gameSoundEffectsTurnedOn)
            {
                Audio.muteSoundEffects();
            }
            else
            {
                Audio.unmuteSoundEffects();
            }
        }
        /// <summary>
        /// Enters the extras band directly and resets all three selections to their first entries.
        /// It recomputes every unlock from the save data each time, using the scene number,
        /// inventory slots and flags.
        /// </summary>
        private static void goToExtrasMenu()
        {
            animationLoopCounter2=L5E12;
            selectedCutSequence=0;
            selectedPuzzle=0;
            selectedExtraMenuOption=0;
            cutSequencesUnlocked[0]=true;//Mr Greenwood explains the plot
            cutSequencesUnlocked[1]=
                InGameControl.saveGame.scene>=3;//Intro 3
            cutSequencesUnlocked[2]=
                InGameControl.saveGame.inventory[13];//Correspondence
            cutSequencesUnlocked[3]=
                InGameControl.saveGame.gameStarted;//Introduction
            cutSequencesUnlocked[4]=
                InGameControl.saveGame.scene>=4;//Greenwood capture
            cutSequencesUnlocked[5]=
                InGameControl.saveGame.flags[15];//Escape 1
            cutSequencesUnlocked[6]=
                InGameControl.saveGame.scene>=4&&
                !InGameControl.saveGame.inventory[9];//Greenwood infirmary
            cutSequencesUnlocked[7]=
                InGameControl.saveGame.scene>=6;//Escape 2
            cutSequencesUnlocked[8]=
                InGameControl.saveGame.flags[InGameControl.flagMountainside1MetServant];//Diary
            cutSequencesUnlocked[9]=
                InGameControl.saveGame.scene>=7;//Arrival at Berg Castle
            // This entry is set false unconditionally, so any menu position that maps to it always
            // shows as Locked.
            cutSequencesUnlocked[10]=false;//Student exodus
            cutSequencesUnlocked[11]=
                InGameControl.saveGame.scene>=10;//Penguin
            cutSequencesUnlocked[12]=
                InGameControl.saveGame.flags[InGameControl.flagGameComplete];//Escape 3
            cutSequencesUnlocked[13]=
                InGameControl.saveGame.flags[InGameControl.flagGameComplete];//Abandoned
            cutSequencesUnlocked[14]=
                InGameControl.saveGame.scene>=10&&
                !InGameControl.saveGame.inventory[3];//Galnonor
        }
        /// <summary>
        /// Opens the marketplace for the first joined controller; any exception from it is turned
        /// into a message instead.
        /// </summary>
        public static void purchaseGame()
        {
            try
            {
                Guide.ShowMarketplace(
                    Input.intToPlayerIndex(Input.playerControllers[0]));
            }
            catch
            {
                Message.setMessage("Purchase Game",
                    "You cannot purchase the game from this " +
                    "controller as you are not logged in to an " +
                    "XBox Live enabled profile.","OK","",0);
            }
        }
        /// <summary>
        /// Converts a frame count to m:ss at 60 frames a second, rounding partial seconds up. For
        /// example, 3601 frames gives (3601+59)/60=61 seconds, shown as "1:01", and 0 gives "0:00".
        /// Seconds are padded to two digits; minutes are not.
        /// </summary>
        private static string framesToTime(int frames)
        {
            int seconds=(frames+59)/60;
            int minutes=seconds/60;
            seconds%=60;
            return minutes+":"+(seconds<10?"0":"")+seconds;
        }
    }
}
