/*
 * Models the power off control for a device, with POWER_OFF as its only target data. It has two
 * constructors: one takes a caller-supplied class name, and the other uses a fixed one.
 */
using TALTEREL.Control;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class PowerOffControlOperation : DeviceControlOperation
	{
		private const string CONTROL_NAME = "PowerOff";

		/// <summary>
		/// Each read builds and returns a new one-element array.
		/// </summary>
		protected override InternalDataId[] _TargetDatas => new InternalDataId[1] { InternalDataId.POWER_OFF };

		public PowerOffControlOperation(DeviceInfoBase device, ControlOperationClassName className)
			: base(device, className)
		{
		}

		/// <summary>
		/// Builds the class name from the literal "PowerOff" for callers that have no name to pass.
		/// </summary>
		public PowerOffControlOperation(DeviceInfoBase device)
			: base(device, new ControlOperationClassName("PowerOff"))
		{
		}
	}
}
