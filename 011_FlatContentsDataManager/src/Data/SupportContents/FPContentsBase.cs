/*
 * Common base for the supported content kinds. Each subclass fixes its content type and extension
 * at construction and implements its own input check and thumbnail. The file to work on arrives
 * through FilePath, which starts empty, so it must be set before CheckInput or CreateThumbnail is
 * called.
 */
using System;
using System.Drawing;

namespace FlatContentsDataManager.Data.SupportContents
{
    public abstract class FPContentsBase
    {
        public FPContentsType Type
        {
            get { return _type; }
        }
        public String Extension
        {
            get { return _extension; }
        }
        public String FilePath
        {
            get { return _filepath; }
            set
            {
                _filepath = value;
            }
        }

        /// <summary>
        /// 入力されたコンテンツの検証
        /// </summary>
        public abstract FPErrorId CheckInput();
        public abstract Image CreateThumbnail();
        
        protected FPContentsType _type;
        protected String _extension;
        protected String _filepath;

        public FPContentsBase(FPContentsType type, String extension)
        {
            _type = type;
            _extension = extension;
            _filepath = string.Empty;
        }
    }
}
