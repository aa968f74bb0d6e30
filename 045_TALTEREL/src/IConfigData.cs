namespace TALTEREL
{
    /// <summary>コンフィグ情報</summary>
    public interface IConfigData
    {
        /// <summary>セーブ状態</summary>
        bool IsSaved { get; set; }
    }
}
