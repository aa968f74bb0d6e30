/*
 * Registers and removes a Windows Task Scheduler task through the COM TaskScheduler interop.
 * Regist reads a task definition XML through Privatra.Crypt.Crypt.GetDecryptStream, puts the given
 * executable path into the text of its first Command element, and registers it under the root
 * folder. Delete removes a task by name from the same root folder. Each method connects a fresh
 * ITaskService, releases the COM objects it obtained in finally blocks, and logs start, success or
 * failure, and end through EventLogger. Failures after connecting are logged and swallowed, while
 * a failure to create or connect the service propagates to the caller after the End entry is
 * written.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace RalraRa {
    public static class Controller {
        private const string XML_NODE_COMMAND = "Command";
        /// <summary>
        /// タスク登録
        /// </summary>
        /// <param name="xmlFilePath">XMLファイル</param>
        /// <param name="taskName">タスク名</param>
        /// <param name="exePath">実行exeファイル</param>
        public static void Regist(string xmlFilePath, string taskName, string exePath) {
            EventLogger.Instance.WriteInfoTrace("TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Start");
            TaskScheduler.ITaskService task = null;
            try {
                // Created and connected outside the inner try, so an exception here is not caught
                // and propagates after the outer finally releases the object and logs End.
                task = new TaskScheduler.TaskSchedulerClass();
                task.Connect(null, null, null, null);
                TaskScheduler.ITaskFolder registerFolder = null;
                try {
                    var xmlDoc = new XmlDocument();
                    // 実行ファイルパスを設定
                    using (var memory = Privatra.Crypt.Crypt.GetDecryptStream(xmlFilePath)) {
                        xmlDoc.Load(memory);
                    }
                    // Only the first Command element is changed; if the XML has none, the indexer
                    // yields null and the resulting NullReferenceException is caught below, so
                    // nothing is registered.
                    xmlDoc.GetElementsByTagName(XML_NODE_COMMAND)[0].InnerText = exePath;
                    // 新規登録
                    registerFolder = task.GetFolder(@"\");
                    //TASK_CREATE_OR_UPDATE、TASK_LOGON_NONE
                    registerFolder.RegisterTask(taskName, xmlDoc.InnerXml, (int)TaskScheduler._TASK_CREATION.TASK_CREATE_OR_UPDATE, null, null, TaskScheduler._TASK_LOGON_TYPE.TASK_LOGON_NONE, null);
                    EventLogger.Instance.WriteInfoTrace("Success TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                } catch (Exception ex) {
                    EventLogger.Instance.WriteErrorTrace("Failed TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name + " \n {0}", ex);
                } finally {
                    // Release errors are ignored so that cleanup never replaces the outcome
                    // already logged above.
                    try {
                        if (registerFolder != null) {
                            Marshal.ReleaseComObject(registerFolder);
                        }
                    } catch {
                    }
                }
            } finally {
                try {
                    if (task != null) {
                        Marshal.ReleaseComObject(task);
                    }
                } catch {
                }
                EventLogger.Instance.WriteInfoTrace("TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name + " End");
            }
        }

        /// <summary>
        /// タスク削除
        /// </summary>
        /// <param name="taskName"></param>
        public static void Delete(string taskName) {
            EventLogger.Instance.WriteInfoTrace("TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Start");
            TaskScheduler.ITaskService task = null;
            try {
                task = new TaskScheduler.TaskSchedulerClass();
                task.Connect(null, null, null, null);
                TaskScheduler.ITaskFolder folder = null;
                try {
                    folder = task.GetFolder(@"\");
                    // Flags are 0; a missing task or denied access throws here and only ends up as
                    // an error log entry, so callers cannot tell that deletion failed.
                    folder.DeleteTask(taskName, 0);
                    EventLogger.Instance.WriteInfoTrace("Success TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                } catch (Exception ex) {
                    EventLogger.Instance.WriteErrorTrace("Failed TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name + " \n {0}", ex);
                } finally {
                    try {
                        if (folder != null) {
                            Marshal.ReleaseComObject(folder);
                        }
                    } catch {
                    }
                }
            } finally {
                try {
                    if (task != null) {
                        Marshal.ReleaseComObject(task);
                    }
                } catch {
                }
                EventLogger.Instance.WriteInfoTrace("TaskSchedulerController " + System.Reflection.MethodBase.GetCurrentMethod().Name + " End");
            }
        }
    }
}
