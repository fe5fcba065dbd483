/*
 * Plays one MP3 stream per call on a fresh NAudio WaveOut device that is created, subscribed,
 * unsubscribed and disposed inside Play, so only the AutoResetEvent outlives a call. The caller
 * blocks until PlaybackStopped sets the event or three seconds pass. A device still playing is
 * then stopped before disposal, and the decoder streams are closed last.
 */
using System;
using System.IO;
using System.Threading;
using NAudio.Wave;

namespace WpfWordsLearner
{
    public sealed class VoiceManager2 : IDisposable
    {
        AutoResetEvent m_event = null;

        public VoiceManager2()
        {
            m_event = new AutoResetEvent(false);
        }
        /// <summary>
        /// 播放MP3声音
        /// </summary>
        /// <param name="mp3File"></param>
        public void Play(Stream mp3File)
        {
            IWavePlayer waveOutDevice = new WaveOut();

            WaveStream audioReader = null;
            WaveChannel32 volumeStream = null;

            WaveStream mp3Reader = new Mp3FileReader(mp3File);
            audioReader = volumeStream = new WaveChannel32(mp3Reader);

            waveOutDevice.Init(audioReader);
            // Subscribed after Init and removed again before Dispose, so each call's device is
            // attached to this handler only while that call runs.
            waveOutDevice.PlaybackStopped += waveOutDevice_PlaybackStopped;
            waveOutDevice.Play();

            m_event.WaitOne(TimeSpan.FromSeconds(3));

            if (waveOutDevice != null)
            {
                // Because the handler is unhooked before Stop, this Stop's PlaybackStopped does
                // not set the shared event, and the next call's wait is not ended early by it.
                waveOutDevice.PlaybackStopped -= waveOutDevice_PlaybackStopped;

                if (waveOutDevice.PlaybackState == PlaybackState.Playing)
                    waveOutDevice.Stop();

                waveOutDevice.Dispose();
                waveOutDevice = null;
            }

            // The streams are closed only once the device no longer reads them.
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
            // Sets the one event that all calls share. An AutoResetEvent releases a single waiter
            // and then resets itself.
            m_event.Set();
        }
        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            if (m_event != null)
            {
                m_event.Reset();
                m_event.Dispose();
            }
        }
    }
}
