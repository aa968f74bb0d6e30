using System;
using System.Runtime.InteropServices;
using System.Xml;
using TALTEREL;

namespace TaskSchedulerController
{
    /// <summary>
    /// Registers and deletes the installer's task in the root Task Scheduler folder. Failures after
    /// connecting to the Task Scheduler are only logged, so the installer step goes on.
    /// </summary>
    public static class Controller
    {
        private const string XML_NODE_COMMAND = "Command";

        public static void Regist(string xmlFilePath, string taskName, string exePath)
        {
            Logger.Instance.WriteInfoTrace("TaskSchedulerController Regist Start");

            TaskScheduler.ITaskService service = null;
            try
            {
                service = new TaskScheduler.TaskSchedulerClass();
                service.Connect(null, null, null, null);

                TaskScheduler.ITaskFolder folder = null;
                try
                {
                    // The task template is stored encrypted; the first Command element gets the exe path.
                    var doc = new XmlDocument();
                    using (var ms = Privatra.Crypt.Crypt.GetDecryptStream(xmlFilePath))
                    {
                        doc.Load(ms);
                    }
                    doc.GetElementsByTagName(XML_NODE_COMMAND)[0].InnerText = exePath;

                    folder = service.GetFolder("\\");
                    folder.RegisterTask(taskName, doc.InnerXml, (int)TaskScheduler._TASK_CREATION.TASK_CREATE_OR_UPDATE,
                                        null, null, TaskScheduler._TASK_LOGON_TYPE.TASK_LOGON_NONE, null);

                    Logger.Instance.WriteInfoTrace("Success TaskSchedulerController Regist");
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("Failed TaskSchedulerController Regist", ex);
                }
                finally
                {
                    try { if (folder != null) { Marshal.ReleaseComObject(folder); } } catch { }
                }
            }
            finally
            {
                try { if (service != null) { Marshal.ReleaseComObject(service); } } catch { }
                Logger.Instance.WriteInfoTrace("TaskSchedulerController Regist End");
            }
        }

        public static void Delete(string taskName)
        {
            Logger.Instance.WriteInfoTrace("TaskSchedulerController Delete Start");

            TaskScheduler.ITaskService service = null;
            try
            {
                service = new TaskScheduler.TaskSchedulerClass();
                service.Connect(null, null, null, null);

                TaskScheduler.ITaskFolder folder = null;
                try
                {
                    folder = service.GetFolder("\\");
                    folder.DeleteTask(taskName, 0);

                    Logger.Instance.WriteInfoTrace("Success TaskSchedulerController Delete");
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("Failed TaskSchedulerController Delete", ex);
                }
                finally
                {
                    try { if (folder != null) { Marshal.ReleaseComObject(folder); } } catch { }
                }
            }
            finally
            {
                try { if (service != null) { Marshal.ReleaseComObject(service); } } catch { }
                Logger.Instance.WriteInfoTrace("TaskSchedulerController Delete End");
            }
        }
    }
}
