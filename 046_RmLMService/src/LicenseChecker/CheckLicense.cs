/*
 * Sends license checks to the native CheckLicenseFile export, choosing the 32- or 64-bit library
 * by process bitness, and runs one check at a time under a lock. Time-change requests are paired:
 * the first only records a timestamp, and a check runs only when a second one arrives within 100
 * ms of it. Exceptions from the native call, including corrupted-state ones, are swallowed inside
 * Execute.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace RmLMService.LicenseChecker
{
    /// <summary>
    /// ラインセンチェックの実行クラス
    /// </summary>
    public sealed class CheckLicense : ICheckLicense
    {
        /// <summary>
        /// CheckLicenseFileメソッド　のシグネチャ
        /// </summary>
        private delegate int CheckLicenseFileFunc(int reason);

        private readonly CheckLicenseFileFunc _checkLicense;

        /// <summary>
        /// Static, so the recorded time is shared by every instance; DateTime.MinValue means
        /// nothing is recorded.
        /// </summary>
        private static DateTime _firstCallTime;

        [DllImport(@"x86\RmLMInterface86.dll", EntryPoint = "CheckLicenseFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckLicenseFile86(int reason);

        [DllImport(@"x64\RmLMInterface64.dll", EntryPoint = "CheckLicenseFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckLicenseFile64(int reason);

        // ライセンスチェック実行中にネットワーク接続を無効にすると高い確率でセグメンテーション違反が発生するため、二重起動しないように制御
        private readonly object _lock = new object();

        public CheckLicense()
        {
            // IntPtr.Size is 8 in a 64-bit process, which selects x64\RmLMInterface64.dll; in a
            // 32-bit process it is 4 and the x86 DLL is bound instead.
            if (IntPtr.Size == 8)
            {
                _checkLicense = CheckLicenseFile64;
            }
            else
            {
                _checkLicense = CheckLicenseFile86;
            }
        }

        /// <summary>
        /// 各理由で得られたメソッドを実行する
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public void Execute(CheckReason checkReason)
        {
            // With HandleProcessCorruptedStateExceptions on the method, this catch also receives
            // corrupted-state exceptions such as access violations raised by the native call.
            try
            {
                lock (_lock)
                {
                    if (checkReason == CheckReason.ModifiedTime)
                    {
                        // Example: the first event finds nothing recorded and stores its time; a
                        // second event 40 ms later makes IsDuplicateCalling true and the check
                        // runs; had it come 150 ms later, the time is cleared and re-stored,
                        // starting a new pair.
                        if (IsDuplicateCalling(checkReason))
                        {
                            _checkLicense(checkReason.Value);
                        }
                        else
                        {
                            _firstCallTime = DateTime.Now;
                        }
                    }
                    else
                    {
                        _checkLicense(checkReason.Value);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// システム時刻変更中のライセンスチェックが重複しているかチェックする
        /// （複数回発生するWM_TIMECHANGEが重複してライセンスチェックを実行しないようにする）
        /// </summary>
        private bool IsDuplicateCalling(CheckReason checkReason)
        {
            bool result = false;

            if (checkReason != CheckReason.ModifiedTime)
            {
                return false;
            }

            // 初回は未記録
            if (_firstCallTime == DateTime.MinValue)
            {
                return false;
            }

            // 前回の記録から100ミリ秒以内かどうかを判定
            if (DateTime.Now.CompareTo(_firstCallTime + new TimeSpan(0, 0, 0, 0, 100)) >= 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            // Cleared after every comparison, so each recorded time is used for at most one
            // decision.
            _firstCallTime = DateTime.MinValue;

            return result;
        }

    }
}
