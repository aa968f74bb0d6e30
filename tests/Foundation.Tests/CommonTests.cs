using System;
using System.IO;
using System.Linq;
using System.Text;
using TALTEREL;
using TALTEREL.DataAccesser;
using Xunit;

namespace Foundation.Tests
{
    /// <summary>CSV files, error ids and file utilities of 045 as the other parts use them.</summary>
    public class CommonTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "FoundationTests-" + Guid.NewGuid().ToString("N"));

        public CommonTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void CsvWrittenByCsvWriterReadsBackField_by_field()
        {
            // Definition extraction writes the filtered rows with CsvFileAccess; the parsers read them back.
            string file = Path.Combine(_folder, "Parts.csv");
            var data = new CsvData();
            data.Rows.Add(new CsvRow(new[] { "P1", "Lamp, main", "say \"hi\"" }));
            data.Rows.Add(CsvRow.BlankRow);
            data.Rows.Add(new CsvRow(new[] { "P2", "two\r\nlines", " edge " }));
            using (var writer = new CsvFileAccess(file, false, false, Encoding.UTF8))
            {
                Assert.True(writer.SetData(data));
            }

            CsvData read;
            using (var reader = new CsvFileAccess(file, false, false, Encoding.UTF8, true))
            {
                Assert.True(reader.GetData(out read));
            }
            Assert.Equal(3, read.Rows.Count);
            Assert.Equal(new[] { "P1", "Lamp, main", "say \"hi\"" }, read.Rows[0].Datas);
            Assert.Equal(new[] { "", "", "" }, read.Rows[1].Datas);
            // Quoted fields keep their spaces even when unquoted ones are trimmed.
            Assert.Equal(new[] { "P2", "two\r\nlines", " edge " }, read.Rows[2].Datas);
        }

        [Fact]
        public void UnquotedFieldsAreTrimmedOnlyWhenAsked()
        {
            byte[] bytes = Encoding.UTF8.GetBytes(" a , b\n");
            Assert.Equal(new[] { "a", "b" }, new CsvReader(Encoding.UTF8, true).Read(new MemoryStream(bytes)).Rows.Single().Datas);
            Assert.Equal(new[] { " a ", " b" }, new CsvReader(Encoding.UTF8, false).Read(new MemoryStream(bytes)).Rows.Single().Datas);
        }

        [Fact]
        public void ErrorIdsFitTheEventLogAndSuccessNamesMeanSuccess()
        {
            // Logger writes (int)errorId as the event id, which must lie in 0..65535.
            foreach (ErrorId id in Enum.GetValues(typeof(ErrorId)))
            {
                Assert.InRange((int)id, 0, ushort.MaxValue);
            }
            // The parts return these names on success and compare them with each other.
            Assert.Equal(ErrorId.Success, ErrorId.NoError);
            Assert.Equal(ErrorId.Success, ErrorId.NO_ERROR);
            Assert.Equal(ErrorId.Success, ErrorId.CLAW_SUCCESSFUL);
            Assert.NotEqual(ErrorId.Success, ErrorId.ErrorActivationExpired);
            Assert.Equal(ErrorId.DeviceNotFound, ErrorId.P3020);
        }

        [Fact]
        public void DeleteFileTakesReadOnlyFilesAndCallsAMissingFileDeleted()
        {
            string file = Path.Combine(_folder, "old.csv");
            File.WriteAllText(file, "x");
            File.SetAttributes(file, FileAttributes.ReadOnly);

            Assert.True(Utility.DeleteFile(file));
            Assert.False(File.Exists(file));
            Assert.True(Utility.DeleteFile(file));
        }

        [Fact]
        public void MoveFileReplacesTheDestinationOnlyWhenTheMoveSucceeds()
        {
            string file = Path.Combine(_folder, "old.csv"), source = Path.Combine(_folder, "new.csv");
            File.WriteAllText(file, "x");

            Assert.False(Utility.MoveFile(source, file));
            Assert.False(BRIROREN.Common.Utility.MoveFile(source, file));
            Assert.Equal("x", File.ReadAllText(file));
            File.WriteAllText(source, "y");
            Assert.True(Utility.MoveFile(source, file));
            Assert.Equal("y", File.ReadAllText(file));
        }

        [Fact]
        public void CleanupFolderEmptiesTheFolderButKeepsIt()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "sub"));
            File.WriteAllText(Path.Combine(_folder, "sub", "a.csv"), "a");
            File.WriteAllText(Path.Combine(_folder, "b.csv"), "b");

            Assert.True(Utility.CleanupFolder(_folder));
            Assert.True(Directory.Exists(_folder));
            Assert.Empty(Directory.GetFileSystemEntries(_folder));
        }

        [Fact]
        public void ZendaRaStringTableAnswersTheKeysTheScreensAsk()
        {
            Assert.Equal("Msg.Title", BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"));
            Assert.Equal("ErrorMessage.ActivationExpired", BRIROREN.Resource.ClsZendaRa.GetString("ErrorMessage." + ErrorId.ActivationExpired));
            Assert.Equal(string.Empty, BRIROREN.Resource.ClsZendaRa.GetString("No.Such.Key"));
        }
    }
}
