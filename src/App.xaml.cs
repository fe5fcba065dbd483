using System;
using System.IO;
using System.Windows;
using log4net;
using log4net.Config;

namespace WpfWordsLearner
{
    public partial class App : Application
    {
        /// <summary>
        /// The program's log, written to the file appender of App.config.
        /// </summary>
        public static readonly ILog Log = LogManager.GetLogger(typeof(App));

        /// <summary>
        /// The Content folder beside the exe, which holds the dictionaries.
        /// </summary>
        public static string pathToContent = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content");

        protected override void OnStartup(StartupEventArgs e)
        {
            XmlConfigurator.Configure();
            Directory.CreateDirectory(pathToContent);
            base.OnStartup(e);
        }
    }
}
