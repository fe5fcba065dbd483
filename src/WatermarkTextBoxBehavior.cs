/*
 * Shows placeholder text in a TextBox, as a behavior attached in XAML, by writing the Watermark
 * value into Text in silver whenever the box is empty. The focus and text-change handlers each
 * detach TextChanged before writing Text, so that write does not re-enter the handler. When
 * characters appear in front of a silver watermark, the watermark and everything after it are cut
 * off and the text turns black.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace WpfWordsLearner
{
    public class WatermarkTextBoxBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// The default is an empty string, so GotFocus and TextChanged place nothing until a
        /// watermark is set.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty =
          DependencyProperty.Register("Watermark", typeof(string), typeof(WatermarkTextBoxBehavior), new UIPropertyMetadata(string.Empty));

        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.GotFocus += AssociatedObject_GotFocus;
            this.AssociatedObject.LostFocus += AssociatedObject_LostFocus;
            this.AssociatedObject.TextChanged += AssociatedObject_TextChanged;
        }

        /// <summary>
        /// Removes the three handlers added in OnAttached, so the TextBox no longer calls into the
        /// detached behavior.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
            this.AssociatedObject.LostFocus -= AssociatedObject_LostFocus;
            this.AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
        }

        private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
        {
            // Unlike the other two handlers, this one does not check Watermark, so an empty
            // Watermark still sets the text and the silver brush.
            if (string.IsNullOrEmpty(AssociatedObject.Text))
            {
                AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
                // TextChanged tells watermark text from typed text by comparing Foreground with
                // this same Brushes.Silver value.
                AssociatedObject.Foreground = System.Windows.Media.Brushes.Silver;
                AssociatedObject.Text = Watermark;
                AssociatedObject.TextChanged += AssociatedObject_TextChanged;
                e.Handled = true;
            }
        }

        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only a truly empty box is filled, so on focus a box that already shows the silver
            // watermark keeps it.
            if ((AssociatedObject.Text.Length == 0) && !string.IsNullOrEmpty(Watermark))
            {
                AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
                AssociatedObject.Foreground = System.Windows.Media.Brushes.Silver;
                AssociatedObject.Text = Watermark;
                AssociatedObject.TextChanged += AssociatedObject_TextChanged;
                e.Handled = true;
            }
        }

        private void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Catches the user deleting all the text, and puts the watermark back at once.
            if ((AssociatedObject.Text.Length == 0) && !string.IsNullOrEmpty(Watermark))
            {
                AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
                AssociatedObject.Foreground = System.Windows.Media.Brushes.Silver;
                AssociatedObject.Text = Watermark;
                AssociatedObject.TextChanged += AssociatedObject_TextChanged;
                e.Handled = true;
            }
            else if(AssociatedObject.Foreground == System.Windows.Media.Brushes.Silver && AssociatedObject.Text.IndexOf(Watermark)>0)
            {
                // Reached only for a match after index 0, and with an empty Watermark IndexOf
                // returns 0, so this branch never runs in that case. Example: watermark "Search",
                // the user types "a" at the start, Text becomes "aSearch", and IndexOf gives 1.
                AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
                // Remove keeps only the characters before the watermark, so "aSearch" becomes "a".
                AssociatedObject.Text = AssociatedObject.Text.Remove(AssociatedObject.Text.IndexOf(Watermark));
                // Black marks real input, so the Silver check above no longer matches on later
                // edits.
                AssociatedObject.Foreground = System.Windows.Media.Brushes.Black;
                AssociatedObject.TextChanged += AssociatedObject_TextChanged;
                e.Handled = true;
            }
        }
    }
}
