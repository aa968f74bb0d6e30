/*
 * Wraps a PjHttp.SelfDiagnosisQuery for its SelfDiagnoses string. Subclasses may replace _query
 * after this constructor has run.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class SelfDiagnosisQuery : NtControlBinCommandBase
    {
        public string SelfDiagnoses { get => ((PjHttp.SelfDiagnosisQuery)_query).SelfDiagnoses; }

        public SelfDiagnosisQuery() : base()
        {
            _query = new PjHttp.SelfDiagnosisQuery();
        }


    }
}
