/*
 * Base for the signage actors, each of which wraps one client call. It defines the lifecycle hooks
 * Init, PrepareStart, Run, PrepareStop, Completed, PrepareCancel and Cancel, and each returns true
 * unless a subclass overrides it. Subclasses put the parsed reply in _response, which is read
 * through Response. The helper getXmlString turns an XML object into the text the register actors
 * send.
 */
using System.Text;
using BRIROREN.Proc.SignageProcess.Data;
using SignageXml;
using SignageXml.Response;
using Common = BRIROREN.Common;
using SignageDataManager;
using SignageXml.Info;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public abstract class SignageExecuteActorBase
    {
        #region mbr - 共通属性 -

        /// <summary>
        /// Null until a subclass's PrepareStart or Run assigns it, so reading Response on an actor
        /// that overrides neither gives null.
        /// </summary>
        protected SignageResponseData _response;
        public SignageResponseData Response { get { return _response; } }
        #endregion

        #region fnc - 共通operation -

        public virtual bool Init()
        {
            return true;
        }

        public virtual bool PrepareStart(ref ExecuteActorDataBase exeActorData)
        {
            return true;
        }

        public virtual bool Run(ref ExecuteActorDataBase exeActorData)
        {
            return true;
        }

        public virtual bool PrepareStop()
        {
            return true;
        }

        public virtual bool Completed()
        {
            return true;
        }

        public virtual bool PrepareCancel()
        {
            return true;
        }

        public virtual bool Cancel()
        {
            return true;
        }

        
        #endregion

        #region fnc - 共通operation補助 -
        /// <summary>
        /// XML→string
        /// </summary>
        protected string getXmlString<T>(T source)
            where T : XmlBase
        {
            System.IO.Stream st = null;
            try
            {
                // The buffer is sized from the stream's Length, so the stream must report its full
                // length before it is read.
                st = source.ToStream();
                byte[] strByte = new byte[st.Length];
                st.Read(strByte, 0, (int)st.Length);
                // Decodes with the XML object's own Encoding, so the text matches the encoding the
                // object was serialised with.
                return source.Encoding.GetString(strByte);
            }
            catch
            {
                /*ignore*/
            }
            finally
            {
                if (null != st)
                {
                    st.Dispose();
                    st = null;
                }
            }
            // Any exception while serialising or reading is swallowed and an empty string is
            // returned, so the caller sends empty XML instead of failing.
            return string.Empty;
        }
        #endregion

    }
}
