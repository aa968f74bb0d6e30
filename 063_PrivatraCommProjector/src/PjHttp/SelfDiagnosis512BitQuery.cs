/*
 * Differs from its base only by setting _bitCount to 512 after the base constructor runs.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class SelfDiagnosis512BitQuery : SelfDiagnosisQueryBase
 {
  public SelfDiagnosis512BitQuery() : base()
  {
   _bitCount = 512;
  }
 }




}
