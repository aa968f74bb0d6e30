using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TALTEREL;
using TALTEREL.Configuration;
using TALTEREL.Controller;
using TALTEREL.DatabaseService;
using TALTEREL.ProjectorInformation;
using Xunit;

namespace Controller.Tests
{
    /// <summary>
    /// The controller on an empty data folder, its settings and device tree loaded from their files, with the
    /// database service it uploads to at the end of each poll (MeldaNo, started in the test host).
    /// No activation is loaded, so the tests register devices of the scheduler client (not counted
    /// against the web software's activation).
    /// </summary>
    public sealed class ControllerFixture : IDisposable
    {
        /// <summary>The mail templates, which the program reads beside itself (here: beside the test host).</summary>
        private readonly string _templateFolder = Path.Combine(ApplicationInfo.InstallFolderPath, "en-US");

        public ControllerFixture()
        {
            Directory.CreateDirectory(_templateFolder);
            foreach (string template in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(ControllerFixture).Assembly.Location), "en-US"), "*MailTemplate_en-US.txt"))
            {
                File.Copy(template, Path.Combine(_templateFolder, Path.GetFileName(template)), true);
            }
            Utility.DeleteFile(ApplicationInfo.ProjectorTreeFile);
            Utility.DeleteFile(ApplicationInfo.ProjectorTreeFile + ".bak");

            // What the service control manager calls once MeldaNo runs.
            typeof(MeldaNo).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new MeldaNo(), new object[] { new string[0] });
            SystemManager.Instance.LoadAdvanceWarningConfig();
            SystemManager.Instance.LoadProjectorTree();
        }

        /// <summary>Removes every node the test added, so each test starts from an empty tree.</summary>
        public void ClearTree()
        {
            // A group goes only once it is empty, and a device only once the poll or control a test started has
            // ended (CannotDeleteInfoUpdateRunning): the tree is walked until nothing is left.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (0 < ProjectorManager.Instance.ProjectorTree.SubNodes.Count)
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(120))
                {
                    throw new TimeoutException("The device tree is not empty after 120 s: " + string.Join(", ",
                        ProjectorManager.Instance.ProjectorTree.GetAllNodeList().Select(node => node.Name)));
                }
                foreach (TreeNodeBase node in ProjectorManager.Instance.ProjectorTree.GetAllNodeList())
                {
                    ProjectorManager.Instance.DeleteInfo(node.Id);
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            ClearTree();
            foreach (string template in Directory.GetFiles(_templateFolder, "*MailTemplate_en-US.txt"))
            {
                File.Delete(template);
            }
        }
    }

    [CollectionDefinition("Controller")]
    public class ControllerCollection : ICollectionFixture<ControllerFixture>
    {
    }
}
