/*
 * Declares a WCF service contract with three HTTP GET operations and two plain operations, plus
 * the data contracts they exchange. GetFloodGate and GetPavement return raw streams, so their
 * response bodies bypass serialization, while GetCrossSectionData returns a CrossSectionData
 * serialized as JSON.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace CrossSectionService
{
    [ServiceContract]
    public interface ISVGService
    {

        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);

        /// <summary>
        /// With WebGet and no UriTemplate, each parameter is read from the query string by its own
        /// name, so renaming a parameter changes the URL callers must use.
        /// </summary>
        [OperationContract]
        [WebGet]
        Stream GetFloodGate(
            string stnID, 
            string stnCode,
            float riverBedUp, 
            float riverBedDown, 
            float bankUp, 
            float bankDown, 
            float wlUp, 
            float wlDown, 
            float wlUpH, 
            float wlUpHH, 
            float wlDownH,
            float wlDownHH,
            bool isBinding,
            string textUp,
            string textDown
            );

        [OperationContract]
        [WebGet]
        Stream GetPavement(
            string stnID,
            string stnCode,
            float pavement,
            float wl,
            float wlH,
            float wlHH,
            bool isBinding
            );

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        CrossSectionData GetCrossSectionData(
            string stnID,
            string stnCode,
            DateTime onDate
            );
    }

    [DataContract]
    public class CompositeType
    {
        /// <summary>
        /// DataContractSerializer skips constructors and field initializers when deserializing, so
        /// a member missing from a message arrives as false or null, not these defaults.
        /// </summary>
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }

    [DataContract]
    public class CrossSectionData
    {
        /// <summary>
        /// The Name values fix the JSON keys, so renaming these properties leaves the wire format
        /// unchanged.
        /// </summary>
        [DataMember(Name = "riverBed")]
        public float RiverBed { get; set; }   //河床
        [DataMember(Name = "wlUp")]
        public float WlUp { get; set; }
        [DataMember(Name = "wlDown")]
        public float WlDown { get; set; }
        /// <summary>
        /// OnDate is sent as text, so its format is whatever the code filling it writes.
        /// </summary>
        [DataMember(Name = "onDate")]
        public string OnDate { get; set; }
        [DataMember(Name = "wlUpColor")]
        public string WlUpColor { get; set; }
        [DataMember(Name = "wlDownColor")]
        public string WlDownColor { get; set; }
    }
}
