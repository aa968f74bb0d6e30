using TALTEREL;
using TALTEREL.Controller;
using Xunit;

namespace Controller.Tests
{
    /// <summary>001: the gateway's server information imported from a file.</summary>
    [Collection("Controller")]
    public class GwSettingManagerTests
    {
        [Fact]
        public void ServerInfoFileThatCannotBeRead_IsNotReportedAsSaved()
        {
            Assert.Equal(ErrorId.SAVE_SETTING_FAILED, GwSettingManager.Instance.SetServerInfoWithFile("not a server information file"));
        }
    }
}
