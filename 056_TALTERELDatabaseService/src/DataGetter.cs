/*
 * Answers read requests on the database pipe server by mapping a method name to one value held in
 * the Database singleton. Start registers GetData as the server's two-way receive handler, and
 * each reply is a one-element object array that wraps the current stored value. An unknown name or
 * any exception produces a null reply instead of an array, so callers must handle null.
 */
using NamedPipe.Server;

namespace TALTEREL.DatabaseService
{
    static class DataGetter
    {
        /// <summary>
        /// サーバインスタンス
        /// </summary>
        private static PipeServer _server;

        /// <summary>
        /// 開始
        /// </summary>
        public static void Start()
        {
            // The server is created before the handler is attached. Start must run once before any
            // read request can be answered.
            _server = new PipeServer(PipeServer.Name.Database, 10);
            _server.OnReceiveTwoway += new PipeServer.ReceiveEventHandler(GetData);
        }

        /// <summary>
        /// 受信
        /// </summary>
        private static object[] GetData(string method, object[] inputs)
        {
            try
            {
                // Names are matched exactly and case-sensitively, as a switch on string does.
                switch (method)
                {
                    case "CheckExistData":
                        return new object[] { Database.Instance.IsExistData };
                    case "GetEwsConfigData":
                        return new object[] { Database.Instance.EwsConfigData };
                    case "GetDeviceList":
                        return new object[] { Database.Instance.DeviceList };
                    case "GetProjectList":
                        return new object[] { Database.Instance.GeoCukProjectList };
                    case "GetCukStatus":
                        return new object[] { Database.Instance.GeoCukStatus };
                    case "GetAdjustHistory":
                        return new object[] { Database.Instance.GeoCukHistory };
                    case "GetGwConfigData":
                        return new object[] { Database.Instance.GwConfigData };
                    case "GetScheduleList":
                        return new object[] { Database.Instance.ScheduleList };
                    case "GetRmiaData":
                        return new object[] { Database.Instance.RmiaData };
                    case "GetFirmwareUpdateResult":
                        return new object[] { Database.Instance.FirmwareUpdateResult };
                    case "GetLicenseManagerData":
                        return new object[] { Database.Instance.LicenseManagerData };
                    case "GetLicenseActivateData":
                        return new object[] { Database.Instance.LicenseActivateData };
                    // Only GetProjector and GetDefinitionData pass the request's inputs on.
                    // GetProjector expects a Guid in inputs[0], and GetDefinitionData takes an
                    // optional model name there. Both return null on bad input rather than
                    // throwing.
                    case "GetProjector":
                        return new object[] { Database.Instance.GetProjector(inputs) };
                    case "GetProjectorList":
                        return new object[] { Database.Instance.ProjectorList };
                    case "GetProjectorTree":
                        return new object[] { Database.Instance.ProjectorTree };
                    case "GetDefinitionData":
                        return new object[] { Database.Instance.GetDefinitionData(inputs) };
                    // An unrecognised method gets the same null reply as a failure, so a caller
                    // cannot tell the two cases apart.
                    default:
                        return null;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
