// The client of the translation service, written as a service reference generates it. The
// translation server links this file too, so both sides share one contract.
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

    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "ServiceReferenceTranslater.ITranslateService")]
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
        public TranslateServiceClient()
        {
        }

        public TranslationResponse Translate(TranslationRequest request)
        {
            return Channel.Translate(request);
        }
    }
}
