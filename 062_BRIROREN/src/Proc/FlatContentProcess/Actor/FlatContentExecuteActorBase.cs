/*
 * Defines the common shape of a delivery actor: a set of virtual lifecycle hooks that each return
 * a Boolean result. Where a hook passes out an error message, the default gives an empty one. A
 * subclass overrides only the steps it takes part in and inherits success for the rest. The last
 * response a subclass receives is kept in a protected field and exposed read-only, and a helper
 * turns an XML object into text for sending.
 */
using BRIROREN.Proc.FlatContentProcess.Data;
using System;
using System.IO;
using System.Text;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// フラットコンテンツ配信実行アクタ基底クラス
    /// </summary>
    public abstract class FlatContentExecuteActorBase
    {

        #region Field
        /// <summary>
        /// Subclasses assign this field and the base class never does, so Response stays null until
        /// a subclass stores a response.
        /// </summary>
        protected FlatContentResponseData _response;
        #endregion

        #region Property
        /// <summary>
        /// フラットコンテンツ配信実行相応
        /// </summary>
        public FlatContentResponseData Response { get { return _response; } }
        #endregion

        public FlatContentExecuteActorBase()
        {
        }

        #region Public
        /// <summary>
        /// フラットコンテンツ配信実行アクタ初期化を行う
        /// </summary>
        /// <returns>処理結果</returns>
        public virtual Boolean Init() { return true; }

        /// <summary>
        /// フラットコンテンツ配信実行アクタ実行前準備を行う
        /// (登録データ開始時に呼び出し)
        /// </summary>
        /// <param name="exeActorData">実行アクタデータ</param>
        /// <param name="msg">エラーメッセージ</param>
        /// <returns>処理結果</returns>
        public virtual Boolean PrepareStart(ref FlatContentExecuteActorDataBase exeActorData, out String msg)
        {
            // The out parameter must be assigned on every path, so the default supplies an empty
            // message alongside its true result.
            msg = String.Empty;
            return true;
        }

        /// <summary>
        /// フラットコンテンツ配信実行アクタを実行する
        /// </summary>
        /// <param name="exeActorData">実行アクタデータ</param>
        /// <param name="msg">エラーメッセージ</param>
        /// <returns>処理結果</returns>
        public virtual Boolean Run(ref FlatContentExecuteActorDataBase exeActorData, out String msg)
        {
            msg = String.Empty;
            return true;
        }

        /// <summary>
        /// フラットコンテンツ配信リソースを開放する前準備を行う
        /// (登録データ停止時に呼び出し)
        /// </summary>
        /// <returns>処理結果</returns>
        public virtual Boolean PrepareStop() { return true; }

        /// <summary>
        /// フラットコンテンツ配信リソースを開放する
        /// (登録データ完了時に呼び出し)
        /// </summary>
        /// <returns>処理結果</returns>
        public virtual Boolean Completed() { return true; }

        /// <summary>
        /// フラットコンテンツ配信リソースを開放する前準備を行う
        /// (処理中断時に呼び出し)
        /// </summary>
        /// <returns>処理結果</returns>
        public virtual Boolean PrepareCancel() { return true; }

        /// <summary>
        /// フラットコンテンツ配信リソースを開放する
        /// (処理中断時、登録データ処理時以外に呼び出し)
        /// </summary>
        /// <returns>処理結果</returns>
        public virtual Boolean Cancel() { return true; }
        #endregion

        #region Protected
        ///<summary>
        ///XMLデータ文字列取得
        ///</summary>
        ///<param name="source">XMLデータ</param>
        protected String getXmlString<T>(T source)
          where T : FlatContentXml.XmlBase
        {
            Stream s = null;
            try
            {
                s = source.ToStream();
                Byte[] buf = new Byte[s.Length];
                // Reads the whole stream in one call into a buffer sized by its Length, which is
                // cast to Int32. It then decodes the bytes with the encoding the XML object
                // reports rather than a fixed one.
                s.Read(buf, 0, (Int32)s.Length);
                return source.Encoding.GetString(buf);
            }
            catch
            {
            }
            finally
            {
                // The stream is disposed on both the success and the exception path; s is still
                // null here if ToStream itself threw.
                if (s != null)
                {
                    s.Dispose();
                    s = null;
                }
            }
            // Reached only when the empty catch swallowed an exception, so any failure while
            // reading or decoding yields an empty string instead of propagating.
            return String.Empty;
        }
        #endregion
    }
}
