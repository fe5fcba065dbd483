/*
 * Holds one test item as dependency properties that the UI can bind to: the word asked, the answer
 * typed and whether the answer was judged correct.
 */
using System.Windows;

namespace WpfWordsLearner.Model
{
    public class TestWordModel : DependencyObject
    {
        /// <summary>
        /// The registered name must stay equal to the CLR property name for bindings to find it.
        /// Word defaults to null.
        /// </summary>
        public static readonly DependencyProperty WordProperty =
            DependencyProperty.Register("Word", typeof(WordsModel), typeof(TestWordModel), new PropertyMetadata());

        public WordsModel Word
        {
            get { return (WordsModel)GetValue(WordProperty); }
            set { SetValue(WordProperty, value); }
        }

        public static readonly DependencyProperty IsCorrectProperty =
            DependencyProperty.Register("IsCorrect", typeof(bool), typeof(TestWordModel), new PropertyMetadata(false));

        public bool IsCorrect
        {
            get { return (bool)GetValue(IsCorrectProperty); }
            set { SetValue(IsCorrectProperty, value); }
        }

        /// <summary>
        /// Answer starts as an empty string rather than null, so callers can read it before
        /// anything is typed.
        /// </summary>
        public static readonly DependencyProperty AnswerProperty =
            DependencyProperty.Register("Answer", typeof(string), typeof(TestWordModel), new PropertyMetadata(string.Empty));

        public string Answer
        {
            get { return (string)GetValue(AnswerProperty); }
            set { SetValue(AnswerProperty, value); }
        }
    }
}
