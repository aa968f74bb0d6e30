using System;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// サービス操作の説明文 (Japanese and English) を操作に付ける。
    /// The text is kept on the method, where reflection over the service reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class XmlDocumentationAttribute : Attribute
    {
        public XmlDocumentationAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
