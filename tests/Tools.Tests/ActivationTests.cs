using TALTEREL;
using TALTEREL.Manager.Activation;
using Xunit;

namespace Tools.Tests
{
    public class ActivationTests
    {
        // 25 characters: F, model 0100, grade A, check G, two free, year 1, seven free, then the 8-character code from the secret.
        private const string WellFormed = "F0100AGXX1XXXXXXXABCDEFGH";

        [Theory]
        [InlineData("F0100AGXX1XXXXXXXABCDEFG", ErrorId.INVALID_REGIST_KEYCODE_1_2)]   // 24 characters
        [InlineData("X0100AGXX1XXXXXXXABCDEFGH", ErrorId.INVALID_REGIST_KEYCODE_2)]    // not the model mark
        [InlineData("F0999AGXX1XXXXXXXABCDEFGH", ErrorId.INVALID_REGIST_KEYCODE_3)]    // unknown model
        [InlineData("F0100aGXX1XXXXXXXABCDEFGH", ErrorId.INVALID_REGIST_KEYCODE_4)]    // grade letters are upper case
        [InlineData("F0100AHXX1XXXXXXXABCDEFGH", ErrorId.INVALID_DESTINATION)]
        [InlineData("F0100AGXX0XXXXXXXABCDEFGH", ErrorId.INVALID_LIMIT_YEAR)]
        [InlineData(WellFormed, ErrorId.INVALID_REGIST_KEYCODE_1_1)]                    // well formed, no valid secret
        public void SetKeyCode_RefusesTheCode_AndKeepsNothing(string keycode, ErrorId expected)
        {
            var info = new KeyCodeInfo();

            Assert.Equal(expected, info.SetKeyCode(keycode, string.Empty));
            Assert.False(info.IsRegistered);
        }
    }
}
