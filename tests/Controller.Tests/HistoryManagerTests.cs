using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL;
using TALTEREL.Controller;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using Xunit;

namespace Controller.Tests
{
    /// <summary>
    /// 001: the histories a poll and a network camera's input judgement keep in the data folder.
    /// </summary>
    [Collection("Controller")]
    public class HistoryManagerTests
    {
        public HistoryManagerTests(ControllerFixture fixture)
        {
        }

        [Fact]
        public void PopupPruning_KeepsAResultJustAdded()
        {
            Guid resultId = Guid.NewGuid();
            string source = Path.Combine(Path.GetTempPath(), "DioResultHistoryTest_" + resultId);
            Directory.CreateDirectory(source);
            try
            {
                File.WriteAllText(Path.Combine(source, "result.xml"), "<DioResult />");
                File.WriteAllText(Path.Combine(source, "error.jpg"), "image");
                Assert.Equal(ErrorId.OK, DioResultHistoryManager.Instance.Add(resultId, Path.Combine(source, "result.xml"), Path.Combine(source, "error.jpg")));

                // The error log's daily pruning runs both passes, the popup one last.
                DioResultHistoryManager.Instance.DeleteUnnecessaryHistory();
                DioResultHistoryManager.Instance.DeletePopupUnnecessaryHistory();

                Assert.True(File.Exists(DioResultHistoryManager.GetDioResultHistoryResultFilePath(resultId)));
            }
            finally
            {
                Utility.DeleteFolder(DioResultHistoryManager.GetDioResultHistoryFolderPath(resultId));
                Directory.Delete(source, true);
            }
        }

        [Fact]
        public void BrightnessReadingWithoutPresetMemory_IsRefusedAsInvalid()
        {
            var device = new ProjectorInfo("127.0.0.250", "admin1", "simpass", string.Empty);
            device.Status.ConnectStatus = ProjectorConnectStatus.Connected;
            var brightnessData = new List<ProjectorInternalData>
            {
                new ProjectorInternalData(InternalDataId.ACCurrentValue) { Value = "1", IsValueValid = true },
            };

            Assert.Equal(ErrorId.InvalidBrightnessValue, BrightnessHistoryManager.Instance.Add(device, DateTime.Now, brightnessData));
        }
    }
}
