/*
 * Upgrades an encrypted XML configuration file by adding the elements that its encrypted template
 * has and it lacks, with a backup to fall back on. Callers run Initialize, then Execute, then
 * Terminate. Initialize copies the config to a temp file and a backup file. Execute merges the
 * template into the temp copy through the RootSectionMerge and records success in
 * _isMergeExecuted. Terminate either copies the temp file over the config or restores the backup,
 * then runs each section's Terminate hook. File work is serialized on one lock object, and most
 * failures are swallowed.
 */
using Privatra.Crypt;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace PJAWRmConfigAccessor.MergeProcess
{
  /// <summary>
  /// 設定ファイルマージ処理
  /// </summary>
  public sealed class ConfigFileMerge
  {
    #region フィールド

    // RootSectionMerge
    private readonly RootSectionMerge _sectionMerge;

    // Config.xmlのパス
    private readonly string _configFilePath;

    // Temp.xmlのパス
    private readonly string _tempFilePath;

    // Bakファイル名
    private readonly string _backupFilePath;

    // テンプレートファイルパス
    private readonly string _templateFilePath;

    // マージ処理実行フラグ
    private bool _isMergeExecuted;

    // ロックオブジェクト
    private readonly object _lockObject = new object();

    // Temp.xml
    private static readonly string _tempExtension = ".temp";

    // Config.xmlのバックアップファイル名(.bak)
    private static readonly string _backupExtension = ".bak";

    // テンプレートファイル名(.template)
    private static readonly string _templateExtension = ".template";

    #endregion フィールド

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="sectionMerge"></param>
    /// <param name="configFilePath"></param>
    public ConfigFileMerge(RootSectionMerge sectionMerge, string configFilePath)
    {
      // RootSectionMerge
      _sectionMerge = sectionMerge;

      // パスの各種設定
      _configFilePath = configFilePath;
      // For a config path "C:\Cfg\A.xml" the three paths become "C:\Cfg\A.xml.temp",
      // "C:\Cfg\A.xml.bak" and "C:\Cfg\A.xml.template".
      _tempFilePath = _configFilePath + _tempExtension;
      _backupFilePath = _configFilePath + _backupExtension;
      _templateFilePath = _configFilePath + _templateExtension;
    }

    #region 処理関数

    /// <summary>
    /// 初期処理(マージ処理前に実行)
    /// </summary>
    public void Initialize()
    {
      // A failed copy is swallowed here; Execute then finds no temp file and marks the merge as
      // not executed.
      try
      {
        lock (_lockObject)
        {
          // Config.xmlが無い（初回起動）場合は、テンプレートファイルをコピーして終了
          if (!System.IO.File.Exists(_configFilePath))
          {
            // On first start the template becomes the config as it is and no temp file is made, so
            // Execute reports no merge and Terminate takes the Rollback path.
            System.IO.File.Copy(_templateFilePath, _configFilePath);
            return;
          }

          // temp&bakファイルを作成(Config.xmlをコピー)
          System.IO.File.Copy(_configFilePath, _tempFilePath, true);
          // The backup is taken before any merge, so Rollback can put the untouched config back if
          // Execute fails.
          System.IO.File.Copy(_configFilePath, _backupFilePath, true);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// マージ処理実行
    /// </summary>
    public void Execute()
    {
      // Any exception, such as a template or temp file that cannot be decrypted or parsed, leaves
      // _isMergeExecuted false, so Terminate rolls back.
      try
      {
        lock (_lockObject)
        {
          // No temp file means Initialize did not copy a config, so there is nothing to merge.
          if (!System.IO.File.Exists(_tempFilePath))
          {
            _isMergeExecuted = false;
            return;
          }

          Thread.Sleep(100);

          // The temp copy is the old document that gets modified; the template supplies the
          // missing elements and their default values.
          using (var templateCrypt = Crypt.GetDecryptStream(_templateFilePath))
          using (var tempFileCrypt = Crypt.GetDecryptStream(_tempFilePath))
          {
            // Temp.xml
            var xDoc = XDocument.Load(tempFileCrypt);
            // テンプレートファイル
            var templateXDoc = XDocument.Load(templateCrypt);
            // マージ処理実行
            _sectionMerge.Execute(xDoc, templateXDoc);

            // マージ処理が不必要な場合は終了
            if (!_sectionMerge.IsMergeNessccessary)
            {
              // No section added anything, so Terminate restores the backup, which holds the same
              // content as the config.
              _isMergeExecuted = false;
              return;
            }

            // 暗号化ファイル保存
            using (var ms = new System.IO.MemoryStream())
            {
              tempFileCrypt.CopyTo(ms);
              tempFileCrypt.Dispose();
              xDoc.Save(ms);
              Crypt.SaveEncryptFile(ms, _tempFilePath);
              ms.Close();
            }
          }
        }

        // Set only after the save finished without an exception.
        _isMergeExecuted = true;
      }
      catch (Exception)
      {
        _isMergeExecuted = false;
      }
    }

    /// <summary>
    /// マージ処理ロールバック
    /// </summary>
    public void Rollback()
    {
      try
      {
        lock (_lockObject)
        {
          // BAKファイル復元(元のバックアップファイルを上書き)
          if (System.IO.File.Exists(_backupFilePath))
          {
            // Stripping ".bak" gives the config path, e.g. "A.xml.bak" becomes "A.xml", so the
            // pre-merge copy overwrites the config before the backup is deleted.
            System.IO.File.Copy(_backupFilePath, _backupFilePath.Replace(_backupExtension, string.Empty) ?? string.Empty, true);
            System.IO.File.Delete(_backupFilePath);
          }

          // Tempファイル削除
          if (System.IO.File.Exists(_tempFilePath))
          {
            System.IO.File.Delete(_tempFilePath);
          }

          // テンプレートファイルの隠し属性を付与（削除はしない）
          if (System.IO.File.Exists(_templateFilePath))
          {
            // The template stays on disk, since the factory reads it to build the section list,
            // and only gains the Hidden attribute; OR-ing keeps its other attributes.
            var attribute = System.IO.File.GetAttributes(_templateFilePath);
            System.IO.File.SetAttributes(_templateFilePath, attribute | System.IO.FileAttributes.Hidden);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// ファイル復元
    /// </summary>
    private void Restore()
    {
      try
      {
        lock (_lockObject)
        {
          // Tempファイル復元(Config.xmlを更新)
          if (System.IO.File.Exists(_tempFilePath))
          {
            // Stripping ".temp" gives the config path, e.g. "A.xml.temp" becomes "A.xml", so the
            // merged copy replaces the config; the .bak file is left in place here.
            System.IO.File.Copy(_tempFilePath, _tempFilePath.Replace(_tempExtension, string.Empty) ?? string.Empty, true);
            System.IO.File.Delete(_tempFilePath);
          }

          // テンプレートファイルの隠し属性を付与（削除はしない）
          if (System.IO.File.Exists(_templateFilePath))
          {
            var attribute = System.IO.File.GetAttributes(_templateFilePath);
            System.IO.File.SetAttributes(_templateFilePath, attribute | System.IO.FileAttributes.Hidden);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// マージ処理終了
    /// </summary>
    public void Terminate()
    {
      // Section hooks run after the config file is final, so hooks that reopen it see the merged
      // or restored content; exceptions from those hooks are not caught here.
      if (_isMergeExecuted)
      {
        // 処理成功
        Restore();
      }
      else
      {
        // 処理失敗
        Rollback();
      }

      lock (_lockObject)
      {
        _sectionMerge.Terminate();
      }
    }

    /// <summary>
    /// Configファイルの一番手のElementとそれ以降のElementの名前を取得する処理 
    /// </summary>
    /// <param name="configFilePath">Configファイルのファイルパス</param>
    /// <param name="parentElementName">親のElement名</param>
    /// <returns>Configファイルで次に呼び出すElement名リスト</returns>
    internal static List<string> GetFirstLevelElementNames(string configFilePath, string parentElementName = "")
    {
            Thread.Sleep(100);

            using (var templateCrypt = Crypt.GetDecryptStream(configFilePath + _templateExtension))
      {
        // テンプレートファイル
        var xDoc = XDocument.Load(templateCrypt);
        // Example: a template root with children A, B and C yields ["A","B","C"]; with
        // parentElementName "B" it yields the names of B's children instead.
        var firstLevelElement = GetFirstLevelElement(parentElementName, xDoc);
        if (firstLevelElement == null)
        {
          return new List<string>();
        }

        // 一番手のElement以降の兄弟Element
        var followingElements = firstLevelElement.ElementsAfterSelf();

        // 一番手のElement名から順に名前を詰める
        var elementNames = new List<string> { firstLevelElement.Name.LocalName, };
        foreach (var element in followingElements)
        {
          elementNames.Add(element.Name.LocalName);
        }

        return elementNames;
      }
    }

    /// <summary>
    /// XElementを取得する
    /// </summary>
    /// <param name="parentElementName">親のElement名</param>
    /// <param name="document">XMLドキュメント</param>
    /// <returns>次に呼び出すElement</returns>
    static private XElement GetFirstLevelElement(string parentElementName, XDocument document)
    {
      // 親要素名が設定されていない（最初のプログラム実行時）か親要素名とルート要素名が一致する場合
      if (string.IsNullOrWhiteSpace(parentElementName) || parentElementName == document.Root.Name.LocalName)
      {
        // 一番上のXElementを返す
        return document.Root.Elements().FirstOrDefault();
      }

      // 親要素(Root.Elements()以下の要素)からパラーメータ取得
      return document.Root.Elements()
        .Where(e => e.Name.LocalName == parentElementName)
        .Elements()
        .FirstOrDefault();
    }
    #endregion 処理関数
  }
}
