namespace TALTEREL.Controller
{
    /// <summary>
    /// 削除処理の集約化インターフェース
    /// </summary>
    public interface IDeletableItem
    {
        /// <summary>
        /// ローカルパス
        /// </summary>
        string LocalPath { get; }

        /// <summary>
        ///  ディレクトリであるか
        /// </summary>
        bool IsDirectory { get; }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="rootPath">ディレクトリのルートパス</param>
        void Delete(string rootPath);
    }
}
