namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// ビット種別の設定enum
    /// </summary>
    public enum BitType
    {
        Upper,          // 物理上位
        Lower,          // 物理下位
        VirtualUpper,   // 定義上位(仮想)
    }

}
