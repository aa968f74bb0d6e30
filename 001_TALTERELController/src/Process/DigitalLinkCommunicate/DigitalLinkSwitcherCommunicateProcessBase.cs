/*
 * Serves as the shared base for DigitalLink switcher communication processes, binding one
 * DigitalLinkSwitcherInfo and one process type to a CommunicateProcessBase job. The type picks the
 * job's Priority from a static table that holds only Manual (10) and TestConnection (30), so
 * reading Priority for any other type throws KeyNotFoundException. The start and finish hooks
 * write a process log entry through PjCommLogger, and the worker thread is named after the
 * switcher's IP address.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;
using TALTEREL.Controller.Process.PjCommunicate;

namespace TALTEREL.Controller.Process.DigitalLinkCommunicate
{
    /// <summary>
    /// DigitalLink通信処理(親クラス)
    /// </summary>
    internal abstract class DigitalLinkSwitcherCommunicateProcessBase : CommunicateProcessBase
    {
        #region メンバ変数

        /// <summary>
        /// DigitalLink通信処理の種類
        /// </summary>
        protected DigitalLinkSwitcherCommProcessType _type;

        /// <summary>
        ///  DigitalLink(通信対象)
        /// </summary>
        protected DigitalLinkSwitcherInfo _digitalLink = null;

        /// <summary>
        /// 通信の優先度
        /// </summary>
        private static Dictionary<DigitalLinkSwitcherCommProcessType, int> _priority = new Dictionary<DigitalLinkSwitcherCommProcessType, int>()
        {
            { DigitalLinkSwitcherCommProcessType.Manual,                 10 },
            { DigitalLinkSwitcherCommProcessType.TestConnection,         30 }
        };

        #endregion

        #region メンバ変数(Public)

        /// <summary>
        ///  DigitalLinkを取得する
        /// </summary>
        public DigitalLinkSwitcherInfo DigitalLinkSwithcer { get { return _digitalLink; } }

        /// <summary>
        /// 優先度を取得する
        /// </summary>
        public override int Priority { get { return _priority[_type]; } }

        /// <summary>
        /// 種類を取得する
        /// </summary>
        public DigitalLinkSwitcherCommProcessType ProcessType { get { return _type; } }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitalLink"> DigitalLink</param>
        /// <param name="type">DigitalLink通信処理の種類</param>
        public DigitalLinkSwitcherCommunicateProcessBase(DigitalLinkSwitcherInfo digitalLink,
                                           DigitalLinkSwitcherCommProcessType type)
        {
            // Rejecting null here lets the logging hooks and getThreadName use _digitalLink
            // without further checks.
            if (digitalLink == null)
            {
                throw new ArgumentNullException();
            }

            // The reference is kept as is, so derived processes that write results into it change
            // the same instance the caller holds.
            _digitalLink = digitalLink;

            // Stored unchecked; an unknown type only fails later, when Priority looks it up in the
            // table.
            _type = type;
        }

        #endregion

        #region メソッド(protected)

        /// <summary>
        /// 通信処理開始直後に実行する
        /// </summary>
        protected override void processStarted()
        {
            // Logs the start of this process; the whole instance is passed, so the logger can
            // reach the switcher and ProcessType through the public getters.
            PjCommLogger.WriteDigitalLinkCommunicateProcessLog(this, PjCommLogger.ProcessLogType.Started);
        }

        /// <summary>
        /// 通信処理終了直前に実行する
        /// </summary>
        protected override void processFinished()
        {
            // Logs completion with the Finished marker, pairing with the Started entry written by
            // processStarted.
            PjCommLogger.WriteDigitalLinkCommunicateProcessLog(this, PjCommLogger.ProcessLogType.Finished);
        }

        /// <summary>
        /// スレッド名称を取得する
        /// </summary>
        /// <returns>スレッド名称</returns>
        protected override string getThreadName()
        {
            // スレッド名を追加
            return string.Format("DigitalLink Communication Thread ({0})", _digitalLink.IpAddress);
        }

        #endregion
    }
}
