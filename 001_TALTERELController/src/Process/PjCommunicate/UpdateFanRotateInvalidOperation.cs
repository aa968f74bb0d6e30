/*
 * Reads fan-rotation validity. A first pass copies each tracked item's raw status from its
 * command's response property through reflection. A second pass maps every value from the query's
 * status enum to FanRotateStatus. The passes run in that order over the whole list, so the
 * conversion sees the values set by the first pass.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Privatra.Comm.Projector;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

using FanRotateInvalidQuery = Privatra.Comm.Projector.PjHttp.FanRotateInvalidQuery;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class UpdateFanRotateInvalidOperation : UpdateInfoOperation
	{
		public UpdateFanRotateInvalidOperation(List<ProjectorInternalData> dataList)
			: base(dataList)
		{
		}

		protected override void UpdateInternalData(DeviceInfoBase projectorInfo, List<CommandBase> commands)
		{
			foreach (var internalData in _internalDataList)
			{
				var definition = projectorInfo.ModelInformation.Commands.List.Find(item => item.DataId == internalData.Id);

				// The dictionary is filled while commands are built; an id missing from it throws
				// here, and the base Update logs that exception, which skips the conversion pass.
				setInternalDataValue(internalData, definition, _commandDictionary[internalData.Id]);
			}

			foreach(var internalData in _internalDataList)
			{
				internalData.Value = convertFanRotateStatus(internalData);
			}
		}

		private FanRotateStatus convertFanRotateStatus(ProjectorInternalData data)
		{
			try
			{
				// Unboxing throws when Value is null or not this enum; the catch maps that to
				// None, as the default does for any unlisted enum value.
				var value = (FanRotateInvalidQuery.Status)data.Value;

				switch (value)
				{
					case FanRotateInvalidQuery.Status.None:
						return FanRotateStatus.None;

					case FanRotateInvalidQuery.Status.Normal:
						return FanRotateStatus.Normal;

					case FanRotateInvalidQuery.Status.BeforeInvalid:
						return FanRotateStatus.BeforeInvalid;

					case FanRotateInvalidQuery.Status.Invalid:
						return FanRotateStatus.Invalid;

					default:
						return FanRotateStatus.None;
				}
			}
			catch
			{
				return FanRotateStatus.None;
			}
		}

		public static void setInternalDataValue(
			ProjectorInternalData data,

			CommandDefinition commandDefinition,
			CommandBase command)
		{
			// Definitions that do not use a response property leave the item untouched, including
			// its validity flag.
			if (!commandDefinition.UseResponseProperty)
			{
				return;
			}

			try
			{
				// Only a command that is both in error and invalid gets the Normal status with
				// validity cleared; a command in error but still valid is read by reflection like
				// any other.
				if (command.IsError && !command.Valid)
				{
					data.Value = FanRotateInvalidQuery.Status.Normal;
					data.IsValueValid = false;
				}
				else
				{
					var data_type = command.GetType();
					// GetProperty returns null for an unknown name, so GetValue then throws and
					// the catch marks the item invalid without changing its value.
					var property_info = data_type.GetProperty(commandDefinition.ResponseProperty);

					data.Value = property_info.GetValue(command, null);
					data.IsValueValid = command.Valid;
				}
			}
			catch(Exception e)
			{
				Logger.Instance.WriteTrace(e);
				data.IsValueValid = false;
			}
		}
	}
}
