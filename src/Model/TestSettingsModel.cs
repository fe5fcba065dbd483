/*
 * Holds a test's word count and scope as dependency properties, so WPF bindings and change
 * notification can work on them.
 */
using System.Windows;

namespace WpfWordsLearner.Model
{
    public class TestSettingsModel : DependencyObject
    {
        public static readonly DependencyProperty WordsCountProperty =
            DependencyProperty.Register("WordsCount", typeof(int), typeof(TestSettingsModel), new PropertyMetadata(0));
        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue; bindings go through the
        /// registered property directly.
        /// </summary>
        public int WordsCount
        {
            get { return (int)GetValue(WordsCountProperty); }
            set { SetValue(WordsCountProperty, value); }
        }

        /// <summary>
        /// Scope defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty ScopeProperty =
           DependencyProperty.Register("Scope", typeof(string), typeof(TestSettingsModel), new PropertyMetadata(string.Empty));
        public string Scope
        {
            get { return (string)GetValue(ScopeProperty); }
            set { SetValue(ScopeProperty, value); }
        }
    }
}
