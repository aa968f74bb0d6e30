/*
 * Differs from its base only by setting _bitCount to 64 after the base constructor runs.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class SelfDiagnosis64BitQuery : SelfDiagnosisQueryBase
 {
  public SelfDiagnosis64BitQuery() : base()
  {
   _bitCount = 64;
  }
 }
}
