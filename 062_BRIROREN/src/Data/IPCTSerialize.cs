using System.Xml;

namespace BRIROREN.Data
{
    /// <summary>
    /// シリアライズ系インタフェイス
    /// </summary>
    public interface IPCTSerialize
    {
        /// <summary>
        /// XmlNodeを取得する。
        /// </summary>
        /// <returns>オブジェクトを格納したXmlNode</returns>
        XmlNode GetXml();

        /// <summary>
        /// XmlNodeから読み込む。
        /// </summary>
        /// <param name="xmlNode">オブジェクトを格納したXmlNode</param>
        bool SetXml(XmlNode xmlNode);
    }
}
