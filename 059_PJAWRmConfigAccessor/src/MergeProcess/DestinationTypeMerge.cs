/*
 * Merges the ServerInfo section through the base class, then at termination switches server
 * settings with a plain HTTP address to local storage.
 */
using System;

namespace PJAWRmConfigAccessor.MergeProcess
{
  internal sealed class DestinationTypeMerge : SectionMergeBase
  {
    readonly string _filePath;
    public DestinationTypeMerge(string filePath) : base("ServerInfo")
    {
      _filePath = filePath;
    }

    public override void Terminate()
    {
      SaveDestinationType();
    }

    private void SaveDestinationType()
    {
      var repo = new ServerInfoRepository(_filePath);
      var entity = repo.GetData(true);
      if (!IsHttp(entity.ServerAddress))
      {
        return;
      }

      // 3.0.0.0以前からアップデートした際にhttpだったらローカル保管フラグを立てる
      var newEntity = new ServerInfoEntity(String.Empty, entity.Port, entity.LocationID, entity.LocationInfo, entity.Username,
        entity.Password, DestinationType.LocalStorage.ToString(), entity.LsTxtOrXml, entity.LsDataSaveFolder);
      repo.Save(newEntity);
    }

    // 引数で与えた文字列がhttpで始まる場合はtrue、それ以外はfalse
    private bool IsHttp(string serverAddress)
    {
      return serverAddress.StartsWith("http://", StringComparison.OrdinalIgnoreCase);
    }
  }
}
