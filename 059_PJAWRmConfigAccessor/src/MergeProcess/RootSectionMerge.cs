/*
 * Runs a list of section merges in order against the same pair of documents and records whether
 * any of them changed the old document.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace PJAWRmConfigAccessor.MergeProcess
{
  /// <summary>
  /// ルートセクションマージクラス
  /// </summary>
  public sealed class RootSectionMerge
  {
    // 個別セクションマージクラスのリスト
    private readonly List<SectionMergeBase> _sectionMerges;

    /// <summary>
    /// マージ処理実施可否
    /// </summary>
    public bool IsMergeNessccessary { get; set;}

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="sectionMerges"></param>
    public RootSectionMerge(List<SectionMergeBase> sectionMerges)
    {
      _sectionMerges = sectionMerges;
    }

    /// <summary>
    /// マージ処理実行
    /// </summary>
    /// <param name="oldXmlDoc">旧Configファイル</param>
    /// <param name="newXmlDoc">新Configファイル</param>
    public void Execute(XDocument oldXmlDoc, XDocument newXmlDoc)
    {
      foreach(var x in _sectionMerges)
      {
        // 0.1sスリープ
        Thread.Sleep(100);

        // Each merge changes oldXmlDoc in place, so later merges see earlier changes such as a
        // renamed root.
        x.Execute(oldXmlDoc, newXmlDoc);
      }

      // True if at least one section added something; an empty list gives false, so nothing is
      // saved.
      IsMergeNessccessary = _sectionMerges.Any(x => x.IsMergeNessccessary);
    }

    /// <summary>
    /// マージ処理終了
    /// </summary>
    public void Terminate()
    {
      foreach(var x in _sectionMerges)
      {
        x.Terminate();
      }
    }
  }
}
