/*
 * Carries a user's name, password and authority level, which default to empty strings and
 * UserAuth.VIEWER.
 */
using System.Runtime.Serialization;
using TALTEREL.UserList;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class UserInfo
    {
        private string _userName = string.Empty;
        /// <summary>
        /// The property names are lowercase and DataMember sets no Name, so the exchanged member
        /// names are user and password. Renaming either property changes the data contract.
        /// </summary>
        [DataMember]
        public string user
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _password = string.Empty;
        [DataMember]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        private UserAuth _auth = UserAuth.VIEWER;
        [DataMember]
        public  UserAuth Auth
        {
            get { return _auth; }
            set { _auth = value; }
        }

        private UserInfo()
        { }

        public UserInfo(string userName, string password, UserAuth auth)
        {
            _userName = userName;
            _password = password;
            _auth = auth;
        }
    }
}
