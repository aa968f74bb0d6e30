/*
 * Reads and writes the unlock password in a file opened through Crypt.GetDecryptStream. The file's
 * root is either an UnlockPassword element or an element holding an UnlockPassword child. GetData
 * accepts both layouts. Save converts the first layout into the second before setting the value,
 * then hands the document to Crypt.SaveEncryptFile. A per-instance lock, with a 100 ms wait inside
 * it, serializes calls.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Privatra.Crypt;

namespace PJAWRmConfigAccessor
{
    public class UnlockPasswordRepository
    {
        /// <summary>
        /// The default path ends with the PJAWRmConfig app setting, joined without separators.
        /// </summary>
        private readonly string _configFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                              + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
                                              + ConfigurationManager.AppSettings["PJAWRmConfig"];

        /// <summary>
        /// ロック要オブジェクト
        /// </summary>
        private object _lockObject = new object();
        public UnlockPasswordRepository(string configFile = "")
        {
            // Null or empty keeps the default, while whitespace-only text replaces it.
            if (!string.IsNullOrEmpty(configFile))
            {
                _configFile = configFile;
            }
        }

        public UnlockPasswordEntity GetData()
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);

                XElement unlockPassword;
                using (Stream stream = Crypt.GetDecryptStream(_configFile))
                {
                    XDocument xdoc = XDocument.Load(stream);
                    // When the root is neither UnlockPassword nor holds such a child, the result
                    // is null and reading Value below throws NullReferenceException.
                    unlockPassword = xdoc.Root.Name == "UnlockPassword" ? xdoc.Root : xdoc.Root.Element("UnlockPassword");
                    stream.Close();
                }

                return new UnlockPasswordEntity(unlockPassword.Value);
            }
        }

        public void Save(UnlockPasswordEntity entity)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);

                XDocument xdoc;
                //復号化
                string filePath = _configFile;
                using (Stream destStream = Crypt.GetDecryptStream(filePath))
                {
                    xdoc = XDocument.Load(destStream);

                    // A root named UnlockPassword holding abc becomes a Config root with one empty
                    // UnlockPassword child, because RemoveAll drops its text, children and
                    // attributes; the new value is set afterward. A root with another name and no
                    // such child makes the update below throw.
                    if (xdoc.Root.Name == "UnlockPassword")
                    {
                        xdoc.Root.Name = "Config";
                        xdoc.Root.RemoveAll();
                        xdoc.Root.Add(new XElement("UnlockPassword"));
                    }

                    //更新
                    xdoc.Root.Element("UnlockPassword").SetValue(entity.UnlockPassword);

                    //保存
                    using (Stream newStream = new MemoryStream())
                    {
                        destStream.CopyTo(newStream);
                        destStream.Dispose();
                        xdoc.Save(newStream);
                        Crypt.SaveEncryptFile(newStream, filePath);
                        newStream.Close();
                    }
                }
            }
        }
    }
}
