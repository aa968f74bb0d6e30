using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using FlatContentXml.Info;
using SignageDataManager;
using SignageXml.Info;
using TelopXml.Info;
using Xunit;

namespace Contents.Tests
{
    /// <summary>Build signage, telop and flat-panel delivery info through the data managers, write its XML (encrypted, as the data folders hold it) and read it back.</summary>
    public class DeliveryInfoTests
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        private string media(string relative)
        {
            string path = Path.Combine(_dir, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[64]);
            return path;
        }

        private SignageDataManager.ContentDeliveryInfo signageContent(string file)
        {
            var manager = new SignageDataManager.SignageDataManager(_dir);
            return manager.CreateContentDeliveryInformation(new CreateContentDeliveryInfoArgs()
            {
                IpAddress = "127.0.0.1",
                HostName = "pc",
                Info = new ContentDeliveryInformationArgs(file, "Lobby", new SignageTimeSpan(9, 0, 0), new SignageTimeSpan(10, 0, 0), new SignageTimeSpan(0, 0, 30), false, true),
            });
        }

        [Fact]
        public void Signage_ContentDeliveryInfo_WritesAndReadsBack()
        {
            ContentDeliveryInfo info = signageContent(media("a.jpg"));
            string path = Path.Combine(_dir, "a.jpg.info");
            ((ContentInfoXml)info.ContentInfo).SaveToFile(path, true);

            var back = new ContentInfoXml();
            Assert.True(back.LoadFromFile(path, true));

            Assert.Equal(FlatContentXml.ItemTypeAttribute.still, back.Type);
            Assert.Equal("./contents/still/a.jpg", back.Url);
            Assert.Equal("Lobby", back.Label);
            // With an end time set, the display time is the start-to-end gap (09:00 to 10:00).
            Assert.Equal("01:00:00", back.Duration);
            var interrupt = (InterruptInfoXml)info.InterruptInfo;
            Assert.Equal("a.jpg.info", interrupt.ItemList.List[0].ItemInfo);
        }

        [Fact]
        public void Signage_ContentOfUnknownKind_GivesNoDeliveryInfo()
        {
            Assert.Null(signageContent(media("notes.txt")));
        }

        [Fact]
        public void Signage_LastContentDeliveryInfo_IsKeptPerOperationType()
        {
            var manager = new SignageDataManager.SignageDataManager(_dir);
            var manual = new ContentDeliveryInformationArgs(media("a.jpg"), "Lobby", new SignageTimeSpan(9, 0, 0), new SignageTimeSpan(10, 0, 0), new SignageTimeSpan(0, 0, 30), false, true) { OpeType = OperationType.Manual };

            manager.SetLastContentDeliveryInformation(manual);

            var again = new SignageDataManager.SignageDataManager(_dir);
            ContentDeliveryInformationArgs back = again.GetLastContentDeliveryInformation(OperationType.Manual);
            Assert.Equal(manual.FilePath, back.FilePath);
            Assert.Equal("Lobby", back.Title);
            Assert.Equal("00:00:30", back.Duration.ToString());
            Assert.Equal(string.Empty, again.GetLastContentDeliveryInformation(OperationType.Schedule).Title);
        }

        // The files a display's schedule is downloaded into: schedule, day pattern, content info and media.
        private void writeDaySchedule(string projector)
        {
            string root = Path.Combine(_dir, projector);
            string file = media(Path.Combine(projector, "contents", "still", "a.jpg"));
            ContentDeliveryInfo content = signageContent(file);
            Directory.CreateDirectory(Path.Combine(root, "info", "contents", "still"));
            ((ContentInfoXml)content.ContentInfo).SaveToFile(Path.Combine(root, "info", "contents", "still", "a.jpg.info"), true);

            var day = new DayInfoXml() { Id = "d1", Name = "Morning" };
            day.ItemList.List.Add(new ItemXmlElement() { Type = FlatContentXml.ItemTypeAttribute.still, ItemInfo = "a.jpg.info" });
            Directory.CreateDirectory(Path.Combine(root, "info", "day"));
            day.SaveToFile(Path.Combine(root, "info", "day", "d1.day"), true);

            Directory.CreateDirectory(Path.Combine(root, "info", "schedule"));
            new ScheduleInfoXml() { Day = "20240131", Id = "d1", ItemInfo = "d1.day" }.SaveToFile(Path.Combine(root, "info", "schedule", "20240131.xml"), true);
        }

        [Fact]
        public void Signage_DaySchedule_WrittenAndReadBackAsDownloaded()
        {
            writeDaySchedule("pj1");
            var manager = new SignageDataManager.SignageDataManager(_dir);

            ScheduleInfoList list = manager.GetDownloadedDayScheduleList(new Dictionary<string, string> { ["pj1"] = "Hall" });

            var row = Assert.IsType<ScheduleInfoDateTime>(Assert.Single(list.List));
            Assert.Equal(new DateTime(2024, 1, 31), row.Day);
            Assert.Equal("Morning", row.Schedule);
            Assert.Equal("Hall", row.ProjectorName);
            Assert.Equal("d1", row.Xml.Info.Id);
        }

        [Fact]
        public void Signage_DaySchedule_WithoutItsMediaFile_IsNotListed()
        {
            writeDaySchedule("pj1");
            File.Delete(Path.Combine(_dir, "pj1", "contents", "still", "a.jpg"));
            var manager = new SignageDataManager.SignageDataManager(_dir);

            Assert.Empty(manager.GetDownloadedDayScheduleList(new Dictionary<string, string> { ["pj1"] = "Hall" }).List);
        }

        [Fact]
        public void Signage_SaveToFile_ReportsTheWrittenFile()
        {
            var schedule = new ScheduleInfoXml() { Day = "20240131", Id = "d1", ItemInfo = "d1.day" };

            Assert.True(schedule.SaveToFile(Path.Combine(_dir, "plain.xml"), false));
            Assert.True(schedule.SaveToFile(Path.Combine(_dir, "crypt.xml"), true));
        }

        [Fact]
        public void Signage_LoadFromFile_OfAnotherRecordOrNoXml_Fails()
        {
            string path = Path.Combine(_dir, "20240131.xml");
            new ScheduleInfoXml() { Day = "20240131", Id = "d1", ItemInfo = "d1.day" }.SaveToFile(path, false);
            Assert.False(new DayInfoXml().LoadFromFile(path, false));

            File.WriteAllText(path, "not xml");
            Assert.False(new ScheduleInfoXml().LoadFromFile(path, false));
        }

        [Fact]
        public void SupportContents_TwoFilesOfOneKind_KeepTheirOwnPaths()
        {
            string a = media("a.jpg"), c = media("c.mp4");
            var signage = SignageDataManager.Data.SupportContents.SupportContents.CreateContents(a);
            SignageDataManager.Data.SupportContents.SupportContents.CreateContents(media("b.jpg"));
            var flat = FlatContentsDataManager.Data.SupportContents.FPSupportContents.CreateContents(c);
            FlatContentsDataManager.Data.SupportContents.FPSupportContents.CreateContents(media("d.mp4"));

            Assert.Equal(a, signage.FilePath);
            Assert.Equal(c, flat.FilePath);
        }

        [Fact]
        public void Telop_DeliveryInfo_WritesAndReadsBack()
        {
            var telop = new TelopDataManager.TelopDeliveryInfo()
            {
                BackPosition = "bottom",
                ScrollPosition = "left",
                FontColor = Color.White,
                CharFontSize = "Large",
                BackTransmission = 30,
                BackColor = Color.FromArgb(0, 0, 255),
                ScrollDisplay = true,
                ScrollSpeed = "Fast",
                ScrollRepeatCount = 99,
            };
            var manager = new TelopDataManager.TelopDataManager(_dir);
            TelopDataManager.TelopDeliveryInfo info = manager.CreateTelopDeliveryInformation(media("news.png"), media("news.txt"), telop);
            string path = Path.Combine(_dir, "news.info");
            ((TelopInfoXml)info.ContentInfo).SaveToFile(path, true);

            var back = new TelopInfoXml();
            back.LoadFromFile(path, true);

            Assert.Equal("tmp/telop/news.txt", back.Telop);
            Assert.Equal("255, 255, 255", back.Color);
            Assert.Equal("4", back.Size);
            Assert.Equal("true", back.Band.Enable);
            Assert.Equal("0, 0, 255", back.Band.Color);
            Assert.Equal(0.7f.ToString("F2"), back.Band.Transmittance);
            Assert.Equal("true", back.Scroll.Enable);
            Assert.Equal("3", back.Scroll.Speed);
            Assert.Equal("0", back.Scroll.Repeat);
        }

        [Fact]
        public void DateElement_WithACompactFormat_ReadsItsDateBack()
        {
            var date = new DateTime(2024, 1, 31, 9, 30, 15);
            var telop = new TelopXml.DateTimeXmlElement("yyyyMMddHHmmss");
            telop.ReadStream(new TelopXml.DateTimeXmlElement("yyyyMMddHHmmss") { Content = date }.ToStream());
            var signage = new SignageXml.DateTimeXmlElement("yyyyMMddHHmmss");
            signage.ReadStream(new SignageXml.DateTimeXmlElement("yyyyMMddHHmmss") { Content = date }.ToStream());

            Assert.Equal(date, telop.Content);
            Assert.Equal(date, signage.Content);
        }

        [Fact]
        public void FlatPanel_DeliveryInfo_WritesAndReadsBack()
        {
            var manager = new FlatContentsDataManager.FlatContentsDataManager(_dir);
            var args = new FlatContentsDataManager.CreateFlatContentDeliveryInfoArgs();
            args.Info.Add(new FlatContentsDataManager.FlatContentsFileInfo() { FilePath = media("slides.pptx") });
            FlatContentsDataManager.FlatContentsDeliveryInfo info = manager.CreateContentDeliveryInformation(args);
            string path = Path.Combine(_dir, "slides.pptx.info");
            ((FlatContentInfoXml)info.ContentInfo).SaveToFile(path, true);

            var back = new FlatContentInfoXml();
            back.LoadFromFile(path, true);

            Assert.Equal(FlatContentXml.ItemTypeAttribute.POWERPOINT, back.Type);
            Assert.Equal("./contents/POWERPOINT/slides.pptx", back.Url);
        }

        [Fact]
        public void FlatPanel_DataUploadInfo_ListsTheFile()
        {
            Type type = typeof(FlatContentsDataManager.FlatContentsDataManager).Assembly.GetType("FlatContentsDataManager.DataUploadXmlCreator");
            object creator = Activator.CreateInstance(type, "file upload", "clip.mp4", "5000");
            type.GetMethod("Create").Invoke(creator, null);
            var xml = (FlatContentBinDataUploadXml)type.GetProperty("Info").GetValue(creator);

            var file = Assert.Single(xml.UploadContents);
            Assert.Equal("clip.mp4", file.FileName);
            Assert.Equal("5000", file.FileSize);
        }

        [Fact]
        public void FlatPanel_FileOfUnknownKind_GivesNoDeliveryInfo()
        {
            var manager = new FlatContentsDataManager.FlatContentsDataManager(_dir);
            var args = new FlatContentsDataManager.CreateFlatContentDeliveryInfoArgs();
            args.Info.Add(new FlatContentsDataManager.FlatContentsFileInfo() { FilePath = media("notes.txt") });

            Assert.Null(manager.CreateContentDeliveryInformation(args));
        }
    }
}
