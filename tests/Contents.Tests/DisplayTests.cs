using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Dorvitro.Comm.Projector.Signage;
using FlatContentCommunicator.comm;
using TelopCommunicator.comm;
using Xunit;

namespace Contents.Tests
{
    /// <summary>Log in to a display, upload two contents and list them back, through 019, 012 and 070 against the display stand-in.</summary>
    public class DisplayTests
    {
        private static string write(FlatContentXml.XmlBase xml) { using (var r = new StreamReader(xml.ToStream())) return r.ReadToEnd(); }
        private static string write(SignageXml.XmlBase xml) { using (var r = new StreamReader(xml.ToStream())) return r.ReadToEnd(); }

        private static T read<T>(string text, Action<T, Stream> readStream) where T : new()
        {
            T xml = new T();
            using (var s = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {
                readStream(xml, s);
            }
            return xml;
        }

        private static string mediaFile(string name, int size)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)i).ToArray());
            return path;
        }

        // The request XML of the flat-panel and telop actors of the GUI: <item><command>...</command>...</item>.
        private static string command(string name, params XElement[] more)
        {
            return new XElement("item", new XElement("command", new XAttribute("version", "1.0"), name), more).ToString();
        }

        private static SignageClient signage(DisplayProcess display, string password)
        {
            return new SignageClient(display.Uri("signage/PjSignage/"), display.Uri("sd2/PRIVATE/SCHEDULE/"), DisplayProcess.User, password, "PJMC/3.0", "en");
        }

        [Fact]
        public void Signage_LoginUploadTwoContentsAndList()
        {
            using (var display = new DisplayProcess())
            {
                SignageClient client = signage(display, DisplayProcess.Password);
                SignageResponse login = client.Login(string.Empty);
                Assert.Equal(Dorvitro.Comm.Projector.Signage.ResultCode.Success, login.ResultCode);
                var loginXml = read<SignageXml.Response.LoginIFResponseXml>(login.Result, (x, s) => x.ReadStream(s));
                Assert.True(loginXml.Result.ResultCode);
                Assert.Equal(DisplayProcess.User, loginXml.LoginInfo.LoginName);

                foreach (string name in new[] { "a.jpg", "b.mp4" })
                {
                    string file = mediaFile(name, 3000);
                    var info = new SignageXml.Info.ContentInfoXml() { Type = name.EndsWith(".jpg") ? FlatContentXml.ItemTypeAttribute.still : FlatContentXml.ItemTypeAttribute.video, Label = name };
                    SignageResponse reg = client.RegisterContent(string.Empty, write(info), file);
                    var regXml = read<SignageXml.Response.RegisterContentIFResponseXml>(reg.Result, (x, s) => x.ReadStream(s));
                    Assert.True(regXml.Result.ResultCode);
                    Assert.EndsWith(name + ".info", regXml.ItemInfoPath);
                }

                SignageResponse list = client.GetContentList(string.Empty, null, null);
                var listXml = read<SignageXml.Response.GetContentListIFResponseXml>(list.Result, (x, s) => x.ReadStream(s));
                Assert.True(listXml.Result.ResultCode);
                Assert.Equal(new[] { "contents/still/a.jpg.info", "contents/video/b.mp4.info" }, listXml.ItemInfoList.List.Select(i => i.FilePath));
                Assert.Equal(new[] { "still", "video" }, listXml.ItemInfoList.List.Select(i => i.Type.ToString()));
            }
        }

        [Fact]
        public void Signage_SameContentTwice_ReadsAlreadyExistsErrorCode()
        {
            using (var display = new DisplayProcess())
            {
                SignageClient client = signage(display, DisplayProcess.Password);
                string file = mediaFile("a.jpg", 10);
                string info = write(new SignageXml.Info.ContentInfoXml() { Type = FlatContentXml.ItemTypeAttribute.still });
                client.RegisterContent(string.Empty, info, file);

                SignageResponse again = client.RegisterContent(string.Empty, info, file);

                Assert.Equal(Dorvitro.Comm.Projector.Signage.ResultCode.Success, again.ResultCode);
                var xml = read<SignageXml.Response.RegisterContentIFResponseXml>(again.Result, (x, s) => x.ReadStream(s));
                Assert.False(xml.Result.ResultCode);
                Assert.Equal(FlatContentXml.ErrorCode.AlreadyExistInfo, xml.Result.ErrorCode);
            }
        }

        [Fact]
        public void Signage_UploadScheduleAndListIt()
        {
            using (var display = new DisplayProcess())
            {
                SignageClient client = signage(display, DisplayProcess.Password);
                var schedule = new SignageXml.Info.ScheduleInfoXml() { Day = "20240131", Id = "day1", ItemInfo = "day/day1.xml" };

                SignageResponse reg = client.RegisterScheduleInfo(string.Empty, write(schedule));
                SignageResponse inRange = client.GetScheduleList(string.Empty, "20240101", "20240201");
                SignageResponse outOfRange = client.GetScheduleList(string.Empty, "20240201", null);

                Assert.Equal("schedule/20240131.xml", read<SignageXml.Response.RegisterScheduleInfoIFResponseXml>(reg.Result, (x, s) => x.ReadStream(s)).ScheduleInfoPath);
                Assert.Equal(new[] { "schedule/20240131.xml" }, read<SignageXml.Response.GetScheduleListIFResponseXml>(inRange.Result, (x, s) => x.ReadStream(s)).ScheduleInfoList.List);
                Assert.Empty(read<SignageXml.Response.GetScheduleListIFResponseXml>(outOfRange.Result, (x, s) => x.ReadStream(s)).ScheduleInfoList.List);
            }
        }

        [Fact]
        public void WrongPassword_IsRefusedAsUnauthorized()
        {
            using (var display = new DisplayProcess())
            {
                Assert.Equal(Dorvitro.Comm.Projector.Signage.ResultCode.Unauthorized, signage(display, "wrong").Login(string.Empty).ResultCode);

                var flat = new FlatContentClient(display.Uri("flat/"), display.Uri("flat/contents/"), DisplayProcess.User, "wrong", "PJMC/3.0", "en");
                Assert.Equal(FlatContentCommunicator.comm.ResultCode.Unauthorized, flat.Login(string.Empty, command("login")).ResultCode);

                var telop = new TelopClient(display.Uri("telop/"), display.Uri("telop/contents/"), DisplayProcess.User, "wrong", "PJMC/3.0", "en");
                Assert.Equal(TelopCommunicator.comm.ResultCode.Unauthorized, telop.Login(string.Empty, command("login")).ResultCode);
            }
        }

        [Fact]
        public void FlatPanel_LoginUploadTwoContentsAndList()
        {
            using (var display = new DisplayProcess())
            {
                var client = new FlatContentClient(display.Uri("flat/"), display.Uri("flat/contents/"), DisplayProcess.User, DisplayProcess.Password, "PJMC/3.0", "en");
                FlatContentResponse login = client.Login(string.Empty, command("login"));
                Assert.Equal(FlatContentCommunicator.comm.ResultCode.Success, login.ResultCode);
                var loginXml = read<FlatContentXml.Response.LoginIFResponseXml>(login.Result, (x, s) => x.ReadStream(s));
                Assert.True(loginXml.Result.ResultCode);
                Assert.False(string.IsNullOrEmpty(login.SessionID));
                Assert.Equal(loginXml.SignageSessionId, login.SessionID);

                foreach (string name in new[] { "clip.mp4", "photo.jpg" })
                {
                    string file = mediaFile(name, 5000);
                    FlatContentResponse sent = client.FPSendDataIFInfo(login.SessionID, command("file upload", new XElement("filename", name), new XElement("size", 5000)), file);
                    Assert.True(read<FlatContentXml.Response.FlatContentCommandIFResponseXml>(sent.Result, (x, s) => x.ReadStream(s)).Result.ResultCode);
                }

                FlatContentResponse list = client.GetContentList(login.SessionID, null, null);
                Assert.Equal(new[] { "clip.mp4", "photo.jpg" }, XElement.Parse(list.Result).Descendants("item_info_path").Select(e => e.Value));
            }
        }

        [Fact]
        public void FlatPanel_CommandWithoutSession_IsRefused()
        {
            using (var display = new DisplayProcess())
            {
                var client = new FlatContentClient(display.Uri("flat/"), display.Uri("flat/contents/"), DisplayProcess.User, DisplayProcess.Password, "PJMC/3.0", "en");

                FlatContentResponse status = client.FPComandIFInfo("no-such-session", command("get status"));

                var xml = read<FlatContentXml.Response.FlatContentStatusCheckIFResponseXml>(status.Result, (x, s) => x.ReadStream(s));
                Assert.False(xml.Result.ResultCode);
                Assert.Equal(FlatContentXml.ErrorCode.NullAuthUser, xml.Result.ErrorCode);
            }
        }

        [Fact]
        public void Telop_LoginUploadTwoContentsAndList()
        {
            using (var display = new DisplayProcess())
            {
                var client = new TelopClient(display.Uri("telop/"), display.Uri("telop/contents/"), DisplayProcess.User, DisplayProcess.Password, "PJMC/3.0", "en");
                TelopResponse login = client.Login(string.Empty, command("login"));
                Assert.Equal(TelopCommunicator.comm.ResultCode.Success, login.ResultCode);
                Assert.True(read<TelopXml.Response.LoginIFResponseXml>(login.Result, (x, s) => x.ReadStream(s)).Result.ResultCode);
                Assert.False(string.IsNullOrEmpty(login.SessionID));

                foreach (string name in new[] { "caption1.txt", "caption2.txt" })
                {
                    string file = mediaFile(name, 200);
                    TelopResponse sent = client.TelopSendDataIFInfo(login.SessionID, command("file upload", new XElement("function", "telop"), new XElement("filename", name), new XElement("size", 200)), file);
                    Assert.True(read<TelopXml.Response.TelopCommandIFResponseXml>(sent.Result, (x, s) => x.ReadStream(s)).Result.ResultCode);
                }

                TelopResponse list = client.GetContentList(login.SessionID, null, null);
                Assert.Equal(new[] { "caption1.txt", "caption2.txt" }, XElement.Parse(list.Result).Descendants("item_info_path").Select(e => e.Value));
            }
        }
    }
}
