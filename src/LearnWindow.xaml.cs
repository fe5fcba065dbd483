/*
 * Plays a course of question-and-answer cards in order. The constructor turns the list into a
 * queue and shows the first card. Each Next clears the answer and takes the next card, and Show
 * answer reveals the current card's answer. Once the queue is empty, both buttons are disabled, so
 * an empty course ends at once.
 */
using System.Collections.Generic;
using System.Windows;
using WpfWordsLearner.Model;

namespace WpfWordsLearner
{
    /// <summary>
    /// Shows the cards of a learning course one by one.
    /// </summary>
    public partial class LearnWindow : Window
    {
        private readonly Queue<LearnItem> m_course;
        private LearnItem m_item = null;

        public LearnWindow(List<LearnItem> course)
        {
            InitializeComponent();
            m_course = course.ToQueue();
            ShowNext();
        }

        private void ShowNext()
        {
            m_answer.Text = string.Empty;
            if (m_course.Count == 0)
            {
                m_question.Text = "The course is done.";
                m_showAnswer.IsEnabled = false;
                m_next.IsEnabled = false;
                return;
            }
            m_item = m_course.Dequeue();
            m_question.Text = m_item.Question;
        }

        private void ShowAnswer_Click(object sender, RoutedEventArgs e)
        {
            m_answer.Text = m_item.Answer;
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            ShowNext();
        }
    }
}
