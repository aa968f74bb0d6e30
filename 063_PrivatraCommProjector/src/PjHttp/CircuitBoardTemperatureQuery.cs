/*
 * Sends a QVX request built from the base class's _reqKey, and supplies TMBS as the command header
 * through setCommandHeader.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class CircuitBoardTemperatureQuery : FPTemperatureQueryBase
 {

  public CircuitBoardTemperatureQuery() : base()
  { }

  public override string GetCommandBody()
  {
   return String.Format("QVX:{0}", _reqKey);
  }

  protected override void setCommandHeader()
  {
   _cmdHeader = "TMBS";
  }
 }
}
