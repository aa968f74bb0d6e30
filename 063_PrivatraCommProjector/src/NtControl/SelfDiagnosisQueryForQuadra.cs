/*
 * Swaps in a PjHttp.SelfDiagnosisQueryForQuadra. The inherited getter casts to
 * PjHttp.SelfDiagnosisQuery, so this object must be castable to that type.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class SelfDiagnosisQueryForQuadra : SelfDiagnosisQuery
    {
        public SelfDiagnosisQueryForQuadra() : base()
        {
            _query = new PjHttp.SelfDiagnosisQueryForQuadra();
        }


    }
}
