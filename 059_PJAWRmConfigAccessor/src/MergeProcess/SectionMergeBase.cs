/*
 * Base for single-section merges. Execute copies the child elements of one named top-level section
 * that the template has and the config lacks, and it leaves existing values and extra config
 * elements untouched. Subclasses may override Execute and must supply Terminate, which runs at the
 * end of ConfigFileMerge.Terminate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PJAWRmConfigAccessor.MergeProcess
{
  /// <summary>
  /// セクションマージ基底クラス
  /// </summary>
  public abstract class SectionMergeBase
  {
    // 親要素名
    private readonly string _parentElementName;

    // マージ処理実行可否
    public bool IsMergeNessccessary { get; set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="elementName">タグ名(親)</param>
    public SectionMergeBase(string elementName)
    {
      _parentElementName = elementName;
    }

    /// <summary>
    /// 配置Xmlのparam名が追加されていればマージ処理する
    /// 金型Xmlにしかないparamだった場合のみマージ処理が実行される
    /// </summary>
    /// <param name="oldXmlDoc">配置Xml</param>
    /// <param name="newXmlDoc">金型Xml</param>
    public virtual void Execute(XDocument oldXmlDoc, XDocument newXmlDoc)
    {
      // 親要素名
      var parentElementName = _parentElementName;

      // Configファイルのパラメータ名の親要素インスタンス
      var addedElement = oldXmlDoc.Root.Element(parentElementName);

      // 親要素の配置が無い場合は追加
      if (addedElement == null)
      {
        // Creating a missing section does not set the flag by itself; the document is saved only
        // when a child element is added.
        addedElement = new XElement(parentElementName);
        oldXmlDoc.Root.Add(addedElement);
      }

      // Configファイルの親要素以下のname属性を取得
      var oldValue = GetNameList(oldXmlDoc);

      // Read.xmlの親要素以下の名属性を取得
      var newValue = GetNameList(newXmlDoc);

      // Read.xmlにのみ存在するName属性リストを取得(Read.xml基準)
      var except = newValue.Except(oldValue);

      // Config.xmlに存在しないName属性の場合
      foreach(var exceptName in except)
      {
        // 要素作成
        var element = new XElement(exceptName);

        // 要素に紐づく値を取得
        var value = newXmlDoc.Root.Element( parentElementName)
          .Element(exceptName).Value;

        // 値がnullではない場合は、Valueをセット
        if(!string.IsNullOrEmpty(value))
        {
          // Example: template ServerInfo has Port=80 and Timeout=30, and the config has only
          // Port=8080. Timeout is added with 30, and Port stays 8080. An empty template value
          // gives an empty element.
          element.SetValue(value);
        }

        // 親要素に追加
        addedElement.Add(element);

        // Read.xmlに存在するName属性がConfig.xmlに存在しない場合は、マージ処理実行
        if(!IsMergeNessccessary)
        {
          IsMergeNessccessary = true;
        }
      }
    }

    /// <summary>
    /// Xmlの親要素以下のName属性を取得するメソッド
    /// </summary>
    /// <param name="xDoc"></param>
    /// <returns></returns>
    private List<string> GetNameList(XDocument xDoc)
    {
      // Matches the section by its full name, which has no namespace, and collects only direct
      // child names, so deeper levels move as whole elements; same-named sections are combined.
      var parentElement = xDoc.Root.Elements()
        .Where(x => x.Name == _parentElementName).Elements();

      var result = new List<string>();

      foreach (var x in parentElement)
      {
        result.Add(x.Name.LocalName);
      }

      return result;
    }

    /// <summary>
    /// マージ処理の終了
    /// </summary>
    abstract public void Terminate();
  }
}
