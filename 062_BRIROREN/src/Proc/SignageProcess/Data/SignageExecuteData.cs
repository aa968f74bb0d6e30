/*
 * Per-projector data for a signage run: the projector info, the login to use, the ordered actor
 * data to run, and the projector's overall result. UserId and Password give the projector's own
 * signage name and password unless UseDefaultSignageSetting is set, in which case the class
 * constants are used.
 */
using System.Collections.Generic;

namespace BRIROREN.Proc.SignageProcess.Data
{
	public class SignageExecuteData
	{
		private const string DEFAULT_SIGNAGE_USER_NAME = "admin1";
		private const string DEFAULT_SIGNAGE_PASSWORD = "<DEFAULT_SIGNAGE_PASSWORD>";

		private ClsProjectorInfo _pjInfo;
		public ClsProjectorInfo PjInfo { get { return _pjInfo; } }
		public string IpAddress { get { return _pjInfo.IPAddressStr; } }
		public string UserId
		{
			get
			{
				if (false == _pjInfo.UseDefaultSignageSetting)
				{
					return _pjInfo.SignageUserName;
				}
				return DEFAULT_SIGNAGE_USER_NAME;
			}
		}
		public string Password
		{
			get
			{
				if (false == _pjInfo.UseDefaultSignageSetting)
				{
					return _pjInfo.SignagePassword;
				}
				return DEFAULT_SIGNAGE_PASSWORD;
			}
		}


		private List<ExecuteActorDataBase> _exeActorDataList;
		public List<ExecuteActorDataBase> ExeActorDataList { get { return _exeActorDataList; } set { _exeActorDataList = value; } }

		public ProcessResults OneProjectorResult { get { return _procResult; } set { _procResult = value; } }
		/// <summary>
		/// Stays Undifined until the base process sets it once all of this projector's schedules
		/// have run.
		/// </summary>
		private ProcessResults _procResult = ProcessResults.Undifined;

		public SignageExecuteData(ClsProjectorInfo pjInfo)
		{
			_pjInfo = pjInfo;
		}
	}
}
