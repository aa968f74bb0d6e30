/*
 * Differs from its base only by setting _bitCount to 256 after the base constructor runs.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class SelfDiagnosis256BitQuery : SelfDiagnosisQueryBase
 {
  public SelfDiagnosis256BitQuery() : base()
  {
   _bitCount = 256;
  }
 }
}
