using System.Collections.Generic;
using System.IO;
using SignageXml;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager.FileManager
{
    internal partial class FileManager
    {
        /// <summary>
        /// Reads the schedule files of one projector that match is_match_func and keeps those whose
        /// day schedule, playlists, content descriptors and media files are all there.
        /// </summary>
        private List<XmlFile<T>> getDownloadedScheduleList<T, TReader>(string index, System.Func<FileInfo, bool> is_match_func)
            where T : XmlBase, new()
            where TReader : XmlInfoFileReader, new()
        {
            List<XmlFile<T>> list = new List<XmlFile<T>>();
            SignageDataFolder folder = new SignageDataFolder(Path.Combine(_root_path, index));
            if (!folder.isExistRootFolder())
            {
                return list;
            }

            string path = folder.SearchFolder(typeof(T), ItemTypeAttribute.unknown);
            foreach (FileInfo file in getScheduleFile(path, is_match_func))
            {
                TReader reader = new TReader();
                reader.Path = file.FullName;
                if (reader.Read() != ErrorId.Success || readAssociateXmlInfo(folder, reader.Info) != ErrorId.Success)
                {
                    continue;
                }
                list.Add(new XmlFile<T>() { FilePath = file.FullName, Info = (T)reader.Info });
            }
            return list;
        }
    }
}
