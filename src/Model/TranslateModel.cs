/*
 * Holds three string dependency properties, FromLanguage, ToLanguage and Content, each defaulting
 * to null. Because the class is a DependencyObject, WPF bindings get change notification through
 * the property system rather than through INotifyPropertyChanged.
 */
using System.Windows;

namespace WpfWordsLearner.Model
{

    public sealed class TranslateModel : DependencyObject
    {
        public string FromLanguage
        {
            get { return (string)GetValue(FromLanguageProperty); }
            set { SetValue(FromLanguageProperty, value); }
        }

        /// <summary>
        /// The registered name must match the CLR property name for XAML bindings to resolve.
        /// Bindings call GetValue and SetValue directly, so any logic added to the wrapper is
        /// skipped.
        /// </summary>
        public static readonly DependencyProperty FromLanguageProperty =
            DependencyProperty.Register("FromLanguage", typeof(string), typeof(TranslateModel), new UIPropertyMetadata(null));

        public string ToLanguage
        {
            get { return (string)GetValue(ToLanguageProperty); }
            set { SetValue(ToLanguageProperty, value); }
        }

        public static readonly DependencyProperty ToLanguageProperty =
            DependencyProperty.Register("ToLanguage", typeof(string), typeof(TranslateModel), new UIPropertyMetadata(null));

        public string Content
        {
            get { return (string)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(string), typeof(TranslateModel), new UIPropertyMetadata(null));
    }

}
