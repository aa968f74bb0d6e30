// Stand-in for the Windows Task Scheduler 2.0 COM interop (TaskScheduler.TaskSchedulerClass),
// which Mono on Linux does not have. Only the members the installers call: connect, take the root
// folder, register a task from its XML definition, delete it. A registered task is kept as its XML
// file in one folder (TASKSCHEDULER_STANDIN_DIR, else <CommonApplicationData>/TaskScheduler), so a
// later connection sees it; nothing runs the tasks.
using System;
using System.IO;
using System.Xml;

namespace TaskScheduler
{
    public enum _TASK_CREATION
    {
        TASK_CREATE_OR_UPDATE = 6,
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_NONE = 0,
    }

    public interface ITaskService
    {
        void Connect(object serverName, object user, object domain, object password);
        ITaskFolder GetFolder(string path);
    }

    public interface ITaskFolder
    {
        void RegisterTask(string path, string xmlText, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl);
        void DeleteTask(string name, int flags);
    }

    public class TaskSchedulerClass : ITaskService
    {
        private string _root;

        public void Connect(object serverName, object user, object domain, object password)
        {
            if (serverName != null)
            {
                throw new NotSupportedException("Only the local task store is available.");
            }
            string dir = Environment.GetEnvironmentVariable("TASKSCHEDULER_STANDIN_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TaskScheduler");
            }
            Directory.CreateDirectory(dir);
            _root = dir;
        }

        public ITaskFolder GetFolder(string path)
        {
            if (_root == null)
            {
                throw new InvalidOperationException("Connect has not been called.");
            }
            string dir = Path.Combine(_root, path.Trim('\\').Replace('\\', Path.DirectorySeparatorChar));
            if (!Directory.Exists(dir))
            {
                throw new FileNotFoundException("No such task folder.", path);
            }
            return new TaskFolder(dir);
        }
    }

    internal class TaskFolder : ITaskFolder
    {
        private readonly string _dir;

        internal TaskFolder(string dir)
        {
            _dir = dir;
        }

        public void RegisterTask(string path, string xmlText, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl)
        {
            if (flags != (int)_TASK_CREATION.TASK_CREATE_OR_UPDATE)
            {
                throw new NotSupportedException("Only TASK_CREATE_OR_UPDATE is available.");
            }
            // The definition must be well-formed XML, as the real service requires.
            var doc = new XmlDocument();
            doc.LoadXml(xmlText);
            doc.Save(TaskFile(path));
        }

        public void DeleteTask(string name, int flags)
        {
            string file = TaskFile(name);
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("The task does not exist.", name);
            }
            File.Delete(file);
        }

        private string TaskFile(string name)
        {
            return Path.Combine(_dir, name + ".xml");
        }
    }
}
