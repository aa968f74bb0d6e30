/*
 * Turns received push-notification bytes into a command object. If the bytes parse as JSON at all,
 * a new PushNotifyErrorCommand is returned, and otherwise null. The JSON content itself is not
 * examined, and the returned command carries none of it.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using Privatra.Comm.Projector.PushNotityComm.ErrorCommand;

namespace Privatra.Comm.Projector.PushNotityComm
{
  /// <summary>
  /// プッシュ通知コマンド生成クラス
  /// </summary>
  public class PushNotifyCommandFactory
  {
    /// <summary>
    /// 受信データの解析、種類の特定、コマンドを生成し返す
    /// </summary>
    /// <param name="recvData"></param>
    /// <returns></returns>
    public static PushNotifyCommandBase Create(byte[] recvData)
    {
      
      if (null != DeserializeJson<object>(recvData))
      {
        // エラー通知

        return new PushNotifyErrorCommand();
      }
        
      return null;
    }

    /// <summary>
    /// JSONレスポンスメッセージを、指定の型 T でデシリアライズする
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="recvBytes"></param>
    /// <returns>復元されたオブジェクト</returns>
    static T DeserializeJson<T>(byte[] recvBytes) where T : class
    {
      DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(T));

      try
      {
        using (MemoryStream ms = new MemoryStream(recvBytes))
        {
          // ReadObject throws on bytes that are not valid JSON, and null bytes make the
          // MemoryStream constructor throw. Both are caught below and reported as null, which
          // Create takes as no command.
          return dataContractJsonSerializer.ReadObject(ms) as T;
        }
      }
      catch (System.Exception)
      {
        return null;
      }
    }
  }
}
