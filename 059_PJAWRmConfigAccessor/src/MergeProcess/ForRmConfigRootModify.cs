/*
 * Moves a file whose root is not named Config into the <Config><UnlockPassword> layout; it
 * replaces the base merge, so it adds no template elements itself.
 */
using System.Xml.Linq;

namespace PJAWRmConfigAccessor.MergeProcess
{
  internal sealed class ForRmConfigRootModify : SectionMergeBase
  {
    static private readonly string _elementName = "Config";

    public ForRmConfigRootModify() : base(_elementName)
    {
    }
    public override void Execute(XDocument oldXmlDoc, XDocument newXmlDoc)
    {
      // 古い形式(Configの直下がパスワードの形式)で旧形式の場合にrootタグを変更（移行処理）
      if(oldXmlDoc.Root.Name == _elementName)
      {
        return;
      }

      // 旧形式のパスワードを退避
      string oldPassWord = oldXmlDoc.Root.Value;

      // ルートタグ名をConfigに変更
      oldXmlDoc.Root.Name = _elementName;

      // Configタグの中身を削除し
      oldXmlDoc.Root.RemoveAll();

      // <Config><UnlockPassword>***</UnlockPassword></Config> の形に整形
      oldXmlDoc.Root.Add(new XElement("UnlockPassword"));
      // Example: <Pw>abc</Pw> becomes <Config><UnlockPassword>abc</UnlockPassword></Config>, where
      // Root.Value joins all descendant text.
      oldXmlDoc.Root.Element("UnlockPassword").SetValue(oldPassWord);

      // The flag forces the reshaped document to be saved even when no other section adds
      // anything.
      if (!IsMergeNessccessary)
      {
        IsMergeNessccessary = true;
      }
    }

    public override void Terminate()
    {
    }
  }
}
