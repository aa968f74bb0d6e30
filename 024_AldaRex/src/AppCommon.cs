using System.Xml.XPath;

namespace AldaRex
{
    /// <summary>
    /// File names derive from EXE_NAME, giving "AldaRex.exe" and "AldaRex.xml".
    /// </summary>
    public static class AppCommon
    {
        public const string EXE_NAME = @"AldaRex";
        public const string ALDAREX_EXE_NAME = EXE_NAME + ".exe";
        public const string ALDAREX_XML_FILE_NAME = EXE_NAME + ".xml";
    }
}
