/*
 * Sends the text and language pair from its TranslateModel data context to the translation service
 * and shows the returned text. The call runs on the UI thread, so the window does not respond
 * until the service answers.
 */
using System.ServiceModel;
using System.Windows;
using WpfWordsLearner.Model;
using WpfWordsLearner.ServiceReferenceTranslater;

namespace WpfWordsLearner
{
    public partial class TranslateWindow : Window
    {
        public TranslateWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the text to the translation service and shows its result.
        /// </summary>
        private void Translate_Click(object sender, RoutedEventArgs e)
        {
            TranslateModel model = (TranslateModel)DataContext;
            TranslationRequest request = new TranslationRequest();
            request.Content = model.Content;
            request.FromLanguage = model.FromLanguage;
            request.ToLanguage = model.ToLanguage;
            // A client is made for each click and closed once the reply has arrived.
            TranslateServiceClient client = new TranslateServiceClient();
            try
            {
                m_result.Text = client.Translate(request).TranslationResult;
                client.Close();
            }
            catch (EndpointNotFoundException ex)
            {
                // The failed call faults the channel, which Close would throw on.
                client.Abort();
                App.Log.Error("Translation service not found", ex);
                MessageBox.Show("The translation service is not running.", Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
