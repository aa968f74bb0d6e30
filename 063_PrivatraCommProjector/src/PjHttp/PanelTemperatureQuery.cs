/*
 * Sends a QVX request built from the base class's _reqKey, and supplies TMPS as the command header
 * through setCommandHeader.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class PanelTemperatureQuery : FPTemperatureQueryBase
 {

  public PanelTemperatureQuery() : base()
  { }

  public override string GetCommandBody()
  {
   return String.Format("QVX:{0}", _reqKey);
  }

  protected override void setCommandHeader()
  {
   _cmdHeader = "TMPS";
  }
 }
}
