/*
 * Merges the SettingsForEws section through the base class. At termination it stores a supported
 * EWS version taken from a marker file's name, then deletes that marker file.
 */
using System;
using System.IO;
using System.Linq;

namespace PJAWRmConfigAccessor.MergeProcess
{
  internal sealed class SettingForEwsMerge : SectionMergeBase
  {
    readonly string _filePath;

    /// <inheritdoc />
    public SettingForEwsMerge(string filePath) : base("SettingsForEws")
    {
      _filePath = filePath;
    }

    /// <inheritdoc />
    public override void Terminate()
    {
      // Save runs first because the version is read from the file name; the file is deleted even
      // when no version was found, but not if Save throws.
      SaveSupportedEwsVersion();
      DeleteSupportedEwsVersionFile();
    }

    /// <summary>
    /// SupportedEwsVersionのファイル名よりSupportedEwsVerionを取得する
    /// </summary>
    /// <returns></returns>
    private string GetSupportedEwsVersion()
    {
      try
      {
        var fileInfo = GetSupportedEwsVerionFile();
        if (fileInfo == null)
        {
          return String.Empty;
        }

        // Takes the text after the last underscore, extension included:
        // "SupportedEwsVersion_2.1.txt" gives "2.1.txt".
        return fileInfo.Name.Split('_').Last();
      }
      catch (Exception)
      {
        // A missing folder makes GetFiles throw, and that ends here as no version.
        return String.Empty;
      }
    }

    /// <summary>
    /// SupportedEwsVersionFileInfoを取得する
    /// </summary>
    /// <param name="dirPath"></param>
    /// <returns></returns>
    private FileInfo GetSupportedEwsVerionFile(string dirPath = "")
    {
      // ディレクトリパスが指定されていなければ共通パスを利用する
      string path = $@"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\Lorvolin\Advance Warning";
      DirectoryInfo directory;
      if (String.IsNullOrEmpty(dirPath))
      {
        directory = new DirectoryInfo(path);
      }
      else
      {
        directory = new DirectoryInfo(dirPath);
      }

      // Only the top folder is searched; if several files match, the first one GetFiles returns is
      // used.
      return directory.GetFiles("SupportedEwsVersion_*", SearchOption.TopDirectoryOnly)
        .FirstOrDefault();
    }

    /// <summary>
    /// SupportedEwsVersionのファイルを探して、あった場合はその情報をSaveする
    /// </summary>
    private void SaveSupportedEwsVersion()
    {
      var supportedEwsVersion = GetSupportedEwsVersion();
      if (String.IsNullOrWhiteSpace(supportedEwsVersion))
      {
        // SupportedEwsVersionの値なしでも終了する
        return;
      }

      var repo = new SettingForEwsRepository(_filePath);
      repo.Save(new SettingForEwsEntity(supportedEwsVersion));
    }


    private void DeleteSupportedEwsVersionFile()
    {
      try
      {
        var fileInfo = GetSupportedEwsVerionFile();
        if (fileInfo == null)
        {
          return;
        }

        // Deletion errors are ignored so Terminate carries on.
        fileInfo.Delete();
      }
      catch (Exception)
      {
      }
    }
  }
}
