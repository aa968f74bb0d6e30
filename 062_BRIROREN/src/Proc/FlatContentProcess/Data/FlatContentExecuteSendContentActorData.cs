/*
 * Extends the shared actor data with the creation-screen arguments and a path for registered
 * content information. The send process reads the arguments when it checks the content before
 * delivery and when it reports a finished schedule.
 */
using FlatContentsDataManager;
using BRIROREN.Proc.FlatContentProcess.Actor;
using System;
using System.Windows.Forms;

namespace BRIROREN.Proc.FlatContentProcess.Data
{
    /// <summary>
    /// フラットコンテンツ送信実行データクラス
    /// </summary>
    public class FlatContentExecuteSendContentActorData : FlatContentExecuteActorDataBase
    {
        #region Field
        /// <summary>
        /// Starts as a new instance, so Args is never null unless a caller assigns null.
        /// </summary>
        private CreateFlatContentDeliveryInfoArgs _args = new CreateFlatContentDeliveryInfoArgs();
        private String _registeredContentInfoPath = String.Empty;
        #endregion

        #region Property
        /// <summary>作成画面引数</summary>
        public CreateFlatContentDeliveryInfoArgs Args { get { return _args; } set { _args = value; } }

        public String RegisteredContentInfoPath
        {
            get { return _registeredContentInfoPath; }
            set { _registeredContentInfoPath = value; }
        }
        #endregion

        public FlatContentExecuteSendContentActorData(String ip, String userName, String password)
          : base(ip, userName, password)
        {
        }
    }
}
