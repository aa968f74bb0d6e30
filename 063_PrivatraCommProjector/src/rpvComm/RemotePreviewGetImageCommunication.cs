/*
 * Fetches one preview image from a device by sending an HTTP request for capture_preview.cgi at
 * the stored address, with the stored user name and password, and returns the image along with a
 * CommResult and a numeric status. The settings are fixed at construction, so each GetImage call
 * sends a fresh request with the same address, credentials and timeout. Every failure is caught
 * and mapped to a result: an HTTP 401 reply gives PasswordError with status 9201, and any other
 * failure gives NetworkError with status 9204. On success the status stays 0.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Drawing;

namespace Privatra.Comm.Projector.rpvComm
{
  /// <summary>
  /// リモートカメラプレビュー画像要求コマンドクラス
  /// </summary>
  public class RemotePreviewGetImageCommunication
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
    private const string COMMAND_FORMAT = "http://{0}/cgi-bin/capture_preview.cgi";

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
    public RemotePreviewGetImageCommunication(string ipAddress, string userName, string password, int timeOut)
    {
      _ipAddress = ipAddress;
      _userName = userName;
      _password = password;
      // The timeout is in milliseconds, as HttpWebRequest.Timeout expects, and it always replaces
      // the 10-second default given to the field.
      _timeOut = timeOut;
    }

    /// <summary>
    /// リモートプレビュー画像コマンド送受
    /// </summary>
    /// <remark>リモートプレビュー画像を取得を行います。</remark>
    /// <param name="image">[out]画像</param>
    /// <param name="status">[out]ステータス（-1～9999）</param>
    /// <returns>送受結果</returns>
    public CommResult GetImage(out Image image, out int status)
    {
      CommResult ret = CommResult.Error;
      image = null;
      Image tmpImage = null;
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

        // 画像取得
        using (var res = (HttpWebResponse)webReq.GetResponse())
        {
          using (var st = res.GetResponseStream())
          {
            // Image.FromStream needs its stream to stay open for as long as the image is used. The
            // decoded image is therefore copied into a new Bitmap that outlives the response, and
            // the temporary is disposed in the finally block.
            tmpImage = Image.FromStream(st);
            image = new Bitmap(tmpImage);
            ret = CommResult.Success;
          }
        }
      }
      catch (WebException ex)
      {
        // HttpWebResponse
        if (ex.Status == WebExceptionStatus.ProtocolError)
        {
          // A ProtocolError status means the server answered with an error code, so ex.Response
          // holds that HttpWebResponse and the cast is valid.
          if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
          {
            // 認証エラー
            ret = CommResult.PasswordError;
            status = 9201;
          }
          else
          {
            // その他の失敗
            ret = CommResult.NetworkError;
            status = 9204;
          }
          // Closing the error response releases its connection.
          ex.Response.Close();
        }
        else
        {
          // その他の失敗
          ret = CommResult.NetworkError;
          status = 9204;
        }
      }
      catch (Exception)
      {
        // その他の失敗
        ret = CommResult.NetworkError;
        status = 9204;
      }
      finally
      {
        // This runs on success and on failure alike, so the stream-bound temporary image is
        // released whichever way the method ends.
        if (tmpImage != null)
        {
          tmpImage.Dispose();
          tmpImage = null;
        }

      }

      return ret;
    }
  }
}
