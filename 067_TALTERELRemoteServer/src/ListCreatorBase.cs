using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// リスト情報を作成する
    /// </summary>
    public abstract class ListCreatorBase
    {
        /// <summary>
        /// 作成するファイル名
        /// </summary>
        public abstract string CreatedFile
        {
            // Null until a file has been created successfully.
            get;
        }

        /// <summary>
        /// アセット情報を作成する
        /// </summary>
        /// <returns>処理結果</returns>
        public abstract ErrorId CreateInfo();

        /// <summary>
        /// 指定ディレクトリにCSVファイルを作成する
        /// </summary>
        /// <param name="folder">CSVファイルの格納先</param>
        /// <returns>処理結果</returns>
        public abstract ErrorId CreateFile(string folder);
    }
}
