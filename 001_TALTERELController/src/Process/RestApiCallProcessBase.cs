/*
 * Base for REST API call jobs built on CommunicateProcessBase. Every subclass reports priority 10,
 * does nothing at start or finish, and uses one fixed thread name. The session ID is either passed
 * in or kept at the built-in default by the parameterless constructor.
 */
using System;

namespace TALTEREL.Controller.Process
{
    internal abstract class RestApiCallProcessBase : CommunicateProcessBase
    {
        private static int _priority = 10;

        /// <summary>
        /// 実行優先度
        /// </summary>
        public override int Priority
        {
            get { return _priority; }
        }

        public Guid _sessionId = new("ac614d48-3d0b-4faf-9a36-1eb28b4b0463");
        /// <summary>
        /// Expressed in milliseconds: 20 * 1000 = 20000 ms, which is 20 seconds.
        /// </summary>
        public static readonly int _TIME_OUT = 20 * 1000;

        public RestApiCallProcessBase(Guid _session_id)
        {
            _sessionId = _session_id;
        }
        public RestApiCallProcessBase()
        {
        }

        protected override void processStarted()
        {
        }
        protected override void processFinished()
        {
        }

        protected override string getThreadName()
        {
            // The argument is fixed, so the name is always "Rest Api Call Process Thread (
            // (Internal Call))".
            return string.Format("Rest Api Call Process Thread ({0})", " (Internal Call)");
        }
    }
}
