/*
 * View model that lets the user pick a text file, reads its non-blank lines, and sends each line
 * to a translation service from "en" to "ru" in parallel. The results are written as "original -
 * translation" lines to a sibling file, and any earlier output is kept as a backup. The work runs
 * on a background task. Running is true while it runs. Two continuations reset Running and publish
 * or clear Translated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using WpfWordsLearner.Helper;
using WpfWordsLearner.ServiceReferenceTranslater;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.IO;
using System.Threading.Tasks;

namespace WpfWordsLearner.ViewModels
{
  public class FileTranslationViewModel : BaseViewModel
  {
    #region .Ctor

    public FileTranslationViewModel()
    {
    }

    #endregion

    #region Props

    /// <summary>
    /// Guards the lists during the parallel loops, because List&lt;T&gt;.Add is not safe under
    /// concurrent calls.
    /// </summary>
    private readonly object syncRoot = new object();

    private string fname;
    public string FileName
    {
      get
      {
        return fname;
      }
      set
      {
        fname = value;
        OnPropertyChanged(() => FileName);
      }
    }


    private List<string> words;
    public List<string> ForTranslation
    {
      get
      {
        return words;
      }
      set
      {
        words = value;
        OnPropertyChanged(() => ForTranslation);
      }
    }

    private List<string> wordsTranslated;
    public List<string> Translated
    {
      get
      {
        return wordsTranslated;
      }
      set
      {
        wordsTranslated = value;
        OnPropertyChanged(() => Translated);
      }
    }


    /// <summary>
    /// Counts the non-blank lines read. Translated can end up shorter when the service returns null
    /// responses.
    /// </summary>
    private int wordsCount;
    public int WordsCount
    {
      get
      {
        return wordsCount;
      }
      set
      {
        wordsCount = value;
        OnPropertyChanged(() => WordsCount);
      }
    }

    private float perc;
    public float Percentages
    {
      get
      {
        return perc;
      }
      set
      {
        perc = value;
        OnPropertyChanged(() => Percentages);
      }
    }

    private bool running;
    public bool Running
    {
      get
      {
        return running;
      }
      set
      {
        running = value;
        OnPropertyChanged(() => Running);
      }
    }

    /// <summary>
    /// When true, the results are sorted with the default string comparer before writing. Without
    /// it they stay in the order the parallel calls finished.
    /// </summary>
    private bool m_useSort;
    public bool UseSort
    {
      get
      {
        return m_useSort;
      }
      set
      {
        m_useSort = value;
        OnPropertyChanged(() => UseSort);
      }
    }

    #endregion

    #region CMD

    public ICommand TranslateCommand
    {
      get
      {
        return new BaseCommand(TranslateExecuted, CanTranslate);
      }
    }

    /// <summary>
    /// Returns at once. The file reading, translation and writing all happen inside the task
    /// started at the end.
    /// </summary>
    private void TranslateExecuted()
    {
      if (string.IsNullOrEmpty(FileName))
        return;
      ForTranslation = new List<string>();
      if (Translated != null)
      {
        Translated.Clear();
        Translated = null;
      }

      // The task is created unstarted so both continuations are attached before it can finish.
      Task task = new Task(() =>
      {
        Running = true;

        string[] fileLines = File.ReadAllLines(FileName);
        // An empty file ends the task as completed, so the success continuation runs with
        // Translated still null and no output file is written.
        if (fileLines == null || fileLines.Length == 0)
          return;

        // Lines are added in the order threads reach them, not in file order.
        Parallel.ForEach(fileLines, line =>
        {
          // Blank and whitespace-only lines are skipped.
          if (string.IsNullOrWhiteSpace(line))
            return;

          #region Cleaning

          lock (syncRoot)
          {
            // Only lines beginning with a space are trimmed, so "  cat" becomes "cat" while
            // "\tcat" is kept as is.
            ForTranslation.Add(line.StartsWith(" ") ? line.TrimStart() : line);
          }

          #endregion
        }
        );
        WordsCount = ForTranslation.Count;
        Translated = new List<string>();
        // One client is shared by every parallel request and is disposed once all of them return.
        using (TranslateServiceClient client = new TranslateServiceClient())
        {
          Parallel.ForEach(ForTranslation, line =>
          {
            TranslationRequest request = new TranslationRequest();
            request.Content = line;
            request.FromLanguage = "en";
            request.ToLanguage = "ru";
            TranslationResponse response = client.Translate(request);
            if (response != null)
            {
              // For example, an OriginalText of " cat " with an empty result gives "cat - ".
              line = string.Format("{0} - {1}", response.OriginalText.Trim(), string.IsNullOrEmpty(response.TranslationResult) ? string.Empty : response.TranslationResult.Trim());
              lock (syncRoot)
              {
                Translated.Add(line);
              }
            }
          });
        }
        ForTranslation.Clear();
        ForTranslation = null;
        if (m_useSort)
        {
          Translated.Sort();
        }
        
        // For example, C:\docs\words.txt writes C:\docs\words_Translated.txt, and an existing copy
        // is moved to words_Translated.backup.
        string destFile = Path.Combine(Path.GetDirectoryName(FileName), string.Format("{0}_{1}.txt", Path.GetFileNameWithoutExtension(FileName), "Translated"));
        if (File.Exists(destFile))
        {
          string backupFile = Path.ChangeExtension(destFile, ".backup");
          // The older backup is deleted first because File.Move throws when the destination
          // already exists.
          if (File.Exists(backupFile))
            File.Delete(backupFile);
          File.Move(destFile, backupFile);
        }
        using (StreamWriter strW = new StreamWriter(destFile))
        {
          foreach (string line in Translated)
          {
            strW.WriteLine(line);
          }
          strW.Flush();
        }
      });
      // Logs the flattened exception and drops any partial results.
      task.ContinueWith(prevTask =>
      {
        Running = false;
        App.Log.Error("Exception occured while translating file", prevTask.Exception.Flatten());
        prevTask.Dispose();
        Translated = null;
      }, TaskContinuationOptions.NotOnRanToCompletion);
      task.ContinueWith(prevTask =>
      {
        // Raised again because items added to the list do not notify the view.
        OnPropertyChanged(() => Translated);
        Running = false;
        prevTask.Dispose();
      }, TaskContinuationOptions.OnlyOnRanToCompletion);

      task.Start();
    }

    /// <summary>
    /// Checks the service only by constructing and disposing a client. Only
    /// EndpointNotFoundException yields false, and other exceptions propagate.
    /// </summary>
    public bool CanTranslate()
    {
      bool result = false;
      try
      {
        using (TranslateServiceClient client = new TranslateServiceClient())
        {
        }
        result = true;
      }
      catch (EndpointNotFoundException)
      {
        result = false;
      }
      return result;
    }

    public ICommand ChooseCommand
    {
      get
      {
        return new BaseCommand(ChooseExecuted, null);
      }
    }

    private void ChooseExecuted()
    {
      Microsoft.Win32.OpenFileDialog openFile = new Microsoft.Win32.OpenFileDialog();
      openFile.Filter = "Text file (*.txt)|*.txt";
      bool? exec = openFile.ShowDialog();
      // FileName changes only when the user confirms the dialog.
      if (exec.HasValue && exec.Value)
      {
        FileName = openFile.FileName;
      }
    }

    #endregion
  }
}
