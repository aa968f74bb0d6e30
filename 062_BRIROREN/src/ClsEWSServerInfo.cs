namespace BRIROREN
{
    /// <summary>
    /// EWSサーバー(監視サービス)への接続情報: アドレス、ユーザー、パスワード
    /// </summary>
    public class ClsEWSServerInfo
    {
        private string _IPAddress = string.Empty;
        private string _User = string.Empty;
        private string _Pass = string.Empty;

        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

        public string User
        {
            get { return _User; }
            set { _User = value; }
        }

        public string Pass
        {
            get { return _Pass; }
            set { _Pass = value; }
        }
    }
}
