/*
 * Keeps the Geo-CUK projects to send and exposes them as a sequence that silently skips entries
 * flagged by IsInvalidObject. Count, the other side of EqualsCore and GetDiffData all read through
 * that enumerator, so invalid entries do not count there. GetDiffData returns the whole latest
 * list when it exists, differs from the last one and has at least one valid project.
 */
namespace RennoTo.Data
{
    /// <summary>
    /// Geo-CUK送信用プロジェクトリスト
    /// </summary>
    [Serializable]
    public class GeoCukProjectListForSend : DataForSendBase<GeoCukProjectListForSend>, IEnumerable<GeoCukProject>
    {
        private readonly List<GeoCukProject> _geoCukProjects = [];

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public GeoCukProjectListForSend()
        { }

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        /// <param name="geoCukProjects">リスト</param>
        public GeoCukProjectListForSend(List<GeoCukProject> geoCukProjects)
        {
            // Keeps the caller's list instance rather than a copy, so later Add calls also change
            // the caller's list, and the reverse.
            _geoCukProjects = geoCukProjects;
        }

        /// <summary>
        /// プロジェクト情報を追加
        /// </summary>
        /// <param name="cukProject">プロジェクト</param>
        public void Add(GeoCukProject cukProject)
        {
            _geoCukProjects.Add(cukProject);
        }

        /// <summary>
        /// リストの差分を取得
        /// </summary>
        /// <param name="latestData">最新のリスト</param>
        /// <param name="lastData">送信済みのリスト</param>
        public static GeoCukProjectListForSend? GetDiffData(GeoCukProjectListForSend? latestData, GeoCukProjectListForSend? lastData)
        {
            // latestData が送信不要なデータを表すインスタンスだった場合は送信不要とする
            if (latestData is null)
            {
                return null;
            }

            // latestData と lastData が同じインスタンスだった場合は同一データなので送信不要とする
            if (latestData == lastData)
            {
                return null;
            }

            // Count() enumerates through GetEnumerator, so a list holding only invalid projects
            // counts as empty and is not sent.
            if (latestData.Count() == 0)
            {
                return null;
            }

            return latestData;
        }

        /// <summary>
        /// インスタンスが等値である場合に true を返す
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        public override bool EqualsCore(GeoCukProjectListForSend data)
        {
            // This side is the raw list, invalid entries included, while data is enumerated and so
            // filtered; elements are compared with their Equals.
            return _geoCukProjects.SequenceEqual(data);
        }

#nullable enable
        /// <summary>
        /// リストの返却
        /// </summary>
        /// <returns>列挙子</returns>
        public IEnumerator<GeoCukProject> GetEnumerator()
        {
            // Iterator: filtering runs lazily on each enumeration, so entries added later are
            // checked the next time the list is enumerated.
            foreach (var data in _geoCukProjects)
            {
                if (data.IsInvalidObject())
                {
                    continue;
                }
                yield return data;
            }
        }

        /// <summary>
        /// リストの返却
        /// </summary>
        /// <returns>列挙子</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
#nullable restore
    }
}
