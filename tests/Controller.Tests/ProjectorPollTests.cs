using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using TALTEREL;
using TALTEREL.Activation;
using TALTEREL.Control;
using TALTEREL.Controller;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TestConnectionFinishedEventArgs = TALTEREL.TestConnectionFinishedEventArgs;
using TestConnectionFinishedEventHandler = TALTEREL.TestConnectionFinishedEventHandler;
using Xunit;

namespace Controller.Tests
{
    /// <summary>004 AdvanceWarningInterface over 001: projectors registered on the stand-ins, polled, and controlled.</summary>
    [Collection("Controller")]
    public class ProjectorPollTests : IClassFixture<StandInFixture>, IDisposable
    {
        private readonly ControllerFixture _fixture;
        private readonly StandInFixture _standIns;
        private readonly AdvanceWarningInterface _aw = AdvanceWarningInterface.Instance;

        public ProjectorPollTests(ControllerFixture fixture, StandInFixture standIns)
        {
            _fixture = fixture;
            _standIns = standIns;
            _fixture.ClearTree();
        }

        public void Dispose()
        {
            _standIns.First.State.SetPower(false);
            _standIns.First.State.Errors = "000000";
            _fixture.ClearTree();
        }

        /// <summary>Tests the connection to the address and adds the device it found under the root, as the remote server does.</summary>
        private DeviceInfoBase register(string ip)
        {
            TestConnectionFinishedEventArgs report = testConnection(ip, Guid.Empty);
            Assert.Equal(ErrorId.OK, report.Result);
            report.Projector.ClientType = ClientSoftwareType.Ixritec;
            Assert.Equal(ErrorId.OK, _aw.AddProjecter(_aw.GetProjectorTree().Id, report.Projector));
            return report.Projector;
        }

        private TestConnectionFinishedEventArgs testConnection(string ip, Guid deviceId)
        {
            var finished = new ManualResetEvent(false);
            TestConnectionFinishedEventArgs report = null;
            TestConnectionFinishedEventHandler handler = (sender, e) => { if (e.Projector.IpAddress == ip) { report = e; finished.Set(); } };
            _aw.TestConnectionFinished += handler;
            try
            {
                DeviceInfoBase found;
                Assert.Equal(ErrorId.OK, _aw.TestConnection(ip, StandInFixture.User, StandInFixture.Password, string.Empty, deviceId, out found));
                Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)), "no connection test result for " + ip);
            }
            finally
            {
                _aw.TestConnectionFinished -= handler;
            }
            return report;
        }

        private static void poll(DeviceInfoBase device)
        {
            var finished = new ManualResetEvent(false);
            Assert.Equal(ErrorId.OK, ProjectorManager.Instance.UpdateStatus(device.Id, (sender, e) => finished.Set()));
            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)), "no poll result for " + device.IpAddress);
        }

        [Fact]
        public void TwoRegisteredProjectors_ArePolled_AndTheirStatusAndErrorsReadBack()
        {
            DeviceInfoBase first = register("127.0.0.1");
            DeviceInfoBase second = register("127.0.0.2");
            // Registered while off; the first is turned on before the poll, which reads its power.
            _standIns.First.State.SetPower(true);
            poll(first);
            poll(second);

            foreach (DeviceInfoBase device in new[] { first, second })
            {
                var polled = (DeviceInfoBase)_aw.GetNode(device.Id);
                Assert.Equal(StandInFixture.Model, polled.ModelName);
                Assert.Equal(ProjectorConnectStatus.Normal, polled.ConnectStatus);
                Assert.Equal(ProjectorAvMuteStatus.Off, polled.AvMuteStatus);
                // Not under the names PJMC's main and property windows store as "21" (audio mute).
                Assert.DoesNotContain(polled.AvMuteStatus, new[] { ProjectorAvMuteStatus.AudioCutOffVideoMuteOFF, ProjectorAvMuteStatus.AvMuteOff });
            }
            Assert.Equal(ProjectorPowerStatus.On, ((DeviceInfoBase)_aw.GetNode(first.Id)).PowerStatus);
            Assert.Equal(ProjectorPowerStatus.Off, ((DeviceInfoBase)_aw.GetNode(second.Id)).PowerStatus);
            // The errors each stand-in reports come back in the self-diagnosis read and, through the model's
            // self-check bits, as error status: none from the first, the cover error (one bit) from the second.
            var healthy = (DeviceInfoBase)_aw.GetNode(first.Id);
            var failing = (DeviceInfoBase)_aw.GetNode(second.Id);
            Assert.Equal("0000000000000000", healthy.SelfDiagDataString);
            Assert.Equal("0000000200000000", failing.SelfDiagDataString);
            Assert.False(healthy.IsExistError);
            Assert.True(failing.IsExistError);
            Assert.Equal(ErrorType.Error, Assert.Single(failing.Status.List).Type);
        }

        [Fact]
        public void AProjectorReadBackFromTheTreeFile_IsPolledAsBefore()
        {
            // As at a service start: the saved tree is loaded again, and its device is polled with its model's commands.
            DeviceInfoBase device = register("127.0.0.1");
            Assert.Equal(ErrorId.OK, ProjectorManager.Instance.Save());
            Assert.Equal(ErrorId.OK, ProjectorManager.Instance.Load());
            var loaded = (DeviceInfoBase)_aw.GetNode(device.Id);
            Assert.NotSame(device, loaded);
            poll(loaded);

            Assert.Equal(ProjectorConnectStatus.Normal, ((DeviceInfoBase)_aw.GetNode(device.Id)).ConnectStatus);
        }

        [Fact]
        public void NoSignalError_ReadsAsTheDevicesNoSignalControl()
        {
            DeviceInfoBase device = register("127.0.0.1");
            Assert.Equal(ErrorId.OK, _aw.ChangeDeviceSetting(device.Id, new DeviceSetting(SignalControlMode.PowerOFF)));
            // The stand-in's cover warning sets self-check bit 32, which the model defines as a no-signal warning.
            _standIns.First.State.Errors = "000100";
            poll(device);

            ErrorStatus noSignal = Assert.Single(((DeviceInfoBase)_aw.GetNode(device.Id)).Status.List);
            Assert.Equal(ErrorType.NoSignalWarning, noSignal.Type);
            Assert.Equal(ErrorStatus.NSC_POWEROFF_DETAIL_MSG_ID, noSignal.DetailMessageId);
            Assert.Equal(new[] { ErrorStatus.NSC_POWEROFF_PROC_MSG_ID }, noSignal.ProcedureMessageId);
        }

        [Fact]
        public void NoSignal_WithHotPlugControl_APollSendsTheModelsHotPlugCommand()
        {
            DeviceInfoBase device = register("127.0.0.1");
            Assert.Equal(ErrorId.OK, _aw.ChangeDeviceSetting(device.Id, new DeviceSetting(SignalControlMode.HotPlug)));
            _standIns.First.State.Errors = "000100";
            var hotPlug = new ManualResetEvent(false);
            // The model's hot-plug control row names NtControl.HotPlugCommand, which sends this text command.
            Action<string> received = command => { if (command == "VXX:HPLI1") hotPlug.Set(); };
            // The controller's poll monitor, which the test host doesn't start otherwise; it waits for the
            // activation and licence information (here: none made) and then polls at its first tick.
            object monitor = typeof(SystemManager).GetField("_projectorMonitor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SystemManager.Instance);
            monitor.GetType().GetProperty("Activation").SetValue(monitor, new ActivationInfo(ActivateStatus.UnActivated, DateTime.Today.AddDays(-1),
                ActivationGrade.Unknown, 0, ActivationInfo.NOT_ACTIVATION, string.Empty, new Version()));
            monitor.GetType().GetProperty("License").SetValue(monitor, new LicenseInfo());
            _standIns.First.State.CommandReceived += received;
            monitor.GetType().GetMethod("Start").Invoke(monitor, null);
            try
            {
                Assert.True(hotPlug.WaitOne(TimeSpan.FromSeconds(60)), "no hot-plug command after the poll");
            }
            finally
            {
                monitor.GetType().GetMethod("Stop").Invoke(monitor, null);
                _standIns.First.State.CommandReceived -= received;
            }
        }

        [Fact]
        public void DeviceListUpload_MarksTheRunTimeSetting_OnlyWhereTheModelDefinesIt()
        {
            DeviceInfoBase device = register("127.0.0.1");
            ModelInfo model = ((DeviceInfoBase)_aw.GetNode(device.Id)).ModelInformation;
            // The device list the poll's end uploads to the database service (SystemManager: PJAWDBUpload.UploadDatabaseAll).
            Func<int> supportedParts = () =>
            {
                var list = (IDictionary<Guid, PJAWDataList.DeviceInfo>)typeof(SystemManager).Assembly
                    .GetType("TALTEREL.Controller.DBUpload.PJAWDBUploadData").GetMethod("GetDeviceList").Invoke(null, null);
                return list[device.Id].DeviceBaseData.SupportPartsType;
            };
            Assert.Equal(0, supportedParts() & 0x0004);
            var setRunTime = new InternalDataDefinition(InternalDataId.SetRunTime, CommandId.B_SetRunTime, new List<string>());
            model.InternalDataList.List.Add(setRunTime);
            try
            {
                Assert.Equal(0x0004, supportedParts() & 0x0004);
            }
            finally
            {
                model.InternalDataList.List.Remove(setRunTime);
            }
        }

        [Fact]
        public void PowerOnControl_TurnsTheProjectorOn_IsReadBack_AndLogged()
        {
            DeviceInfoBase device = register("127.0.0.1");
            var completed = new ManualResetEvent(false);
            ControlResultDataList results = null;
            DeviceControlCompletedEventHandler handler = (sender, e) => { results = e.Result; completed.Set(); };
            // The communication log, where each control process is entered with its device and result.
            // Controller threads write it while the test reads it: both go through the synchronized writer's lock.
            var log = new StringWriter();
            TextWriter synchronizedLog = TextWriter.Synchronized(log);
            Func<string> logText = () => { lock (synchronizedLog) { return log.ToString(); } };
            var listener = new TextWriterTraceListener(synchronizedLog);
            Trace.Listeners.Add(listener);
            _aw.DeviceControlCompleted += handler;
            try
            {
                Guid requestId;
                var request = new List<ControlRequestData> { new ControlRequestData(device.Id, device.Name, new List<string> { "PowerOn" }) };
                Assert.Equal(ErrorId.NONE, _aw.RequestDeviceControl(request, out requestId));
                Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)), "no control result");
                Assert.Equal(requestId, results.RequestId);
                // The process enters its end in the log after it has handed on its result.
                for (int wait = 0; wait < 50 && !logText().Contains("DeviceControlProcess Finished"); wait++)
                {
                    Thread.Sleep(100);
                }
            }
            finally
            {
                _aw.DeviceControlCompleted -= handler;
                Trace.Listeners.Remove(listener);
            }
            var operation = Assert.Single(Assert.Single(results.ResultList).OperationResultList);
            Assert.Equal("PowerOn", operation.Control);
            Assert.Equal(ErrorId.OK, operation.Result);
            Assert.True(_standIns.First.State.PowerOn);
            Assert.Contains("DeviceControlProcess Finished (Control) Device: " + device.Name + " [127.0.0.1] " + device.Id + " Result: " + ErrorId.OK, logText());

            // Read back as the program re-reads a registered device: a connection test under its id.
            Assert.Equal(ProjectorPowerStatus.On, testConnection("127.0.0.1", device.Id).Projector.PowerStatus);
        }
    }
}
