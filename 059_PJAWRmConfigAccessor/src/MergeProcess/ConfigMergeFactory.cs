/*
 * Builds the ConfigFileMerge for a known config file name and decides which section merges run and
 * in what order. The general list has one section merge per top-level element of the file's
 * template, so building a merger already reads the template from disk. File-specific merges are
 * then inserted or appended, and unknown file names give null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PJAWRmConfigAccessor.MergeProcess
{
  /// <summary>
  /// MergeProcess生成クラス
  /// </summary>
  public static class ConfigMergeFactory
  {
    /// <summary>
    /// ファイル名に対応したConfigファイルマージ用クラス(ConfigMerge)を生成する
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="dirPath">ディレクトリパス(省略の場合は共通パスが利用される)</param>
    /// <returns>ConfigMerge</returns>
    public static ConfigFileMerge Create(string fileName, string dirPath = "")
    {
      // 共通の配置先パスを定義
      string configDirPath = $@"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\Lorvolin\IXRITEC IoT Software Gateway\Rm\Config";

      // ディレクトリパスを設定値に書き換え（書き込み先ディレクトリを変更）
      if (!string.IsNullOrEmpty(dirPath))
      {
        // A given dirPath replaces the common folder entirely; the file name is still appended to
        // it.
        configDirPath = dirPath;
      }

      var filePath = Path.Combine(configDirPath, fileName);

      // ファイル名ごとにSectionMergeを定義する、
      switch (fileName)
      {
        //for RmConfig.xml
        // ver6.0.0.0で cconfigのルートtype=string   <Config>***</Config>　を  config　以下　<Config><UnlockPassword>***</UnlockPassword></Config> に変更した。
        case "PJAWRmConfig.xml":
          // 汎用的なMergeリストを生成する
          var generalMerge = GetGeneralSectionMerges(filePath);
          // RootSectionMerge runs merges in list order, so the root is reshaped before any general
          // section merge looks up sections under it.
          generalMerge.Insert(0, new ForRmConfigRootModify());        //xml.tableファイルと突合を行う時に旧タグでmergeさせないために先頭に入れる

          // RootSectionの生成
          // 個別に先頭に足したいものがあれば足す
          return new ConfigFileMerge(new RootSectionMerge(generalMerge), filePath);

        case "RennoToConfig.xml":
          // 汎用的なMergeリストを生成する
          var generalMerges = GetGeneralSectionMerges(filePath);
          // These are appended after the general merges, so their Terminate hooks run last;
          // SettingsForEws is skipped by GetGeneralSectionMerges, which leaves this class as its
          // only merger.
          generalMerges.Add(new SettingForEwsMerge(filePath));
          generalMerges.Add(new DestinationTypeMerge(filePath));
          // RootSectionの生成
          // 個別に足したいものがあれば足す
          return new ConfigFileMerge(new RootSectionMerge(generalMerges), filePath);

        default:
          return null;
      }
    }

    /// <summary>
    /// 汎用的なマージ処理の実行を行うリストを作成する
    /// </summary>
    /// <param name="configFilePath">Configファイルのファイルパス</param>
    /// <returns></returns>
    static private List<SectionMergeBase> GetGeneralSectionMerges(string configFilePath)
    {
      var rootElementList = ConfigFileMerge.GetFirstLevelElementNames(configFilePath);


      var generalMerges = new List<SectionMergeBase>();
      foreach (var elementName in rootElementList)
      {
        // Example: template children ServerInfo, SettingsForEws and Log give general merges for
        // ServerInfo and Log only.
        if(elementName == "SettingsForEws")         // mergeしない系を除外。ここは各プロジェクトで個別に作る。
        {
          continue;
        }

        generalMerges.Add(new GeneralSectionMerge(elementName));
      }
      return generalMerges;
    }
  }
}
