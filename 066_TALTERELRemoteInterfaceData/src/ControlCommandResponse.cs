/*
 * Carries a command name and its ErrorId result back to the remote side. The second constructor
 * copies both values from a ControlOperationResult, and ControlResponse uses it to build its
 * ControlResult.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// Only the two properties marked DataMember are serialized, under the names Control and
    /// Result.
    /// </summary>
    [DataContract]
    public class ControlCommandResponse
    {
        #region メンバー変数
        /// <summary>
        /// 応答結果
        /// </summary>
        private string _control;

        /// <summary>　
        /// 結果コード　
        /// </summary>
        private ErrorId _result;
        #endregion
        #region プロパティ
        /// <summary>
        /// 応答結果のコマンド名
        /// </summary>
        [DataMember]
        public string Control
        {
            get
            {
                return this._control;
            }
            set
            {
                this._control = value;
            }
        }

        /// <summary>
        /// 結果コード(として親に返すコマンド応答独自の結果コード)
        /// </summary>
        [DataMember]
        public ErrorId Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControlCommandResponse()
            : base()
        {
            // Leaves Control null and Result at the enum's zero value.
            return;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="commResult">コマンド制御結果</param>
        public ControlCommandResponse(TALTEREL.Control.ControlOperationResult commResult)
            : base()
        {
            // commResult must not be null, or this line throws NullReferenceException before any
            // field is set.
            this._control = commResult.Control;
            this._result = commResult.Result;
        }
        #endregion
    }
}
