/*
 * Holds an active license number together with the SERIAL.LST data and the activation code it was
 * built from. The two-argument constructor joins the SERIAL.LST text and the hyphenated activation
 * code with a colon, and ExecuteActivation later compares the user's entry with this value.
 */
using System;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// アクティブライセンス情報を扱うクラスです。
    /// このクラスはxmlにシリアル化できます。
    /// </summary>
    [Serializable]
    public class ActiveLstInfo
    {
        /// <summary>
        /// SerialLst is itself a stock number, a colon and the SERIAL.LST key, so a built number
        /// holds two colons: the stock number, the SERIAL.LST key, and then the 35-character
        /// hyphenated activation code.
        /// </summary>
        private string _activeLst;
        private SerialLstInfo _serialLstInfo;
        private ActivationCodeInfo _activationCodeInfo;


        /// <summary>
        /// アクティブライセンス番号を取得又は設定します。
        /// </summary>
        public string ActiveLst
        {
            get { return _activeLst; }
            set { _activeLst = value; }
        }
        /// <summary>
        /// SERIAL.LST情報を取得又は設定します。
        /// </summary>
        public SerialLstInfo SerialLstInfo
        {
            get { return _serialLstInfo; }
            set { _serialLstInfo = value; }
        }
        /// <summary>
        /// 起動コード情報を取得又は設定します。
        /// </summary>
        public ActivationCodeInfo ActivationCodeInfo
        {
            get { return _activationCodeInfo; }
            set { _activationCodeInfo = value; }
        }

        /// <summary>
        /// アクティブライセンス番号が生成されているかどうかを取得します。
        /// </summary>
        public bool IsCreated
        {
            get
            {
                // string.Format turns null arguments into empty text, so CreateActiveLst never
                // returns empty text. IsCreated is therefore false only after Clear or for a
                // default-constructed object.
                if (false == string.IsNullOrEmpty(_activeLst))
                {
                    return true;
                }
                else
                { return false; }
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ActiveLstInfo()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serialLstInfo"></param>
        /// <param name="activationCodeInfo"></param>
        public ActiveLstInfo(SerialLstInfo serialLstInfo, ActivationCodeInfo activationCodeInfo)
        {
            _serialLstInfo = serialLstInfo;
            _activationCodeInfo = activationCodeInfo;

            createActiveLst();
        }


        /// <summary>
        /// アクティブライセンス番号、SERIAL.LST情報、起動コード情報をクリアします。
        /// </summary>
        public void Clear()
        {
            _activeLst = string.Empty;
            _serialLstInfo = null;
            _activationCodeInfo = null;
        }

        /// <summary>
        /// アクティブライセンス番号を生成する。
        /// </summary>
        private void createActiveLst()
        {
            try
            {
                // Only a null SerialLstInfo or ActivationCodeInfo makes this throw, and Clear then
                // leaves _activeLst empty.
                _activeLst = CreateActiveLst(_serialLstInfo.SerialLst, _activationCodeInfo.ActivationCodeWithHyphen);
            }
            catch
            {
                Clear();
            }
        }

        /// <summary>
        /// アクティブライセンス番号を生成する。
        /// </summary>
        /// <param name="serialLst">SERIAL.LST情報</param>
        /// <param name="activationCodeWithHyphen">ハイフン付きの起動コード</param>
        /// <returns>アクティブライセンス番号</returns>
        public static string CreateActiveLst(string serialLst, string activationCodeWithHyphen)
        {
            // Takes both strings as given and checks neither their length nor their content.
            return string.Format("{0}:{1}", serialLst, activationCodeWithHyphen);
        }
    }
}
