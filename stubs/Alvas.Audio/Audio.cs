// Stand-in for the Alvas.Audio library (not served by any registry): only what AlvasVoiceManager
// calls. PlayerEx is a plain stand-in for the sound device: it keeps its state and the queued
// data but plays nothing. Mp3Reader decodes for real, through the NLayer package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NLayer;

namespace Alvas.Audio
{
    public enum DeviceState
    {
        Closed,
        Opened,
        Playing,
        Paused
    }

    public sealed class PlayerEx : IDisposable
    {
        private readonly Queue<byte[]> m_data = new Queue<byte[]>();
        private DeviceState m_state = DeviceState.Closed;

        public DeviceState State
        {
            get { return m_state; }
        }

        public void OpenPlayer(IntPtr format)
        {
            m_state = DeviceState.Opened;
        }

        public void AddData(byte[] data)
        {
            m_data.Enqueue(data);
        }

        public void StartPlay()
        {
            m_state = DeviceState.Playing;
        }

        public void ResumePlay()
        {
            m_state = DeviceState.Playing;
        }

        public void Dispose()
        {
            m_data.Clear();
            m_state = DeviceState.Closed;
        }
    }

    /// <summary>
    /// Reads an MP3 stream as 16-bit PCM.
    /// </summary>
    public sealed class Mp3Reader : IDisposable
    {
        private readonly MpegFile m_file;
        private IntPtr m_format = IntPtr.Zero;

        public Mp3Reader(Stream stream)
        {
            m_file = new MpegFile(stream);
        }

        public int GetDurationInMS()
        {
            return (int)m_file.Duration.TotalMilliseconds;
        }

        /// <summary>
        /// A WAVEFORMATEX for PCM at the file's rate and channels, freed by Dispose.
        /// </summary>
        public IntPtr ReadFormat()
        {
            if (m_format == IntPtr.Zero)
            {
                short blockAlign = (short)(m_file.Channels * 2);
                m_format = Marshal.AllocHGlobal(18);
                Marshal.WriteInt16(m_format, 0, 1);
                Marshal.WriteInt16(m_format, 2, (short)m_file.Channels);
                Marshal.WriteInt32(m_format, 4, m_file.SampleRate);
                Marshal.WriteInt32(m_format, 8, m_file.SampleRate * blockAlign);
                Marshal.WriteInt16(m_format, 12, blockAlign);
                Marshal.WriteInt16(m_format, 14, 16);
                Marshal.WriteInt16(m_format, 16, 0);
            }
            return m_format;
        }

        /// <summary>
        /// PCM bytes from the given second for the given number of seconds, fewer at the end.
        /// </summary>
        public byte[] ReadData(int second, int seconds)
        {
            m_file.Time = TimeSpan.FromSeconds(second);
            float[] samples = new float[seconds * m_file.SampleRate * m_file.Channels];
            int read = m_file.ReadSamples(samples, 0, samples.Length);
            byte[] data = new byte[read * 2];
            for (int i = 0; i < read; i++)
            {
                short sample = (short)(Math.Max(-1f, Math.Min(1f, samples[i])) * short.MaxValue);
                data[i * 2] = (byte)sample;
                data[i * 2 + 1] = (byte)(sample >> 8);
            }
            return data;
        }

        public void Dispose()
        {
            m_file.Dispose();
            if (m_format != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_format);
                m_format = IntPtr.Zero;
            }
        }
    }
}
