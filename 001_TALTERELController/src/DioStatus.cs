namespace TALTEREL.Controller
{
    /// <summary>
    /// ステータス
    /// </summary>
    public enum DioStatus
    {
        /// <summary>
        /// アニメーション
        /// </summary>
        Animation,
        /// <summary>
        /// 静止
        /// </summary>
        Still
    }
}
