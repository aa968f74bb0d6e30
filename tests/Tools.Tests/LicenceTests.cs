using IxnoRo;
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
    }
}
