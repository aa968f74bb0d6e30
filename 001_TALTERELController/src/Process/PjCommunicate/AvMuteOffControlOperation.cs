/*
 * Models the AV mute off control for a device: the only target data it declares is BLANK_OFF, and
 * everything else is inherited from DeviceControlOperation.
 */
using TALTEREL.Control;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class AvMuteOffControlOperation : DeviceControlOperation
	{
		/// <summary>
		/// Each read builds and returns a new one-element array.
		/// </summary>
		protected override InternalDataId[] _TargetDatas => new InternalDataId[1] { InternalDataId.BLANK_OFF };

		public AvMuteOffControlOperation(DeviceInfoBase device, ControlOperationClassName className)
			: base(device, className)
		{
		}
	}
}
