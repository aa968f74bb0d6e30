using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    /// <summary>
    /// 先行警告計算親クラス<br />
    /// </summary>
    public abstract class CalculatorBase
    {
        /// <summary>
        /// 先行警告計算
        /// </summary>
        /// <param name="projector">プロジェクタ情報</param>
        /// <param name="isDailyStart">デイリースタートかどうか</param>
        /// <returns>エラーID</returns>
        public abstract ErrorId Calculate(DeviceInfoBase projector, bool isDailyStart = false);
    }
}
