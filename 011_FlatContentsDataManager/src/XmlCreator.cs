/*
 * Base for the info document builders. Each subclass implements Create to build its document and
 * set the protected result, then exposes that document through Info and its file name through
 * Name. Result starts as Failed, so a builder that is never run, or that stops early, reports
 * failure. getContentType maps a file name to a content type by its extension.
 */
using System;
using BRIROREN.Common.DataAccesser;
using FlatContentXml;
using FlatContentXml.Info;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace FlatContentsDataManager
{
    abstract class XmlCreator
    {
        /// <summary>
        /// Keys are lowercase and include the leading dot, matching what Path.GetExtension returns.
        /// The lookup below ignores case.
        /// </summary>
        private readonly Dictionary<string , ItemTypeAttribute> _content_type_list = new Dictionary<string, ItemTypeAttribute>() {
            {".mov", ItemTypeAttribute.video},
            {".avi", ItemTypeAttribute.video},
            {".mp4", ItemTypeAttribute.video},
            {".mkv", ItemTypeAttribute.video},
            {".asf", ItemTypeAttribute.video},
            {".wmv", ItemTypeAttribute.video},
            {".ts", ItemTypeAttribute.video},
            {".mts", ItemTypeAttribute.video},
            {".3gp", ItemTypeAttribute.video},
            {".mpg", ItemTypeAttribute.video},
            {".mpeg", ItemTypeAttribute.video},
            {".jpg", ItemTypeAttribute.still},
            {".jpeg", ItemTypeAttribute.still},
            {".jpe", ItemTypeAttribute.still},
            {".bmp", ItemTypeAttribute.still},
            {".ppt", ItemTypeAttribute.POWERPOINT},
            {".pptx", ItemTypeAttribute.POWERPOINT},
        };
        private const string CONTENT_INFO_EXTENSION = ".info";

        public abstract string Name { get; }

        public abstract XmlBase Info { get; }

        public FPErrorId Result
        {
            get { return _result; }
        }

        protected FPErrorId _result = FPErrorId.Failed;
        
        public abstract FPErrorId Create();

        protected ItemTypeAttribute getContentType(string filename)
        {
            var ext = Path.GetExtension(filename);
            // A trailing .info is stripped first, so clip.mp4.info classifies as video just like
            // clip.mp4. The comparison is case-sensitive, so .INFO is not stripped, and Replace
            // removes every .info in the name, not only the last.
            if(CONTENT_INFO_EXTENSION == ext)
            {
                filename = filename.Replace(ext , string.Empty);
                ext = Path.GetExtension(filename);
            }
            // A linear, case-insensitive search over the keys, so .MP4 matches. An unknown
            // extension, or the empty string that a name without one gives, finds no key and
            // returns NOSET.
            var contentTypeKey =
                _content_type_list.Keys.ToList().Find(item => item.Equals(ext, StringComparison.OrdinalIgnoreCase));
            if(contentTypeKey != null)
            {
                return _content_type_list[contentTypeKey];
            }
            return ItemTypeAttribute.NOSET;
        }
    }
}
