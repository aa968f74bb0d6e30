/*
 * Internal data item fixed to the SelfDiagnosis ID that keeps its self-diagnosis bits as a
 * BitArray in the base value, built from a bit string through Utility.GetBitArray.
 */
using System;
using System.Collections;
using TALTEREL.ModelInformation;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    [Serializable]
    public class SelfCheckBitData : ProjectorInternalData
    {
        // 自己診断情報
        [XmlIgnore]
        public  BitArray Bits
        {
            // Null when the value is not a BitArray.
            get { return _value as BitArray; } 
            set { _value = value; }
        }

        public SelfCheckBitData() : base(InternalDataId.SelfDiagnosis) 
        { }

        public SelfCheckBitData(string bitString) : base(InternalDataId.SelfDiagnosis)
        {
            _value = Utility.GetBitArray(bitString);
        }
    }
}
