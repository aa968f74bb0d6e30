/*
 * Collects License entries for sending and exposes them in insertion order. EqualsCore compares
 * lists element by element. GetDiffData sends the whole latest list whenever it differs from the
 * last one sent, with no reduction per license.
 */
namespace RennoTo.Data
{
    /// <summary>
    /// 送信用データ、ライセンス情報リストのデータ構造
    /// </summary>
    [Serializable]
    public sealed class LicenseList : DataForSendBase<LicenseList>, IEnumerable<License>
    {
        private readonly List<License> _list = [];

        /// <summary>
        /// このクラスのインスタンスを初期化する
        /// </summary>
        public LicenseList()
        {
        }

        /// <summary>
        /// ライセンス情報を追加する
        /// </summary>
        /// <param name="license">ライセンス情報</param>
        public void Add(License license)
        {
            _list.Add(license);
        }

        public override bool EqualsCore(LicenseList? other)
        {
            // Order-sensitive: the same licenses added in a different order make the lists unequal
            // and trigger a resend.
            return _list.SequenceEqual(other!);
        }

        #region IEnumerable<License> 実装

        public IEnumerator<License> GetEnumerator()
        {
            foreach (var license in _list)
            {
                yield return license;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable<License> 実装

        /// <summary>
        /// ライセンス情報リストの差分データを返す
        /// 差分が無い場合は null を返却
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastSendData">前回送信データ</param>
        /// <returns>ライセンス情報リストの差分データ</returns>
        public static LicenseList? GetDiffData(LicenseList? latestData, LicenseList? lastSendData)
        {
            LicenseList? diffData = null;

            // Any difference returns the complete latest list, which may itself be null.
            if (lastSendData != latestData)
            {
                diffData = latestData;
            }

            return diffData;
        }
    }
}
