namespace BRIROREN
{
    public partial class ClsBRIRORENDataControl
    {
        /// <summary>
        /// AES key last entered in the key dialog (AESKeyInputForm); the flat-panel and light-ID
        /// list imports decrypt the chosen file with it. Empty: read the file as plain text.
        /// </summary>
        private string _aesKeyInput = string.Empty;

        public void SetAESKeyInput(string key)
        {
            _aesKeyInput = key ?? string.Empty;
        }

        public string GetAESKeyInput()
        {
            return _aesKeyInput;
        }
    }
}
