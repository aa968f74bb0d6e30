/*
 * Declares the nested enums for the schedule edit form: how a schedule's dates are given (a
 * period, every day or every week) and whether the form creates or edits a schedule.
 */
using System.Windows.Forms;

using TALTEREL.Gui.Window;
using FlatContentsDataManager;
using TelopDataManager;

namespace BRIROREN
{
    public partial class FrmScheduleEdit : AdvanceWarningBaseForm
    {
        #region 列挙型

        // 日付指定のStatus
        private enum EnuDateStatus
        {
            SPECIFY,        // 期間指定
            EVERYDAY,       // 毎日
            EVERYWEEK,      // 毎週
        }

        public enum EnuEditMode
        {
            CREATE,        // 新規作成モード
            EDIT,          // 編集モード
        }

        #endregion
    }
}
