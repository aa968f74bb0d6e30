using System;
using System.Collections.Generic;
using BRIROREN.Data;
using BRIROREN.View;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// Settings the schedule window's views load for an existing job, on a display (the tests run under Xvfb).
    /// </summary>
    public class ScheduleSettingViewTests
    {
        [Fact]
        public void OrderCommandView_LoadingAJobWithOnlyCommand3_AfterOneWithOnlyCommand1_KeepsOnlyCommand3()
        {
            using (var view = new OrderCommandScheduleSettingView())
            {
                view.SetOrderCommandSetting(Setting(true, false, false));
                view.SetOrderCommandSetting(Setting(false, false, true));

                List<OneOrderCommandSetting> list = view.GetOrderCommandSetting().SettingList;
                Assert.Equal(new[] { false, false, true }, new[] { list[0].IsValid, list[1].IsValid, list[2].IsValid });
            }
        }

        private static OrderCommandSetting Setting(bool command1, bool command2, bool command3)
        {
            return new OrderCommandSetting(new[]
            {
                new OneOrderCommandSetting("POF", command1, TimeSpan.FromSeconds(5)),
                new OneOrderCommandSetting("PON", command2, TimeSpan.FromSeconds(5)),
                new OneOrderCommandSetting("IIS:RG1", command3),
            });
        }
    }
}
