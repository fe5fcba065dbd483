using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace WpfWordsLearner.ViewModels
{
    /// <summary>
    /// Base of the view models: change notification and message boxes.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the name of the member the lambda reads, as in
        /// OnPropertyChanged(() => FileName).
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
            }
        }

        protected void ShowMessageBox(string message)
        {
            MessageBox.Show(message, "Words learner", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        protected void ShowMessageBoxError(string message)
        {
            MessageBox.Show(message, "Words learner", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
