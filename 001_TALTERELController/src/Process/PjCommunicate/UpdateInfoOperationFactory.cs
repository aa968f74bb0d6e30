/*
 * Builds the list of update operations for one device by sorting its internal data items into
 * groups and giving each group to the operation type that processes it. CreateOperationList keeps
 * only items with an ID value below 10000, then appends the common operations from
 * createCommonOperationList followed by the special ones from createSpecialOperationList. Groups
 * are chosen by exact runtime type, by subtype test, or by membership in the static ID lists
 * declared below, which both builders read. An empty group yields no operation, and an exception
 * inside a builder is traced and that builder returns whatever it had added before the failure.
 */
using TALTEREL.ModelInformation;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using System.Collections.Generic;
using System;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// UpdateInfoOperationFactory
    /// </summary>
    class UpdateInfoOperationFactory
    {
        #region Variable
        /// <summary>
        /// Lamp info object Ids.
        /// </summary>
        private static readonly List<InternalDataId> _lampInfoIds = new List<InternalDataId>()
        {
            InternalDataId.LAMP_INFO_1,
            InternalDataId.LAMP_INFO_2,
            InternalDataId.LAMP_INFO_3,
            InternalDataId.LAMP_INFO_4,
            InternalDataId.LAMP_INFO_5,
            InternalDataId.LAMP_INFO_6,
            InternalDataId.LAMP_INFO_7,
            InternalDataId.LAMP_INFO_8,
            InternalDataId.LAMP_INFO_LIGHTING_COUNT,
            InternalDataId.LAMP_INFO_LIT_START_CHECK_FIRST,
            InternalDataId.LAMP_INFO_LIT_START_CHECK_SECOND,
            InternalDataId.LAMP_INFO_LIT_START_CHECK_THIRD,
            InternalDataId.LAMP_INFO_LIT_START_CHECK_FOURTH,
            InternalDataId.LAMP_INFO_1_RESET_DATE_AUTO,
            InternalDataId.LAMP_INFO_2_RESET_DATE_AUTO,
            InternalDataId.LAMP_INFO_3_RESET_DATE_AUTO,
            InternalDataId.LAMP_INFO_4_RESET_DATE_AUTO,
        };

        /// <summary>
        /// Internal data object's ids of power status.
        /// </summary>
        private static readonly List<InternalDataId> _powerStateIds = new List<InternalDataId>()
        {
            InternalDataId.PowerStatus,
        };

        /// <summary>
        /// Fan voltage's infomation object ids.
        /// </summary>
        private readonly static List<InternalDataId> _fanVoltageIds = new List<InternalDataId>()
        {
            InternalDataId.CHASSIS_FAN_1,
            InternalDataId.CHASSIS_FAN_2,
            InternalDataId.CHASSIS_FAN_3,
            InternalDataId.CHASSIS_FAN_4,
            InternalDataId.CHASSIS_FAN_5,
            InternalDataId.CHASSIS_FAN_6,
            InternalDataId.CHASSIS_FAN_7,
            InternalDataId.CHASSIS_FAN_8,
            InternalDataId.CHASSIS_FAN_9,
            InternalDataId.CHASSIS_FAN_10,
            InternalDataId.CHASSIS_FAN_11,
            InternalDataId.CHASSIS_FAN_12,
            InternalDataId.CHASSIS_FAN_13,
            InternalDataId.CHASSIS_FAN_14,
            InternalDataId.CHASSIS_FAN_15,
            InternalDataId.CHASSIS_FAN_16,
            InternalDataId.CHASSIS_FAN_17,
            InternalDataId.CHASSIS_FAN_18,
            InternalDataId.CHASSIS_FAN_19,
            InternalDataId.CHASSIS_FAN_20,
            InternalDataId.CHASSIS_FAN_21,
            InternalDataId.CHASSIS_FAN_22,
            InternalDataId.CHASSIS_FAN_23,
            InternalDataId.CHASSIS_FAN_24,
            InternalDataId.CHASSIS_FAN_25,
            InternalDataId.CHASSIS_FAN_26,
            InternalDataId.CHASSIS_FAN_27,
            InternalDataId.CHASSIS_FAN_28,
            InternalDataId.CHASSIS_FAN_29,
            InternalDataId.CHASSIS_FAN_30,
            InternalDataId.CHASSIS_FAN_31,
            InternalDataId.CHASSIS_FAN_32,
            InternalDataId.CHASSIS_FAN_33,
            InternalDataId.CHASSIS_FAN_34,
            InternalDataId.CHASSIS_FAN_35,
            InternalDataId.CHASSIS_FAN_36,
            InternalDataId.CHASSIS_FAN_37,
            InternalDataId.CHASSIS_FAN_38,
            InternalDataId.CHASSIS_FAN_39,
            InternalDataId.CHASSIS_FAN_40,
            InternalDataId.CHASSIS_FAN_41,
            InternalDataId.CHASSIS_FAN_42,
            InternalDataId.CHASSIS_FAN_43,
            InternalDataId.CHASSIS_FAN_44,
            InternalDataId.CHASSIS_FAN_45,
            InternalDataId.CHASSIS_FAN_46,
            InternalDataId.CHASSIS_FAN_47,
            InternalDataId.CHASSIS_FAN_48,
            InternalDataId.CHASSIS_FAN_49,
            InternalDataId.CHASSIS_FAN_50
        };


        /// <summary>
        /// List of IDs to get fan rotational speed abnormality.
        /// </summary>
        private readonly static List<InternalDataId> _fanRotateInvalidIds = new List<InternalDataId>()
        {
            InternalDataId.CHASSIS_FAN_1_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_2_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_3_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_4_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_5_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_6_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_7_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_8_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_9_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_10_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_11_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_12_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_13_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_14_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_15_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_16_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_17_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_18_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_19_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_20_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_21_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_22_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_23_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_24_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_25_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_26_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_27_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_28_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_29_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_30_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_31_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_32_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_33_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_34_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_35_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_36_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_37_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_38_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_39_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_40_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_41_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_42_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_43_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_44_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_45_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_46_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_47_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_48_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_49_ROTATE_INVALID,
            InternalDataId.CHASSIS_FAN_50_ROTATE_INVALID
        };
		
        /// <summary>
        /// Internal data object's ids of temparature fahrenheit.
        /// </summary>
        private static readonly List<InternalDataId> _temparatureFahrenheitIds = new List<InternalDataId>()
        {
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_READY_COOLING_INLET,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_READY_COOLING_EXHAUST,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_READY_COOLING_AIR_FILTER,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_EXHAUST_TEMPERATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_OPTICAL_SYSTEM,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_LAMP_COOLING_INLET,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_LAMP_COOLING_EXHAUST,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_LD_LAMP_CASE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_LAMP_POWER,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_INNER_TEMPARATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_LIQUID_COOLING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_FPGA_SYSTEM_ERROR,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_1_LIGHT_SOURCE_WARNING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_EXHAUST_TEMPERATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_OPTICAL_SYSTEM,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_LAMP_COOLING_INLET,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_LAMP_COOLING_EXHAUST,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_LD_LAMP_CASE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_LAMP_POWER,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_INNER_TEMPARATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_LIQUID_COOLING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_FPGA_SYSTEM_ERROR,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_2_LIGHT_SOURCE_WARNING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_EXHAUST_TEMPERATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_OPTICAL_SYSTEM,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_LAMP_COOLING_INLET,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_LAMP_COOLING_EXHAUST,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_LD_LAMP_CASE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_LAMP_POWER,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_INNER_TEMPARATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_LIQUID_COOLING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_FPGA_SYSTEM_ERROR,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_3_LIGHT_SOURCE_WARNING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_EXHAUST_TEMPERATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_OPTICAL_SYSTEM,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_LAMP_COOLING_INLET,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_LAMP_COOLING_EXHAUST,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_LD_LAMP_CASE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_LAMP_POWER,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_INNER_TEMPARATURE,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_LIQUID_COOLING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_FPGA_SYSTEM_ERROR,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_4_LIGHT_SOURCE_WARNING,
            InternalDataId.MEASURE_TEMPARATURE_FAHRENHEIT_CH3_DIRECT
        };

        /// <summary>
        /// Internal data object's ids of av mute status.
        /// </summary>
        private readonly static List<InternalDataId> _avMuteStateIds = new List<InternalDataId>()
        {
            InternalDataId.AV_MUTE_STATE
        };
        #endregion

        /// <summary>
        /// Holds no state: every member the class uses is static, so an instance is not needed to
        /// build operations.
        /// </summary>
        public UpdateInfoOperationFactory()
        {
        }

        #region Static Methods
        /// <summary>
        /// Create list of update information operation.
        /// </summary>
        /// <param name="device">Target device.</param>
        public static List<UpdateInfoOperation> CreateOperationList(DeviceInfoBase device)
        {
            // A null device is rejected before its InternalDataList is read; the exception carries
            // no parameter name.
            if (null == device)
            {
                throw new ArgumentNullException();
            }

            // Keeps only items whose ID, cast to int, is below 10000. For example, an ID of 9999
            // passes and 10000 is dropped. FindAll returns a new list, so the device's own list is
            // left unchanged, and both builders see only this filtered copy.
            List<ProjectorInternalData> list = device.InternalDataList.FindAll(item => 10000 > (int)item.Id);
            // Collects the results of both builders in call order.
            List<UpdateInfoOperation> opList = new List<UpdateInfoOperation>();
            // Common operations come first in the result, so a caller that runs the list in order
            // processes them before the special ones.
            opList.AddRange(createCommonOperationList(device, list));
            // createSpecialOperationList takes no device argument; in the common builder, only the
            // deterioration check reads the device.
            opList.AddRange(createSpecialOperationList(list));

            // The list may be empty when no group matched or when both builders failed before
            // adding anything.
            return opList;
        }

        /// <summary>
        /// Create common operation list.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="dataList">Device data.</param>
        /// <returns>Common operation list.</returns>
        public static List<UpdateInfoOperation> createCommonOperationList(DeviceInfoBase device, List<ProjectorInternalData> dataList)
        {
            // Filled group by group inside the try, so a failure partway through leaves the
            // operations added before it.
            List<UpdateInfoOperation> opList = new List<UpdateInfoOperation>();

            // An exception thrown anywhere in the split or construction steps, including the
            // deterioration check, is caught below and only traced.
            try
            {
                // Split internal data list.
                List<ProjectorInternalData> commons = dataList.FindAll(data => data.GetType().Equals(typeof(ProjectorInternalData)));
                // GetType().Equals compares the exact runtime type, so these splits skip items
                // whose type is a subclass of the named type, unlike the `is` tests used further
                // down.
                List<ProjectorInternalData> selfCheckList = dataList.FindAll(data => data.GetType().Equals(typeof(SelfCheckBitData)));
                // Deterioration items are grouped now but become an operation only if the device
                // passes the check further down.
                List<ProjectorInternalData> deterioratoinList = dataList.FindAll(data => data.GetType().Equals(typeof(BrightDeteriorationLogData)));
                // Upper-limit items are trimmed below before an operation is built from them.
                List<ProjectorInternalData> upperList = dataList.FindAll(data => data.GetType().Equals(typeof(UpperLimitPartsData)));
                // Pre-warning items are trimmed below and then extended with the ERROR_INFO_UPPER
                // items.
                List<ProjectorInternalData> preWarningList = dataList.FindAll(data => data.GetType().Equals(typeof(PreWarningPartsData)));

                // Get common internal data id without some part.
                commons.RemoveAll(data => _powerStateIds.Contains(data.Id));
                // Together with the power-state removal above, these RemoveAll calls take IDs out
                // of the plain update that createSpecialOperationList collects itself: power, AV
                // mute, fan rotate, Fahrenheit temperature and lamp info.
                commons.RemoveAll(data => _avMuteStateIds.Contains(data.Id));
                commons.RemoveAll(data => _fanRotateInvalidIds.Contains(data.Id));
                commons.RemoveAll(data => _temparatureFahrenheitIds.Contains(data.Id));
                commons.RemoveAll(data => _lampInfoIds.Contains(data.Id));
                // ERROR_INFO_UPPER is given to the pre-warning group below, and ERROR_INFO_LOWER
                // goes to the error-info operation in the special builder.
                commons.RemoveAll(data => data.Id.Equals(InternalDataId.ERROR_INFO_UPPER));
                commons.RemoveAll(data => data.Id.Equals(InternalDataId.ERROR_INFO_LOWER));
                // Fan voltage IDs leave the upper-limit group; the special builder gives them
                // their own operation with a FanWarningCalculator.
                upperList.RemoveAll(data => _fanVoltageIds.Contains(data.Id));
                // These removals use `is`, so subclasses are removed too. The special builder
                // collects the same four subtypes with the same tests.
                upperList.RemoveAll(data => data is FilterClogPartsData);
                upperList.RemoveAll(data => data is SimpleFanPartsData);
                upperList.RemoveAll(data => data is SelfBitFanPartsData);
                upperList.RemoveAll(data => data is TemperaturePartsData);
                // Lamp info items leave the pre-warning group because the special builder gives
                // them an UpdateLampInfoOperation with its own PreWarningCalculator.
                preWarningList.RemoveAll(data => _lampInfoIds.Contains(data.Id));
                // SETUP_TIME goes to the set-run-time operation in the special builder. The
                // ERROR_INFO_UPPER items added next come from the full list regardless of their
                // type, so they join the pre-warning group even when their type matched none of
                // the splits above.
                preWarningList.RemoveAll(data => data.Id.Equals(InternalDataId.SETUP_TIME));

                // Get updated data from FPGA.
                preWarningList.AddRange(dataList.FindAll(data => data.Id.Equals(InternalDataId.ERROR_INFO_UPPER)));

                // Create operation.
                if (0 < commons.Count)
                {
                    // Items of the exact base type that remain after the removals go to a plain
                    // UpdateInfoOperation with no calculator argument.
                    opList.Add(new UpdateInfoOperation(commons));
                }

                // Every group is checked for a count above zero, so no operation is created for an
                // empty list.
                if (0 < selfCheckList.Count)
                {
                    // Self-check items pass through without any trimming.
                    opList.Add(new UpdateSelfCheckBitOperation(selfCheckList));
                }

                // Deterioration items also need the manager's preparation check for this device
                // before an operation is made.
                if (0 < deterioratoinList.Count)
                {
                    // Can create operation?
                    ErrorId id = BrightDeteriorationLogManager.Instance.CheckPrepare(device);
                    // Only the result ERROR_ID_GET_LOG_DETERIORATION allows the operation; any
                    // other result leaves these items without an operation in this list.
                    if (ErrorId.ERROR_ID_GET_LOG_DETERIORATION == id)
                    {
                        // Receives the whole deterioration group as split above.
                        opList.Add(new UpdateBrightDeteriorationLogOperation(deterioratoinList));
                    }
                }

                // Reached with only the upper-limit items left after the fan voltage, filter clog,
                // simple fan, self-bit fan and temperature removals.
                if (0 < upperList.Count)
                {
                    // Upper-limit items are passed without a calculator.
                    opList.Add(new UpdateUpperLimitPartsOperation(upperList));
                }

                // The group may hold only ERROR_INFO_UPPER items when every pre-warning item was
                // removed above.
                if (0 < preWarningList.Count)
                {
                    // A new PreWarningCalculator is created for this operation rather than shared
                    // with the lamp-info or set-run-time operations.
                    opList.Add(new UpdatePreWarningPartsOperation(preWarningList, new PreWarningCalculator()));
                }
            }
            catch (Exception ex)
            { Logger.Instance.WriteTrace(ex); }

            // Returned even after a caught exception, in which case it may hold operations for
            // only some of the groups.
            return opList;
        }

        /// <summary>
        /// Create special operation list.
        /// </summary>
        /// <param name="dataList">Data list.</param>
        /// <returns>Special operation list.</returns>
        public static List<UpdateInfoOperation> createSpecialOperationList(List<ProjectorInternalData> dataList)
        {
            // Filled in the fixed order of the if blocks below, which sets the order of the
            // special operations in the result.
            List<UpdateInfoOperation> opList = new List<UpdateInfoOperation>();

            // As in the common builder, exceptions are traced and the operations added so far are
            // returned.
            try
            {
                // Split internal data list.
                List<ProjectorInternalData> setTimes = dataList.FindAll(data => data.Id.Equals(InternalDataId.SETUP_TIME));
                // These groups all come from the same filtered list and none is removed from
                // another, so an item that matches two tests lands in two groups.
                List<ProjectorInternalData> lampInfos = dataList.FindAll(data => _lampInfoIds.Contains(data.Id));
                List<ProjectorInternalData> power = dataList.FindAll(data => _powerStateIds.Contains(data.Id));
                // Fan voltages are matched by ID, while the filter clog, simple fan, self-bit fan
                // and temperature groups below are matched by subtype with `is`.
                List<ProjectorInternalData> fanVoltages = dataList.FindAll(data => _fanVoltageIds.Contains(data.Id));
                List<ProjectorInternalData> avMutes = dataList.FindAll(data => _avMuteStateIds.Contains(data.Id));
                List<ProjectorInternalData> filterClogs = dataList.FindAll(data => data is FilterClogPartsData);
                // Fan rotate items are those the common builder removed from its plain list.
                List<ProjectorInternalData> rotateInvalices = dataList.FindAll(data => _fanRotateInvalidIds.Contains(data.Id));
                List<ProjectorInternalData> simpleFans = dataList.FindAll(data => data is SimpleFanPartsData);
                List<ProjectorInternalData> selfBitFans = dataList.FindAll(data => data is SelfBitFanPartsData);
                List<ProjectorInternalData> temparatures = dataList.FindAll(data => data is TemperaturePartsData);
                // The temperature group merges TemperaturePartsData items with the Fahrenheit IDs
                // that the common builder removed from its plain operation.
                temparatures.AddRange(dataList.FindAll(data => _temparatureFahrenheitIds.Contains(data.Id)));
                // Only ERROR_INFO_LOWER is collected here; ERROR_INFO_UPPER went to the
                // pre-warning operation in the common builder.
                List<ProjectorInternalData> errorInfos = dataList.FindAll(data => data.Id.Equals(InternalDataId.ERROR_INFO_LOWER));

                if (0 < setTimes.Count)
                {
                    // Setup time and lamp info each get a separate PreWarningCalculator instance.
                    opList.Add(new UpdateSetRunTimeOperation(setTimes, new PreWarningCalculator()));
                }

                if (0 < lampInfos.Count)
                {
                    // Lamp info items are the entries of the static lamp ID list, which the common
                    // builder removed from both its plain and pre-warning groups.
                    opList.Add(new UpdateLampInfoOperation(lampInfos, new PreWarningCalculator()));
                }

                if (0 < power.Count)
                {
                    // Power status takes no calculator, as do AV mute, fan rotate and error info
                    // below.
                    opList.Add(new UpdatePowerStatusOperation(power));
                }

                if (0 < rotateInvalices.Count)
                {
                    // Fan rotate items are handled here without a calculator.
                    opList.Add(new UpdateFanRotateInvalidOperation(rotateInvalices));
                }

                if (0 < fanVoltages.Count)
                {
                    // Fan voltages use a FanWarningCalculator.
                    opList.Add(new UpdateFanVoltageOperation(fanVoltages, new FanWarningCalculator()));
                }

                if (0 < avMutes.Count)
                {
                    // Built from the single AV mute ID in its static list.
                    opList.Add(new UpdateAvMuteStatusOperation(avMutes));
                }

                if (0 < filterClogs.Count)
                {
                    // Filter clog items use a FilterClogCalculator.
                    opList.Add(new UpdateFilterClogOperation(filterClogs, new FilterClogCalculator()));
                }

                if (0 < simpleFans.Count)
                {
                    // The simple fan and self-bit fan operations receive null as their second
                    // argument, unlike the calculator-based operations in this method.
                    opList.Add(new UpdateSimpleFanPartsOperation(simpleFans, null));
                }

                if (0 < selfBitFans.Count)
                {
                    opList.Add(new UpdateSelfBitFanPartsOperation(selfBitFans, null));
                }

                if (0 < temparatures.Count)
                {
                    // Temperatures go through the base UpdateInfoOperation, given a
                    // TemperatureCalculator, rather than through a dedicated subtype.
                    opList.Add(new UpdateInfoOperation(temparatures, new TemperatureCalculator()));
                }

                if (0 < errorInfos.Count)
                {
                    // Error info operations receive only the ERROR_INFO_LOWER items.
                    opList.Add(new UpdateErrorInfoOperation(errorInfos));
                }
            }
            catch (Exception ex)
            { Logger.Instance.WriteTrace(ex); }

            // CreateOperationList appends this list after the common operations.
            return opList;
        }
        #endregion
    }
}
