/*
 * Base for the classes that build an info XML document. Each subclass supplies the file Name, the
 * built Info and Create, and records its outcome in the shared _result, which starts as Failed and
 * is read back through Result. getContentType maps a content file name to a content kind by its
 * extension, so subclasses can set the item type from a file name alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SignageXml;
using SignageXml.Info;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager
{
    abstract class XmlCreator
    {
        #region Constant fields

        private const string CONTENT_INFO_EXTENSION = ".info";

        #endregion Constant fields

        #region Private fields

        private readonly Dictionary<string, ItemTypeAttribute> _content_type_list = new Dictionary<string, ItemTypeAttribute>
        {
            {".mov",    ItemTypeAttribute.video},
            {".avi",    ItemTypeAttribute.video},
            {".mp4",    ItemTypeAttribute.video},
            {".mpg",    ItemTypeAttribute.video},
            {".mpeg",   ItemTypeAttribute.video},
            {".wmv",    ItemTypeAttribute.video},
            {".jpg",    ItemTypeAttribute.still},
            {".jpeg",   ItemTypeAttribute.still},
            {".bmp",    ItemTypeAttribute.still}
        };

        protected ErrorId _result = ErrorId.Failed;

        #endregion Private fields

        #region Properties

        public abstract string Name { get; }
        public abstract XmlBase Info { get; }

        #endregion Properties

        public abstract ErrorId Create();

        public ErrorId Result { get { return _result; } }

        /// <summary>
        /// The content extension is matched without regard to case, but the .info check is exact.
        /// For "clip.MP4.info" the .info suffix is removed, the extension becomes .MP4 and the
        /// result is video. "clip.mp4.INFO" and "song.mp3" both give unknown, as does a name with
        /// no extension.
        /// </summary>
        protected ItemTypeAttribute getContentType(string filename)
        {
            // 拡張子部分を取得
            string ext = Path.GetExtension(filename);

            // 拡張子が".info"だった
            if (CONTENT_INFO_EXTENSION == ext)
            {
                filename = filename.Replace(ext, string.Empty);

                // _contents_list.Keysから".xxx.info"ファイルの".xxx"を検索する
                ext = Path.GetExtension(filename);
            }

            // 大文字小文字を区別せずにキーを検索する
            string key = _content_type_list.Keys.ToList().Find(delegate (string item) {
                return item.Equals(ext, StringComparison.OrdinalIgnoreCase);
            });

            if (key != null)
            {
                return _content_type_list[key];
            }

            return ItemTypeAttribute.unknown;
        }
    }
}
