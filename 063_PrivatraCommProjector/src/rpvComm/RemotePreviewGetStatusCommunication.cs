/*
 * Asks a device for its preview status by sending an HTTP request for capture_preview_status.cgi
 * with the stored address, credentials and timeout, and reports a numeric status together with a
 * CommResult. For a 200 reply, the body is scanned for a "Return:" value, which becomes the
 * status. Other outcomes are mapped to 9100 or 9300. Unlike the image request, several HTTP error
 * replies still yield Success with status 9100, the same code that a 302 reply gets.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Runtime.Serialization.Json;

namespace Privatra.Comm.Projector.rpvComm
{
  /// <summary>
  /// リモートカメラプレビューステータス要求コマンドクラス
  /// </summary>
  public class RemotePreviewGetStatusCommunication
  {
    /// <summary>
    /// (固定)デフォルトコネクションタイム
    /// </summary>
    private const int DEFAULT_TIME_OUT = 10 * 1000;

    /// <summary>
    /// (固定)受信待ち時間
    /// </summary>
    private const int RECEIVE_WAIT_TIME = 10;

    /// <summary>
    /// (固定)コマンド送信用文字列の要求コマンドフォーマット
    /// </summary>
    private const string COMMAND_FORMAT = "http://{0}/cgi-bin/capture_preview_status.cgi";

    /// <summary>
    /// 対象のIPアドレス
    /// </summary>
    private string _ipAddress = "";

    /// <summary>
    /// ユーザー名
    /// </summary>
    private string _userName = "";

    /// <summary>
    /// パスワード
    /// </summary>
    private string _password = "";

    /// <summary>
    /// リクエストタイムアウト
    /// </summary>
    private int _timeOut = DEFAULT_TIME_OUT;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public RemotePreviewGetStatusCommunication(string ipAddress, string userName, string password, int timeOut)
    {
      _ipAddress = ipAddress;
      _userName = userName;
      _password = password;
      _timeOut = timeOut;
    }

    /// <summary>
    /// リモートプレビューステータスコマンド送受
    /// </summary>
    /// <remark>リモートプレビューステータスを取得を行います。</remark>
    /// <param name="status">[out]ステータス</param>
    /// <returns>送受結果</returns>
    public CommResult GetStatus(out int status)
    {
      CommResult ret = CommResult.Error;
      status = 0;

      try
      {
        // 要求コマンド(HTTPリクエスト文字列作る）
        string reqCmd = String.Format(COMMAND_FORMAT, _ipAddress);

        // WebRequest作成
        HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(reqCmd);

        // ユーザー名とパスワードをセット
        webReq.Credentials = new NetworkCredential(_userName, _password);

        // リクエストタイムアウトの設定
        webReq.Timeout = _timeOut;

        // プロキシ設定初期化
        webReq.Proxy = new WebProxy();

        // ステータス取得
        using (var res = (HttpWebResponse)webReq.GetResponse())
        {
          using (var st = res.GetResponseStream())
          {
            HttpStatusCode httpStatusCode = res.StatusCode;
            if (HttpStatusCode.OK == httpStatusCode)
            {
              Encoding encoding = Encoding.GetEncoding("utf-8");
              StreamReader sr = new StreamReader(st, encoding);
              Char[] charBuffer = new Char[256];
              // The body is read in chunks of up to 256 characters, and each chunk is searched on
              // its own for the marker.
              int readCount = sr.Read(charBuffer, 0, 256);
              while (0 < readCount)
              {
                string recv = new string(charBuffer, 0, readCount);
                if (recv.Contains("Return:"))
                {
                  // For example, a body of "Return:0" followed by a line break leaves "0" and the
                  // break. int.Parse accepts this because it allows surrounding white space,
                  // giving status 0.
                  string t = recv.Replace("Return:", "");
                  status = int.Parse(t);
                  break;
                }

                readCount = sr.Read(charBuffer, 0, 256);
              }

              sr.Close();
            }
            else if (HttpStatusCode.Found == httpStatusCode)
            {
              // 302 statusコードは回復中を指しているので、処理中 9100 とする。
              status = 9100;
            }

            res.Close();
          }
        }

        // This is reached for any reply that did not throw, so a 200 reply without the marker, or
        // another 2xx code, reports Success with status 0.
        ret = CommResult.Success;
      }
      catch (WebException ex)
      {
        // webexceptionはHTTPステータスコードが正常範囲外のときに発生するので、エラーとはしない。
        if (null == ex.Response)
        {
          // 存在しないアドレス
          status = 9300;
          // A WebException without a response, as on a timeout or a failed connection, is reported
          // as an unreachable address.
          ret = CommResult.NetworkError;
        }
        else if (WebExceptionStatus.ProtocolError == ex.Status)
        {
          HttpStatusCode httpStatusCode = ((HttpWebResponse)ex.Response).StatusCode;
          ex.Response.Close();
          // This is the hundreds digit of the code, e.g. 404 / 100 = 4. In the test below, &&
          // binds tighter than ||, so that branch takes every 3xx and 4xx code (401 is handled
          // first) and only the 5xx codes other than 500 and 503. For example, 502 gives 9100 with
          // Success, while 500 or 503 falls to the else branch and gives 9300 with NetworkError.
          int httpStatus = (int)httpStatusCode / 100;
          if (HttpStatusCode.Unauthorized == httpStatusCode)
          {
            // 認証エラー
            status = 9100;
            // An authentication failure here reports status 9100, not the 9201 that the image
            // request uses.
            ret = CommResult.PasswordError;
          }
          else if ((3 == httpStatus) ||
                   (4 == httpStatus) ||
                   (5 == httpStatus) &&
                   (HttpStatusCode.InternalServerError != (httpStatusCode)) &&
                   (HttpStatusCode.ServiceUnavailable != (httpStatusCode)))
          {
            // 戻り値が5xx以外
            if (HttpStatusCode.Forbidden == httpStatusCode)
            {
              // 存在しないアドレス(ieが403返さないのでIEさんに合わせる)
              status = 9300;
            }
            else
            {
              // 処理中 9100
              status = 9100;
            }
            // Codes taken by this branch count as a successful exchange. A 403 still reports the
            // unreachable-address status 9300.
            ret = CommResult.Success;
          }
          else
          {
            // 存在しないアドレス
            status = 9300;
            ret = CommResult.NetworkError;
          }
        }
        else
        {
          // 存在しないアドレス
          status = 9300;
          ret = CommResult.NetworkError;
        }
      }
      catch (Exception)
      {
        // 存在しないアドレス
        status = 9300;
        // Any other exception ends here, including a FormatException from int.Parse when the text
        // after "Return:" is not a plain number.
        ret = CommResult.NetworkError;
      }

      return ret;
    }
  }
}
