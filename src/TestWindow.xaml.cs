using System.Collections.Generic;
using System.IO;
using System.Windows;
using WpfWordsLearner.Model;

namespace WpfWordsLearner
{
    /// <summary>
    /// Asks the translations of random words of a dictionary and marks the answers.
    /// </summary>
    public partial class TestWindow : Window
    {
        private List<TestWordModel> m_test = null;

        public TestWindow()
        {
            InitializeComponent();
            m_scope.ItemsSource = new DirectoryModel(App.pathToContent).Dictionaries;
        }

        /// <summary>
        /// Loads the chosen dictionary, if any, and asks WordsCount of its words.
        /// </summary>
        private void Start_Click(object sender, RoutedEventArgs e)
        {
            TestSettingsModel settings = (TestSettingsModel)DataContext;
            if (!string.IsNullOrEmpty(settings.Scope))
                WordsManager.Instance.Load(Path.Combine(App.pathToContent, settings.Scope));
            m_test = new TestGenerator(settings.WordsCount).GenerateTestSet();
            m_words.ItemsSource = m_test;
        }

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            if (m_test != null)
                WordsManager.Instance.CheckTest(m_test);
        }
    }
}
