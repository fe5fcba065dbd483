/*
 * Main window: a tree of the dictionary files in the Content folder, and a grid bound to the words
 * of WordsManager, the shared current dictionary. Picking a file in the tree loads it into
 * WordsManager, which refills the same Words collection the grid shows, so the grid follows
 * without rebinding. Toolbar buttons open the other windows, merge a chosen file into the loaded
 * dictionary, and rebuild the tree after files may have changed. Dragging grid rows reorders and
 * saves words, and dropping files on the tree copies them into Content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Microsoft.Win32;
using WpfWordsLearner.Interop;
using WpfWordsLearner.Model;

namespace WpfWordsLearner
{
    /// <summary>
    /// The dictionaries of the Content folder on the left, the words of the loaded one on the right.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        #region Window

        /// <summary>
        /// Extends the glass frame over the client area and hides the caption and icon.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // Without desktop composition there is no glass to extend, so the window keeps its
            // ordinary frame.
            if (!DWM.DwmIsCompositionEnabled())
                return;

            IntPtr handle = new WindowInteropHelper(this).Handle;
            // Both the WPF background and the HWND's composition background must be transparent,
            // or the extended glass is painted over.
            Background = Brushes.Transparent;
            HwndSource.FromHwnd(handle).CompositionTarget.BackgroundColor = Colors.Transparent;
            // Margins of -1 on every side extend the frame over the whole client area.
            DWM.MARGINS margins = new DWM.MARGINS { Left = -1, Right = -1, Top = -1, Bottom = -1 };
            DWM.DwmExtendFrameIntoClientArea(handle, ref margins);

            DWM.WTA_OPTIONS options = new DWM.WTA_OPTIONS();
            options.Flags = DWM.WTNCA_NODRAWCAPTION | DWM.WTNCA_NODRAWICON;
            // Mask selects which flags the call changes, so setting it equal to Flags turns both
            // on.
            options.Mask = options.Flags;
            int result = DWM.SetWindowThemeAttribute(handle, DWM.WindowThemeAttributeType.WTA_NONCLIENT, ref options, (uint)Marshal.SizeOf(typeof(DWM.WTA_OPTIONS)));
            // A nonzero HRESULT is only logged, and the window still opens.
            if (result != 0)
                App.Log.Warn(string.Format("SetWindowThemeAttribute failed: 0x{0:X8}", result));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Skipped while Designer.InDesignMode is set, so the designer does not read the
            // Content folder or bind the words.
            if (Designer.InDesignMode)
                return;
            RefreshTree();
            // The grid binds to the singleton's collection once; later loads change its items, not
            // the instance.
            m_grid.ItemsSource = WordsManager.Instance.Words;
        }

        private void RefreshTree()
        {
            // A new root node is built each time, and its constructor lists the folder's files
            // again, so this is how the tree picks up new or copied files.
            m_tree.ItemsSource = new List<DirectoryModel> { new DirectoryModel(App.pathToContent) };
        }

        private void LoadDictionary(string fileName)
        {
            // A bad or unreadable file is logged and reported without ending the app. Load parses
            // before it clears the words, so a file that fails to parse leaves the words and file
            // name shown before in place.
            try
            {
                WordsManager.Instance.Load(fileName);
            }
            catch (Exception ex)
            {
                App.Log.Error(string.Format("Cannot load {0}", fileName), ex);
                MessageBox.Show(string.Format("Cannot load {0}: {1}", fileName, ex.Message), Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Toolbar

        private void NewDictionary_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the dialog closes, so the tree is rebuilt only after a new
            // file may have been written.
            new NewDictionaryWindow { Owner = this }.ShowDialog();
            RefreshTree();
        }

        private void AddWord_Click(object sender, RoutedEventArgs e)
        {
            // The grid shows the added word through the Words collection.
            new AddWordsWindow { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Merges a chosen dictionary into the loaded one and reloads it.
        /// </summary>
        private void Merge_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Dictionary (*.xml)|*.xml|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) != true)
                return;
            try
            {
                // Only an ArgumentException is caught here; its message is shown as the missing
                // item, and nothing is reloaded.
                new MergeModule().Merge(WordsManager.Instance.FileName, dialog.FileName);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(string.Format("Nothing to merge: {0} is missing.", ex.Message), Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The loaded file is read again, so the grid shows its contents after the merge.
            LoadDictionary(WordsManager.Instance.FileName);
            RefreshTree();
        }

        private void TranslateFile_Click(object sender, RoutedEventArgs e)
        {
            // Show rather than ShowDialog keeps the main window usable. As owned windows, they
            // stay above it and close with it.
            new FileTranslationWindow { Owner = this }.Show();
        }

        private void TranslateText_Click(object sender, RoutedEventArgs e)
        {
            new TranslateWindow { Owner = this }.Show();
        }

        private void Test_Click(object sender, RoutedEventArgs e)
        {
            new TestWindow { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Learn and LearnHarder differ only in which course the generator builds; both open the
        /// same modal LearnWindow.
        /// </summary>
        private void Learn_Click(object sender, RoutedEventArgs e)
        {
            new LearnWindow(new LerningModelGenerator().GenerateLearningCourse()) { Owner = this }.ShowDialog();
        }

        private void LearnHarder_Click(object sender, RoutedEventArgs e)
        {
            new LearnWindow(new LerningModelGenerator().GenerateLearningCourseComplicated()) { Owner = this }.ShowDialog();
        }

        #endregion

        #region Dictionaries tree

        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only file names are strings in the tree. Selecting the folder node gives a
            // DirectoryModel, so the cast yields null and nothing loads.
            string name = e.NewValue as string;
            if (name != null)
                LoadDictionary(Path.Combine(App.pathToContent, name));
        }

        /// <summary>
        /// Copies the dropped files into the Content folder.
        /// </summary>
        private void Tree_Drop(object sender, DragEventArgs e)
        {
            // Drops that carry no file list, such as text, give null and are ignored.
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
                return;
            foreach (string file in files)
            {
                // The overwrite flag replaces a dictionary of the same name already in Content;
                // copying does not load the file.
                File.Copy(file, Path.Combine(App.pathToContent, Path.GetFileName(file)), true);
            }
            RefreshTree();
        }

        #endregion

        #region Words grid

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIElement element = m_grid.GetDragElementFromHitTest(e);
            // A press outside any draggable element starts no drag.
            if (element == null)
                return;
            DataGridRow row = element.FindVisualParent<DataGridRow>();
            if (row != null)
                DragDrop.DoDragDrop(row, new DataObject(typeof(WordsModel), row.Item), DragDropEffects.Move);
        }

        /// <summary>
        /// Moves the dragged word to the row it is dropped on.
        /// </summary>
        private void Grid_Drop(object sender, DragEventArgs e)
        {
            WordsModel word = e.Data.GetData(typeof(WordsModel)) as WordsModel;
            DataGridRow target = ((DependencyObject)e.OriginalSource).FindAnchestor<DataGridRow>();
            // A drop outside any row, or of data that is not a word, is ignored.
            if (word == null || target == null)
                return;
            // Passes the dragged word's current index and the target row's index. MoveWord moves
            // the word and saves the file, so dropping the word at index 5 on row 2 puts it at 2
            // and shifts the former rows 2 to 4 down by one.
            WordsManager.Instance.MoveWord(new DataGridRowDropEventArgs(word, WordsManager.Instance.Words.IndexOf(word), target.GetIndex()));
        }

        #endregion
    }
}
