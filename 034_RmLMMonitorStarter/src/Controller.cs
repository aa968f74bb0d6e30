/*
 * Registers and removes a Windows Task Scheduler task through the Task Scheduler COM API. Regist
 * decrypts a task-definition XML with Crypt, points its first Command element at the given
 * executable, and registers the result in the root folder. Delete removes a task by name from that
 * same folder. Each method connects to the local service and logs start, success or failure, and
 * end through EventLogger. Each one also catches any exception, so callers never see a failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

using TaskScheduler;

namespace RmLMMonitorStarter
{
	public static class Controller
	{
		const string XML_NODE_COMMAND = "Command";

        public static void Regist(string xmlFilePath, string taskName, string exePath)
		{
            EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Regist Start");

            ITaskService scheduler = null;
			try
			{
				scheduler = new TaskSchedulerClass();
				// With all arguments null, the call connects to the local machine as the current
				// user.
				scheduler.Connect(null, null, null, null);

				ITaskFolder taskFolder = null;
				try
				{
					XmlDocument xmlDoc = new XmlDocument();
					using (var stream = Crypt.GetDecryptStream(xmlFilePath))
					{
						xmlDoc.Load(stream);
					}
					// Indexing [0] needs at least one Command element. If there is none, the
					// exception is caught below and no task is registered.
					xmlDoc.GetElementsByTagName(XML_NODE_COMMAND)[0].InnerText = exePath;
					
					taskFolder = scheduler.GetFolder("\\");
					// TASK_CREATE_OR_UPDATE replaces an existing task of the same name instead of
					// failing, so registering again on reinstall is allowed.
					taskFolder.RegisterTask(taskName, xmlDoc.InnerXml, (int)_TASK_CREATION.TASK_CREATE_OR_UPDATE, null, null, _TASK_LOGON_TYPE.TASK_LOGON_NONE, null);

					EventLogger.Instance.WriteInfoTrace("Success TaskSchedulerController Regist");
				}
				catch (Exception e)
				{
					EventLogger.Instance.WriteErrorTrace("Failed TaskSchedulerController Regist \n {0}", e);
				}
				finally
				{
					// The folder is released before the service, the reverse of the order they
					// were acquired. Release errors are ignored so that cleanup cannot throw past
					// the outcome already logged.
					try { if (taskFolder != null) { Marshal.ReleaseComObject(taskFolder); } }
					catch { }
				}
			}
			finally
			{
				try { if (scheduler != null) { Marshal.ReleaseComObject(scheduler); } }
				catch { }

				EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Regist End");
			}
		}

		public static void Delete(string taskName)
		{
            EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Delete Start");

            ITaskService scheduler  = null;
			try
			{
				scheduler = new TaskScheduler.TaskSchedulerClass();
				scheduler.Connect(null, null, null, null);

				ITaskFolder taskFolder  = null;
				try
				{
					taskFolder = scheduler.GetFolder("\\");
					// The second argument is reserved and passed as 0. Deleting a name that does
					// not exist throws, and that is only logged.
					taskFolder.DeleteTask(taskName, 0);

					EventLogger.Instance.WriteInfoTrace("Success TaskSchedulerController Delete");
				}
				catch (Exception e)
				{
					EventLogger.Instance.WriteErrorTrace("Failed TaskSchedulerController Delete \n {0}",e);
				}
				finally
				{
					try { if (taskFolder != null) { Marshal.ReleaseComObject(taskFolder); } }
					catch { }
				}
			}
			finally
			{
				try { if (scheduler != null) { Marshal.ReleaseComObject(scheduler); } }
				catch { }

				EventLogger.Instance.WriteInfoTrace("TaskSchedulerController Delete End");
			}
		}
	}
}
