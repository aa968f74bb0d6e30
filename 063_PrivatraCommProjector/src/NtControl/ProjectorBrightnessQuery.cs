/*
 * Exposes brightness, sensor, signal and permission results through NtControl command classes that
 * each wrap a same-named PjHttp query. Each constructor runs base() first and then stores the
 * PjHttp object in the inherited _query field. Each property casts _query back to that exact
 * PjHttp type with as and forwards to the property of the same name. This layer does no parsing or
 * checking, so whatever string the PjHttp object holds, including null, reaches the caller
 * unchanged.
 */
namespace Privatra.Comm.Projector.NtControl
{
	/// <summary>
	/// Holds six numbered name and value pairs, where DriveRateNName and DriveRateNValue with the
	/// same N describe one entry, so callers must pair them by number, for example DriveRate2Name
	/// with DriveRate2Value.
	/// </summary>
	public class BrightnessDriveRateLastCalibQuery : NtControlMisCommandBase
	{
		/// <summary>
		/// Like every property here, the getter re-reads the wrapped object on each call, so two
		/// reads can differ if that object changes in between.
		/// </summary>
		public string DriveRate1Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate1Name;

		public string DriveRate1Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate1Value;

		public string DriveRate2Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate2Name;

		public string DriveRate2Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate2Value;

		public string DriveRate3Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate3Name;

		public string DriveRate3Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate3Value;

		public string DriveRate4Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate4Name;

		public string DriveRate4Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate4Value;

		public string DriveRate5Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate5Name;

		public string DriveRate5Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate5Value;

		public string DriveRate6Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate6Name;

		public string DriveRate6Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery).DriveRate6Value;

		/// <summary>
		/// base() runs before _query is assigned, so the base constructor cannot reach the PjHttp
		/// query created here.
		/// </summary>
		public BrightnessDriveRateLastCalibQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.BrightnessDriveRateLastCalibQuery();
		}
	}

	/// <summary>
	/// Has the same six-pair shape as the last-calibration class but is backed by a different
	/// PjHttp type; each cast must name BrightnessDriveRateRealTimeQuery, since casting to the
	/// last-calibration type would give null and throw on access.
	/// </summary>
	public class BrightnessDriveRateRealTimeQuery : NtControlMisCommandBase
	{
		public string DriveRate1Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate1Name;

		public string DriveRate1Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate1Value;

		public string DriveRate2Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate2Name;

		public string DriveRate2Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate2Value;

		public string DriveRate3Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate3Name;

		public string DriveRate3Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate3Value;

		public string DriveRate4Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate4Name;

		public string DriveRate4Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate4Value;

		public string DriveRate5Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate5Name;

		public string DriveRate5Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate5Value;

		public string DriveRate6Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate6Name;

		public string DriveRate6Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery).DriveRate6Value;

		/// <summary>
		/// Construction is the only place this class sets _query; nothing here replaces it later.
		/// </summary>
		public BrightnessDriveRateRealTimeQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.BrightnessDriveRateRealTimeQuery();
		}
	}

	/// <summary>
	/// Although it is named a request, it only wraps a PjHttp object and exposes one read-only
	/// string, like the query classes.
	/// </summary>
	public class BrightnessPermissionRequest : NtControlMisCommandBase
    {
		public BrightnessPermissionRequest() : base()
		{
			// The PjHttp BrightnessPermissionRequest is a distinct type with the same simple name;
			// the fully qualified name keeps the two apart, since the bare name would resolve to
			// this NtControl class inside its own namespace.
			_query = new Privatra.Comm.Projector.PjHttp.BrightnessPermissionRequest();
		}

		/// <summary>
		/// This property is declared after the constructor, unlike most classes here; member order
		/// has no effect on behaviour.
		/// </summary>
		public string BrightnessPermission => (_query as Privatra.Comm.Projector.PjHttp.BrightnessPermissionRequest).BrightnessPermission;
    }

	/// <summary>
	/// Holds six sensor name and value pairs without the SensorDate member that
	/// BrightnessSensorLastCalibQuery adds, so code switching between the two must not rely on a
	/// date.
	/// </summary>
	public class BrightnessSensorLastCalib2Query : NtControlMisCommandBase
	{
		public string Sensor1Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor1Name;

		public string Sensor1Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor1Value;

		public string Sensor2Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor2Name;

		public string Sensor2Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor2Value;

		public string Sensor3Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor3Name;

		public string Sensor3Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor3Value;

		public string Sensor4Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor4Name;

		public string Sensor4Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor4Value;

		public string Sensor5Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor5Name;

		public string Sensor5Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor5Value;

		public string Sensor6Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor6Name;

		public string Sensor6Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query).Sensor6Value;

		/// <summary>
		/// The PjHttp type named here must match the casts above; changing only one of them makes
		/// every getter throw NullReferenceException.
		/// </summary>
		public BrightnessSensorLastCalib2Query() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalib2Query();
		}
	}

	/// <summary>
	/// Holds the same six sensor pairs as the other sensor classes plus SensorDate, all read from
	/// the PjHttp BrightnessSensorLastCalibQuery.
	/// </summary>
	public class BrightnessSensorLastCalibQuery : NtControlMisCommandBase
	{
		public string Sensor1Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor1Name;

		/// <summary>
		/// Each value is a string as held by the wrapped object, so numeric use needs parsing by
		/// the caller, which must handle null or non-numeric text.
		/// </summary>
		public string Sensor1Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor1Value;

		public string Sensor2Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor2Name;

		public string Sensor2Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor2Value;

		public string Sensor3Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor3Name;

		public string Sensor3Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor3Value;

		public string Sensor4Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor4Name;

		public string Sensor4Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor4Value;

		public string Sensor5Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor5Name;

		public string Sensor5Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor5Value;

		public string Sensor6Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor6Name;

		public string Sensor6Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).Sensor6Value;

		/// <summary>
		/// Returned as a raw string; this class does no date parsing or format check.
		/// </summary>
		public string SensorDate => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery).SensorDate;

		public BrightnessSensorLastCalibQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.BrightnessSensorLastCalibQuery();
		}
	}

	/// <summary>
	/// This is the real-time counterpart, with the six sensor pairs and no date member.
	/// </summary>
	public class BrightnessSensorRealTimeQuery : NtControlMisCommandBase
	{
		public string Sensor1Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor1Name;

		public string Sensor1Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor1Value;

		public string Sensor2Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor2Name;

		public string Sensor2Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor2Value;

		public string Sensor3Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor3Name;

		public string Sensor3Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor3Value;

		public string Sensor4Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor4Name;

		public string Sensor4Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor4Value;

		public string Sensor5Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor5Name;

		public string Sensor5Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor5Value;

		public string Sensor6Name => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor6Name;

		/// <summary>
		/// Sensor6Value belongs with Sensor6Name; this class adds no check that both are set.
		/// </summary>
		public string Sensor6Value => (_query as Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery).Sensor6Value;

		public BrightnessSensorRealTimeQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.BrightnessSensorRealTimeQuery();
		}
	}

	/// <summary>
	/// Exposes one string, Ch1InputSignal, read from the same-named PjHttp query.
	/// </summary>
	public class Ch1InputSignalQuery : NtControlMisCommandBase
	{
		public Ch1InputSignalQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.Ch1InputSignalQuery();
		}

		public string Ch1InputSignal => (_query as Privatra.Comm.Projector.PjHttp.Ch1InputSignalQuery).Ch1InputSignal;
	}

	/// <summary>
	/// Forwards one read-only string, BrightnessControl, from the wrapped PjHttp query; there is no
	/// setter, so this class cannot change the value.
	/// </summary>
	public class BrightnessControlQuery : NtControlMisCommandBase
    {
		public BrightnessControlQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.BrightnessControlQuery();
		}

		public string BrightnessControl => (_query as Privatra.Comm.Projector.PjHttp.BrightnessControlQuery).BrightnessControl;
    }
}
