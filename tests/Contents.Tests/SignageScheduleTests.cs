using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FlatContentXml;
using SignageDataManager;
using SignageXml.Info;
using Xunit;

namespace Contents.Tests
{
    /// <summary>A downloaded day schedule read back through 069 and listed for upload.</summary>
    public class SignageScheduleTests
    {
        private readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        private void save(SignageXml.XmlBase xml, string relative)
        {
            string path = Path.Combine(_root, "1", relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            xml.SaveToFile(path, true);
        }

        [Fact]
        public void PlaylistWithAnOperationItem_IsListed_AndUploadsItsContent()
        {
            // A still and an operation item (which names no .info file) in one playlist.
            Directory.CreateDirectory(Path.Combine(_root, "1", "contents", "still"));
            File.WriteAllBytes(Path.Combine(_root, "1", "contents", "still", "a.jpg"), new byte[16]);
            save(new ContentInfoXml() { Type = ItemTypeAttribute.still, Url = "contents/still/a.jpg" }, "info/contents/still/a.jpg.info");
            var playlist = new PlayListInfoXml();
            playlist.ItemList.List.Add(new ItemXmlElement() { Type = ItemTypeAttribute.still, ItemInfo = "contents/still/a.jpg.info" });
            playlist.ItemList.List.Add(new ItemXmlElement() { Type = ItemTypeAttribute.Operation, ItemInfo = "power_off" });
            save(playlist, "info/playlist/20240131090000.list");
            var day = new DayInfoXml() { Id = "day1", Name = "day1" };
            day.ItemList.List.Add(new ItemXmlElement() { Type = ItemTypeAttribute.List, ItemInfo = "playlist/20240131090000.list" });
            save(day, "info/day/day1.xml");
            save(new ScheduleInfoXml() { Day = "20240131", Id = "day1", ItemInfo = "day/day1.xml" }, "info/schedule/20240131.xml");

            var manager = new SignageDataManager.SignageDataManager(_root);
            ScheduleInfoList days = manager.GetDownloadedDayScheduleList(new Dictionary<string, string> { { "1", "PJ1" } });

            Assert.NotNull(days);
            ScheduleInfo schedule = Assert.Single(days.List);
            schedule.Selected = true;
            var args = new PrepareUploadArgs();
            args.Day = days;
            var creator = manager.PrepareUpload(args);
            var files = creator.GetFiles(Assert.Single(creator.GetScheduleFiles()));
            Assert.Contains(files, file => file.Url == "contents/still/a.jpg");
        }
    }
}
