/*
 * Registers and removes a Windows Task Scheduler task in the root folder through the Task
 * Scheduler COM API. Regist loads an XML task definition from the stream that GetDecryptStream
 * returns for the given file, sets the first Command element to the executable path, and registers
 * it under the task name; Delete removes the task by name. Both connect to the scheduler, get the
 * root folder, do one call, and release the folder and then the service in nested finally blocks.
 * Failures inside the inner try are logged and swallowed, so callers are not told whether the task
 * exists.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using TaskScheduler;

namespace VelraTroStarter
{
    public static class Controller
    {
        private const string XML_NODE_COMMAND = "Command";

        public static void Regist(string xmlFilePath, string taskName, string exePath)
        {
            EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Regist Start");

            ITaskService service = null;
            try
            {
                service = new TaskSchedulerClass();
                // Passing null for server, user, domain and password connects to the local
                // scheduler as the current user; a failure here or in the constructor is outside
                // the inner catch, so it propagates to the caller after the outer finally runs.
                service.Connect(null, null, null, null);

                ITaskFolder folder = null;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    using (MemoryStream ms = Privatra.Crypt.Crypt.GetDecryptStream(xmlFilePath))
                    {
                        doc.Load(ms);
                    }
                    // If the definition has no Command element, indexing [0] fails and the inner
                    // catch logs it, so no task is registered.
                    doc.GetElementsByTagName(XML_NODE_COMMAND)[0].InnerText = exePath;

                    folder = service.GetFolder("\\");
                    // TASK_CREATE_OR_UPDATE makes a repeated install overwrite an existing task of
                    // the same name instead of failing; no user or password is passed.
                    folder.RegisterTask(taskName,
                                           doc.InnerXml,
                                           (int)_TASK_CREATION.TASK_CREATE_OR_UPDATE,
                                           null,
                                           null,
                                           _TASK_LOGON_TYPE.TASK_LOGON_NONE,
                                           null);

                    EventLogger.Instance.WriteInfoTrace("Success TaskSchedulerController Regist");
                    // The early return still runs both finally blocks, so COM objects are released
                    // and the End trace is written.
                    return;
                }
                catch (Exception ex)
                {
                    EventLogger.Instance.WriteErrorTrace("Failed TaskSchedulerController Regist \n {0}", ex);
                    return;
                }
                finally
                {
                    // The folder is released in the inner finally, before the service it came from
                    // is released in the outer one.
                    try { if (folder != null) { Marshal.ReleaseComObject(folder); } } catch { }
                }
            }
            finally
            {
                try { if (service != null) { Marshal.ReleaseComObject(service); } } catch { }
                EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Regist End");
            }
        }

        public static void Delete(string taskName)
        {
            EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Delete Start");

            ITaskService service = null;
            try
            {
                service = new TaskSchedulerClass();
                service.Connect(null, null, null, null);

                ITaskFolder folder = null;
                try
                {
                    folder = service.GetFolder("\\");
                    // The flags argument must be 0; deleting a task that does not exist throws and
                    // is only logged below.
                    folder.DeleteTask(taskName, 0);

                    EventLogger.Instance.WriteInfoTrace("Success TaskSchedulerController Delete");
                    return;
                }
                catch (Exception ex)
                {
                    EventLogger.Instance.WriteErrorTrace("Failed TaskSchedulerController Delete \n {0}", ex);
                    return;
                }
                finally
                {
                    try { if (folder != null) { Marshal.ReleaseComObject(folder); } } catch { }
                }
            }
            finally
            {
                try { if (service != null) { Marshal.ReleaseComObject(service); } } catch { }
                EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Delete End");
            }
        }
    }
}
