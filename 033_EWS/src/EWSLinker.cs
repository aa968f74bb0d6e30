/*
 * Fetches the projector list from a remote web service with an HTTP GET and reads the JSON reply
 * through data contracts. GetDeviceList wraps the generic httpGet helper. It passes the service's
 * result code through and turns any exception into a communication error.
 */
using EWS.Data;
using EWS.Response;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization.Json;

namespace EWS
{
    public class EWSLinker
    {
        private const string URI_FORMAT = "http://{0}/EWS/AwsWebService.svc/{1}";
        private const int HTTP_TIME_OUT = 1000 * 10;
        private string _ipAddress = @"...";

        public EWSLinker(string ipAddress)
        {
            _ipAddress = ipAddress;
        }

        //IF-SER-010: GetProjectorListForPJMC
        public ErrorId GetDeviceList(out List<DeviceInfo> deviceList)
        {
            var ret = ErrorId.Success;
            // Set before the try so that the out parameter still holds an empty list if the
            // request or the parsing throws.
            deviceList = new List<DeviceInfo>();
            try
            {
                var res = httpGet<DeviceInfoListResponse>("GetProjectorListForPJMC");
                ret = res.Result;
                deviceList = res.DeviceInfoList;
            }
            catch
            {
                // Any exception, such as a timeout, an HTTP failure or bad JSON, ends up as this
                // code.
                ret = ErrorId.RemoteCommunicationError;
            }

            return ret;
        }

        private T httpGet<T>(string apiName)
        {
            var req = (HttpWebRequest)WebRequest.Create(string.Format(URI_FORMAT, _ipAddress, apiName));

            req.Method = "GET";
            // The timeout is in milliseconds, so a request gives up after ten seconds.
            req.Timeout = HTTP_TIME_OUT;
            req.Headers.Add("Accept-Charset", "UTF-8");

            using (var resStream = ((HttpWebResponse)req.GetResponse()).GetResponseStream())
            {
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(T));
                 return (T)deserializer.ReadObject(resStream);
            }
        }
    }
}
