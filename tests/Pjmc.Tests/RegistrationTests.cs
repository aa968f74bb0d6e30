using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using BRIROREN;
using BRIROREN.Data;
using BRIROREN.Property;
using ProjectorSimulator;
using Service.Tests;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.DatabaseService;
using TALTEREL.RemoteInterface.Data;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// Registering groups: what the service gives back for a group PJMC adds, and
    /// the database tree PJMC reads after it (the service from build/ by Service.Tests' fixture); the
    /// model profile that a registration reads from the device; the file registration window closed while it runs.
    /// </summary>
    public class RegistrationTests
    {
        private static readonly Guid RootGroup = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");

        [Fact]
        public void GroupAddedToTheService_ComesBackWithTheIdItHasInTheTree()
        {
            using (var service = new ServiceFixture())
            {
                Guid id;
                Assert.Equal(ErrorId.Success, service.Client.AddGroup(ServiceFixture.Session, RootGroup, "HALL-A", string.Empty, false, out id));
                RemoteTreeNode tree;
                service.Client.GetProjectorTree(ServiceFixture.Session, out tree);
                Assert.Equal("HALL-A", tree.Sub_node.Single(node => node.Id == id).Name);
            }
        }

        [Fact]
        public void GroupAddedToTheService_IsInTheDatabaseTreeTheGuiReads()
        {
            // The database service, started in the test host as its service control starts it.
            typeof(MeldaNo).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new MeldaNo(), new object[] { new string[0] });
            using (var service = new ServiceFixture())
            {
                Guid id;
                Assert.Equal(ErrorId.Success, service.Client.AddGroup(ServiceFixture.Session, RootGroup, "HALL-B", string.Empty, false, out id));
                RemoteTreeNode tree;
                PJAWDatabaseSender.GetProjectorTree(out tree);
                Assert.Contains(tree.Sub_node, node => node.Id == id);
            }
        }

        [Fact]
        public void Registration_ReadsTheProjectorsProfile_ItsModelAndWhatItSupports()
        {
            // The profile is read from the device's web server on port 80, here a loopback address of its own.
            var sim = new Simulator(new SimulatorOptions { Address = "127.0.0.12", PjLinkPort = 0, NtControlPort = 0, HttpPort = 80, CloningPort = 0 });
            sim.Start();
            // The data control as it stands before its start (which reads the installed data folder).
            FieldInfo instance = typeof(ClsBRIRORENDataControl).GetField("_myInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var data = (ClsBRIRORENDataControl)Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
            instance.SetValue(null, data);
            try
            {
                var projector = new ClsProjectorInfo { IPAddress = System.Net.IPAddress.Parse("127.0.0.12"), User = "admin1", Password = "simpass" };
                ClsProjectorProfile profile;
                string[] names;
                int response;
                Assert.True(ClsBRIRORENCommand.GetInstance().GetProjectorProfile(projector, out profile, out names, out response));
                data.ModelInfo.AddProjectorProfile(profile);

                ClsBRIRORENModelInfo model = data.ModelInfo.GetModelInfo("SIM-PJ100");
                Assert.Equal(EnuCategoryStatus.Projector, model.CategoryStatus);
                Assert.Equal(1, model.CloningSupport);
                Assert.Equal(EnuImageDistSupport.Supporting, model.ImageDistSupport);
                Assert.Equal(0, model.ElectricPowerMonitor + model.SignageSupport + model.WebControlSupport);
                // The self-check bit that the stand-in sets for a cover error reads by its name.
                projector.SelfDiagnosis = "0000000200000000";
                Assert.Equal("Cover error", ClsBRIRORENMisc.GetSelfDiagnosisStr(projector, model, data.ModelInfo.GetErrCodeInfo("SIM-PJ100"), string.Empty));
            }
            finally
            {
                instance.SetValue(null, null);
                sim.Stop();
            }
        }

        [Fact]
        public void PropertyDetails_ModelWithThreeRegularFans_ListsEachFanAndTheRowsAfterThem()
        {
            // The property screen's detail tab (its grid only) for a device whose model reports three regular fans.
            FieldInfo dataControl = typeof(FrmPropertyProj).GetField("_DataControl", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = dataControl.GetValue(null);
            var data = (ClsBRIRORENDataControl)Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
            data.ModelInfo.AddModelInfo(new List<ClsBRIRORENModelInfo> { new ClsBRIRORENModelInfo { PJType = "SIM-FAN3", FanRegularNum = 3 } });
            data.ProjDetailDispList = new List<ClsProjInfoDisplay>
            {
                new ClsProjInfoDisplay { DisplayIndex = 1, DisplayString = "Fan Regular [rpm]", ResourceString = "DetailInfo_Flat_FanRegularRpm" },
                new ClsProjInfoDisplay { DisplayIndex = 2, DisplayString = "Model Name", ResourceString = "DetailInfo_Model_Name" },
            };
            dataControl.SetValue(null, data);
            var form = (FrmPropertyProj)FormatterServices.GetUninitializedObject(typeof(FrmPropertyProj));
            GC.SuppressFinalize(form);
            try
            {
                var grid = new DataGridView { AllowUserToAddRows = false };
                grid.Columns.Add("Item", "Item");
                grid.Columns.Add("Value", "Value");
                set(form, "DataGridView_DetailInfo", grid);
                set(form, "_DispList", new List<ClsProjInfoDisplay>());
                set(form, "_ProjInfo", new ClsProjectorInfo { ModelName = "SIM-FAN3" });

                typeof(FrmPropertyProj).GetMethod("setProjectorDetailInfomation", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

                Assert.Equal(new[] { "Fan1 Regular [rpm]", "Fan2 Regular [rpm]", "Fan3 Regular [rpm]", "Model Name" },
                    grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value));
            }
            finally
            {
                dataControl.SetValue(null, saved);
            }
        }

        [Fact]
        public void FileRegistration_ClosedFromTheTitleBarWhileItRuns_StopsTheRunAndClosesWhenItEnds()
        {
            using (var form = new FrmPropertyFileRegistration())
            {
                IntPtr handle = form.Handle;
                var run = new Thread(() => typeof(FrmPropertyFileRegistration).GetMethod("RegistProcessThread", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null));
                set(form, "_thread", run);

                // The close waits for the run, which the next device would otherwise find on a disposed form.
                form.Close();
                Assert.False(form.IsDisposed);
                run.Start();
                for (int i = 0; i < 500 && !form.IsDisposed; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        private static void set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }
    }
}
