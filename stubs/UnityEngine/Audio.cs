// Stand-in for Unity's audio: sources that play clips of real samples, the listener volume, and
// the microphone, a device whose sound level the console player feeds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal readonly float[] samples;
        internal readonly int frequency;

        internal AudioClip(int length, int frequency)
        {
            samples = new float[length];
            this.frequency = frequency;
        }
    }

    public class AudioBehaviour : Behaviour
    {
    }

    public enum FFTWindow
    {
        Rectangular = 0
    }

    public sealed class AudioListener : AudioBehaviour
    {
        static float volumeValue = 1f;

        public static float volume
        {
            get { return volumeValue; }
            set { volumeValue = value; }
        }
    }

    public sealed class AudioSource : AudioBehaviour
    {
        internal bool isPlaying;
        internal bool paused;
        internal float playTime;

        public AudioClip clip { get; set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
            playTime = 0f;
            if (!Audio.playing.Contains(this)) Audio.playing.Add(this);
        }

        public void Pause()
        {
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
        }

        internal void Stop()
        {
            isPlaying = false;
            paused = false;
            Audio.playing.Remove(this);
        }

        /// <summary>
        /// The magnitude spectrum of the clip at the play position: a plain DFT over a window of
        /// twice as many samples as bins, each bin scaled by the window length.
        /// </summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            Array.Clear(samples, 0, samples.Length);
            if (clip == null || !isPlaying) return;
            int n = samples.Length * 2;
            int start = Math.Min((int)(playTime * clip.frequency), Math.Max(0, clip.samples.Length - n));
            for (int k = 0; k < samples.Length; k++)
            {
                double re = 0, im = 0;
                for (int i = 0; i < n && start + i < clip.samples.Length; i++)
                {
                    double angle = 2 * Math.PI * k * i / n;
                    re += clip.samples[start + i] * Math.Cos(angle);
                    im -= clip.samples[start + i] * Math.Sin(angle);
                }
                samples[k] = (float)(Math.Sqrt(re * re + im * im) / n);
            }
        }
    }

    internal static class Audio
    {
        internal static readonly List<AudioSource> playing = new List<AudioSource>();

        internal static void Advance(float seconds)
        {
            foreach (AudioSource source in playing.ToArray())
            {
                if (source.destroyed) { playing.Remove(source); continue; }
                if (source.paused) continue;
                source.playTime += seconds;
                if (source.clip != null && source.playTime * source.clip.frequency >= source.clip.samples.Length) source.Stop();
            }
        }
    }

    /// <summary>
    /// One stand-in device. While it records, each frame adds a tone whose amplitude is the sound
    /// level the player feeds (0 silent, 1 as loud as the device takes).
    /// </summary>
    public sealed class Microphone
    {
        internal const string DeviceName = "Stand-in microphone";
        internal const float ToneHz = 430.6640625f;
        internal static float level;
        static AudioClip recording;
        static int written;

        public static string[] devices { get { return new[] { DeviceName }; } }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recording = new AudioClip(lengthSec * frequency, frequency);
            written = 0;
            return recording;
        }

        public static void End(string deviceName)
        {
            recording = null;
        }

        internal static void Record(float seconds)
        {
            if (recording == null) return;
            int count = (int)(seconds * recording.frequency);
            for (int i = 0; i < count && written < recording.samples.Length; i++, written++)
                recording.samples[written] = level * (float)Math.Sin(2 * Math.PI * ToneHz * written / recording.frequency);
        }
    }
}
