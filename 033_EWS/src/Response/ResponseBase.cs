/*
 * Result code carried by each reply, read from the service's JSON.
 */
using EWS.Data;
using System.Runtime.Serialization;

namespace EWS.Response
{
    [DataContract]
    public class ResponseBase
    {
        [DataMember]
        public ErrorId Result { get; set; }
    }
}
