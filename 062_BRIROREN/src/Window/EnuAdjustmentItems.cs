namespace BRIROREN
{
    // Adjustment items of a Geometry Manager (CUK) project as the bits of the project list's
    // parameter (CUKProjectListView.GetAdjustmentParam): 0x01 geometry/edge blending, 0x02 colour
    // matching, 0x04 white balance, 0x08 black level, 0x10 auto focus. A project's allowed
    // combinations (lstRecalibComb / lstMisalignComb) are such masks; 0 there is "compensation
    // none", which also lets focus alone through.

    /// <summary>校正の補正項目</summary>
    public enum EnuAdjustmentCompRecalib
    {
        NONE = 0x00,
    }

    /// <summary>校正のフォーカス項目</summary>
    public enum EnuAdjustmentFocusRecalib
    {
        FOCUS = 0x10,
    }

    /// <summary>ずれ確認の補正項目</summary>
    public enum EnuAdjustmentCompMis
    {
        NONE = 0x00,
    }

    /// <summary>ずれ確認のフォーカス項目</summary>
    public enum EnuAdjustmentFocusMis
    {
        FOCUS = 0x10,
    }
}
