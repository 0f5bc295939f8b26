/*
 * Shows a caption for each spoken line and plays its matching voice clip, with one integer index
 * selecting both the text in the subtitles table and the clip loaded from audio\speech. The
 * constructor wraps every caption into at most four lines and loads all clips, so it must run
 * before any static method here is used. startSpeech, stopSpeech and hideSubtitles change a shared
 * fade counter and the caption indexes. Update advances that counter, swaps in a waiting caption
 * once the old one has faded out, and toggles the saved subtitle setting from Input.stateY. Draw
 * turns the counter into the opacity of a caption box.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlackstonePartI
{
    public class SubtitlesAndSpeech : DrawableGameComponent
    {
        //------------------------------------------------------------------
        // Misc

        private const int speechLines = 187;
        /// <summary>
        /// Caption text indexed by speech number. The entry count must equal speechLines so every
        /// clip index has a caption, and any caption that wraps to more than four lines stops
        /// construction with an exception.
        /// </summary>
        private static readonly string[] subtitles =
        {
            "It's a bracelet. Someone must've lost it."/*0*/,
            "I'll need something to carry it in first."/*1*/,
            "I really need something to carry it in."/*2*/,
            "You!"/*3*/,
            "So nice to finally meet you too, Rose. You left the door open."/*4*/,
            "Get out!"/*5*/,
            "I'm afraid I can't do that. At least not until I've done what I came here to do."/*6*/,
            "What are you doing with that? Put it down!"/*7*/,
            "Nooooooooooooooo!"/*8*/,
            "There's nothing else on the table."/*9*/,
            "It's been left unlocked, but it's empty. It's as though the owners just abandoned their own home. But why?"/*10*/,
            "This is my friend Rose's house. But it's locked, and I guess like everyone else she's not home."/*11*/,
            "My own home. This was the last place I remember being. I might as well take this loose change I left lying around."/*12*/,
            "Much as I'd like to go back home, I need to find out what's going on."/*13*/,
            "I'm sure there's plenty of stuff in my own house I can take with me."/*14*/,
            "No time to say goodbye I'm afraid."/*15*/,
            "It looks like I need to solve a puzzle before this door will unlock."/*16*/,
            "Looks like another puzzle before I can get in here."/*17*/,
            "I'm sure these will come in handy."/*18*/,
            "We're at the Clouded Mountain. You're the only one that can help us. Rose."/*19*/,
            "This rucksack could come in handy for carrying things, but I don't feel right just taking it."/*20*/,
            "Well I suppose if I've paid for it."/*21*/,
            "There's nothing else I really need in here."/*22*/,
            "This is where the village doctor lives."/*23*/,
            "There are lots of medicines and potions, but I don't need any at the moment."/*24*/,
            "I suppose it would be a good idea to take some healing potion if I'm going on a long journey."/*25*/,
            "It's very similar to my house key."/*26*/,
            "This is one of the axes we use for chopping wood."/*27*/,
            "This path leads out of the village, but where would I go?"/*28*/,
            "I'm sure there are still some things I need to take with me."/*29*/,
            "How much longer will they sleep for?"/*30*/,
            "Another few hours at least Ebenezer, sir."/*31*/,
            "And is that the last of them?"/*32*/,
            "Yes sir, it looks like you really do know how to use that thing."/*33*/,
            "Of course I know how to use it! Now let's get these two out of here."/*34*/,
            "Now you! You're coming with us."/*35*/,
            "You'll never get away with this you know."/*36*/,
            "So you keep saying."/*37*/,
            "Now Nathaniel, have we got everything? I want you to double-check."/*38*/,
            "I have double-checked, sir."/*39*/,
            "Then triple-check!"/*40*/,
            "Kate."/*41*/,
            "What did you say? Is someone there?"/*42*/,
            "No, just saying goodbye to the place I've lived my entire life if that's alright with you."/*43*/,
            "Come on, let's go."/*44*/,
            "Correct me if I'm wrong, but I thought I asked you to triple-check that we'd got everyone!"/*45*/,
            "I did sir... I..."/*46*/,
            "You did? Then maybe you can explain to me why I'm hearing that a girl has not only been left behind, but has woken up, and is probably in the process of wondering what the hell is going on!"/*47*/,
            "I... well I... left behind? That's impossible."/*48*/,
            "Are you calling me a liar, Nathaniel?"/*49*/,
            "No, no, no... I'm definitely not... I..."/*50*/,
            "Enough of your time-wasting excuses!"/*51*/,
            "We need her here. The village needs to be empty."/*52*/,
            "But the stone sir. It's... in use."/*53*/,
            "Make sure she knows where we are. We'll let her make her own way here. Make her think that she's being the hero."/*54*/,
            "But sir, isn't that a bit risky?"/*55*/,
            "What exactly is she going to do, outsmart us? I can't see that happening."/*56*/,
            "Don't be so sure, Ebenezer."/*57*/,
            "Then when she turns up on her own, we'll have the perfect bargaining tool if she isn't co-operating."/*58*/,
            "Ahhhhh. My head."/*59*/,
            "Good, she's found the letter. We'll deal with her when she arrives."/*60*/,
            "I'd rather not go in there again, thanks."/*61*/,
            "If that's where everyone is, then that's where I'm going. I'd better pick up some supplies."/*62*/,
            "It looks like I'm alone. I need to search the village for clues to find out where everyone is and what's going on."/*63*/,
            "The door's locked."/*64*/,
            "There are some items I need to take with me. But I don't have anything to carry them in."/*65*/,
            "This looks like a good place to set up camp for the night. It's getting very cold though."/*66*/,
            "There must've been a fire here a long time ago. I wish it was lit right now."/*67*/,
            "That's a good idea, but there's nothing on there that will light."/*68*/,
            "I'm definitely ready to sleep, but it's still too cold."/*69*/,
            "That's too heavy to pick up."/*70*/,
            "It's certainly warmed up now. I think it might be time to get some sleep."/*71*/,
            "Where am I? What's going on?"/*72*/,
            "I'm afraid I can't help you with either of those questions."/*73*/,
            "Who are you?"/*74*/,
            "I'm Kate. I'm not from around here; actually I'm on my way to the Clouded Mountain."/*75*/,
            "I'm Sam. This is my home village; where is everyone?"/*76*/,
            "That's what I'm going to find out. All I've got is this letter from a friend of mine."/*77*/,
            "So is everyone except us at the Clouded Mountain?"/*78*/,
            "I don't know. You know as much as I do now."/*79*/,
            "I'm coming with you Kate. I want to know who's responsible for this."/*80*/,
            "OK. Just take some time to come round while I keep searching the village."/*81*/,
            "You're right. Do you think you could find me something to eat first?"/*82*/,
            "I'll do my best."/*83*/,
            "That's the direction I came from."/*84*/,
            "I don't know who he is, but I can't just leave him here. I need to find a way of waking him up."/*85*/,
            "Thanks. Are there any more?"/*86*/,
            "Thanks Kate. I've had enough now."/*87*/,
            "I've never been to this village, but it looks as deserted as my own. I need to have a look round for someone or something that will help me."/*88*/,
            "There's a short piece of rope around this wooden post."/*89*/,
            "It's a compass. But it appears to be broken and I don't know how to fix it."/*90*/,
            "Another puzzle here."/*91*/,
            "That looks like a lantern. It might come in handy."/*92*/,
            "I'll let him rest until I've done everything I've got to do."/*93*/,
            "It's completely empty now."/*94*/,
            "Do you think you could fix this for me?"/*95*/,
            "I'll give it a try, but I might need some tools."/*96*/,
            "How has this happened again?"/*97*/,
            "I don't understand it sir. I'm certain I checked everywhere."/*98*/,
            "Well you obviously didn't. And now they've found each other."/*99*/,
            "Shall we stick to our plan and let them come here on their own?"/*100*/,
            "It's too dangerous now they're together."/*101*/,
            "One we could handle, but two coming here at once? It could ruin everything."/*102*/,
            "No, I've got a better idea."/*103*/,
            "Kill them."/*104*/,
            "No, she's from our village. She's here to help us."/*105*/,
            "I don't know. I was knocked unconscious."/*106*/,
            "What letter?"/*107*/,
            "Listen to me Kate, this is important. The man who wrote that letter is behind that door."/*108*/,
            "He's the one responsible for everything that's happened. And he's in possession of a very powerful stone."/*109*/,
            "You've got to stop him and you've got to get that stone off him. But please be careful."/*110*/,
            "He might try to use you to get information out of me, or he might try to kill you."/*111*/,
            "He's locked the door though, and I don't know how to get in. You might have to convince her to help you."/*112*/,
            "Thanks I could really use that."/*113*/,
            "What are those two doing here? You were supposed to kill them!"/*114*/,
            "It's time to put an end to this."/*115*/,
            "What's going on?"/*116*/,
            "Help! Ebenezer! Help me!"/*117*/,
            "Quick! Let's get out of here!"/*118*/,
            "No! Come back!"/*119*/,
            "Nooooooooooooooo!"/*120*/,
            "Stop. Where are you going?"/*121*/,
            "That's not important."/*122*/,
            "I'm trying to help you. Take the door that is facing east."/*123*/,
            "The east door, when you get to the mountain. And take this."/*124*/,
            "They weren't supposed to make it this far."/*125*/,
            "There's a screwdriver on the floor."/*126*/,
            "OK, good as new."/*127*/,
            "We're ready. Let's go."/*128*/,
            "We're finally here."/*129*/,
            "It leads into the Clouded Mountain, but it's locked."/*130*/,
            "And you are?"/*131*/,
            "Then what do you want?"/*132*/,
            "What?"/*133*/,
            "I thought you didn't know where we were going."/*134*/,
            "Where are you going? Is this the door that you mean?"/*135*/,
            "Did he mean this door?"/*136*/,
            "South. It's not the door he told us to take."/*137*/,
            "Should we trust him?"/*138*/,
            "Do we have a choice?"/*139*/,
            "It's locked."/*140*/,
            "I've no idea where we are. It's too dark to see anything."/*141*/,
            "That's better."/*142*/,
            "Rose!"/*143*/,
            "What happened to you?"/*144*/,
            "I got your letter. I came as quickly as I could."/*145*/,
            "You didn't write this?"/*146*/,
            "OK, but let me help you first."/*147*/,
            "I need to find out how to unlock it first."/*148*/,
            "I need to help Rose first."/*149*/,
            "Do you know how to unlock the door?"/*150*/,
            "Rose has a large cut on her cheek. I need to help her."/*151*/,
            "I found it in my village. In our village."/*152*/,
            "You!"/*153*/,
            "You tricked us!"/*154*/,
            "We have to go!"/*155*/,
            "No!"/*156*/,
            "I think we've found our door."/*157*/,
            "I'll keep watch outside."/*158*/,
            "I've got to solve all the puzzles in this room before the door will unlock."/*159*/,
            "I don't like the look of that. I'd better stay away from the door until I've made the area safe."/*160*/,
            "I'll keep watch again."/*161*/,
            "I'm not going underneath that until I've made it safe."/*162*/,
            "This rope is holding everything in place, but it looks as though it's going to snap any minute."/*163*/,
            "There - much safer."/*164*/,
            "The mountain soon stopped shaking, and the prison cells that Rose and our new friend were in became damaged enough so they were able to escape."/*165*/,
            "All four of us are OK, but Ebenezer got away with the stone. He escaped with one of his servants after leaving the other one to fall to his death."/*166*/,
            "Rose was able to fill us in on her role in all this. Even as her best friend I had no idea of the great secret she had been keeping from everyone."/*167*/,
            "It's not a secret any more though."/*168*/,
            "Rose was the guardian of the mysterious Blackstone, and she had been entrusted not to tell a soul of its existence."/*169*/,
            "Ebenezer had somehow known about the stone and desperately wanted it."/*170*/,
            "Even Rose wasn't aware of how powerful it was and only had a vague idea of how to use it."/*171*/,
            "Somehow, Ebenezer not only knew of its power and importance, but seemed skilled in its use."/*172*/,
            "But none of us have any idea why he failed to use the stone on me and Sam, nor why it caused the chaotic scenes in the mountain."/*173*/,
            "We're hoping he doesn't know either."/*174*/,
            "We suspect, however, that the mysterious immunity we have to its powers is also the reason he failed to capture us in the first place."/*175*/,
            "He knew Rose was a threat, but in his greed he didn't even consider that two of his victims unknowingly had the capability to foil his plans."/*176*/,
            "He has the stone and somewhere he has our fellow villagers."/*177*/,
            "Wherever he is, we have to do whatever we can to find him and stop him."/*178*/,
            "It's four against two now though, so I fancy our chances."/*179*/,
            "Rose had thwarted his attempts to steal it before but he'd finally tricked her and succeeded in taking it from our village."/*180*/,
            "Don't trust them - it's another trick!"/*181*/,
            "Why would I tell you if I did?"/*182*/,
            "That's mine. Where did you find it?"/*183*/,
            "There's a switch on the wall over there. I've seen people use it to unlock the door."/*184*/,
            "Anyway this was the first door we came to."/*185*/,
            "I'm sure if we keep looking we'll find another one."/*186*/,
        };
        /// <summary>
        /// Wrapped lines for each caption, filled once by the constructor and read by Draw; this
        /// array belongs to the instance while the clips are static.
        /// </summary>
        private string[][] subtitlesSplitIntoLines = new string[subtitles.Length][];

        //------------------------------------------------------------------
        // Public constructor

        public SubtitlesAndSpeech(Game game) : base(game)
        {
            //------------------------------------------------------------------
            // Split all the subtitles into lines

            for (int i = 0; i < subtitles.Length; i++)
            {
                // Wraps at width 860, leaving 20 on each side inside the 900-wide box that Draw
                // paints.
                subtitlesSplitIntoLines[i] = Text.splitText(subtitles[i], Text.fontSmall, 860);

                // Four lines are the most the 130-high box holds at 30 apart; Draw places four
                // lines at y 496, 526, 556 and 586.
                if (subtitlesSplitIntoLines[i].Length > 4)
                {
                    throw new Exception("BS: Subtitle too long (ID: " + i + ").");
                }
            }

            //------------------------------------------------------------------
            // Load speech and sound effect intances

            Game1.loadProgress = 0.8529f;

            for (int i = 0; i < speechLines; i++)
            {
                // Asset names are the speech numbers themselves, so clip i pairs with
                // subtitles[i].
                speech[i] = game.Content.Load<SoundEffect>("audio\\speech\\" + i);
                speechSoundEffectInstances[i] = Audio.getSoundEffectInstance(speech[i]);
                // Progress runs from 0.8529 up to about 1: with 187 clips the first sets about
                // 0.8537 and the last adds the full 0.1471.
                Game1.loadProgress = 0.1471f * ((float)(i + 1) / speechLines) + 0.8529f;
            }
        }

        //------------------------------------------------------------------
        // Update

        public override void Update(GameTime gameTime)
        {
            // On the start screen or while loading, the counter does not advance and the toggle is
            // not read.
            if (Game1.gameState == Game1.GameState.StartScreen || Game1.gameState == Game1.GameState.LoadingContent)
            {
                return;
            }

            //------------------------------------------------------------------
            // Subtitles fade

            if (subtitlesFade != 0 || nextSubtitlesIndex != -1)
            {
                // The counter runs from -30 to 30: -30 to -1 is fading in, 0 fully shown, 1 to 29
                // fading out, 30 hidden. A caption at 0 stays there unless another is waiting;
                // every other value climbs by one per update, a fading-in caption stopping at 0
                // and any other stopping at 30.
                if (subtitlesFade < 30)
                {
                    subtitlesFade++;
                }
            }

            // Once the old caption is fully hidden the waiting one replaces it and fades in from
            // -30; from a fully shown caption this takes 29 updates after startSpeech queued it.
            if (subtitlesFade == 30 && nextSubtitlesIndex != -1)
            {
                subtitlesIndex = nextSubtitlesIndex;
                nextSubtitlesIndex = -1;
                subtitlesFade = -30;
            }

            // Starts the fade-out once the current clip is no longer playing. Testing the counter
            // first keeps the array from being indexed with -1 before any speech has started,
            // since the counter begins at 30. If a queued clip finished during the old caption's
            // fade-out, this fires in the same update as the swap.
            if (subtitlesFade <= 0 && speechSoundEffectInstances[subtitlesIndex].State != SoundState.Playing)
            {
                hideSubtitles();
            }

            //------------------------------------------------------------------
            // Switching subtitles on and off

            if (Game1.gameState == Game1.GameState.InGame || CutSequences.cutSequencePlaying())
            {
                if (!Message.isActive())
                {
                    bool pressNow = false;

                    // In cut sequence 0, stateY is called without the second argument; in all
                    // other cases it gets 0.
                    if (CutSequences.cutSequencePlaying() && CutSequences.cutSequence == 0)
                    {
                        pressNow = Input.stateY(true);
                    }
                    else
                    {
                        pressNow = Input.stateY(true, 0);
                    }

                    if (pressNow)
                    {
                        Audio.playSoundEffect(TitleScreen.menuSelectSoundEffect);

                        // The flag lives in the save data and only Draw reads it, so turning
                        // subtitles off hides captions while fades, swaps and speech carry on.
                        InGameControl.saveGame.subtitlesTurnedOn = !InGameControl.saveGame.subtitlesTurnedOn;

                        // Outside cut sequences the new state is shown as an in-game message;
                        // during a cut sequence, in either game state, CutSequences.showSubtitles
                        // is told instead.
                        if (Game1.gameState == Game1.GameState.InGame && !CutSequences.cutSequencePlaying())
                        {
                            InGameControl.addMessage("Subtitles " + (InGameControl.saveGame.subtitlesTurnedOn ? "On" : "Off"), Input.buttonYColour, null);
                        }
                        else
                        {
                            CutSequences.showSubtitles(InGameControl.saveGame.subtitlesTurnedOn);
                        }
                    }
                }
            }

            //------------------------------------------------------------------

            base.Update(gameTime);
        }

        //------------------------------------------------------------------
        // Draw

        public override void Draw(GameTime gameTime)
        {
            // Captions are drawn only in the 2D pass, only when turned on, and never on the start
            // screen or while loading.
            if (Game1.drawPass != Game1.DrawPasses._2DPass || !InGameControl.saveGame.subtitlesTurnedOn ||
                Game1.gameState == Game1.GameState.StartScreen || Game1.gameState == Game1.GameState.LoadingContent)
            {
                return;
            }

            // Opacity peaks at 0.6 at counter 0 and falls 0.02 per step to 0 at ±30; at -15 it is
            // 0.3.
            float opacity = 0.6f - Math.Abs(subtitlesFade) / 50f;

            if (CutSequences.cutSequencePlaying() && CutSequences.cutSequenceFade > 0)
            {
                // During a cut-sequence fade the caption is capped at what UsefulStuff.transition
                // returns for cutSequenceFade.
                opacity = Math.Min(opacity, UsefulStuff.transition(60, 0, CutSequences.cutSequenceFade, false, false, 0.5f));
            }

            // Near-zero opacity skips drawing. Because the counter starts at 30, this also keeps
            // the initial index of -1 away from subtitlesSplitIntoLines.
            if (opacity > 0.0001)
            {
                // A 900 by 130 black box from x 190, y 495, at the fade opacity.
                Game1.spriteBatch.Draw(Game1.whiteScreen, new Vector2(190, 495), new Rectangle(0, 0, 900, 130), Color.Black * opacity);

                for (int i = 0; i < subtitlesSplitIntoLines[subtitlesIndex].Length; i++)
                {
                    // Lines sit 30 apart, centred on y 556: one line at 541, two at 526 and 556.
                    // Both text colours use twice the box opacity.
                    Text.drawText(subtitlesSplitIntoLines[subtitlesIndex][i], Text.fontSmall, -999999, 556 - subtitlesSplitIntoLines[subtitlesIndex].Length * 15 + i * 30, Color.White * opacity * 2, Color.Black * opacity * 2);
                }
            }

            base.Draw(gameTime);
        }

        //------------------------------------------------------------------

        public static void startSpeech(int speechIndex)
        {
            // Any state but fully hidden queues the new speech so the current caption fades out
            // first, though the new clip starts playing at once. A second call before the swap
            // replaces the queued index.
            if (subtitlesFade != 30)
            {
                nextSubtitlesIndex = speechIndex;
                Audio.playSoundEffectInstance(speechSoundEffectInstances[nextSubtitlesIndex]);

                if (subtitlesFade == 0)
                {
                    // A caption resting at 0 is pushed to 1 so it begins fading out at once.
                    subtitlesFade = 1;
                }
            }
            else
            {
                // With nothing on screen, the new caption replaces the old index directly and
                // fades in from -30.
                subtitlesIndex = speechIndex;
                subtitlesFade = -30;
                Audio.playSoundEffectInstance(speechSoundEffectInstances[subtitlesIndex]);
            }
        }

        //------------------------------------------------------------------

        private static void hideSubtitles()
        {
            // Only a caption that is shown or fading in is moved to 1. One at -20 jumps from
            // opacity 0.2 to 0.58 and fades out from there; values already fading out or hidden
            // are left alone.
            if (subtitlesFade < 1)
            {
                subtitlesFade = 1;
            }
        }

        //------------------------------------------------------------------

        private static SoundEffect[] speech = new SoundEffect[speechLines];
        /// <summary>
        /// Clip instances indexed like subtitles; the constructor fills them, so they are null
        /// until a SubtitlesAndSpeech has been built.
        /// </summary>
        private static SoundEffectInstance[] speechSoundEffectInstances = new SoundEffectInstance[speechLines];

        //------------------------------------------------------------------
        // Subtitles

        private static int subtitlesIndex = -1;
        /// <summary>
        /// -1 means no caption is waiting; subtitlesIndex also starts at -1.
        /// </summary>
        private static int nextSubtitlesIndex = -1;
        /// <summary>
        /// Starting at 30 means hidden, so the first startSpeech takes the direct branch.
        /// </summary>
        private static int subtitlesFade = 30;

        /// <summary>
        /// True for any positive counter, including 30 when nothing is shown, not only during a
        /// fade-out.
        /// </summary>
        public static bool subtitlesAreFading()
        {
            return subtitlesFade > 0;
        }

        /// <summary>
        /// Stops both the current and the waiting clip and hides the caption at once with no fade.
        /// </summary>
        public static void stopSpeech()
        {
            // Each index is checked against -1 and its clip's state before Stop is called.
            // subtitlesIndex is kept, but with the counter at 30 Draw's opacity is 0, so the old
            // caption is not drawn.
            if (nextSubtitlesIndex != -1 && speechSoundEffectInstances[nextSubtitlesIndex].State == SoundState.Playing)
            {
                speechSoundEffectInstances[nextSubtitlesIndex].Stop();
            }

            if (subtitlesIndex != -1 && speechSoundEffectInstances[subtitlesIndex].State == SoundState.Playing)
            {
                speechSoundEffectInstances[subtitlesIndex].Stop();
            }

            nextSubtitlesIndex = -1;
            // Setting 30 with nothing waiting holds the counter until the next startSpeech,
            // because Update only advances values below 30.
            subtitlesFade = 30;
        }

        /// <summary>
        /// True while a caption is fading in, fully shown or fading out.
        /// </summary>
        public static bool subtitlesShown()
        {
            return subtitlesFade < 30;
        }

        public static void setVolume(float volume)
        {
            // Only clips playing right now get the new volume; instances that are not playing keep
            // the volume they had.
            if (nextSubtitlesIndex != -1 && speechSoundEffectInstances[nextSubtitlesIndex].State == SoundState.Playing)
            {
                speechSoundEffectInstances[nextSubtitlesIndex].Volume = volume;
            }

            if (subtitlesIndex != -1 && speechSoundEffectInstances[subtitlesIndex].State == SoundState.Playing)
            {
                speechSoundEffectInstances[subtitlesIndex].Volume = volume;
            }
        }
    }
}
