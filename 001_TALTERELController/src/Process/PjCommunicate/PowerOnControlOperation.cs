/*
 * Models the power on control for a device, with POWER_ON as its only target data. It has two
 * constructors: one takes a caller-supplied class name, and the other uses a fixed one.
 */
using TALTEREL.Control;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class PowerOnControlOperation : DeviceControlOperation
	{
		private const string CONTROL_NAME = "PowerOn";

		/// <summary>
		/// Each read builds and returns a new one-element array.
		/// </summary>
		protected override InternalDataId[] _TargetDatas => new InternalDataId[1] { InternalDataId.POWER_ON };

		public PowerOnControlOperation(DeviceInfoBase device, ControlOperationClassName className)
			: base(device, className)
		{
		}

		/// <summary>
		/// Builds the class name from the literal "PowerOn" for callers that have no name to pass.
		/// </summary>
		public PowerOnControlOperation(DeviceInfoBase device)
			: base(device, new ControlOperationClassName("PowerOn"))
		{
		}
	}
}
