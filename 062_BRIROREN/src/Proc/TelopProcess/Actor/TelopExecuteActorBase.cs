/*
 * Base class for the actor steps of a telop send. Every lifecycle hook succeeds by default with an
 * empty message, so a subclass overrides only the steps it needs. Subclasses store the device
 * reply in _response, which Response exposes, and can turn an XML object into text with
 * getXmlString.
 */
using System;
using System.Text;
using BRIROREN.Proc.TelopProcess.Data;
using TelopDataManager;
using TelopXml;

namespace BRIROREN.Proc.TelopProcess.Actor
{
    public abstract class TelopExecuteActorBase
    {
        protected TelopResponseData _response;
        public TelopResponseData Response
        {
            get
            {
                return _response;
            }
        }

        public virtual bool Init()
        {
            return true;
        }

        public virtual bool PrepareStart(ref TelopExecuteActorDataBase exeActorData, out string msg)
        {
            msg = string.Empty;
            return true;
        }

        public virtual bool Run(ref TelopExecuteActorDataBase exeActorData, out string msg)
        {
            msg = string.Empty;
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

        public TelopExecuteActorBase()
        {
        }

        /// <summary>
        /// Serializes source with its own ToStream, reads Length bytes into one buffer and decodes
        /// them with the object's Encoding. Any exception along the way returns an empty string
        /// instead, and the stream is disposed either way.
        /// </summary>
        protected string getXmlString<T>(T source)
            where T : TelopXml.XmlBase
        {
            System.IO.Stream xmlStream = null;

            try
            {
                xmlStream = source.ToStream();
                Byte[] readLines = new Byte[xmlStream.Length];
                xmlStream.Read(readLines, 0, (int)xmlStream.Length);

                return source.Encoding.GetString(readLines);
            }
            catch
            {
            }
            finally
            {
                if (xmlStream != null)
                {
                    xmlStream.Dispose();
                    xmlStream = null;
                }
            }

            return string.Empty;
        }
    }
}
