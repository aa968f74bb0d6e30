/*
 * Each public method asks a named-pipe server for one piece of data and returns it through an out
 * parameter. The request is a method name, usually taken from the calling method's own name
 * through reflection, plus optional arguments; the first element of the returned object array is
 * then cast to the expected type. Every request goes through SendData, which builds a fresh
 * PipeClient for PJ_AW, so calls share no state and need no particular order. Any exception,
 * including a failed send, an empty reply or a wrong cast, is swallowed and the out parameter
 * becomes false or null, so a caller cannot tell a failure from a missing value. GetDefinitionData
 * is the exception to the cast pattern: it receives XML text and rebuilds a DefinitionSet with
 * DeserializeFromXml.
 */
using NamedPipe.Client;
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace TALTEREL.AppCommunicator
{
    /// <summary>
    /// PJAWからのデータ送信をまとめたクラス
    /// </summary>
    public static class PJAWDatabaseSender
    {
        /// <summary>
        /// 応答データ存在情報取得処理
        /// </summary>
        public static void GetCheckExistData(out bool existData)
        {
            try
            {
                // Unlike the other methods, the request name here is a literal, so it does not
                // match this method's own name "GetCheckExistData".
                SendData("CheckExistData", out object[] output);
                // output[0] must be a boxed bool. A null or any other type throws, and the catch
                // then reports false.
                existData = (bool)output[0];
            }
            catch (Exception e)
            {
                // Every failure is read as "no data" instead of being passed on to the caller.
                existData = false;
            }
        }

        /// <summary>
        /// ローカルIP情報取得処理
        /// </summary>
        public static void GetEwsConfigData(out EwsConfigData ewsConfig)
        {
            try
            {
                // GetCurrentMethod().Name yields "GetEwsConfigData", so renaming this method
                // changes the request that is sent. The name must stay in step with the receiving
                // method of the same name.
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                // If the reply array is empty, the index throws and the catch sets null.
                ewsConfig = (EwsConfigData)output[0];
            }
            catch (Exception e)
            {
                ewsConfig = null;
            }
        }

        /// <summary>
        /// 機器一覧取得処理
        /// </summary>
        public static void GetDeviceList(out Dictionary<Guid, DeviceInfo> deviceList)
        {
            try
            {
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                // This is a direct cast, so the reply must be exactly a Dictionary keyed by Guid.
                // Any other collection type lands in the catch.
                deviceList = (Dictionary<Guid, DeviceInfo>)output[0];
            }
            catch(Exception e)
            {
                deviceList = null;
            }
        }


        /// <summary>
        /// 同一プロジェクト一覧取得処理
        /// </summary>
        public static void GetProjectList(out GeoCukProjectList geoCukProjectList)
        {
            try
            {
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                geoCukProjectList = (GeoCukProjectList)output[0];
            }
            catch (Exception e)
            {
                geoCukProjectList = null;
            }
        }

        /// <summary>
        /// 機器キャリブレーション情報取得処理
        /// </summary>
        public static void GetCukStatus(out GeoCukStatus geoCukStatus)
        {
            try
            {
                // The request name is "GetCukStatus", taken from this method's name.
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                geoCukStatus = (GeoCukStatus)output[0];
            }
            catch(Exception e)
            {
                geoCukStatus = null;
            }
        }

        /// <summary>
        /// 機器調整履歴情報取得処理
        /// </summary>
        public static void GetAdjustHistory(out GeoCukAdjustHistory geoCukAdjustHistory)
        {
            try
            {
                // The request name is "GetAdjustHistory", and no arguments are sent.
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                geoCukAdjustHistory = (GeoCukAdjustHistory)output[0];

            }
            catch(Exception e)
            {
                geoCukAdjustHistory = null;
            }
        }

        /// <summary>
        /// ゲートウェイ設定情報取得処理
        /// </summary>
        public static void GetGwConfigData(out GwConfigData gwConfigData)
        {
            try
            {
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                gwConfigData = (GwConfigData)output[0];
            }
            catch (Exception e)
            {
                gwConfigData = null;
            }
        }

        /// <summary>
        /// 機器スケジュール実行状態取得処理
        /// </summary>
        public static void GetScheduleList(out List<ScheduleInfo> scheduleInfos)
        {
            try
            {
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                // A null reply element casts to null without throwing, so a null list can mean
                // either an empty reply or a failure.
                scheduleInfos = (List<ScheduleInfo>)output[0];
            }
            catch (Exception e)
            {
                scheduleInfos = null;
            }
        }

        /// <summary>
        /// RMIA情報取得処理
        /// </summary>
        public static void GetRmiaData(out RmiaData rmiaData)
        {
            try
            {
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                rmiaData = (RmiaData)output[0];
            }
            catch (Exception e)
            {
                rmiaData = null;
            }
        }

        /// <summary>
        /// 機器更新情報取得処理
        /// </summary>
        public static void GetFirmwareUpdateResult(out FirmwareUpdateResult firmwareUpdateResult)
        {
            try
            {
                // The request name is "GetFirmwareUpdateResult", taken from this method's name.
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                firmwareUpdateResult = (FirmwareUpdateResult)output[0];
            }
            catch (Exception e)
            {
                firmwareUpdateResult = null;
            }
        }

        /// <summary>
        /// ライセンス状態情報取得処理
        /// </summary>
        public static void GetLicenseManagerData(out LicenseManagerData licenseManagerData)
        {
            try
            {
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                licenseManagerData = (LicenseManagerData)output[0];
            }
            catch(Exception e)
            {
                licenseManagerData = null;
            }
        }

        /// <summary>
        /// ライセンスアクティベート情報取得処理
        /// </summary>
        public static void GetLicenseActivateData(out LicenseActivateData licenseActivateData)
        {
            try
            {
                // This follows the same pattern as GetLicenseManagerData, but uses a separate
                // request name and result type.
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output);
                licenseActivateData = (LicenseActivateData)output[0];
            }
            catch (Exception e)
            {
                licenseActivateData = null;
            }
        }

        /// <summary>
        /// PJ-AdviceWeb用プロジェクター情報取得処理
        /// </summary>
        public static void GetProjector(Guid proj_id, out RemoteProjectorInfo info)
        {
            try
            {
                // The project id travels as the only element of the argument array, which SendData
                // forwards unchanged.
                object[] input = { proj_id };
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output, input);
                info = (RemoteProjectorInfo)output[0];
            }
            catch (Exception e)
            {
                info = null;
            }
        }

        /// <summary>
        /// PJ-AdviceWeb用プロジェクター情報一覧取得処理
        /// </summary>
        public static void GetProjectorList(out List<ProjectorListInfo> list)
        {
            try
            {
                // The client type is fixed to PJ_ADVICE_WEB, so callers cannot request the list
                // for another client type.
                object[] input = { ClientSoftwareType.PJ_ADVICE_WEB };
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output, input);
                list = (List<ProjectorListInfo>)output[0];
            }
            catch (Exception e)
            {
                list = null;
            }
        }

        /// <summary>
        /// PJ-AdviceWeb用プロジェクター情報ツリー取得処理
        /// </summary>
        public static void GetProjectorTree(out RemoteTreeNode tree)
        {
            try
            {
                // This sends the same fixed client type as GetProjectorList, but under the request
                // name "GetProjectorTree".
                object[] input = { ClientSoftwareType.PJ_ADVICE_WEB };
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output, input);
                tree = (RemoteTreeNode)output[0];
            }
            catch (Exception e)
            {
                tree = null;
            }
        }

        /// <summary>
        /// 定義データ情報取得処理
        /// </summary>
        public static void GetDefinitionData(out DefinitionSet definitionSet, string modelName = "")
        {
            try
            {
                // When the caller omits modelName, the empty string is sent as the argument.
                object[] input = { modelName };
                SendData(MethodBase.GetCurrentMethod().Name, out object[] output, input);

                // Here "as" gives null for a non-string reply instead of throwing.
                // DeserializeFromXml then returns null, so definitionSet becomes null without
                // reaching the catch.
                var definitionXml = output[0] as string;      
                // Malformed XML makes the serializer throw, and the catch then sets definitionSet
                // to null.
                definitionSet = DeserializeFromXml<DefinitionSet>(definitionXml);
            }
            catch (Exception e)
            {
                definitionSet = null;
            }
        }



        /// <summary>
        /// データ送信処理
        /// </summary>
        /// <param name="method">PJAWDatabaseRecieverのメソッド名</param>
        private static void SendData(string method, out object[] output, params object[] input)
        {
            // A new client is created for every request. The out array comes directly from
            // PipeClient.SendData, and the callers index into it without checking its length.
            var pipe = new PipeClient(PipeClient.Name.PJ_AW);
            pipe.SendData(method, out output, input);
        }

        /// <summary>
        /// XML文字列からオブジェクトを復元する
        /// </summary>
        private static T DeserializeFromXml<T>(string xml) where T : class
        {
            // For null or empty text, this returns null early instead of handing an empty stream
            // to XmlSerializer, which would throw.
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            // The serializer is built from typeof(T) on each call. T must be a class because null
            // is a possible result.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The string is encoded as UTF-8 bytes so that the serializer can read it as a stream.
            // The using block releases the stream once deserialization ends.
            using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                // If the XML does not match T, Deserialize throws InvalidOperationException. Here
                // that is left to the caller's catch.
                return (T)serializer.Deserialize(s);
            }
        }


    }
}
