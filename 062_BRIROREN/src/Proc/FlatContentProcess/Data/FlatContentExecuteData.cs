/*
 * Groups one projector's information with the list of actor data that will run against it and the
 * overall result for that projector. The address and credentials are read from the projector
 * object on every access rather than stored here. A null projector therefore makes those
 * properties throw NullReferenceException.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN.Proc.FlatContentProcess.Data
{
    /// <summary>
    /// フラットコンテンツ配信実行データクラス
    /// </summary>
    public class FlatContentExecuteData
    {
        #region Constant
        private const String DEFAULT_FLATCONTENT_USER_NAME = "admin1";
        private const String DEFAULT_FLATCONTENT_PASSWORD = "<password>";
        #endregion

        #region Field
        private ClsProjectorInfo _pjInfo = null;
        /// <summary>
        /// Null until a process assigns it; SendFlatContentsProcess sets it right after
        /// constructing this object.
        /// </summary>
        private List<FlatContentExecuteActorDataBase> _exeActorDataList = null;
        #endregion

        #region Property
        /// <summary>プロジェクタ情報</summary>
        public ClsProjectorInfo PjInfo { get { return _pjInfo; } }

        /// <summary>IPアドレス</summary>
        public String IpAddress { get { return _pjInfo.IPAddressStr; } }

        /// <summary>ユーザID</summary>
        public String UserId { get { return _pjInfo.User; } }

        /// <summary>パスワード</summary>
        public String Password { get { return _pjInfo.Password; } }

        /// <summary>実行アクタデータリスト</summary>
        public List<FlatContentExecuteActorDataBase> ExeActorDataList
        {
            get { return _exeActorDataList; }
            set { _exeActorDataList = value; }
        }

        /// <summary>プロジェクタ結果</summary>
        public FPProcessResults OneProjectorResult
        {
            get { return _procResult; }
            set { _procResult = value; }
        }
        /// <summary>
        /// Stays Undifined until the process records a result for the projector.
        /// </summary>
        private FPProcessResults _procResult = FPProcessResults.Undifined;
        #endregion

        public FlatContentExecuteData(ClsProjectorInfo pjInfo)
        {
            _pjInfo = pjInfo;
        }
    }
}
