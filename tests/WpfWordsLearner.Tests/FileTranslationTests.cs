/*
 * Exercises the file translation view model end to end. One test hosts the translation service
 * in-process, runs the translate command twice on a temporary word list, and checks the sorted
 * output file, the word count and the backup left by the second run. The other test checks that
 * the command does nothing without a file name. Run blocks until Running falls, because the
 * command's work ends after Execute returns.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Windows.Input;
using WpfWordsLearner.ViewModels;
using Xunit;

namespace WpfWordsLearner.Tests
{
    /// <summary>
    /// Runs FileTranslationViewModel against the translation server stand-in hosted in-process at
    /// the address of App.config.
    /// </summary>
    public class FileTranslationTests
    {
        [Fact]
        public void TranslateCommand_WritesSortedTranslationsAndKeepsOneBackup()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "list.txt");
            // Of these four lines, one is blank and one has leading spaces; the three expected
            // output lines show that the blank line is dropped and "  big dog" is trimmed.
            File.WriteAllLines(file, new[] { "the cat", "", "  big dog", "quick fox" });
            FileTranslationViewModel model = new FileTranslationViewModel { FileName = file, UseSort = true };

            // The host must be open before Run, because the command calls the service at this
            // address.
            using (ServiceHost host = TranslateService.TranslateService.Open(TranslateService.TranslateService.DefaultAddress,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dictionary.xml")))
            {
                Run(model);
                // With UseSort the lines are ordered by their English part (big, quick, the);
                // "quick fox" comes back unchanged because the service keeps words it does not
                // know.
                Assert.Equal(new[] { "big dog - большой собака", "quick fox - quick fox", "the cat - это кот" },
                    File.ReadAllLines(Path.Combine(dir, "list_Translated.txt")));
                Assert.Equal(3, model.WordsCount);

                // The second run finds list_Translated.txt already present and is expected to keep
                // the old file as list_Translated.backup.
                Run(model);
                Assert.True(File.Exists(Path.Combine(dir, "list_Translated.backup")));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TranslateCommand_WithoutFileName_DoesNothing()
        {
            FileTranslationViewModel model = new FileTranslationViewModel();

            model.TranslateCommand.Execute(null);

            Assert.Null(model.ForTranslation);
            Assert.False(model.Running);
        }

        /// <summary>
        /// Runs the command as a button does, CanExecute first, and waits until Running falls.
        /// </summary>
        private static void Run(FileTranslationViewModel model)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            PropertyChangedEventHandler handler = delegate(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "Running" && !model.Running)
                    done.Set();
            };
            // Subscribing before Execute ensures the fall of Running cannot be missed, and the
            // 60-second wait makes a stuck command fail the test instead of hanging it.
            model.PropertyChanged += handler;
            ICommand command = model.TranslateCommand;
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
            // Removing the handler stops this run's handler from still firing during the model's
            // next run.
            model.PropertyChanged -= handler;
        }
    }
}
