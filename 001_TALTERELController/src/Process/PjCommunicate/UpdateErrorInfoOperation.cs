/*
 * Derives error statuses by passing the string form of the first tracked item's value to the
 * model's error-info definition, which does the interpretation.
 */
using System.Collections.Generic;
using Privatra.Comm.Projector;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

using ErrorInfoQuery = Privatra.Comm.Projector.PjHttp.ErrorInfoQuery;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	internal class UpdateErrorInfoOperation : UpdateInfoOperation
	{
		public UpdateErrorInfoOperation(List<ProjectorInternalData> dataList)
			: base(dataList)
		{
		}

		protected override List<ErrorStatus> GetInternalErrorStatus(DeviceInfoBase projectorInfo)
		{
			// Models without an error-info definition report no errors as an empty list rather
			// than null.
			if (projectorInfo.ModelInformation.ErrorInfoDefinition == null)
			{
				return new List<ErrorStatus>();
			}

			return projectorInfo.ModelInformation.ErrorInfoDefinition.GetErrorStatus(_internalDataList[0].ToValueString());
		}
	}
}
