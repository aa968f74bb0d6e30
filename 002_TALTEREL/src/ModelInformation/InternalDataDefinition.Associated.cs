using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
    public partial class InternalDataDefinition
    {
        /// <summary>
        /// The associated data table: for a data id, the ids read together with it. It lists the
        /// groups the code reads through their first id (brightness sensor readings, the colour
        /// names and values of the real-time drive rate and sensor groups, the colour wheel
        /// segments) and the fan readings; other ids have no associated data.
        /// </summary>
        static InternalDataDefinition()
        {
            AssociatedDataList = new Dictionary<InternalDataId, AssociatedDataList>();

            AssociatedDataList.Add(InternalDataId.BrightnessSensorInfo, new AssociatedDataList
            {
                new AssociatedData(AssociatedDataType.BrightnessSensor_R, InternalDataId.BrightnessSensor_R),
                new AssociatedData(AssociatedDataType.BrightnessSensor_G, InternalDataId.BrightnessSensor_G),
                new AssociatedData(AssociatedDataType.BrightnessSensor_B, InternalDataId.BrightnessSensor_B),
                new AssociatedData(AssociatedDataType.BrightnessSensor_IR, InternalDataId.BrightnessSensor_IR),
                new AssociatedData(AssociatedDataType.BrightnessSensor_SX, InternalDataId.BrightnessSensor_SX),
                new AssociatedData(AssociatedDataType.BrightnessSensor_SY, InternalDataId.BrightnessSensor_SY),
                new AssociatedData(AssociatedDataType.BrightnessSensor_LY, InternalDataId.BrightnessSensor_LY),
                new AssociatedData(AssociatedDataType.BrightnessSensor_LY_MAX, InternalDataId.BrightnessSensor_LY_MAX),
            });
            AssociatedDataList.Add(InternalDataId.BrightnessDriveRateRealTime_Color1Name, numbered("BrightnessDriveRateRealTime_Color{0}", 6,
                AssociatedDataType.BrightnessDriveRateRealTime_ColorName, AssociatedDataType.BrightnessDriveRateRealTime_ColorValue));
            AssociatedDataList.Add(InternalDataId.BrightnessSensorRealTime_Color1Name, numbered("BrightnessSensorRealTime_Color{0}", 6,
                AssociatedDataType.BrightnessSensorRealTime_ColorName, AssociatedDataType.BrightnessSensorRealTime_ColorValue));
            AssociatedDataList.Add(InternalDataId.ColorBrightnessSensor_Wheel, numbered("ColorBrightnessSensor_Segment{0}", 21,
                AssociatedDataType.ColorBrightnessSensor_SegmentName, AssociatedDataType.ColorBrightnessSensor_SegmentValue));
            AssociatedDataList.Add(InternalDataId.fan_rpm_1, new AssociatedDataList
            {
                new AssociatedData(AssociatedDataType.TargetRpm, InternalDataId.fan_target_rpm_1),
                new AssociatedData(AssociatedDataType.RoteteInvalid, InternalDataId.fan_inv_1),
                new AssociatedData(AssociatedDataType.RatedRpm, InternalDataId.Fan1RatedRpm),
                new AssociatedData(AssociatedDataType.WarningRpm, InternalDataId.Fan1WarningRpm),
            });
        }

        /// <summary>The "Name" and "Value" ids of items 1..count of a numbered group, in order.</summary>
        private static AssociatedDataList numbered(string format, int count, AssociatedDataType nameType, AssociatedDataType valueType)
        {
            AssociatedDataList list = new AssociatedDataList();
            for (int i = 1; i <= count; ++i)
            {
                string id = string.Format(format, i);
                list.Add(new AssociatedData(nameType, (InternalDataId)Enum.Parse(typeof(InternalDataId), id + "Name")));
                list.Add(new AssociatedData(valueType, (InternalDataId)Enum.Parse(typeof(InternalDataId), id + "Value")));
            }
            return list;
        }
    }
}
