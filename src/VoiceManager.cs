/*
 * Plays MP3 audio through one NAudio WaveOut device that is kept for the object's lifetime,
 * blocking the caller until playback stops or three seconds pass. Each Play overload wraps its
 * input in an Mp3FileReader and a WaveChannel32, initialises the shared device, starts it, and
 * waits on an AutoResetEvent that the PlaybackStopped handler sets. After the wait the device is
 * stopped and the streams are closed. Dispose unhooks the handler, stops and releases the device,
 * and disposes the event.
 */
using System;
using System.IO;
using System.Threading;
using NAudio.Wave;

namespace WpfWordsLearner
{
    public sealed class VoiceManager : IDisposable
    {
        AutoResetEvent m_event = null;
        IWavePlayer waveOutDevice = null;

        public VoiceManager()
        {
            waveOutDevice = new WaveOut();
            waveOutDevice.PlaybackStopped += waveOutDevice_PlaybackStopped;

            m_event = new AutoResetEvent(false);
        }
        /// <summary>
        /// 播放MP3声音
        /// </summary>
        /// <param name="mp3File"></param>
        public void Play(Stream mp3File)
        {
            WaveStream audioReader = null;
            WaveChannel32 volumeStream = null;

            WaveStream mp3Reader = new Mp3FileReader(mp3File);
            audioReader = volumeStream = new WaveChannel32(mp3Reader);

            waveOutDevice.Init(audioReader);
            // A Stop of the previous clip raises PlaybackStopped too; that signal must not end this wait.
            m_event.Reset();
            waveOutDevice.Play();

            // Returns true when PlaybackStopped fired and false on timeout. In both cases the code
            // goes on to stop the device, so a clip longer than three seconds ends at that point.
            m_event.WaitOne(TimeSpan.FromSeconds(3));

            if (waveOutDevice != null)
                waveOutDevice.Stop();

            if (audioReader != null)
            {
                volumeStream.Close();
                volumeStream = null;
                audioReader.Close();
                audioReader = null;
            }
        }
        public void Play(byte[] data)
        {
            WaveStream audioReader = null;
            WaveChannel32 volumeStream = null;
            // The bytes are copied into a second MemoryStream that is rewound to 0, so the reader
            // starts at the first byte.
            Stream ms = new MemoryStream(data);
            Stream output = new MemoryStream();
            ms.CopyTo(output);
            output.Position = 0;
            WaveStream mp3Reader = new Mp3FileReader(output);
            audioReader = volumeStream = new WaveChannel32(mp3Reader);

            waveOutDevice.Init(audioReader);
            // A Stop of the previous clip raises PlaybackStopped too; that signal must not end this wait.
            m_event.Reset();
            waveOutDevice.Play();

            m_event.WaitOne(TimeSpan.FromSeconds(3));

            if (waveOutDevice != null)
            {
                // Unlike the Stream overload, Stop is called only while the device is still
                // playing. A clip that ended on its own within the wait is therefore not stopped
                // again.
                if (waveOutDevice.PlaybackState == PlaybackState.Playing)
                    waveOutDevice.Stop();
            }

            if (audioReader != null)
            {
                volumeStream.Close();
                volumeStream = null;
                audioReader.Close();
                audioReader = null;
            }
        }
        /// <summary>
        /// play
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void waveOutDevice_PlaybackStopped(object sender, EventArgs e)
        {
            // Runs when WaveOut stops, whether at the end of the data or because Stop was called.
            // The signal stays set until a WaitOne or a Reset consumes it.
            m_event.Set();
        }
        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            if (waveOutDevice != null)
            {
                // Unhooked before Stop, so the stop below does not signal an event that is about
                // to be disposed.
                waveOutDevice.PlaybackStopped -= waveOutDevice_PlaybackStopped;

                if (waveOutDevice.PlaybackState == PlaybackState.Playing)
                    waveOutDevice.Stop();

                waveOutDevice.Dispose();
                waveOutDevice = null;
            }
            if (m_event != null)
            {
                m_event.Reset();
                m_event.Dispose();
            }
        }
    }
}
