using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Privatra.Binary.Encoder;
using Privatra.Math;
using Xunit;

namespace Libraries.Tests
{
    public class LeastSquareMethodTests
    {
        [Fact]
        public void FitsALineThroughPoints()
        {
            var points = new List<Data> { new Data(0, 1), new Data(1, 3), new Data(2, 5), new Data(3, 7) };
            var c = LeastSquareMethod.CalcLinearEquation(points);
            Assert.Equal(2.0, c.Slope, 9);
            Assert.Equal(1.0, c.Intercept, 9);
        }

        [Fact]
        public void NullListIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => LeastSquareMethod.CalcLinearEquation(null));
        }
    }

    public class ZipTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ziptest-" + Guid.NewGuid().ToString("N"));

        public ZipTests() { Directory.CreateDirectory(_root); }
        public void Dispose() { Directory.Delete(_root, true); }

        [Fact]
        public void FolderZipsAndUnzipsBack()
        {
            var src = Path.Combine(_root, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            var zipPath = Path.Combine(_root, "out.zip");

            Privatra.Zip.Zip.SaveCompressFolder(zipPath, src);
            var dst = Path.Combine(_root, "dst");
            Privatra.Zip.Zip.DecompressFolder(dst, zipPath);

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dst, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
        }

        [Fact]
        public void EntryEscapingTheTargetIsRefusedAndNothingIsWritten()
        {
            var zipPath = Path.Combine(_root, "evil.zip");
            using (var zip = new Ionic.Zip.ZipFile(Encoding.UTF8))
            {
                zip.AddEntry("good.txt", "ok");
                zip.AddEntry("../escaped.txt", "bad");
                zip.Save(zipPath);
            }
            var dst = Path.Combine(_root, "dst");

            Assert.Throws<IOException>(() => Privatra.Zip.Zip.DecompressFolder(dst, zipPath));
            Assert.False(File.Exists(Path.Combine(_root, "escaped.txt")));
            Assert.False(File.Exists(Path.Combine(dst, "good.txt")));
        }
    }

    public class BerEncoderTests
    {
        [Fact]
        public void EncodesAnInteger()
        {
            Assert.Equal(new byte[] { 0x02, 0x02, 0x01, 0x2C }, BerEncoder.Encode(300));
        }

        [Fact]
        public void EncodesAnObjectIdInBase128()
        {
            // 1.3.6.1.4.1.300: first byte 1*40+3, then 6, 1, 4, 1, and 300 as 82 2C.
            var oid = new ObjectId("1.3.6.1.4.1.300");
            Assert.Equal(new byte[] { 0x06, 0x07, 0x2B, 0x06, 0x01, 0x04, 0x01, 0x82, 0x2C }, BerEncoder.Encode((object)oid));
        }

        [Fact]
        public void LongValueTakesTheLongLengthForm()
        {
            var bytes = BerEncoder.Encode(new string('x', 200));
            Assert.Equal(new byte[] { 0x04, 0x81, 0xC8 }, bytes.Take(3).ToArray());
            Assert.Equal(203, bytes.Length);
        }

        [Fact]
        public void UnsupportedTypeIsRefused()
        {
            Assert.Throws<ArgumentException>(() => BerEncoder.Encode(1.5));
        }
    }
}
