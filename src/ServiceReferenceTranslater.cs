// The client of the translation service, written as a service reference generates it.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace WpfWordsLearner.ServiceReferenceTranslater
{
    [DataContract(Name = "TranslationRequest", Namespace = "http://schemas.datacontract.org/2004/07/TranslateService")]
    public partial class TranslationRequest
    {
        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public string FromLanguage { get; set; }

        [DataMember]
        public string ToLanguage { get; set; }
    }

    [DataContract(Name = "TranslationResponse", Namespace = "http://schemas.datacontract.org/2004/07/TranslateService")]
    public partial class TranslationResponse
    {
        [DataMember]
        public string OriginalText { get; set; }

        [DataMember]
        public string TranslationResult { get; set; }
    }

    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface ITranslateService
    {
        [OperationContract]
        TranslationResponse Translate(TranslationRequest request);
    }

    /// <summary>
    /// The default constructor takes its endpoint from the client section of App.config.
    /// </summary>
    public partial class TranslateServiceClient : ClientBase<ITranslateService>, ITranslateService
    {
        /// <summary>
        /// Opens the channel at once: FileTranslationViewModel calls one client from parallel
        /// threads, and Mono's ClientBase opens it on first use without a lock.
        /// </summary>
        public TranslateServiceClient()
        {
            Open();
        }

        public TranslationResponse Translate(TranslationRequest request)
        {
            return Channel.Translate(request);
        }
    }
}
