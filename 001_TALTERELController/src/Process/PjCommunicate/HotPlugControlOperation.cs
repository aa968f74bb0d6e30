using TALTEREL.Control;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	/// <summary>
	/// ホットプラグ制御(無信号時制御の最初の操作)
	/// </summary>
	internal class HotPlugControlOperation : DeviceControlOperation
	{
		private const string CONTROL_NAME = "HotPlug";

		protected override InternalDataId[] _TargetDatas => new InternalDataId[1] { InternalDataId.HotPlugControl };

		public HotPlugControlOperation(DeviceInfoBase device, ControlOperationClassName className)
			: base(device, className)
		{
		}

		public HotPlugControlOperation(DeviceInfoBase device)
			: base(device, new ControlOperationClassName(CONTROL_NAME))
		{
		}
	}
}
