/*
 * Runs communication processes for digital link switchers through the generic CommunicateManager
 * and adds only the rules that decide when one process matches another. The constructor is
 * private, so the one instance is reached through Instance.
 */
using System;
using System.Runtime.CompilerServices;
using TALTEREL.Controller.Process.DigitalLinkCommunicate;

namespace TALTEREL.Controller
{
    internal class DigitalLinkSwitcherCommunicateManager : CommunicateManager<DigitalLinkSwitcherCommunicateProcessBase>
    {
        private static DigitalLinkSwitcherCommunicateManager _instance = new DigitalLinkSwitcherCommunicateManager();

        public static DigitalLinkSwitcherCommunicateManager Instance
        {
            get { return _instance; }
        }

        private DigitalLinkSwitcherCommunicateManager()
        { }

        /// <summary>
        /// A process matches only when it targets the same switcher Id and has the same concrete
        /// type. A different process type for the same switcher does not match.
        /// </summary>
        protected override bool isAlreadyRunning(DigitalLinkSwitcherCommunicateProcessBase process)
        {
            return _runningProcess.Exists(item => item.DigitalLinkSwithcer.Id == process.DigitalLinkSwithcer.Id
                                               && item.GetType().Equals(process.GetType()));
        }

        protected override bool isAlreadyQueuing(DigitalLinkSwitcherCommunicateProcessBase process)
        {
            return _queue.Exists(item => item.DigitalLinkSwithcer.Id == process.DigitalLinkSwithcer.Id
                                      && item.GetType().Equals(process.GetType()));
        }

        /// <summary>
        /// Unlike the two checks above, this one ignores the type, so any running process for the
        /// switcher matches.
        /// </summary>
        protected override bool isRunningDevice(DigitalLinkSwitcherCommunicateProcessBase process)
        {
            return _runningProcess.Exists(item => item.DigitalLinkSwithcer.Id == process.DigitalLinkSwithcer.Id);
        }

    }
}
