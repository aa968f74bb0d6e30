/*
 * Plain data holder for one FP unit. Each of its thirteen string properties reads and writes its
 * own backing field, with no validation, defaults or change notification, so every value is null
 * until a caller sets it. An instance is what ValroLor.Connect hands on to ClsNTControl.Connect.
 */
namespace ValroLor
{
    /// <summary>
    /// ValroLor用FP情報構造体
    /// </summary>
    public class ClsNTControlFPInfo
    {
        #region private変数


        private string _Name;
        private string _IPAddress;
        private string _User;
        private string _Password;
        private string _Developer;
        private string _ModelName;
        private string _ErrorInfo;
        private string _PowerInfo;
        private string _AVMuteInfo;
        private string _InputInfo;
        private string _InputList;
        private string _OtherInfo;
        private string _ClassInfo;

        #endregion

        #region プロパティ

        public string Name { get => _Name; set => _Name = value; }
        public string IPAddress { get => _IPAddress; set => _IPAddress = value; }
        public string User { get => _User; set => _User = value; }
        public string Password { get => _Password; set => _Password = value; }
        public string Developer { get => _Developer; set => _Developer = value; }
        public string ModelName { get => _ModelName; set => _ModelName = value; }

        /// <summary>
        /// From here on the properties hold status text. They are grouped apart from the connection
        /// values above but behave the same way.
        /// </summary>
        public string ErrorInfo { get => _ErrorInfo; set => _ErrorInfo = value; }
        public string PowerInfo { get => _PowerInfo; set => _PowerInfo = value; }
        public string AVMuteInfo { get => _AVMuteInfo; set => _AVMuteInfo = value; }
        public string InputInfo { get => _InputInfo; set => _InputInfo = value; }
        public string InputList { get => _InputList; set => _InputList = value; }
        public string OtherInfo { get => _OtherInfo; set => _OtherInfo = value; }
        public string ClassInfo { get => _ClassInfo; set => _ClassInfo = value; }

        #endregion
    }
}
