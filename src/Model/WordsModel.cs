/*
 * One dictionary entry held as two dependency properties, so bound grid cells see edits without
 * change events. Both default to an empty string rather than null. As a DependencyObject, each
 * instance is tied to the thread that created it.
 */
using System.Windows;

namespace WpfWordsLearner.Model
{
    /// <summary>
    /// One word of a dictionary and its translation.
    /// </summary>
    public class WordsModel : DependencyObject
    {
        public static readonly DependencyProperty EnglishWordProperty =
            DependencyProperty.Register("EnglishWord", typeof(string), typeof(WordsModel), new PropertyMetadata(string.Empty));

        public string EnglishWord
        {
            get { return (string)GetValue(EnglishWordProperty); }
            set { SetValue(EnglishWordProperty, value); }
        }

        public static readonly DependencyProperty TranslateProperty =
            DependencyProperty.Register("Translate", typeof(string), typeof(WordsModel), new PropertyMetadata(string.Empty));

        public string Translate
        {
            get { return (string)GetValue(TranslateProperty); }
            set { SetValue(TranslateProperty, value); }
        }
    }
}
