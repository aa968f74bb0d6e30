using System;
using System.Collections;
using System.Reflection;
using TALTEREL;
using TALTEREL.RemoteClient;
using TALTEREL.UserList;
using TALTEREL.UserManager;
using Xunit;

namespace Model.Tests
{
    /// <summary>008's web sessions: opened at log-in, found on each request, dropped after 20 idle minutes.</summary>
    public class SessionManagerTests
    {
        /// <summary>Moves the last access of a session back, as if it had been idle that long.</summary>
        private static void idleFor(Guid sessionId, TimeSpan idle)
        {
            var list = (IEnumerable)typeof(SessionManager).GetField("_session_list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SessionManager.Instance);
            foreach (object session in list)
            {
                Type type = session.GetType();
                if ((Guid)type.GetProperty("SessionId").GetValue(session, null) == sessionId)
                {
                    type.GetProperty("AccessDate").SetValue(session, DateTime.Now - idle, null);
                }
            }
        }

        [Fact]
        public void SessionIsOpenedFoundAndTimesOut()
        {
            Guid projector = Guid.NewGuid();
            Guid sessionId;
            Assert.Equal(ErrorId.Ok, SessionManager.Instance.OpenSession("operator1", UserAuth.User, projector, out sessionId));

            string user;
            UserAuth auth;
            Assert.Equal(ErrorId.Ok, SessionManager.Instance.IsExistSession(sessionId));
            Assert.Equal(ErrorId.Ok, SessionManager.Instance.GetSessionInfo(sessionId, out user, out auth));
            Assert.Equal("operator1", user);
            Assert.Equal(UserAuth.User, auth);

            // 19 idle minutes keep the session (and the check renews it); 20 end it.
            idleFor(sessionId, TimeSpan.FromMinutes(19));
            Assert.Equal(ErrorId.Ok, SessionManager.Instance.IsExistSession(sessionId));
            idleFor(sessionId, TimeSpan.FromMinutes(20));
            Assert.Equal(ErrorId.NoSession, SessionManager.Instance.IsExistSession(sessionId));
            Assert.Equal(ErrorId.NoSession, SessionManager.Instance.GetSessionInfo(sessionId, out user, out auth));
            Assert.Equal(UserAuth.NoAuth, auth);
        }

        [Fact]
        public void SpecialSessionNeverTimesOutOrCloses()
        {
            Guid special = SpecialSessionIdDefinition.IXRITEC_SESSION_ID;
            idleFor(special, TimeSpan.FromDays(1));
            Assert.Equal(ErrorId.Ok, SessionManager.Instance.IsExistSession(special));

            string user;
            Guid projector;
            SessionManager.Instance.CloseSession(special, out user, out projector);
            Assert.Equal(ErrorId.Ok, SessionManager.Instance.IsExistSession(special));
        }
    }
}
