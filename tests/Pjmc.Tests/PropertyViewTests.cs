using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using BRIROREN;
using BRIROREN.Data;
using BRIROREN.Property;
using BRIROREN.View;
using Xunit;

// The screens share PJMC's data control, a static instance that some tests set for their run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pjmc.Tests
{
    /// <summary>
    /// PJMC's camera judgement area, command list and peripheral registration screens, through the
    /// classes behind them.
    /// </summary>
    public class PropertyViewTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void JudgementArea_OfASquareImage_LeftAtItsDefault_CoversTheWholeImage()
        {
            using (var form = new pnlJudgementSetting())
            using (var image = new Bitmap(600, 600))
            {
                Field<PictureBox>(form, "pbxImageData").BackgroundImage = image;
                Call(form, "SetPointLimitter");
                Call(form, "SetDefaultPoint", Point.Empty, Point.Empty, Point.Empty, Point.Empty, image);

                CameraJudgmentSettings area = form.SetPointToImageSize(image.Size);

                // The markers' default spans the image's width: the right corners sit on its last column.
                Assert.Equal(new[] { 0, 599, 599, 0 }, new[] { area.TopLeft.X, area.TopRight.X, area.BottomRight.X, area.BottomLeft.X });
            }
        }

        [Fact]
        public void JudgementArea_OfAWideImage_LeftAtItsDefault_IsReadAtTheImagesOwnSize()
        {
            using (var form = new pnlJudgementSetting())
            using (var image = new Bitmap(1280, 720))
            {
                Field<PictureBox>(form, "pbxImageData").BackgroundImage = image;
                Call(form, "SetPointLimitter");
                Call(form, "SetDefaultPoint", Point.Empty, Point.Empty, Point.Empty, Point.Empty, image);
                Call(form, "DrawRectangle", true);

                // The markers' default spans the image: its corners, in TL, TR, BL, BR order.
                Assert.Equal(new[] { new Point(0, 0), new Point(1280, 0), new Point(0, 720), new Point(1280, 720) },
                    form.GetCameraJudgementSettings(image.Size).CameraDioSetting.CutoutList);
            }
        }

        [Fact]
        public void CommandList_MovingARow_KeepsEveryCommandAndTheBlankRow()
        {
            // The data control as it stands before its start (which reads the installed data folder).
            FieldInfo instance = typeof(ClsBRIRORENDataControl).GetField("_myInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var data = (ClsBRIRORENDataControl)System.Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
            instance.SetValue(null, data);
            try
            {
                using (var view = new CommandListScheduleView())
                {
                    Call(view, "CommandListScheduleView_Load", view, System.EventArgs.Empty);
                    var grid = Field<DataGridView>(view, "DataGridView_CommandList");
                    var commands = new[] { "PON", "", "IIS:HD1", "POF" }.Select(c => new ClsCommandListInfo { Command = c, Interval = "---" }).ToList();
                    Call(view, "SetCommnadListSetting", new CommandListSetting(new OneCommandListSetting { InputCommand = commands }));
                    System.Func<string[]> rows = () => view.GetConnmadListSetting().SettingList[0].InputCommand.Select(c => c.Command).ToArray();

                    // A loaded setting: the last row moves above the one before it.
                    grid.ClearSelection();
                    grid.CurrentCell = grid[0, 3];
                    Call(view, "btnListUp_Click", null, System.EventArgs.Empty);
                    Assert.Equal(new[] { "PON", "", "POF", "IIS:HD1" }, rows());

                    // After an edit (which leaves the blank row out of the command list), a row below the blank one moves up.
                    Call(view, "DataGridView_CommandList_CellEndEdit", grid, new DataGridViewCellEventArgs(0, 0));
                    grid.ClearSelection();
                    grid.CurrentCell = grid[0, 2];
                    Call(view, "btnListUp_Click", null, System.EventArgs.Empty);
                    Assert.Equal(new[] { "PON", "POF", "", "IIS:HD1" }, rows());
                }
            }
            finally
            {
                if (instance.GetValue(null) == data)
                {
                    instance.SetValue(null, null);
                }
            }
        }

        [Fact]
        public void PeripheralRegistration_OctetWithALeadingZero_IsReadInDecimal()
        {
            using (var form = new FrmPropertyRmiaPeripheralEquipmentRegistration())
            {
                form.PropertyMode = EnuPropertyMode.RENEW;
                form.GroupInfo = new ClsGroupInfo { Name = "LED-1" };
                string[] octets = { "192", "168", "010", "5" };
                for (int i = 0; i < 4; i++)
                {
                    Field<TextBox>(form, "tbxPeri_IP" + (i + 1)).Text = octets[i];
                }

                Assert.True((bool)Call(form, "CreatePeripheralGroupInfo", false));
                Assert.Equal(IPAddress.Parse("192.168.10.5"), form.GroupInfo.IPAddress);
            }
        }
    }
}
