using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using TALTEREL.AwsWebService.Data;
using TALTEREL.AwsWebService.Data.Data_API;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using EWS.Response;

namespace TALTEREL.AwsWebService
{
    /// <summary>
    /// The device API of the web service (session start/end, device list, detail, preview image and
    /// gateway information), whose requests and responses stand in Data.Data_API.
    /// </summary>
    [ServiceContract]
    public interface brinotixInterface
    {
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.Data_API.StartResponse Start(Data.Data_API.StartRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void End(Data.Data_API.EndRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DeviceDetailResponse GetDeviceDetail(DeviceNodeRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DeviceIdListResponse GetDeviceIdList(EndRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GroupTreeInfoResponse GetGroupTreeInfo(EndRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DeviceTemperatureHistoryResponse GetDeviceTemperatureHistory(DeviceTemperatureHistoryRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetPreviewImageResponse GetPreviewImage(GetPreviewImageRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetDeviceListSummaryResponce GetDeviceListSummary(GetDeviceListSummaryRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetDeviceListFeaturePreviewResponce GetDeviceListFeaturePreview(GetDeviceListFeaturePreviewRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.Data_API.GetGwServerInfoResponse GetGatewayServerInfo(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.Data_API.GetGwSettingInfoResponce GetGatewaySettingInfo(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.Data_API.GetLicenseInfoResponce GetLicenseMInfo(SessionRequest req);
    }
}
