/*
 * Holds a dictionary name with change notification. Its command saves an XML file with an empty
 * Words root under App.pathToContent, named after that name, then sets DialogResult to true on the
 * active window.
 */
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;

namespace WpfWordsLearner.ViewModels
{
    public sealed class NewDictionaryVM : BaseViewModel
    {
        private string _dicName;

        public string DictionaryName
        {
            get { return _dicName; }
            set
            {
                _dicName = value;
                OnPropertyChanged(() => DictionaryName);
            }
        }

        /// <summary>
        /// A new command is built on each get, and the name becomes the file name exactly as typed,
        /// with no extension added.
        /// </summary>
        public ICommand CreateCommand
        {
            get
            {
                return new Helper.BaseCommand(
                delegate
                {
                    // Without a name there is no file to create; the dialog stays open.
                    if (string.IsNullOrEmpty(DictionaryName))
                        return;
                    XDocument dic = new XDocument();
                    dic.Declaration = new XDeclaration("1.0", "utf-8", "yes");
                    dic.Add(new XElement("Words"));
                    dic.Save(System.IO.Path.Combine(App.pathToContent, DictionaryName));

                    // The active window is taken as the dialog; if none is active the file is
                    // still saved but no result is set.
                    var wnd = System.Windows.Application.Current.Windows.Cast<System.Windows.Window>().
                        FirstOrDefault(x => x.IsActive);

                    if (wnd != null)
                    {
                        wnd.DialogResult = true;
                    }
                });
            }
        }
    }
}
