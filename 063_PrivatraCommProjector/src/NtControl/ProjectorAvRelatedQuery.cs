/*
 * Wraps PjHttp query objects for use through the NtControl command base. Each class's constructor
 * stores a new PjHttp query of the same name in the inherited _query field. Each property then
 * reads or writes the matching property on that object by casting _query back with as. Nothing is
 * cached here, so every read reflects the wrapped object's current state.
 */
namespace Privatra.Comm.Projector.NtControl
{
	public class ACCurrentValueQuery : NtControlMisCommandBase
	{
		/// <summary>
		/// The as cast yields null if _query has been replaced with any other type, and the member
		/// access then throws NullReferenceException, so _query must stay the object set in the
		/// constructor.
		/// </summary>
		public string ACCurrentValue => (_query as Privatra.Comm.Projector.PjHttp.ACCurrentValueQuery).ACCurrentValue;

		public ACCurrentValueQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.ACCurrentValueQuery();
		}
	}

	public class AirFilterClogSensorQuery : NtControlMisCommandBase
	{
		public string FilterClogSensorTemp => (_query as Privatra.Comm.Projector.PjHttp.AirFilterClogSensorQuery).FilterClogSensorTemp;

		public string FilterClogSensorThreshold => (_query as Privatra.Comm.Projector.PjHttp.AirFilterClogSensorQuery).FilterClogSensorThreshold;

		public string FilterClogSensorIsInvalid => (_query as Privatra.Comm.Projector.PjHttp.AirFilterClogSensorQuery).FilterClogSensorIsInvalid;

		public string FilterClogSensorFanLevel => (_query as Privatra.Comm.Projector.PjHttp.AirFilterClogSensorQuery).FilterClogSensorFanLevel;

		public string FilterClogSensorAltitude => (_query as Privatra.Comm.Projector.PjHttp.AirFilterClogSensorQuery).FilterClogSensorAltitude;

		public string FilterClogSensorClogCount => (_query as Privatra.Comm.Projector.PjHttp.AirFilterClogSensorQuery).FilterClogSensorClogCount;

		public AirFilterClogSensorQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.AirFilterClogSensorQuery();
		}
	}

	public class AirFilterTempQuery : NtControlMisCommandBase
	{
		public string SensorTemp => (_query as Privatra.Comm.Projector.PjHttp.AirFilterTempQuery).SensorTemp;

		public string SensorAd => (_query as Privatra.Comm.Projector.PjHttp.AirFilterTempQuery).SensorAd;

		public string SensorCorrection => (_query as Privatra.Comm.Projector.PjHttp.AirFilterTempQuery).SensorCorrection;

		public AirFilterTempQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.AirFilterTempQuery();
		}
	}

	public class AvMuteControlQuery : NtControlMisCommandBase
	{
		public int Mode
		{ 
			get => (_query as Privatra.Comm.Projector.PjHttp.AvMuteControlQuery).Mode;
			// The setter stores nothing on this class; the value goes straight onto the wrapped
			// PjHttp object.
			set => (_query as Privatra.Comm.Projector.PjHttp.AvMuteControlQuery).Mode = value; 
		}

		public string Response => (_query as Privatra.Comm.Projector.PjHttp.AvMuteControlQuery).Response;

		public AvMuteControlQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.AvMuteControlQuery();
		}
	}

	public class AvMuteInfoQuery : NtControlMisCommandBase
	{
		/// <summary>
		/// The enum type belongs to the PjHttp class, so callers work with the PjHttp nested
		/// AvMuteStatus values directly.
		/// </summary>
		public Privatra.Comm.Projector.PjHttp.AvMuteInfoQuery.AvMuteStatus AvMuteState => (_query as Privatra.Comm.Projector.PjHttp.AvMuteInfoQuery).AvMuteState;

		public AvMuteInfoQuery() : base()
		{
			_query = new Privatra.Comm.Projector.PjHttp.AvMuteInfoQuery();
		}
	}
}
