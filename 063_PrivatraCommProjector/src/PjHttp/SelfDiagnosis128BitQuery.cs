/*
 * Differs from its base only by setting _bitCount to 128 after the base constructor runs.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class SelfDiagnosis128BitQuery : SelfDiagnosisQueryBase
 {
  public SelfDiagnosis128BitQuery() : base()
  {
   _bitCount = 128;
  }
 }
}
