/*
 * Post-processes an AV mute status reading. The base class first copies the raw response into the
 * tracked data. The first tracked item's value is then rewritten by one of three converters,
 * chosen by which data ids the model's internal data list contains.
 */
using System.Collections.Generic;
using System.Linq;
using Privatra.Comm.Projector;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class UpdateAvMuteStatusOperation : UpdateInfoOperation
	{
		public UpdateAvMuteStatusOperation(List<ProjectorInternalData> dataList)

			: base(dataList)
		{
		}

		protected override void UpdateInternalData(DeviceInfoBase projectorInfo, List<CommandBase> commands)
		{
			base.UpdateInternalData(projectorInfo, commands);

			// Only the first list entry is converted, and only when the base step marked it valid;
			// otherwise it keeps whatever the base step stored.
			if (_internalDataList[0].IsValueValid)
			{
				// AVMuteStatus is checked before FPAVMuteStatus, so a model listing both uses the
				// first converter, and a model listing neither falls through to the generic
				// conversion.
				if (projectorInfo.ModelInformation.InternalDataList.List.Any(item => item.InternalDataId == InternalDataId.AVMuteStatus))
				{
					_internalDataList[0].Value = PjCommUtility.ConvertAvMuteStatusFromMISCommandResponse(_internalDataList[0].Value);
				}
				else if (projectorInfo.ModelInformation.InternalDataList.List.Any(item => item.InternalDataId == InternalDataId.FPAVMuteStatus))
				{
					_internalDataList[0].Value = PjCommUtility.ConvertFPAvMuteStatusFromMISCommandResponse(_internalDataList[0].Value);
				}
				else
				{
					_internalDataList[0].Value = PjCommUtility.ConvertAvMuteStatus(_internalDataList[0].Value);
				}
			}
		}
	}
}
