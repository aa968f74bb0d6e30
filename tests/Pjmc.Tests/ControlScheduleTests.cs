using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using BRIROREN;
using BRIROREN.Data;
using ProjectorSimulator;
using ValroLor;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// PJMC's control, schedule and model-information screens through the classes behind them: the command list's
    /// NTCONTROL frames on the projector stand-in, the schedule window's saved image-distribution setting, the input
    /// buttons of the model information base file.
    /// </summary>
    public class ControlScheduleTests
    {
        [Fact]
        public void CommandList_PowerOffRow_AsTheWindowSendsIt_TurnsTheProjectorOff()
        {
            var sim = new Simulator(new SimulatorOptions
            {
                PjLinkPort = 0, NtControlPort = 0, HttpPort = 0, CloningPort = 0, User = "admin1", Password = "simpass", Model = "SIM-PJ100",
            });
            sim.Start();
            try
            {
                sim.State.SetPower(true);
                // The command list window's rows become NTCONTROL frames, which its sender hands to ValroLor as they are.
                var setting = new OneCommandListSetting(new List<ClsCommandListInfo> { new ClsCommandListInfo { Command = "POF", Interval = "---" } });
                new tcpcomm().PortNumber = sim.NtControlPort;
                var valroLor = new ValroLor.ValroLor();
                object handle = null;
                string hashcode, errcount, reply = string.Empty;
                var device = new ClsNTControlFPInfo { IPAddress = "127.0.0.1", User = "admin1", Password = "simpass", ModelName = "SIM-PJ100" };
                Assert.Equal(ClsNTControlErrorCode.SUCCESS, valroLor.Connect(ref handle, device, true, out hashcode, out errcount));
                Assert.Equal(ClsNTControlErrorCode.SUCCESS, valroLor.GetNTControlInfoString(handle, hashcode, setting.NTControlSendCommand[0].Command, ref reply, 0));
                valroLor.Disconnect(ref handle);

                Assert.Equal("00POF", reply);
                Assert.False(sim.State.PowerOn);
            }
            finally
            {
                sim.Stop();
            }
        }

        [Fact]
        public void ScheduleWindow_NoSavedImageDistributionSetting_IsNotRead()
        {
            // The schedule window loads LastSch.xml when it opens; before any schedule saved one, the file is missing
            // and the image distribution takes its defaults.
            var data = (ClsBRIRORENDataControl)Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
            string document = string.Empty;
            Assert.False(data.LoadBRIRORENFile(ref document, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml"), true));
            Assert.Equal(string.Empty, document);
        }

        [Fact]
        public void ModelInformationBaseFile_GivesTheInputButtons_OfTheControlAndScheduleWindows()
        {
            ClsBRIRORENModelInfoGeneral general;
            Assert.True(ModelInfoManager.ParseBRIRORENModelInfoTxtGeneral(
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BRIRORENModelInfo8.txt")), out general));

            // One button per group; a group's inputs open the sub-window, which names them from the defined inputs.
            Assert.True(general.ChCtrlGroupButtonNo > 0);
            Assert.Equal(general.ChCtrlGroupButtonNo, general.ChCtrlGroupButtonList.Count);
            for (int i = 0; i < general.ChCtrlGroupButtonNo; i++)
            {
                string[] inputs = general.ChCtrlGroupSubButtonNameList[i].Split(',');
                Assert.Equal(int.Parse(general.ChCtrlGroupButtonNumList[i]), inputs.Length);
                Assert.All(inputs, input => Assert.Contains(input, general.ChCtrlGroupDefinedNameList));
            }
            Assert.True(general.ChCtrlGroupDefinedNameList.Count <= general.ChCtrlButtonNo);
        }

        [Fact]
        public void ScheduleEdit_ModelWithoutProjectorInputButtons_InputFunctionBackToTheFirst_SetsTheFirstStatus()
        {
            // The schedule window's input step as its load leaves it for a model without projector input buttons
            // (ChCtrlButtonNo 0): no buttons listed. The window's other parts are not built.
            var form = (FrmScheduleEdit)FormatterServices.GetUninitializedObject(typeof(FrmScheduleEdit));
            GC.SuppressFinalize(form);
            var function = new ComboBox { Items = { "-", "Input" }, SelectedIndex = 1 };
            var status = new ComboBox { Items = { "-", "Input" }, SelectedIndex = 1 };
            set(form, "_directBtnPJLinkList", new List<Privatra.Windows.Forms.ColorCheckButton>());
            set(form, "_directBtnDigitalLinkBoxList", new List<Privatra.Windows.Forms.ColorCheckButton>());
            set(form, "bValidInputFlag", true);
            set(form, "ComboBox_Function_Input", function);
            set(form, "ComboBox_Status_Input", status);

            function.SelectedIndex = 0;
            typeof(FrmScheduleEdit).GetMethod("ComboBox_Function_Input_SelectedIndexChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { function, EventArgs.Empty });

            Assert.Equal(0, status.SelectedIndex);
        }

        [Fact]
        public void ProjectorCommands_ThatEndAtOnce_FinishTheRunOnce_AfterTheLastIsDone()
        {
            // The pool behind the command, telop, signage and other jobs, with a run's items handed over at its start.
            var pool = new BRIROREN.Proc.MultiThreadingProcess();
            int done = 0, early = 0;
            pool.ThreadStarted += item => Interlocked.Increment(ref done);
            pool.Finished += (sender, e) => { if (Volatile.Read(ref done) < 200) Interlocked.Increment(ref early); };

            pool.Start(new List<object>(Enumerable.Range(0, 200).Cast<object>()));
            for (int i = 0; i < 100 && pool.DoneCount < 200; i++)
            {
                Thread.Sleep(50);
            }

            Assert.Equal(200, pool.DoneCount);
            Assert.Equal(0, early);

            // Two commands that end at the same moment, in run after run: each run finishes once.
            var finished = new List<int>();
            for (int run = 0; run < 100; run++)
            {
                var both = new Barrier(2);
                int raised = 0;
                var last = new BRIROREN.Proc.MultiThreadingProcess();
                last.ThreadStarted += item => both.SignalAndWait(5000);
                last.Finished += (sender, e) => Interlocked.Increment(ref raised);
                last.Start(new List<object> { 1, 2 });
                for (int i = 0; i < 100 && Volatile.Read(ref raised) == 0; i++)
                {
                    Thread.Sleep(10);
                }
                Thread.Sleep(10);
                finished.Add(raised);
            }
            Assert.All(finished, raised => Assert.Equal(1, raised));
        }

        private static void set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }
    }
}
