namespace BRIROREN
{
    /// <summary>
    /// ファームウェア更新対象: 機種名と、その機種用の更新ツールのパス（未選択は "---"）
    /// </summary>
    public class FirmwareUpdate
    {
        public string ModelName { get; set; } = string.Empty;
        public string ToolPath { get; set; } = string.Empty;
    }
}
