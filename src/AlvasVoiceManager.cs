/*
 * Plays an MP3 stream through an Alvas.Audio PlayerEx by cutting it into five-second chunks and
 * queuing all of them before playback begins. One PlayerEx lives as long as the object, while the
 * reader is replaced on each fresh StartPlay. The fields pos, len and seconds are shared by
 * StartPlay and ReadData to walk the stream. StartPlay on a paused player resumes it instead of
 * reloading.
 */
using System;
using Alvas.Audio;
using System.IO;

namespace WpfWordsLearner
{
    public sealed class AlvasVoiceManager : IDisposable
    {
        PlayerEx playEx = null;

        Mp3Reader reader = null;
        int pos = 0;
        int seconds = 5;
        int len = 0;
        public AlvasVoiceManager()
        {
            playEx = new PlayerEx();
        }
        public void StartPlay(Stream _stream)
        {
            if (playEx.State == DeviceState.Paused)
            {
                playEx.ResumePlay();
            }
            else
            {
                // Reset before the new reader is read, so chunking starts from second 0.
                pos = 0;
                if (reader != null)
                    reader.Dispose();
                reader = new Mp3Reader(_stream);
                // Whole seconds by integer division: 12,345 ms gives 12, so chunks start at 0, 5
                // and 10, and the loop ends with pos at 15.
                len = reader.GetDurationInMS() / 1000;
                // Get the audio format
                IntPtr _format = reader.ReadFormat();
                // Open the output device
                playEx.OpenPlayer(_format);

                // Queues the whole file, chunk by chunk; nothing asks for more once playback starts.
                while (pos <= len)
                    ReadData();

                playEx.StartPlay();
            }

        }
        private void ReadData()
        {
            if (pos <= len)
            {
                byte[] _data = reader.ReadData(pos, seconds);
                pos += seconds;
                playEx.AddData(_data);
            }
        }
        public void Dispose()
        {
            if (playEx != null)
                playEx.Dispose();
            if (reader != null)
                reader.Dispose();
        }
    }
}
