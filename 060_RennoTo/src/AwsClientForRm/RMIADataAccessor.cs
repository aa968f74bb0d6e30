/*
 * Reads the RMIA version strings for GeoPro, CUK and the web service and wraps them in an
 * RMIADataSection, returning null when none is available.
 */
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// RMIAデータクラス
    /// </summary>
    public sealed class RMIADataAccessor
    {
        private IAwsRemoteClientAdapter _client;
        public RMIADataAccessor(IAwsRemoteClientAdapter client)
        {
            _client = client;
        }
        /// <summary>
        /// RMIAデータクラスを取得
        /// </summary>
        /// <returns>RMIAデータクラス</returns>
        public RMIADataSection GetRMIAData()
        {
            // The error code is discarded; whether the result is usable is judged only from the
            // returned object.
            _ = _client.GetGeoCukRMIAInformation(out CukRMIAInformation geoCukRMIAInformation);
            if (IsNull(geoCukRMIAInformation))
            {
                return null;
            }
            var rmiaVersion = new RMIAVersion(geoCukRMIAInformation.RMIAGeoPro, geoCukRMIAInformation.RMIACUK, geoCukRMIAInformation.RMIAWebService);
            var rmiaDataSection = new RMIADataSection(rmiaVersion);
            return rmiaDataSection;
        }
        /// <summary>
        /// クラスがnullかどうか判定する
        /// </summary>
        /// <param name="info">対象のクラス</param>
        /// <returns>true:null、またはすべての値がnull false:nullではない</returns>
        private bool IsNull(CukRMIAInformation info)
        {
            if (info is null)
            {
                return true;
            }
            // Counts as null only when all three versions are null. With just RMIACUK set, the
            // section is still built and the other two versions stay null.
            return (info.RMIAGeoPro is null) && (info.RMIACUK is null) && (info.RMIAWebService is null);
        }
    }
}
