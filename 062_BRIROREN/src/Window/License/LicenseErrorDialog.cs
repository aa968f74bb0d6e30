using System.Windows.Forms;
using BRIROREN.Resource;

namespace BRIROREN.Window.License
{
    /// <summary>
    /// Shows the result of a failed licence setup (its message from SetupResult) in the licence warning dialog.
    /// </summary>
    public static class LicenseErrorDialog
    {
        public static DialogResult ShowError(BRIROREN.License.SetupResult result)
        {
            return SetupLicenseInfoDialog.ShowErrorMessage(ClsZendaRa.GetString("LicenseSettingForm.License_SetupResult"), result.GetErrorMessage());
        }
    }
}
