/*
 * Code-behind of the add-words dialog; its constructor only loads the XAML layout.
 */
using System.Windows;

namespace WpfWordsLearner
{
    public partial class AddWordsWindow : Window
    {
        public AddWordsWindow()
        {
            InitializeComponent();
        }
    }
}
