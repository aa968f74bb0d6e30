/*
 * Handles fan voltage readings as upper-limit parts. After the base class fills the values, each
 * is scaled down by 100. The upper-threshold override reports nothing exceeded. Threshold lookup
 * goes through the definition's threshold conditions. The versioned checks compare a threshold
 * with a FanPartsData voltage and, in the later version, rotation efficiency.
 */
using System.Collections.Generic;
using Privatra.Comm.Projector;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

using FanVoltageQuery = Privatra.Comm.Projector.PjHttp.FanVoltageQuery;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class UpdateFanVoltageOperation : UpdateUpperLimitPartsOperation
	{
		public UpdateFanVoltageOperation(List<ProjectorInternalData> dataList, CalculatorBase calculator)
			: base(dataList, calculator)
		{
		}

		protected override void UpdateInternalData(DeviceInfoBase projectorInfo, List<CommandBase> commands)
		{
			base.UpdateInternalData(projectorInfo, commands);
			// Each value becomes a double divided by 100, e.g. a raw 1250 is stored as 12.5.
			_internalDataList.ForEach(item => item.Value = item.ToDoubleValue() / 100);
		}
		protected override bool IsOverUpperThreshold(DeviceInfoBase projectorInfo, UpperLimitPartsData partsData, UpperLimitPartsDefinition partsDef)
		{
			// A constant false means fan voltage never counts as over its upper threshold through
			// this check.
			return false;
		}
		protected bool TryGetThreshold(DeviceInfoBase projectorInfo, UpperLimitPartsDefinition partsDef, out ConditionalValue threshold)
		{
			// With no threshold conditions the result is false and threshold stays null; otherwise
			// IsMatch both decides the result and supplies the threshold.
			var is_get_threshold = false;
			threshold = null;

			if (partsDef.ThresholdConditions != null)
			{
				is_get_threshold = partsDef.ThresholdConditions.IsMatch(projectorInfo, out threshold);
			}
			return is_get_threshold;
		}

		private bool checkThreshold_Ver_1_0(
			ConditionalValue threshold,
			FanPartsData parts)
		{
			try
			{
				// True when voltage is at or above the threshold, e.g. threshold 12.0 with voltage
				// 12.0 gives true; any exception, such as a null argument, is logged and gives
				// false.
				return (threshold.Value <= parts.Voltage)
					? true : false;
			}
			catch(System.Exception e)
			{
				Logger.Instance.WriteTrace(e);
				return false;
			}
		}

		private bool checkThreshold_Ver_1_1(
			ConditionalValue threshold,
			FanPartsData parts)
		{
			try
			{
				// Both conditions must hold: voltage at or above Value and rotation efficiency at
				// or below Value2.
				return (threshold.Value <= parts.Voltage)
					&& (parts.RotationEfficiency <= threshold.Value2)
					? true : false;
			}
			catch(System.Exception e)
			{
				Logger.Instance.WriteTrace(e);
				return false;
			}
		}

		private ProjectorInternalData.ErrorStatus convertFanPartsStatus(bool is_error)
		{
			// A false input maps to Normal and a true input maps to Abnormal.
			return (is_error == false)
				? ProjectorInternalData.ErrorStatus.Normal
				: ProjectorInternalData.ErrorStatus.Abnormal;
		}

	}
}
