/*
 * Runs the first cloning step. It shows 10% in the status label and sends an HTTP start request,
 * with the projector's user and password, to the projector's dataupload CGI. It then moves to
 * UploadState when the reply body contains OK, or to ErrorState otherwise. The request, the
 * response parsing and the error handling all happen in the private CloningStartRequest, and the
 * shared data object is handed to whichever state comes next.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace BRIROREN.Proc.CloningProcess
{
    /// <summary>
    /// クローニング実行状態：転送開始中(参照中含む)
    /// </summary>
    internal class StartingState : CloningExecuteState
    {

        /// <summary>
        /// クローニングデータ転送開始要求のタイムアウト(ms)とURI
        /// </summary>
        private const int CLONINGDATA_DEFAULT_TIME_OUT = 60000;
        /// <summary>
        /// {0} is filled with the projector's IPAddressStr.
        /// </summary>
        private const string CLONINGDATA_UPLOADSTART_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=start";

        /// <summary>
        /// クローニング実行状態:転送開始中クラスを設定する。
        /// </summary>
        /// <param name="data">クローニング実行状態データ</param>
        public StartingState(CloningExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 10;
            iCount = 10;
        }
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <returns>次に実行する状態</returns>
        public override CloningExecuteState Execute()
        {
            SendCloningToStatusLabel(iCount);
            //次の状態へ遷移
            return CloningStartRequest(_data.ProjInfo) ? new UploadState(_data) : new ErrorState(_data);
        }

        /// <summary>
        /// クローン転送開始要求
        /// </summary>
        /// <param name="pjInfo">プロジェクタ情報</param>
        /// <returns>結果</returns>
        private bool CloningStartRequest(ClsProjectorInfo pjInfo)
        {

            bool ret = true;
            //送信
            HttpWebRequest webreq = (HttpWebRequest)WebRequest.Create(string.Format(CLONINGDATA_UPLOADSTART_FORMAT, pjInfo.IPAddressStr));
            webreq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
            webreq.Timeout = CLONINGDATA_DEFAULT_TIME_OUT;

            // Request creation sits outside this try, so only sending, reading and parsing are
            // covered here. Any exception in them, such as a timeout after 60 seconds or a
            // WebException for an error status, makes the method return false.
            try
            {
                using (HttpWebResponse webrsp = (HttpWebResponse)webreq.GetResponse())
                {
                    using (Stream webrspstream = webrsp.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(webrspstream, Encoding.UTF8))
                        {
                            // Without RegexOptions.Singleline the dot does not match line breaks,
                            // so a title or body that spans lines does not match. Value is then
                            // empty, and the Substring below throws, which the catch turns into
                            // false.
                            Regex title = new Regex(@"<title.*?>(?<text>.*?)</title>", RegexOptions.IgnoreCase);
                            Regex body = new Regex(@"<body.*?>(?<text>.*?)</body>", RegexOptions.IgnoreCase);
                            string html = sr.ReadToEnd();

                            string titlestr = title.Match(html).Value;
                            string bodystr = body.Match(html).Value;

                            string startstr = "<title>";
                            string endstr = "</title>";

                            // Strips the literal tags by length: for "<title>ready</title>" it
                            // takes 20 - (7 + 8) = 5 characters from index 7, giving "ready".
                            titlestr = titlestr.Substring(startstr.Length, titlestr.Length - (startstr.Length + endstr.Length));

                            startstr = "<body>";
                            endstr = "</body>";

                            bodystr = bodystr.Substring(startstr.Length, bodystr.Length - (startstr.Length + endstr.Length));

                            // Any body text containing the substring OK counts as success;
                            // anything else sets ret to false.
                            if (bodystr.IndexOf("OK") < 0)
                            {
                                ret = false;
                            }
                        }

                    }
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
    }
}
