using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;

namespace BlackstonePartI
{
    /// <summary>
    /// Handles audio (sounds and songs).
    /// </summary>
    sealed class Audio
    {
        #region Declarations

        /// <summary>
        /// Importable
        /// </summary>
        public const float mediaPlayerVolume = 0.55f;
        /// <summary>
        /// These are the defaults that the reset methods restore.
        /// </summary>
        public const float soundEffectVolume = 0.9f;

        /// <summary>
        /// Local.
        /// </summary>
        private static float currentMediaPlayerVolume;
        private static float currentSoundEffectVolume;
        private static bool mediaPlayerMuted;
        private static bool soundEffectsMuted;

        #endregion
             
        /// <summary>
        /// The static constructor runs before first use, so the mute flags and the starting volumes
        /// are applied as soon as the class is first used.
        /// </summary>
        static Audio()
        {
            // Initial values
            currentMediaPlayerVolume = mediaPlayerVolume;
            currentSoundEffectVolume = soundEffectVolume;
            mediaPlayerMuted = false;
            soundEffectsMuted = false;
            resetVolumes();
        }

        #region Methods

        /// <summary>
        /// Plays a song that is repeating if specified.
        /// </summary>
        public static void playSong(Song s, bool repeat)
        {
            // If the song is repeating
            MediaPlayer.IsRepeating = repeat;

            // Play the new song
            MediaPlayer.Play(s);
        }

        /// <summary>
        /// Plays a sound effect, without any volume or pitch parameters.
        /// </summary>
        public static void playSoundEffect(SoundEffect s)
        {
            playSoundEffect(s, 1, 0);
        }

        /// <summary>
        /// Plays a sound effect, with a volume parameter between 0 and 1.
        /// </summary>
        public static void playSoundEffect(SoundEffect s, float volume)
        {
            playSoundEffect(s, volume, 0);
        }

        /// <summary>
        /// Plays a sound effect, with volume from 0 to 1, and pitch from -1 to 1, where 0 is normal.
        /// </summary>
        public static void playSoundEffect(SoundEffect s, float volume, float pitch)
        {
            // The library rejects volume and pitch outside these ranges, so the values are clamped
            // first. Pan is always centred.
            s.Play(MathHelper.Clamp(volume, 0, 1), MathHelper.Clamp(pitch, -1, 1), 0);
        }

        /// <summary>
        /// Returns a sound instance for the sound specified in the parameter.
        /// </summary>
        public static SoundEffectInstance getSoundEffectInstance(SoundEffect s)
        {
            return s.CreateInstance();
        }

        /// <summary>
        /// Plays a sound effect instance, without any volume or pitch parameters.
        /// </summary>
        public static void playSoundEffectInstance(SoundEffectInstance s)
        {
            s.Play();
        }

        /// <summary>
        /// Plays a sound effect instance, with a volume parameter between 0 and 1.
        /// </summary>
        public static void playSoundEffectInstance(SoundEffectInstance s, float volume)
        {
            // Unlike the SoundEffect overload, this volume is not clamped.
            s.Volume = volume;
            s.Play();
        }

        /// <summary>
        /// Sets the volume of the media player (song).
        /// </summary>
        public static void setMediaPlayerVolume(float volume)
        {
            currentMediaPlayerVolume = volume;
            // The requested volume is always stored, so that unmuting restores it. While muted,
            // the player stays silent.
            MediaPlayer.Volume = mediaPlayerMuted ? 0 : volume;
        }

        /// <summary>
        /// Sets the volume of sound effects.
        /// </summary>
        public static void setSoundEffectVolume(float volume)
        {
            currentSoundEffectVolume = volume;
            // The master volume scales every sound effect, including ones already playing. The
            // stored value is kept for unmuting.
            SoundEffect.MasterVolume = soundEffectsMuted ? 0 : volume;
        }

        /// <summary>
        /// Resets the volume of the media player (song).
        /// </summary>
        public static void resetMediaPlayerVolume()
        {            
            // The player is set before the stored value, but a mute still holds the output at 0.
            MediaPlayer.Volume = (mediaPlayerMuted ? 0 : mediaPlayerVolume);
            currentMediaPlayerVolume = mediaPlayerVolume;
        }

        /// <summary>
        /// Resets the volume of sound effects.
        /// </summary>
        public static void resetSoundEffectVolume()
        {
            SoundEffect.MasterVolume = (soundEffectsMuted ? 0 : soundEffectVolume);
            currentSoundEffectVolume = soundEffectVolume;
        }

        /// <summary>
        /// Resets the volumes of all sounds.
        /// </summary>
        public static void resetVolumes()
        {
            resetMediaPlayerVolume();
            resetSoundEffectVolume();
        }

        /// <summary>
        /// Mutes the media player (song).
        /// </summary>
        public static void muteMediaPlayer()
        {
            mediaPlayerMuted = true;
            MediaPlayer.Volume = 0;
        }

        /// <summary>
        /// Unmutes the media player (song).
        /// </summary>
        public static void unmuteMediaPlayer()
        {
            mediaPlayerMuted = false;
            // Unmuting restores the last requested volume, not the default.
            MediaPlayer.Volume = currentMediaPlayerVolume;
        }

        /// <summary>
        /// Mutes sound effects.
        /// </summary>
        public static void muteSoundEffects()
        {
            soundEffectsMuted = true;
            SoundEffect.MasterVolume = 0;
        }

        /// <summary>
        /// Unmutes sound effects.
        /// </summary>
        public static void unmuteSoundEffects()
        {
            soundEffectsMuted = false;
            SoundEffect.MasterVolume = currentSoundEffectVolume;
        }

        #endregion
    }
}
