// Stand-in for the translation web service (a server that cannot be had here). It hosts the
// contract that src/ServiceReferenceTranslater.cs calls with basicHttpBinding and translates
// English to Russian word by word from a word list in the dictionary XML format; a word it does
// not know stays as it is.
// Start: mono TranslateService.exe [address] [word list]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;

namespace TranslateService
{
    [DataContract]
    public class TranslationRequest
    {
        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public string FromLanguage { get; set; }

        [DataMember]
        public string ToLanguage { get; set; }
    }

    [DataContract]
    public class TranslationResponse
    {
        [DataMember]
        public string OriginalText { get; set; }

        [DataMember]
        public string TranslationResult { get; set; }
    }

    [ServiceContract]
    public interface ITranslateService
    {
        [OperationContract]
        TranslationResponse Translate(TranslationRequest request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class TranslateService : ITranslateService
    {
        public const string DefaultAddress = "http://localhost:8733/TranslateService";

        private readonly Dictionary<string, string> m_words = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public TranslateService(string wordListFile)
        {
            foreach (XElement word in XDocument.Load(wordListFile).Root.Elements("Word"))
            {
                m_words[(string)word.Element("English")] = (string)word.Element("Translate");
            }
        }

        /// <summary>
        /// Only English to Russian is known; any other pair is answered with the text unchanged.
        /// </summary>
        public TranslationResponse Translate(TranslationRequest request)
        {
            string result = request.Content;
            if (request.FromLanguage == "en" && request.ToLanguage == "ru")
            {
                result = string.Join(" ", request.Content.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => m_words.ContainsKey(x) ? m_words[x] : x));
            }
            return new TranslationResponse { OriginalText = request.Content, TranslationResult = result };
        }

        /// <summary>
        /// Starts the service at the address; the caller closes the returned host.
        /// </summary>
        public static ServiceHost Open(string address, string wordListFile)
        {
            ServiceHost host = new ServiceHost(new TranslateService(wordListFile), new Uri(address));
            host.AddServiceEndpoint(typeof(ITranslateService), new BasicHttpBinding(), string.Empty);
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            string wordList = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dictionary.xml");
            using (Open(address, wordList))
            {
                Console.WriteLine(string.Format("Translation service at {0}; Ctrl+C stops it.", address));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
