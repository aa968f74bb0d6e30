/*
 * Pairs a transfer URL with the local file path it maps to, and defines equality on that pair so
 * that lists of entries can be deduplicated.
 */
using System;
using System.IO;

namespace SignageDataManager.FileListCreator
{
    /// <summary>
    /// 完全修飾URLとファイルのパス情報のクラスです。
    /// </summary>
    public class FilePathInfo
    {
        /// <summary>
        /// URL
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// パス
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        private string _url = string.Empty;
        private string _path = string.Empty;

        /// <summary>
        /// FilePathInfoクラスの新しいインスタンスを初期化します。
        /// </summary>
        public FilePathInfo()
        {
        }
        /// <summary>
        /// FilePathInfoクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        public FilePathInfo(string url, string path)
        {
            _url = url;
            // The path is the given folder plus the URL's file name. For example, url
            // "srv/media/clip.mp4" with folder "data" gives "data\clip.mp4" on Windows.
            _path = System.IO.Path.Combine(path, System.IO.Path.GetFileName(_url));
        }

        /// <summary>
        /// 指定したオブジェクトがこのインスタンスと等しいかどうかを示す値を返します。 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            FilePathInfo rhs = obj as FilePathInfo;
            if (rhs == null)
            {
                return false;
            }
            if (ReferenceEquals(this, rhs))
            {
                return true;
            }

            // Both parts are compared ordinally and case-sensitively. A null Url on this instance
            // throws, while GetHashCode treats null parts as zero.
            return Url.Equals(rhs.Url) &&
                   Path.Equals(rhs.Path);
        }

        /// <summary>
        /// このインスタンスのハッシュ コードを返します。
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash_url = Url == null ? 0 : Url.GetHashCode();
            int hash_path = Path == null ? 0 : Path.GetHashCode();
            
            // XOR keeps the hash consistent with Equals, which needs both parts equal. Changing
            // Url or Path after insertion into a hashed collection changes the hash.
            return (hash_url ^ hash_path);
        }
    }
}
