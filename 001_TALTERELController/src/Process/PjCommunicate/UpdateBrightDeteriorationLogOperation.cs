/*
 * Builds the commands for the brightness decrease log from the base class's list, then writes a
 * fixed address range into each command in it that is a LogBrightDeteriorationQuery.
 */
using System.Collections.Generic;
using Privatra.Comm.Projector;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

using PjHttpLogCommand = Privatra.Comm.Projector.PjHttp.PjHttpLogCommand;
using LogBrightDeteriorationQuery = Privatra.Comm.Projector.PjHttp.LogBrightDeteriorationQuery;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class UpdateBrightDeteriorationLogOperation : UpdateInfoOperation
	{
		public UpdateBrightDeteriorationLogOperation(List<ProjectorInternalData> dataList)
			: base(dataList)
		{
		}

		protected override List<CommandBase> CreateCommandList(DeviceInfoBase projectorInfo)
		{
			var commands = base.CreateCommandList(projectorInfo);

			var command_def = projectorInfo.ModelInformation.Commands.List
				.Find(item => InternalDataId.BrightnessDecreaseLog == item.DataId);

			// Every matching query gets the same range, start 0 and end 12393; nothing here
			// depends on the model.
			var start_address = 0;
			var end_address = 12393;

			foreach (var command in commands)
			{
				var query = command as LogBrightDeteriorationQuery;

				// The as-cast yields null for other command types, which are returned unchanged.
				if (query != null)
				{
					query.StartAddress = start_address;
					query.EndAddress = end_address;
				}
			}

			return commands;
		}
	}
}
