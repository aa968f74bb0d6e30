/*
 * Maps a file path to a content object by its extension, using a fixed registry of image and movie
 * templates built once in the static constructor. CreateContents looks up the template and clones
 * it into a new object bound to the path. It returns null when the extension is missing or not
 * registered. GetSupportContentsExtensionList exposes the registered extensions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using BRIROREN.Common;

namespace SignageDataManager.Data.SupportContents
{
    public static class SupportContents
    {
        /// <summary>
        /// One instance per extension. CreateContents hands back a new instance of the same kind
        /// for each file.
        /// </summary>
        static List<ContentsBase> _contentsList;


        static SupportContents()
        {
            _contentsList = new List<ContentsBase>();
            // Both JPEG spellings share an 8000x8000 pixel limit, while bitmaps are capped at
            // 2000x2000; movie entries carry no size limit here.
            _contentsList.Add(new ImageContents(ContentsType.Image, ".jpg", ImageFormat.Jpeg, new Size(8000, 8000)));
            _contentsList.Add(new ImageContents(ContentsType.Image, ".jpeg", ImageFormat.Jpeg, new Size(8000, 8000)));
            _contentsList.Add(new ImageContents(ContentsType.Image, ".bmp", ImageFormat.Bmp, new Size(2000, 2000)));
            _contentsList.Add(new MovieContents(ContentsType.Movie, ".mov"));
            _contentsList.Add(new MovieContents(ContentsType.Movie, ".avi"));
            _contentsList.Add(new MovieContents(ContentsType.Movie, ".mp4"));
            _contentsList.Add(new MovieContents(ContentsType.Movie, ".mpg"));
            _contentsList.Add(new MovieContents(ContentsType.Movie, ".mpeg"));
            _contentsList.Add(new MovieContents(ContentsType.Movie, ".wmv"));
        }


        /// <summary>
        /// ファイルパスから対応するContentsBaseオブジェクトを生成します
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static ContentsBase CreateContents(string filepath)
        {
            // Path.GetExtension keeps the leading dot, so "clip.MP4" yields ".MP4", which the
            // case-insensitive match below finds as ".mp4". A null path or a path without an
            // extension returns null here.
            string ex = Path.GetExtension(filepath);
            if (String.IsNullOrEmpty(ex))
            {
                return null;
            }
            ContentsBase content = _contentsList.Find((item) =>
            {
                return item.Extension.Equals(ex, StringComparison.OrdinalIgnoreCase);
            });
            if (content == null)
            {
                return null;
            }
            ImageContents imageContents = content as ImageContents;
            // Copies the template so that the shared registry entry never receives a file path;
            // any entry that is not an ImageContents is rebuilt as a MovieContents.
            content = imageContents != null ? (ContentsBase)new ImageContents(imageContents.Type, imageContents.Extension, imageContents.Format, imageContents.MaxSize) : new MovieContents(content.Type, content.Extension);
            content.FilePath = filepath;
            return content;
        }

        /// <summary>
        /// サポートされている拡張子のリストを取得します
        /// </summary>
        /// <returns></returns>
        public static string[] GetSupportContentsExtensionList()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < _contentsList.Count; ++i)
            {
                string ex = _contentsList[i].Extension;
                list.Add(ex);
            }
            // Extensions come back with their dots in registration order, nine in all, starting
            // ".jpg", ".jpeg", ".bmp".
            return list.ToArray();
        }
    }
}
