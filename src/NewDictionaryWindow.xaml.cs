/*
 * Code-behind of the new-dictionary dialog; its constructor only loads the XAML layout.
 */
using System.Windows;

namespace WpfWordsLearner
{
    public partial class NewDictionaryWindow : Window
    {
        public NewDictionaryWindow()
        {
            InitializeComponent();
        }
    }
}
