/*
 * Holds mail notification settings: an on/off flag, SMTP server settings, a sender address, a
 * memo, a recipient list and date-based send conditions. The sender, the memo and each recipient
 * address pass through Utility.GetLimitedString on assignment. GetEnableToAddressList turns the
 * recipient list into plain addresses, keeping only entries marked for use. SendConditions always
 * yields a configuration, building the initial one when none is stored.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// メール設定情報
    /// </summary>
    [System.Serializable]
    public class MailConfig
    {
        /// <summary>メール通知を「送信しない」</summary>
        public const bool DEFAULT_ENABLE_MAIL = false;
        /// <summary>送信者メールアドレス</summary>
        public const string DEFAULT_FROM_ADDRESS = @"";
        /// <summary>メモ</summary>
        public const string DEFAULT_MEMO = "";

        /// <summary>送信者アドレス格納MAX文字数</summary>
        public const int MAX_LENGTH_FROM_ADDRESS = 319;
        /// <summary>メモ格納MAX文字数</summary>
        public const int MAX_LENGTH_MEMO = 512;

        /// <summary>通知機能が有効か無効か設定</summary>
        private bool _enableMail;
        /// <summary>SMTPサーバメニューのメニュー設定</summary>
        private SmtpServerConfig _smtpServerConfig = new SmtpServerConfig();

        /// <summary>送信者メールアドレス</summary>
        private string _fromAddress = DEFAULT_FROM_ADDRESS;
        /// <summary>メモ</summary>
        private string _memo = DEFAULT_MEMO;
        /// <summary>宛先メールアドレスリスト</summary>
        private List<MailAddress> _toAddressList = new List<MailAddress>();

        /// <summary>送信条件</summary>
        [OptionalField(VersionAdded = 2)]
        private SendConditionConfig _sendCondition = SendConditionConfig.CreateInitialConfig();


        /// <summary>
        /// 通知機能設定処理
        /// </summary>
        public bool EnableMail
        {
            get { return _enableMail; }
            set { _enableMail = value; }
        }


        /// <summary>
        /// SMTPサーバメニューのメニュー設定処理
        /// </summary>
        public SmtpServerConfig SmtpServer
        {
            get { return _smtpServerConfig; }
            set { _smtpServerConfig = value; }
        }


        /// <summary>
        /// 送信者メールアドレス
        /// </summary>
        public string FromAddress
        {
            get { return _fromAddress; }
            // Values pass through Utility.GetLimitedString with a limit of 319 characters before
            // being stored; Memo below does the same with 512.
            set { _fromAddress = Utility.GetLimitedString(value, MAX_LENGTH_FROM_ADDRESS); }
        }


        /// <summary>
        /// メモ
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { _memo = Utility.GetLimitedString(value, MAX_LENGTH_MEMO); }
        }


        /// <summary>
        /// 宛先メールアドレスリスト
        /// </summary>
        public List<MailAddress> ToAddressList
        {
            get { return _toAddressList; }
            // The setter accepts null; GetEnableToAddressList checks for that case and then
            // returns an empty list.
            set { _toAddressList = value; }
        }


        /// <summary>
        /// 送信条件
        /// </summary>
        public SendConditionConfig SendConditions
        {
            // The field is marked OptionalField, so binary data written before it existed leaves
            // it null after deserialization. The getter then returns a fresh initial
            // configuration, which is not stored.
            get { return _sendCondition ?? SendConditionConfig.CreateInitialConfig(); }
            set { _sendCondition = value ?? SendConditionConfig.CreateInitialConfig(); }
        }


        /// <summary>
        /// 有効な宛先メールアドレスリストを取得
        /// </summary>
        /// <returns>有効な宛先メールアドレスリスト</returns>
        public List<string> GetEnableToAddressList()
        {
            // Entries keep their list order and duplicates are not removed; e.g. three entries
            // with UseAddress true, false, true give the first and third addresses.
            List<string> ret = new List<string>();
            if (_toAddressList != null)
            {
                foreach (MailAddress item in _toAddressList)
                {
                    if (item.UseAddress) { ret.Add(item.Address); }
                }
            }

            return ret;
        }


        /// <summary>
        /// 宛先メールアドレス
        /// </summary>
        [System.Serializable]
        public class MailAddress
        {
            /// <summary>宛先メールアドレスを使いを「使わない」</summary>
            public const bool DEFAULT_USE_ADDRESS = false;
            /// <summary>宛先メールアドレス</summary>
            public const string DEFAULT_ADDRESS = @"";

            /// <summary>宛先メールアドレス格納MAX文字数</summary>
            public const int MAX_LENGTH_ADDRESS = 319;

            /// <summary>宛先メールアドレスを使うか設定を保持する</summary>
            private bool _useAddress;
            /// <summary>宛先メールアドレス保持する</summary>
            private string _address = string.Empty;


            /// <summary>
            /// 宛先メールアドレスを使うか設定処理
            /// </summary>
            public bool UseAddress
            {
                get { return _useAddress; }
                set { _useAddress = value; }
            }

            /// <summary>
            /// 宛先メールアドレス設定処理
            /// </summary>
            public string Address
            {
                get { return _address; }
                // Addresses pass through Utility.GetLimitedString with a limit of 319 characters.
                set { _address = Utility.GetLimitedString(value, MAX_LENGTH_ADDRESS); }
            }
        }
    }
}
