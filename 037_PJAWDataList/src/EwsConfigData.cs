using System;

namespace PJAWDataList
{
    /// <summary>
    /// Version strings are kept as text and never parsed here; the three integers are raw values
    /// whose units are set by the producer.
    /// </summary>
    [Serializable]
    public class EwsConfigData
    {
        public string ApplicationVersion { get; set; }

        public string Copyright { get; set; }

        public string DefinitionFileVersion { get; set; }

        public Int32 LanguageKind { get; set; }

        public Int32 TimeDiffFromGmt { get; set; }

        public Int32 Interval { get; set; }
    }
}
