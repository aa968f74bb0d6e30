using System.Text.RegularExpressions;
using IxnoRo;
using RmLMService.LicenseChecker;
using Xunit;

namespace Tools.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void SetupLicenseWithCode_IsRefused_AndAttemptsLeftGoDown()
        {
            IAccessor accessor = RmLicenseAccessorFactory.Create();

            int first = accessor.SetupLicenseWithCode("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", "{}", out int left1, out string until1);
            int second = accessor.SetupLicenseWithCode("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", "{}", out int left2, out string until2);

            Assert.NotEqual(0, first);
            Assert.NotEqual(0, second);
            Assert.NotEqual(-1, first);     // -1 is IxnoRo's own failure: the library was not reached
            Assert.Equal(left1 - 1, left2);
        }

        [Fact]
        public void CheckLicense_ClockChange_ChecksOnlyOnTheRepeatedMessage()
        {
            // Windows sends WM_TIMECHANGE more than once per change: the first only notes the time, a repeat within 100 ms checks.
            var checker = new CheckLicense();
            IAccessor log = RmLicenseAccessorFactory.Create();
            TimeChangeChecks(log);

            checker.Execute(CheckReason.ModifiedTime);
            int afterFirst = TimeChangeChecks(log);
            checker.Execute(CheckReason.ModifiedTime);
            int afterSecond = TimeChangeChecks(log);

            Assert.Equal(afterFirst + 1, afterSecond);
        }

        private static int TimeChangeChecks(IAccessor log)
        {
            log.ReadMessageLog(out string messages);
            return Regex.Matches(messages, @"CheckLicenseFile\(1\)").Count;
        }
    }
}
