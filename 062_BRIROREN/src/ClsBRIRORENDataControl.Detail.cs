using System.Collections.Generic;

namespace BRIROREN
{
    public partial class ClsBRIRORENDataControl
    {
        /// <summary>
        /// Rows of the property screen's detail tab, in their default order: the items that
        /// FrmPropertyProj.GetProjValue reads.
        /// </summary>
        private static readonly string[] PROJ_DETAIL_ITEMS = new string[]
        {
            "DetailInfo_Projector_Name", "DetailInfo_Developer", "DetailInfo_Model_Name", "DetailInfo_Power_Status",
            "DetailInfo_AVMute_Status", "DetailInfo_Input_Status", "DetailInfo_Source_Signal", "DetailInfo_Lamp_Select",
            "DetailInfo_Lamp_Output", "DetailInfo_Lamp1_Status", "DetailInfo_Lamp1_UsedTime", "DetailInfo_Lamp1_Remain",
            "DetailInfo_Lamp2_Status", "DetailInfo_Lamp2_UsedTime", "DetailInfo_Lamp2_Remain", "DetailInfo_Lamp3_Status",
            "DetailInfo_Lamp3_UsedTime", "DetailInfo_Lamp3_Remain", "DetailInfo_Lamp4_Status", "DetailInfo_Lamp4_UsedTime",
            "DetailInfo_Lamp4_Remain", "DetailInfo_LD1_UsedTime", "DetailInfo_LD2_UsedTime", "DetailInfo_Input_Air_Temperature",
            "DetailInfo_Output_Air_Temperature", "DetailInfo_Optical_Module_Temperature", "DetailInfo_LD1_Exhaust_Temperature",
            "DetailInfo_LD2_Exhaust_Temperature", "DetailInfo_Projector_UsedTime", "DetailInfo_Main_Micom_Version",
            "DetailInfo_Sub_Micom_Version", "DetailInfo_Network_Micom_Version", "DetailInfo_Serial_Number",
            "DetailInfo_Self_Diagnosis", "DetailInfo_Flat_PowerSaveSetting", "DetailInfo_Flat_H_Clock", "DetailInfo_Flat_V_Clock",
            "DetailInfo_Flat_FanTargetRpm", "DetailInfo_Flat_FanRegularRpm", "DetailInfo_Flat_BoardTemp",
            "DetailInfo_Flat_ExhaustTemp", "DetailInfo_Flat_IntakeTemp", "DetailInfo_Flat_PanelTemp", "DetailInfo_USBMemory",
            "DetailInfo_ACVoltage", "DetailInfo_Geometory",
        };

        /// <summary>
        /// The labels by which the property screen spreads a sensor item over one row per sensor
        /// of the model (FrmPropertyProj._AddProjDetailInfo / setProjectorDetailInfomation).
        /// </summary>
        private static readonly Dictionary<string, string> PROJ_DETAIL_SENSOR_LABELS = new Dictionary<string, string>
        {
            { "DetailInfo_Flat_FanTargetRpm", "Fan Status" },
            { "DetailInfo_Flat_FanRegularRpm", "Fan Regular [rpm]" },
            { "DetailInfo_Flat_BoardTemp", "Board Temperature" },
            { "DetailInfo_Flat_ExhaustTemp", "Exhaust Temperature" },
            { "DetailInfo_Flat_IntakeTemp", "Intake Temperature" },
            { "DetailInfo_Flat_PanelTemp", "Panel Temperature" },
        };

        /// <summary>
        /// Builds ProjDetailDispList, the rows of the property screen's detail tab. A display index
        /// kept in the settings under the item's name wins over the default order (counting from 1).
        /// </summary>
        private void GetProjDetailList()
        {
            _ProjDetailDispList.Clear();
            for (int i = 0; i < PROJ_DETAIL_ITEMS.Length; i++)
            {
                string item = PROJ_DETAIL_ITEMS[i];
                ClsProjInfoDisplay disp = new ClsProjInfoDisplay();
                disp.ResourceString = item;
                string label;
                if (!PROJ_DETAIL_SENSOR_LABELS.TryGetValue(item, out label))
                {
                    label = ClsZendaRa.GetString("ClsBRIRORENDataControl." + item) ?? item;
                }
                disp.DisplayString = label;
                int stored = ClsAppConfig.GetProjInfoDisplayIndex(item);
                disp.DisplayIndex = stored == 0 ? i + 1 : stored;
                _ProjDetailDispList.Add(disp);
            }
        }

        /// <summary>
        /// Joins old-format local data with the devices the service already holds: the old data is
        /// taken in and registered with the service (as on a move from the old format), then the
        /// service's devices that the local data does not hold yet are copied in (matched by the
        /// service id, as the import of earlier exported data does).
        /// </summary>
        private void deviceInfoMargePJAWPJMC()
        {
            deviceInfoCopyPJMCToPJAW();
            deviceInfoCopyPJAWToPJMC2();
        }
    }
}
