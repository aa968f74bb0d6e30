/*
 * Uploading step of the cloning run. It reports progress 50, pushes each cloning data file to the
 * projector over a raw TCP socket, and after each file waits on an HTTP status page before going
 * on. On success it marks SEND_CLONING and hands on to EndState; otherwise it hands on to
 * ErrorState. Connecting and sending use the Begin/End asynchronous socket calls with static
 * callbacks that only print to the console. The status poll, by contrast, is synchronous and
 * parses the projector's HTML reply.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BRIROREN.Proc.CloningProcess
{
        /// <summary>
        /// アップロード処理executeステート
        /// </summary>
        class UploadState : CloningExecuteState
        {
                #region 定数宣言

                /// <summary>
                /// クローニングデータＰＪ転送ステータス取得コマンド
                /// </summary>
                private const string CLONINGDATA_UPLOADSTATUS_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=status";

                /// <summary>
                /// デフォルトタイムアウト
                /// </summary>
                private const int CLONINGDATA_DEFAULT_TIME_OUT = 60 * 1000;

                /// <summary>
                /// リトライ試行最大回数
                /// </summary>
                private const int SNDIMG_RETRY_MAX = 4;

                /// <summary>
                /// リトライ試行間時間(msec)
                /// </summary>
                private const int SNDIMG_RETRY_WAIT = 15 * 1000;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">ステート間でやりとりする情報</param>
        public UploadState(CloningExecuteStateData data)
                : base(data)
                {
                        // Set when the step is built, so ProgressStep reads 50 even if Execute is
                        // never reached.
                        data.ProgressStep = 50;
                        iCount = 50;
                }

                public override CloningExecuteState Execute()
                {
                
                        // Progress is shown before the upload starts, while EndState reports only
                        // after its request.
                        SendCloningToStatusLabel(iCount);

                        //個別アップロード
                        CloningExecuteState nextState;
                        // The step chain runs from UploadState to EndState and then to
                        // CompleteState or ErrorState; Execute itself runs the upload once and
                        // does not repeat it.
                        if (SendCloningData(_data))
                        {
                                _data.CloningState = EnuCloningState.SEND_CLONING;
                                nextState = new EndState(_data);
                        }
                        else
                        {
                                nextState = new ErrorState(_data);
                        }
                        return nextState;

                }

                #endregion

                /// <summary>
                /// Sends every file in ExecuteData.DataFilePath over one TCP connection to port
                /// 20001. After each file it polls the status page until the first field of the
                /// body reaches 100. The result is false if any file handled fails, and a
                /// missing file stops the loop and returns false.
                /// </summary>
                private bool SendCloningData(CloningExecuteStateData data)
                {
                        bool bRet = true;

                        // Files go to TCP port 20001 on the projector's address, while status is
                        // read over HTTP on the default port.
                        int port = 20001;
                        IPEndPoint r = new IPEndPoint(data.ProjInfo.IPAddress, port);

                        Socket s = new Socket(data.ProjInfo.IPAddress.AddressFamily,
                                SocketType.Stream, ProtocolType.Tcp);

                        // Waits at most one second for the connect to finish, while
                        // ConnectCallback calls EndConnect on a pool thread. If the wait runs out
                        // or the connect fails, Connected is false and the socket is closed before
                        // any file is read.
                        s.BeginConnect(r, new AsyncCallback(ConnectCallback), s).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1));
                    
                        if (!s.Connected)
                        {
                                s.Close();
                                return false;
                        }
                        
                        // All files share this one connection and are sent as raw bytes one after
                        // another.
                        foreach (string filePath in data.ExecuteData.DataFilePath)
                        {
                                if (File.Exists(filePath))
                                {
                                        try
                                        {
                                                // Each file is read whole into a single array the
                                                // size of the file, so one file must fit in one byte
                                                // array in memory.
                                                byte[] fileByteArray = new byte[0];
                                                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                                                {
                                                        //ファイルからByte配列に読み込む
                                                        fileByteArray = new byte[fileStream.Length];
                                                        fileStream.Read(fileByteArray, 0, fileByteArray.Length);
                                                }
                                        
                                                // Send only queues the transfer and returns at once.
                                                // The 200 ms pause and the status polling below are
                                                // all that separate this file from the next one on
                                                // the socket.
                                                Send(s, fileByteArray);

                                                Thread.Sleep(200);

                                                bool readyFlg = true;

                                                try
                                                {
                                                        // A count of 100 allows at most 102 polls: the
                                                        // checks see 100 down to 0 without stopping, and the
                                                        // 102nd sees -1. With a 500 ms sleep after each
                                                        // unfinished poll, that is about 51 seconds of
                                                        // waiting per file plus request time.
                                                        var retryCount = 100;
                                                        while (readyFlg)
                                                        {
                                                                // Any error from the HTTP request or the page
                                                                // parsing leaves the while loop through the catch
                                                                // below, marking the run failed.
                                                                String state = GetCloningState(data.ProjInfo);
                                                                string br = "<br>";
                                                        
                                                                // The separator is <br> when present, else <BR>.
                                                                // When neither is present, Split returns the whole
                                                                // body as one element.
                                                                if (state.IndexOf(br) < 0)
                                                                {
                                                                        br = "<BR>";
                                                                }

                                                                string[] separator = new string[1];
                                                                separator[0] = br;
                                                                string[] arrayState = state.Split(separator, StringSplitOptions.None);
                                                                if (arrayState.Length > 0)
                                                                {
                                                                        // Example: a body of "a:45<br>b:1" gives a first
                                                                        // part "a:45", split into a and 45; 45 is below 100,
                                                                        // so the loop sleeps 500 ms and polls again. A first
                                                                        // part with no colon or with more than one fails the
                                                                        // run.
                                                                        string[] arrayLevel = arrayState[0].Split(':');
                                                                        if (arrayLevel.Length == 2)
                                                                        {
                                                                                // int.Parse throws on text that is not a whole
                                                                                // number, such as an empty string after the colon,
                                                                                // and the catch below treats that as failure.
                                                                                if (int.Parse(arrayLevel[1]) < 100)
                                                                                {
                                                                                        readyFlg = true;
                                                                                        Thread.Sleep(500);
                                                                                }
                                                                                else
                                                                                {
                                                                                        readyFlg = false;
                                                                                }
                                                                        }
                                                                        else
                                                                        {
                                                                                readyFlg = false;
                                                                                bRet = false;
                                                                        }
                                                                }
                                                                else
                                                                {
                                                                        readyFlg = false;
                                                                        bRet = false;
                                                                }

                                                                // Post-decrement: the check sees the value before it
                                                                // is lowered. The loop ends once the count drops
                                                                // below zero, and an unfinished transfer counts as failure.
                                                                if((retryCount-- < 0))
                                                                {
                                                                        bRet = bRet && !readyFlg;
                                                                        readyFlg = false;
                                                                }
                                                        }
                                                }
                                                catch (Exception)
                                                {
                                                        // Only this file's polling stops; the foreach still
                                                        // goes on with the next file on the same socket.
                                                        bRet = false;
                                                }
                                        }
                                        catch (Exception)
                                        {
                                                // Reached when opening or reading the file throws,
                                                // or when BeginSend throws; as with a polling
                                                // failure, the loop moves on to the next file.
                                                bRet = false;
                                        }
                                }
                                else
                                {
                                        bRet = false;
                                        break;
                                }
                        }
                        // The socket is closed on both ways out of the loop, including the break
                        // for a missing file.
                        s.Close();
                        return bRet;
                }
                        
                /// <summary>
                /// Fetches the status page synchronously with a 60 second timeout and returns the
                /// text between the body tags. Unlike EndState's request it has no catch, so errors
                /// go up to the polling loop in SendCloningData.
                /// </summary>
                private String GetCloningState(ClsProjectorInfo pjInfo)
                {
                        string sDecodedBody = string.Empty;

                        HttpWebRequest myHttp
                                = (HttpWebRequest)WebRequest.Create(string.Format(CLONINGDATA_UPLOADSTATUS_FORMAT, pjInfo.IPAddressStr));

                        myHttp.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password); //credential

                        myHttp.Timeout = CLONINGDATA_DEFAULT_TIME_OUT;

                        //HttpWebResponseの取得
                        using (HttpWebResponse res = (HttpWebResponse)myHttp.GetResponse())
                        {
                                using (Stream responseStream = res.GetResponseStream())
                                {
                                        using (StreamReader readStream
                                        = new StreamReader(responseStream,
                                                        Encoding.UTF8))
                                        {

                                                // Same one-line matching as in EndState: a missing
                                                // title or body makes one of the Substring calls
                                                // below throw.
                                                Regex titleRegex = new Regex("<title.*?>(?<text>.*?)</title>", RegexOptions.IgnoreCase);
                                                Regex bodyRegex = new Regex("<body.*?>(?<text>.*?)</body>", RegexOptions.IgnoreCase);


                                                string srcHtml = readStream.ReadToEnd();
                                                string sTitle = titleRegex.Match(srcHtml).Value;
                                                string sBody = bodyRegex.Match(srcHtml).Value;

                                                string sTag = "<title>";
                                                string eTag = "</title>";


                                                //タグ以外の部分を取りだす
                                                sTitle =
                                                sTitle.Substring(sTag.Length, sTitle.Length - (sTag.Length + eTag.Length));

                                                // Example: "<body>a:100</body>" returns "a:100",
                                                // which the caller reads as finished.
                                                sTag = "<body>";
                                                eTag = "</body>";
                                                //タグ以外の部分を取りだす
                                                sDecodedBody =
                                                sBody.Substring(sTag.Length, sBody.Length - (sTag.Length + eTag.Length));
                                        }
                                }
                        }

                        return sDecodedBody;

                }

                /// <summary>
                /// Runs on a pool thread when the connect finishes. A failed connect is only
                /// printed here; SendCloningData sees it through Connected being false.
                /// </summary>
                private static void ConnectCallback(IAsyncResult ar)
                {
                        try
                        {
                                // Retrieve the socket from the state object.
                                Socket client = (Socket)ar.AsyncState;

                                // Complete the connection.
                                client.EndConnect(ar);

                                Console.WriteLine("Socket connected to {0}",
                                        client.RemoteEndPoint.ToString());
                        }
                        catch (Exception e)
                        {
                                Console.WriteLine(e.ToString());
                        }
                }

                /// <summary>
                /// Returns as soon as the send is queued. The byte count or any error appears only
                /// in SendCallback's console output and never changes the result of
                /// SendCloningData.
                /// </summary>
                private static void Send(Socket client, byte[] byteData)
                {
                        // Begin sending the data to the remote device.
                        client.BeginSend(byteData, 0, byteData.Length, 0,
                        new AsyncCallback(SendCallback), client);
                }

                /// <summary>
                /// EndSend returns the number of bytes sent; the count is printed and nothing else
                /// uses it.
                /// </summary>
                private static void SendCallback(IAsyncResult ar)
                {
                        try
                        {
                                // Retrieve the socket from the state object.
                                Socket client = (Socket)ar.AsyncState;

                                // Complete sending the data to the remote device.
                                int bytesSent = client.EndSend(ar);
                                Console.WriteLine("Sent {0} bytes to server.", bytesSent);
                        }
                        catch (Exception e)
                        {
                                Console.WriteLine(e.ToString());
                        }
                }

        }
}
