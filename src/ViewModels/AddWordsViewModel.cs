/*
 * Backs a window for adding a word, holding a WordsModel that bindings fill. The Click command
 * passes the model's EnglishWord and Translate to WordsManager.Instance.AddWord and reports the
 * result in a message box. It then sets DialogResult to true and closes the active window. The
 * cancel command closes the active window without setting DialogResult.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;

using WpfWordsLearner.Model;
using WpfWordsLearner.Helper;

namespace WpfWordsLearner.ViewModels
{
    public class AddWordsViewModel : BaseViewModel
    {
        /// <summary>
        /// m_model
        /// </summary>
        private WordsModel m_model = null;

        #region protected

        /// <summary>
        /// constructor
        /// </summary>
        public AddWordsViewModel() : base()
        {
            m_model = new WordsModel();
        }

        #endregion

        #region public

        public ICommand ClickCommand
        {
            get
            {
                // A new BaseCommand is built on every read of the property, each wrapping the same
                // Click method.
                return new BaseCommand(Click);
            }
        }

        private void Click()
        {
            bool success = WordsManager.Instance.AddWord(m_model.EnglishWord, m_model.Translate);
            if (success)
                ShowMessageBox("Word added");
            else
                ShowMessageBoxError("Fail to add word");

            // Looked up after the message box calls. SingleOrDefault yields null when no window is
            // active, and throws if more than one window reports IsActive.
            var wnd = Application.Current.Windows.Cast<Window>().SingleOrDefault(x => x.IsActive);
            if (wnd != null)
            {
                // Setting DialogResult requires the window to have been opened with ShowDialog,
                // and the value becomes that call's return.
                wnd.DialogResult = true;
                wnd.Close();
            }
        }

        /// <summary>
        /// Model
        /// </summary>
        public WordsModel Model
        {
            get { return m_model; }
            set
            {
                m_model = value;
                // Replacing the model raises a change notification so that bindings attach to the
                // new instance's fields.
                this.OnPropertyChanged(() => this.Model);
            }
        }
        public ICommand ClickCancelCommand
        {
            get
            {
                return new BaseCommand(ClickCancel);
            }
        }

        private void ClickCancel()
        {
            var wnd = Application.Current.Windows.Cast<Window>().SingleOrDefault(x => x.IsActive);
            if (wnd != null)
                wnd.Close();
        }

        #endregion
    }
}
