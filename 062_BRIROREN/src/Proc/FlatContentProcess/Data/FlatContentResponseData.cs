/*
 * Wraps a raw communication response together with its parsed XML body, so callers can ask one
 * object for the communication result, command outcome, error code and session ID. Each
 * constructor picks a parse route. A standard response is parsed into the given response XML. An
 * information response is parsed into the caller's info object, with only a success flag kept
 * here. A response with no XML body takes its success from the communication result. Parse
 * failures are caught and turned into a false outcome instead of being thrown.
 */
using FlatContentCommunicator.comm;
using FlatContentXml;
using FlatContentXml.Info;
using FlatContentXml.Response;
using BRIROREN.Proc.FlatContentProcess.Actor;
using System;
using System.IO;
using System.Text;

namespace BRIROREN.Proc.FlatContentProcess.Data
{
    /// <summary>
    ///  フラットコンテンツメッセージレスポンスクラス
    /// </summary>
    public class FlatContentResponseData
    {
        #region Field
        private FlatContentResponse _response;
        private ResponseXmlBase _xml;
        #endregion

        #region Property
        /// <summary>
        /// コマンド
        /// </summary>
        public String Command
        {
            get { return _response.Command; }
            // Writes through to the wrapped response, so a command name set here, such as "login",
            // is seen by anything holding that response.
            set { _response.Command = value; }
        }

        /// <summary>
        /// 通信結果
        /// </summary>
        public ResultCode CommResult { get { return _response.ResultCode; } }

        /// <summary>
        /// 結果
        /// </summary>
        public Boolean ExecuteResult
        {
            get
            {
                // _xml is null when the standard or info constructor saw a null body, so a missing
                // body counts as failure.
                if (_xml == null)
                {
                    return false;
                }
                return _xml.Result.ResultCode;
            }
        }

        /// <summary>
        /// エラーコード
        /// </summary>
        public ErrorCode ErrorCode
        {
            get
            {
                if (_xml == null)
                {
                    // Without a parsed body the enum's default value is returned.
                    return default(ErrorCode);
                }
                return _xml.Result.ErrorCode;
            }
        }

        /// <summary>
        /// レスポンスXML
        /// </summary>
        public ResponseXmlBase Xml { get { return _xml; } }

        /// <summary>
        /// セッションID
        /// </summary>
        public String SessionID { get { return _response.SessionID; } }
        #endregion

        /// <summary>
        /// コンストラクタ（標準レスポンス）
        /// </summary>
        /// <param name="xml">標準レスポンスXML</param>
        /// <param name="response">レスポンス情報</param>
        public FlatContentResponseData(
          ResponseXmlBase xml, FlatContentResponse response)
        {
            _response = response;
            // With a null body _xml is left null, so ExecuteResult is false and ErrorCode is the
            // default.
            if (response.Result != null)
            {
                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(response.Result)))
                {
                    _xml = xml;
                    try
                    {
                        _xml.ReadStream(s);
                    }
                    catch
                    {
                        // A parse exception forces the result to false, whatever part of the body
                        // was read before it.
                        _xml.Result.ResultCode = false;
                    }
                }
            }
        }

        /// <summary>
        /// コンストラクタ（情報取得レスポンス）
        /// </summary>
        /// <param name="xml">情報取得XML</param>
        /// <param name="response">レスポンス情報</param>
        public FlatContentResponseData(
          InfoXmlBase xml, FlatContentResponse response)
        {
            _response = response;
            if (response.Result != null)
            {
                // The caller's info object receives the parsed data; _xml here only carries
                // whether parsing succeeded.
                _xml = new ResponseXmlBase();
                try
                {
                    using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(response.Result)))
                    {
                        xml.ReadStream(s);
                    }
                    _xml.Result.ResultCode = true;
                }
                catch
                {
                    _xml.Result.ResultCode = false;
                }
            }
        }

        /// <summary>
        /// コンストラクタ（XMLなしレスポンス）
        /// </summary>
        /// <param name="response">レスポンス情報</param>
        public FlatContentResponseData(FlatContentResponse response)
        {
            _response = response;
            _xml = new ResponseXmlBase();
            // Success comes from the transport alone: ResultCode.Success gives ExecuteResult true
            // and any other code gives false.
            _xml.Result.ResultCode = (ResultCode.Success == _response.ResultCode);
        }
    }
}
