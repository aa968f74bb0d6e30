/*
 * Fills filter clog sensor data from one command registered under FilterClogSensor. That command
 * may be either of two query types from the PjHttp and NtControl namespaces. Each tracked item,
 * cast to FilterClogPartsData, receives validity, sensor temperature, threshold and fan mode
 * through the overload matching the command's type. The upper-threshold override reports nothing
 * exceeded.
 */
using System.Collections.Generic;
using Privatra.Comm.Projector;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

using FilterClogQuery = Privatra.Comm.Projector.PjHttp.FilterClogQuery;
using NtFilterClogQuery = Privatra.Comm.Projector.NtControl.FilterClogQuery;

using FilterClogPartsData = TALTEREL.ProjectorInformation.FilterClogPartsData;


namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class UpdateFilterClogOperation : UpdateUpperLimitPartsOperation
	{
		public UpdateFilterClogOperation(List<ProjectorInternalData> dataList, CalculatorBase calculator)
			: base(dataList, calculator)
		{
		}

		protected override void UpdateInternalData(DeviceInfoBase projectorInfo, List<CommandBase> commands)
		{
			var internalDataId = InternalDataId.FilterClogSensor;
			// Every item reads this same command; an unregistered id throws, and the base Update
			// logs it.
			var command = _commandDictionary[internalDataId];
			if (command == null)
			{
				return;
			}

			foreach (var pjData in _internalDataList)
			{
				// The command's concrete type picks the overload; a command of any other type
				// leaves all items unchanged.
				if (command is FilterClogQuery)
				{
					// Items that are not FilterClogPartsData become null through the as-cast and
					// are skipped inside the setter.
					setFilterClogInfo(command as FilterClogQuery, pjData as FilterClogPartsData);
				}
				else if (command is NtFilterClogQuery)
				{
					setFilterClogInfo(command as NtFilterClogQuery, pjData as FilterClogPartsData);
				}
			}
		}
		protected override bool IsOverUpperThreshold(DeviceInfoBase projectorInfo, UpperLimitPartsData partsData, UpperLimitPartsDefinition partsDef)
		{
			// A constant false means filter clog never counts as over its upper threshold through
			// this check.
			return false;
		}

		private void setFilterClogInfo(FilterClogQuery command, FilterClogPartsData parts)
		{
			if (command == null || parts == null)
			{
				return;
			}

			// An invalid response sets only CommandValid; the sensor fields, Value and
			// IsValueValid keep their previous contents.
			if (command.Valid == false)
			{
				parts.CommandValid = FilterClogPartsData.CommandValueInvalid.Invalid;
				return;
			}

			// The command's own IsInvalid flag becomes CommandValid, and the fan mode is stored
			// both as Fanmode and as the generic Value.
			parts.CommandValid = convertCommandValueInvalid(command.IsInvalid);
			parts.SensorTemperature = command.ClogTemperature;
			parts.SensorThreshold = command.ClogThreshold;
			parts.Fanmode = command.Fanmode;
			parts.Value = command.Fanmode;
			// This is always true at this point, because invalid commands returned earlier.
			parts.IsValueValid = command.Valid;
		}

		/// <summary>
		/// Same mapping and early returns as the other overload, for the NtControl query type.
		/// </summary>
		private void setFilterClogInfo(NtFilterClogQuery command, FilterClogPartsData parts)
		{
			if (command == null || parts == null)
			{
				return;
			}

			if (command.Valid == false)
			{
				parts.CommandValid = FilterClogPartsData.CommandValueInvalid.Invalid;
				return;
			}

			parts.CommandValid = convertCommandValueInvalid(command.IsInvalid);
			parts.SensorTemperature = command.ClogTemperature;
			parts.SensorThreshold = command.ClogThreshold;
			parts.Fanmode = command.Fanmode;
			parts.Value = command.Fanmode;
			parts.IsValueValid = command.Valid;
		}

		private FilterClogPartsData.CommandValueInvalid convertCommandValueInvalid(bool isInvalid)
		{
			// False gives Normal and true gives Invalid.
			return (isInvalid == false)
				? FilterClogPartsData.CommandValueInvalid.Normal
				: FilterClogPartsData.CommandValueInvalid.Invalid;
		}
	}
}
