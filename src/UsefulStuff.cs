using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    /// <summary>
    /// Shared helpers: random numbers, frame-counted transitions, screen fades and audio fades.
    /// </summary>
    static class UsefulStuff
    {
        public static Random random = new Random();
        /// <summary>
        /// Used while building animations at load, so every run builds the same ones.
        /// </summary>
        public static Random fixedRandom = new Random(1);

        public static float transition(int start, int end, int counter)
        {
            return transition(start, end, counter, false, false, 1);
        }

        public static float transition(int start, int end, int counter, bool useTrigonometry)
        {
            return transition(start, end, counter, useTrigonometry, useTrigonometry, 1);
        }

        public static float transition(int start, int end, int counter, bool useTrigonometryAtStart, bool useTrigonometryAtEnd)
        {
            return transition(start, end, counter, useTrigonometryAtStart, useTrigonometryAtEnd, 1);
        }

        /// <summary>
        /// Goes from 0 at counter == start to amount at counter == end, held outside that range.
        /// An end below start runs backwards. The flags ease the start and the end of the curve.
        /// </summary>
        public static float transition(int start, int end, int counter, bool useTrigonometryAtStart, bool useTrigonometryAtEnd, float amount)
        {
            float t = start == end ? (counter >= end ? 1 : 0) : MathHelper.Clamp((counter - start) / (float)(end - start), 0, 1);
            if (useTrigonometryAtStart && useTrigonometryAtEnd)
                t = (1 - (float)Math.Cos(t * MathHelper.Pi)) / 2;
            else if (useTrigonometryAtStart)
                t = 1 - (float)Math.Cos(t * MathHelper.PiOver2);
            else if (useTrigonometryAtEnd)
                t = (float)Math.Sin(t * MathHelper.PiOver2);
            return t * amount;
        }

        public static float doubleTransition(int start, int end, int counter, bool useTrigonometry)
        {
            return doubleTransition(start, end, counter, useTrigonometry, 1);
        }

        /// <summary>
        /// Rises from 0 at start to peak half way and falls back to 0 at end.
        /// </summary>
        public static float doubleTransition(int start, int end, int counter, bool useTrigonometry, float peak)
        {
            int middle = (start + end) / 2;
            if (counter <= middle)
                return transition(start, middle, counter, useTrigonometry, useTrigonometry, peak);
            return transition(end, middle, counter, useTrigonometry, useTrigonometry, peak);
        }

        /// <summary>
        /// As above, with the result kept between min and max.
        /// </summary>
        public static float doubleTransition(int start, int end, int counter, bool useTrigonometry, float peak, float min, float max)
        {
            return MathHelper.Clamp(doubleTransition(start, end, counter, useTrigonometry, peak), min, max);
        }

        public static Vector3 positionTransition(int start, int end, int counter, bool useTrigonometryAtStart, bool useTrigonometryAtEnd,
            float x1, float y1, float z1, float x2, float y2, float z2)
        {
            float t = transition(start, end, counter, useTrigonometryAtStart, useTrigonometryAtEnd, 1);
            return Vector3.Lerp(new Vector3(x1, y1, z1), new Vector3(x2, y2, z2), t);
        }

        public static void fadeScreen(int start, int end, int counter, bool toBlack)
        {
            fadeScreen(start, end, counter, toBlack, 1);
        }

        /// <summary>
        /// Covers the screen with black in the 2D pass: darkening from start to end when toBlack,
        /// clearing from black otherwise. maxAlpha is the darkest it gets.
        /// </summary>
        public static void fadeScreen(int start, int end, int counter, bool toBlack, float maxAlpha)
        {
            float alpha = transition(start, end, counter);
            if (!toBlack)
                alpha = 1 - alpha;
            if (alpha > 0)
                Game1.spriteBatch.Draw(Game1.whiteScreen, Vector2.Zero, Color.Black * (alpha * maxAlpha));
        }

        /// <summary>
        /// Moves between max and min and back every 2 * halfCycle frames, starting at max.
        /// </summary>
        public static float wave(int halfCycle, int counter, float min, float max)
        {
            return min + (max - min) * (1 + (float)Math.Cos(counter * MathHelper.Pi / halfCycle)) / 2;
        }

        public static void fadeMediaPlayer(int start, int end, int counter)
        {
            fadeMediaPlayer(start, end, counter, false);
        }

        /// <summary>
        /// Fades the music from its normal volume to silence between start and end.
        /// </summary>
        public static void fadeMediaPlayer(int start, int end, int counter, bool useTrigonometry)
        {
            Audio.setMediaPlayerVolume(Audio.mediaPlayerVolume * (1 - transition(start, end, counter, useTrigonometry)));
        }

        public static void fadeMasterSoundEffectVolume(int start, int end, int counter)
        {
            fadeMasterSoundEffectVolume(start, end, counter, false);
        }

        /// <summary>
        /// Fades every sound effect from its normal volume to silence between start and end.
        /// </summary>
        public static void fadeMasterSoundEffectVolume(int start, int end, int counter, bool useTrigonometry)
        {
            Audio.setSoundEffectVolume(Audio.soundEffectVolume * (1 - transition(start, end, counter, useTrigonometry)));
        }

        /// <summary>
        /// The shortest angle between two angles, from 0 to pi.
        /// </summary>
        public static float angleDifference(float a, float b)
        {
            return Math.Abs(MathHelper.WrapAngle(a - b));
        }
    }
}
