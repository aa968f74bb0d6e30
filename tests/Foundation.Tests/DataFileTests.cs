using System;
using System.IO;
using System.Linq;
using System.Text;
using Privatra.Crypt;
using TALTEREL;
using TALTEREL.DataAccesser;
using Xunit;

namespace Foundation.Tests
{
    public class Setting
    {
        public string Name;
        public int Interval;
    }

    /// <summary>Data files saved encrypted and read back, as the parts keep their settings and histories.</summary>
    public class DataFileTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "FoundationTests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        private static Setting save(string file, string name, int interval)
        {
            var setting = new Setting { Name = name, Interval = interval };
            using (var accesser = new XmlFileAccess<Setting>(file, true, true))
            {
                Assert.True(accesser.SetData(setting));
            }
            return setting;
        }

        private static bool load(string file, out Setting setting)
        {
            using (var accesser = new XmlFileAccess<Setting>(file, true, true))
            {
                return accesser.GetData(out setting);
            }
        }

        [Fact]
        public void EncryptedXmlFileLoadsBackEqual()
        {
            string file = Path.Combine(_folder, "setting.dat");
            save(file, "東京 <projector>", 30);

            Assert.DoesNotContain("projector", File.ReadAllText(file));
            Setting loaded;
            Assert.True(load(file, out loaded));
            Assert.Equal("東京 <projector>", loaded.Name);
            Assert.Equal(30, loaded.Interval);
        }

        [Fact]
        public void ZeroFilledOrDamagedFileIsReadFromItsBackup()
        {
            string file = Path.Combine(_folder, "setting.dat");
            save(file, "first", 1);
            save(file, "second", 2);
            Assert.True(File.Exists(file + ".bak"));

            File.WriteAllBytes(file, new byte[File.ReadAllBytes(file).Length]);
            Assert.True(Crypt.IsFilledZeroFile(file));
            Setting loaded;
            Assert.True(load(file, out loaded));
            Assert.Equal("first", loaded.Name);
            // The backup was restored over the zero-filled file.
            Assert.False(Crypt.IsFilledZeroFile(file));

            byte[] damaged = File.ReadAllBytes(file);
            damaged[damaged.Length - 1] ^= 0x5A;
            File.WriteAllBytes(file, damaged);
            Assert.False(Crypt.TryDecrypt(file));
            Assert.True(load(file, out loaded));
            Assert.Equal("first", loaded.Name);
        }

        [Fact]
        public void DamagedFileWithoutBackupFailsWithNoData()
        {
            string file = Path.Combine(_folder, "setting.dat");
            save(file, "only", 1);
            File.WriteAllBytes(file, Encoding.ASCII.GetBytes("not an encrypted file"));

            Setting loaded;
            Assert.False(load(file, out loaded));
            Assert.Null(loaded);
        }

        [Fact]
        public void AFileSavedFromTwoThreadsAtOnceSucceedsEachTime()
        {
            byte[] data = new byte[1 << 20];
            string bin = Path.Combine(_folder, "log.bin");
            savedTogether(() => new BinaryFileAccess<byte[]>(bin, false, false),
                a => ((BinaryFileAccess<byte[]>)a).SetData(data));
            var setting = new Setting { Name = new string('x', 1 << 20) };
            string xml = Path.Combine(_folder, "a.xml");
            savedTogether(() => new XmlFileAccess<Setting>(xml, false, false),
                a => ((XmlFileAccess<Setting>)a).SetData(setting));
            savedTogether(() => new BRIROREN.Common.DataAccesser.XmlFileAccess<Setting>(xml + "2", false, false),
                a => ((BRIROREN.Common.DataAccesser.XmlFileAccess<Setting>)a).SetData(setting));
        }

        private static void savedTogether(Func<IDisposable> open, Func<IDisposable, bool> save)
        {
            using (IDisposable first = open())
            using (IDisposable second = open())
            {
                for (int i = 0; i < 20; i++)
                {
                    var other = System.Threading.Tasks.Task.Run(() => save(second));
                    Assert.True(save(first));
                    Assert.True(other.Result);
                }
            }
        }

        [Fact]
        public void CompressedHistoryIsReadWhenTheFileIsGone()
        {
            // The history controllers compress a day's encrypted XML into .xzip and delete the XML;
            // XmlFileAccess then reads the .xzip.
            string file = Path.Combine(_folder, "history.xml");
            save(file, "history", 7);
            Assert.True(Compress.CompressForEncryptFile(file, file + ".xzip"));
            File.Delete(file);

            Setting loaded;
            using (var accesser = new XmlFileAccess<Setting>(file, false, true))
            {
                Assert.True(accesser.GetData(out loaded));
            }
            Assert.Equal("history", loaded.Name);
        }

        [Fact]
        public void CompressedCsvLogLoadsBackAsText()
        {
            Directory.CreateDirectory(_folder);
            string file = Path.Combine(_folder, "log.csv.xzip");
            string text = "2024/01/01,10" + Environment.NewLine + "2024/01/02,20" + Environment.NewLine;
            Assert.True(Compress.SaveCompressEncryptFile(new MemoryStream(Encoding.UTF8.GetBytes(text)), "log.csv", file));

            Assert.Equal(text, Compress.LoadEncryptCompressList(file));
            Assert.Equal(string.Empty, Compress.LoadEncryptCompressList(Path.Combine(_folder, "missing.csv.xzip")));
        }

        [Fact]
        public void EncryptedFolderArchiveUnpacksOnlyWithCrypt()
        {
            string src = Path.Combine(_folder, "set");
            Directory.CreateDirectory(Path.Combine(src, "Model"));
            File.WriteAllText(Path.Combine(src, "Version.csv"), "Id,1");
            File.WriteAllText(Path.Combine(src, "Model", "Parts.csv"), "P1,Lamp");
            string archive = Path.Combine(_folder, "DefinitionSet.def");
            Assert.True(Compress.CompressFolder(src, archive, true));

            Assert.False(Compress.DecompressFolder(archive, Path.Combine(_folder, "plain"), false));
            string dst = Path.Combine(_folder, "out");
            Assert.True(Compress.DecompressFolder(File.ReadAllBytes(archive), dst, true));
            Assert.Equal("P1,Lamp", File.ReadAllText(Path.Combine(dst, "Model", "Parts.csv")));
            Assert.Equal("Id,1", File.ReadAllText(Path.Combine(dst, "Version.csv")));
        }

        [Fact]
        public void AesFileDecryptsOnlyWithItsPassword()
        {
            string plain = Path.Combine(_folder, "lightid.csv");
            Directory.CreateDirectory(_folder);
            File.WriteAllText(plain, "ID,Name\r\n1,Light");
            string encrypted = Path.Combine(_folder, "lightid.dat");
            Assert.Equal(0, AESCrypt.Encrypt(plain, encrypted, "pass-1"));

            string decrypted = Path.Combine(_folder, "AESTemp.csv");
            Assert.NotEqual(0, AESCrypt.Decrypt(encrypted, decrypted, "pass-2"));
            Assert.Equal(0, AESCrypt.Decrypt(encrypted, decrypted, "pass-1"));
            Assert.Equal("ID,Name\r\n1,Light", File.ReadAllText(decrypted));
        }

        [Fact]
        public void BrirorenXmlFileRestoresItsBackup()
        {
            string file = Path.Combine(_folder, "pjmc.dat");
            using (var accesser = new BRIROREN.Common.DataAccesser.XmlFileAccess<Setting>(file, true, true))
            {
                Assert.True(accesser.SetData(new Setting { Name = "first" }));
                Assert.True(accesser.SetData(new Setting { Name = "second" }));
            }
            Assert.True(Crypt.GetDecryptStream(file).Length > 0);

            File.WriteAllBytes(file, new byte[32]);
            Setting loaded;
            using (var accesser = new BRIROREN.Common.DataAccesser.XmlFileAccess<Setting>(file, true, true))
            {
                Assert.True(accesser.GetData(out loaded));
            }
            Assert.Equal("first", loaded.Name);
        }
    }
}
