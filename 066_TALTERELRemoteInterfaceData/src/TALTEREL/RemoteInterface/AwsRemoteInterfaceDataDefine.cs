/*
 * Supplies WCF limits as static getters: a received message size of int.MaxValue, a string content
 * length of 32768 and a send timeout of two minutes. SetAllMaxItemsInObjectGraph raises the
 * serializer's object-graph item limit on the operations of an endpoint's contract.
 */
using System;
using System.ServiceModel.Description;

namespace TALTEREL.RemoteInterface {
    /// <summary>
    /// データ定義クラス
    /// </summary>
    public class AwsRemoteInterfaceDataDefine {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AwsRemoteInterfaceDataDefine() {
        }

        /// <summary>データ受信最大。デフォルト65536(0x00010000) byte</summary>
        public static int MaxReceivedMessageSize { get { return int.MaxValue; } }
        /// <summary>バッファサイズ最大。デフォルト8192(0x00002000) byte</summary>
        private const int MAX_STRING_CONTENT_LENGTH = 32768;
        /// <summary>データと判断できるパケットサイズ</summary>
        private const int MAX_BUFFER_SIZE = int.MaxValue;
        /// <summary>バッファサイズの最大値</summary>
        public static int MaxStringContentLength { get { return MAX_STRING_CONTENT_LENGTH; } }
        /// <summary>
        /// TimeSpan(hours, minutes, seconds) with 0, 2, 0 gives two minutes.
        /// </summary>
        private static readonly TimeSpan MAX_SEND_TIME_OUT = new TimeSpan(0, 2, 0);
        /// <summary>シリアライズする文字列数の最大. デフォルト65536(0x00010000)</summary>
        private const int MAX_ITEMS_IN_OBJECT_GRAPH = int.MaxValue;
        /// <summary>タイムアウトの最大値</summary>
        public static TimeSpan MaxSendTimeOut { get { return MAX_SEND_TIME_OUT; } }

        /// <summary>
        /// シリアライズする文字列数をMAXにセットする。
        /// </summary>
        /// <param name="endpoint">endpoint</param>
        public static void SetAllMaxItemsInObjectGraph(ServiceEndpoint endpoint) {
            // Walks every operation in the endpoint's contract. Only operations already present
            // when this runs are updated.
            foreach (OperationDescription op in endpoint.Contract.Operations) {
                var behavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>();
                // Find returns null for an operation without a
                // DataContractSerializerOperationBehavior, so that operation is left unchanged.
                if (behavior != null) {
                    // int.MaxValue removes any practical cap on the number of objects serialized
                    // for this operation.
                    behavior.MaxItemsInObjectGraph = MAX_ITEMS_IN_OBJECT_GRAPH;
                }
            }
        }
    }
}
