// Stand-in for XNA's SoundEffect and SoundEffectInstance, playing through OpenAL (libopenal.so.1).
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioChannels { Mono = 1, Stereo = 2 }

    /// <summary>
    /// This stub's SoundState has only Playing and Stopped, so State never reports a pause; XNA's
    /// SoundState also has Paused.
    /// </summary>
    public enum SoundState { Playing, Stopped }

    internal static class AL
    {
        private const string Lib = "libopenal.so.1";
        public const int Gain = 0x100A, Pitch = 0x1003, Position = 0x1004, Buffer = 0x1009, SourceState = 0x1010, Playing = 0x1012;
        public const int FormatMono16 = 0x1101, FormatStereo16 = 0x1103;
        private static readonly object LockDevice = new object();
        private static IntPtr Device = IntPtr.Zero;

        [DllImport(Lib)] private static extern IntPtr alcOpenDevice(string name);
        [DllImport(Lib)] private static extern IntPtr alcCreateContext(IntPtr device, IntPtr attributes);
        [DllImport(Lib)] private static extern bool alcMakeContextCurrent(IntPtr context);
        [DllImport(Lib)] public static extern void alGenBuffers(int n, out uint buffer);
        [DllImport(Lib)] public static extern void alDeleteBuffers(int n, ref uint buffer);
        [DllImport(Lib)] public static extern void alBufferData(uint buffer, int format, byte[] data, int size, int frequency);
        [DllImport(Lib)] public static extern void alGenSources(int n, out uint source);
        [DllImport(Lib)] public static extern void alDeleteSources(int n, ref uint source);
        [DllImport(Lib)] public static extern void alSourcei(uint source, int param, int value);
        [DllImport(Lib)] public static extern void alSourcef(uint source, int param, float value);
        [DllImport(Lib)] public static extern void alSource3f(uint source, int param, float x, float y, float z);
        [DllImport(Lib)] public static extern void alGetSourcei(uint source, int param, out int value);
        [DllImport(Lib)] public static extern void alSourcePlay(uint source);
        [DllImport(Lib)] public static extern void alSourceStop(uint source);
        [DllImport(Lib)] public static extern void alListenerf(int param, float value);

        /// <summary>
        /// Opens the default device and its context once; throws while no device opens.
        /// </summary>
        public static void Open()
        {
            lock (LockDevice)
            {
                if (Device != IntPtr.Zero)
                    return;
                IntPtr device = alcOpenDevice(null);
                if (device == IntPtr.Zero)
                    throw new InvalidOperationException("No audio device");
                alcMakeContextCurrent(alcCreateContext(device, IntPtr.Zero));
                Device = device;
                alListenerf(Gain, SoundEffect.MasterVolume);
            }
        }

        public static bool IsOpen => Device != IntPtr.Zero;
    }

    public class SoundEffect : IDisposable
    {
        private static float masterVolume = 1;
        internal uint Buffer;

        /// <summary>
        /// The stub hands the bytes to OpenAL without checks, while XNA's constructor throws
        /// ArgumentException for an empty buffer or a sample rate outside 8000 to 48000 Hz.
        /// </summary>
        public SoundEffect(byte[] buffer, int sampleRate, AudioChannels channels)
        {
            AL.Open();
            AL.alGenBuffers(1, out Buffer);
            AL.alBufferData(Buffer, channels == AudioChannels.Stereo ? AL.FormatStereo16 : AL.FormatMono16, buffer, buffer.Length, sampleRate);
            Duration = TimeSpan.FromSeconds((double)buffer.Length / (2 * (int)channels) / sampleRate);
        }

        public TimeSpan Duration { get; }

        public static float MasterVolume
        {
            get { return masterVolume; }
            set
            {
                masterVolume = value;
                if (AL.IsOpen)
                    AL.alListenerf(AL.Gain, value);
            }
        }

        public SoundEffectInstance CreateInstance() => new SoundEffectInstance(this);

        public void Dispose()
        {
            AL.alDeleteBuffers(1, ref Buffer);
        }
    }

    public class SoundEffectInstance : IDisposable
    {
        private uint Source;
        private float volume = 1, pan, pitch;

        internal SoundEffectInstance(SoundEffect effect)
        {
            AL.alGenSources(1, out Source);
            AL.alSourcei(Source, AL.Buffer, (int)effect.Buffer);
        }

        public float Volume
        {
            get { return volume; }
            // No range check here, while XNA throws ArgumentOutOfRangeException for a volume
            // outside 0 to 1.
            set { volume = value; AL.alSourcef(Source, AL.Gain, value); }
        }

        public float Pan
        {
            get { return pan; }
            set { pan = value; AL.alSource3f(Source, AL.Position, value, 0, 0); }
        }

        /// <summary>
        /// In octaves, from -1 to 1.
        /// </summary>
        public float Pitch
        {
            get { return pitch; }
            set { pitch = value; AL.alSourcef(Source, AL.Pitch, (float)Math.Pow(2, value)); }
        }

        public SoundState State
        {
            get
            {
                AL.alGetSourcei(Source, AL.SourceState, out int state);
                return state == AL.Playing ? SoundState.Playing : SoundState.Stopped;
            }
        }

        public void Play() => AL.alSourcePlay(Source);

        public void Stop() => AL.alSourceStop(Source);

        public void Dispose()
        {
            AL.alSourceStop(Source);
            AL.alDeleteSources(1, ref Source);
        }
    }
}
