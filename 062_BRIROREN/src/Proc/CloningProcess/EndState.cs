/*
 * Final network step of the cloning run. It asks the projector at the shared data's IP address to
 * end the data upload, reports progress 90, and hands on to a completion or an error step. The
 * request is an HTTP GET carrying the projector's user and password, and the reply page's body
 * must contain OK. A failed request or unparsable page becomes false instead of an exception, so
 * the flag alone decides which step Execute returns.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;


namespace BRIROREN.Proc.CloningProcess
{
        class EndState : CloningExecuteState
        {
                #region 定数宣言

                /// <summary>
                /// デフォルトタイムアウト
                /// </summary>
                private const int CLONINGDATA_DEFAULT_TIME_OUT = 60 * 1000;


                /// <summary>
                /// クローニングデータ転送終了コマンド
                /// </summary>
                private const string CLONINGDATA_UPLOADEND_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=end";

                /// <summary>
                /// リトライ試行最大回数
                /// </summary>
                private const int SNDIMG_RETRY_MAX = 4;

                /// <summary>
                /// リトライ試行間時間(msec)
                /// </summary>
                private const int SNDIMG_RETRY_WAIT = 15 * 1000;

        #endregion

                /// <summary>
                /// Progress is fixed at 90 as soon as this step is built, before Execute runs;
                /// iCount carries the same value to the status label call.
                /// </summary>
                public EndState(CloningExecuteStateData data)
                        : base(data)
                {
                        data.ProgressStep = 90;
                        iCount = 90;
                }

                public override CloningExecuteState Execute()
                {

                        // The end request runs before the status label update, so the label shows
                        // 90 only after the projector has answered or the 60 second timeout has
                        // passed.
                        bool readyFlg = CloningEndRequest(_data.ProjInfo);

                        SendCloningToStatusLabel(iCount);

                        CloningExecuteState nextState;

                        // Only success records DONE_CLONING. On failure CloningState keeps the
                        // value left by the previous step, such as SEND_CLONING from the upload
                        // step.
                        if (readyFlg)
                        {
                                _data.CloningState = EnuCloningState.DONE_CLONING;
                                nextState = new CompleteState(_data);
                        }
                        else
                        {
                                nextState = new ErrorState(_data);
                        }
                        return nextState;
                }

                private bool CloningEndRequest(ClsProjectorInfo pjInfo)
                {
                        bool bRet = true;


                        HttpWebRequest myHttp
                                = (HttpWebRequest)WebRequest.Create(string.Format(CLONINGDATA_UPLOADEND_FORMAT, pjInfo.IPAddressStr));

                        myHttp.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password); //credential

                        // The timeout covers getting the response; 60 * 1000 ms is 60 seconds.
                        myHttp.Timeout = CLONINGDATA_DEFAULT_TIME_OUT;

                        try
                        {
                                //HttpWebResponseの取得
                                using (HttpWebResponse res = (HttpWebResponse)myHttp.GetResponse())
                                {
                                        using (Stream responseStream = res.GetResponseStream())
                                        {
                                                using (StreamReader readStream
                                                = new StreamReader(responseStream,
                                                                Encoding.UTF8))
                                                {
                                                        // Without RegexOptions.Singleline the dot does not
                                                        // match a line break, so the title and the body must
                                                        // each open and close on one line, or Match gives an
                                                        // empty Value.
                                                        Regex titleRegex = new Regex("<title.*?>(?<text>.*?)</title>", RegexOptions.IgnoreCase);
                                                        Regex bodyRegex = new Regex("<body.*?>(?<text>.*?)</body>", RegexOptions.IgnoreCase);


                                                        string srcHtml = readStream.ReadToEnd();
                                                        string sTitle = titleRegex.Match(srcHtml).Value;
                                                        string sBody = bodyRegex.Match(srcHtml).Value;

                                                        // The title strip also throws on an empty match, so
                                                        // a page without a one-line title element fails
                                                        // here, and the catch turns that into false.
                                                        string sTag = "<title>";
                                                        string eTag = "</title>";


                                                        //タグ以外の部分を取りだす
                                                        sTitle =
                                                        sTitle.Substring(sTag.Length, sTitle.Length - (sTag.Length + eTag.Length));

                                                        // The strip assumes the exact tag text. For example,
                                                        // "<body>OK</body>" has length 15, so Substring(6,
                                                        // 15 - 13) gives "OK". An empty match gives a
                                                        // negative length, Substring throws, and the catch
                                                        // turns that into false.
                                                        sTag = "<body>";
                                                        eTag = "</body>";
                                                        //タグ以外の部分を取りだす
                                                        sBody =
                                                        sBody.Substring(sTag.Length, sBody.Length - (sTag.Length + eTag.Length));

                                                        // Any occurrence of OK anywhere in the body text
                                                        // counts as success.
                                                        if (sBody.IndexOf("OK") < 0)
                                                        {
                                                                bRet = false;
                                                        }
                                                }
                                        }
                                }
                        }
                        catch
                        {
                                // GetResponse throws WebException on a timeout or an error status,
                                // and those cases also end as false here.
                                bRet = false;
                        }
                        return bRet;

                }
        }
}
