using System;
using System.ComponentModel;
using System.Windows;
using WpfWordsLearner.ViewModels;

namespace WpfWordsLearner
{
    public partial class FileTranslationWindow : Window
    {
        public FileTranslationWindow()
        {
            InitializeComponent();
            FileTranslationViewModel model = (FileTranslationViewModel)DataContext;
            // Translated is filled in place and announced again as the same list, which a binding
            // does not pass on, so the list is read again when a run ends.
            model.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "Running" && !model.Running)
                    Dispatcher.BeginInvoke(new Action(m_list.Items.Refresh));
            };
        }
    }
}
