/*
 * Links system clock changes to license checks while the form is alive: Load subscribes to
 * SystemEvents.TimeChanged, each change calls Execute with ModifiedTime, and FormClosing removes
 * the handler again.
 */
using Microsoft.Win32;
using RmLMService.LicenseChecker;
using System;
using System.Windows.Forms;

namespace RmLMService
{
    /// <summary>
    /// 端末の時刻変更を監視するための表示されないウィンドウ
    /// </summary>
    public class HiddenForm : Form
    {
        private readonly ICheckLicense _checkLicense;

        public HiddenForm(ICheckLicense checkLicense)
        {
            _checkLicense = checkLicense;
            // Only the form's own events are hooked here; the time-change subscription itself
            // waits until Load.
            Load += (s, e) => HiddenForm_Load(s, e);
            FormClosing += (s, e) => HiddenForm_FormClosing(s, e);
        }

        private void HiddenForm_Load(object sender, EventArgs e)
        {
            // 端末の時刻が変更される WM_TIMECHANGE メッセージを監視
            SystemEvents.TimeChanged += SystemEvents_TimeChanged;
        }

        /// <summary>
        /// Unsubscribing matters because SystemEvents is static and would otherwise keep calling
        /// into this form after it closes.
        /// </summary>
        private void HiddenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // WM_TIMECHANGEメッセージ　の監視終了
            SystemEvents.TimeChanged -= SystemEvents_TimeChanged;
        }

        /// <summary>
        /// (WM_TIMECHANGEメッセージを検知して)　端末の時刻が変更された時
        /// </summary>
        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            _checkLicense.Execute(CheckReason.ModifiedTime);
        }
    }
}
