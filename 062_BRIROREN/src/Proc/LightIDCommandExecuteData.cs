/*
 * Pairs an order command setting with the projectors it targets; both are set once in the
 * constructor and exposed read-only.
 */
using BRIROREN.Data;

namespace BRIROREN.Proc
{
	public class LightIDCommandExecuteData
	{
		private OrderCommandSetting	_setting;
		public OrderCommandSetting Setting
		{
			get { return this._setting; }
		}

		private ClsProjectorInfo[] _projInfos;
		public ClsProjectorInfo[] ProjInfos
		{
			get { return this._projInfos; }
		}

		public LightIDCommandExecuteData( OrderCommandSetting setting, ClsProjectorInfo[] projInfos )
		{
			this._setting = setting;
			this._projInfos = projInfos;
		}
	}
}
