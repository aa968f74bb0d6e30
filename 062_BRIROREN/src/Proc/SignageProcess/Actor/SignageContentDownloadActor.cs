/*
 * Three actors download one file each and report whether it worked. Each calls Client.GetFile with
 * the relative source path and the absolute destination path from the base class, then wraps the
 * reply in a SignageResponseData kept in _response. Each returns true only when the communication
 * result is Success and the execute flag is true. The content XML actor also parses the downloaded
 * file and adds it to the Creator's ContentXmls list of the download data it is given.
 */
using System;
using BRIROREN.Proc.SignageProcess.Data;
using Dorvitro.Comm.Projector.Signage;
using SignageXml.Info;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    /// <summary>
    /// コンテンツファイルを保存するActor
    /// </summary>
    public class SignageSaveContentFileActor : SignageSaveFileActorBase
    {
        #region 【public】

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="srcFilePath">相対パス</param>
        /// <param name="destFilePath">絶対パス</param>
        public SignageSaveContentFileActor(string srcFilePath, string destFilePath)
            : base (srcFilePath, destFilePath)
        {
        }

        #endregion

        #region 【protected】
        /// <summary>
        /// コンテンツファイルの保存処理
        /// </summary>
        /// <param name="exeActorData">実行データ</param>
        /// <returns></returns>
        protected override Boolean run(ref ExecuteActorDataBase exeActorData)
        {
            // 送信
            SignageResponse response = exeActorData.Client.GetFile(_srcfilePath, _destFilePath);

            // 結果の設定
            this._response = new SignageResponseData(response);

            // 送信成功で書き込む
            if (ResultCode.Success != this._response.CommResult || false == this._response.ExecuteResult)
            {
                // Either a communication result other than Success or a false execute flag gives
                // failure; _response still holds the reply on this path.
                return false;
            }

            // Reached only when both checks passed.
            return true;
        }

        #endregion


    }

    /// <summary>
    /// コンテンツXMLファイルを保存するActor
    /// </summary>
    public class SignageSaveContentXmlActor : SignageSaveFileActorBase
    {
        #region 【public】

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="srcFilePath">相対パス</param>
        /// <param name="destFilePath">絶対パス</param>
        public SignageSaveContentXmlActor(string srcFilePath, string destFilePath)
            : base(srcFilePath, destFilePath)
        {
        }

        #endregion

        #region 【protected】
        /// <summary>
        /// コンテンツXMLファイルの保存処理
        /// </summary>
        /// <param name="exeActorData">実行データ</param>
        /// <returns></returns>
        protected override Boolean run(ref ExecuteActorDataBase exeActorData)
        {
            // 送信
            SignageResponse response = exeActorData.Client.GetFile(_srcfilePath, _destFilePath);

            // 結果の設定
            this._response = new SignageResponseData(response);

            // コンテンツファイルを読み込む
            ContentInfoXml contentsXml = new ContentInfoXml();
            // This load runs before the result check, so it is tried on every call whatever the
            // download returned; only a file that loads is added, and the cast throws
            // InvalidCastException unless exeActorData is actually an ExecuteDownloadActorData.
            if (contentsXml.LoadFromFile(_destFilePath, false))
            {
                ((ExecuteDownloadActorData)exeActorData).Creator.ContentXmls.Add(contentsXml);
            }

            // 送信成功で書き込む
            if (ResultCode.Success != this._response.CommResult || false == this._response.ExecuteResult)
            {
                // Returning false here does not remove a ContentInfoXml that was already added to
                // ContentXmls above.
                return false;
            }

            // Success needs both the Success communication result and a true execute flag.
            return true;
        }

        #endregion
    }

    /// <summary>
    /// 表示回数管理のdayファイルを保存するActor
    /// </summary>
    public class SignageSaveDayXmlActor : SignageSaveFileActorBase
    {
        #region 【public】

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="srcFilePath">相対パス</param>
        /// <param name="destFilePath">絶対パス</param>
        public SignageSaveDayXmlActor(string srcFilePath, string destFilePath)
            : base(srcFilePath, destFilePath)
        {
        }

        #endregion

        #region 【protected】
        /// <summary>
        /// dayファイルの保存処理
        /// </summary>
        /// <param name="exeActorData">実行データ</param>
        /// <returns></returns>
        protected override Boolean run(ref ExecuteActorDataBase exeActorData)
        {
            // 送信
            SignageResponse response = exeActorData.Client.GetFile(_srcfilePath, _destFilePath);

            // 結果の設定
            this._response = new SignageResponseData(response);

            // 送信成功で書き込む
            if (ResultCode.Success != this._response.CommResult || false == this._response.ExecuteResult)
            {
                // The day file uses the same two-part check as the other actors and does nothing
                // beyond the download.
                return false;
            }

            // Reached only when the download reported both communication and execute success.
            return true;
        }

        #endregion
    }
}
