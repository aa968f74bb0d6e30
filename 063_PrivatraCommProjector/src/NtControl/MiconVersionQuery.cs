/*
 * Wraps a PjHttp.MiconVersionQuery. Type is an int read and written on the wrapped object, and
 * MiconVersion returns the string that the wrapped object holds.
 */
using System;

namespace Privatra.Comm.Projector.NtControl
{
    public class MiconVersionQuery : NtControlMisCommandBase
    {
        public int Type { get => ((PjHttp.MiconVersionQuery)_query).Type; set => ((PjHttp.MiconVersionQuery)_query).Type = value; }
        public string MiconVersion { get => ((PjHttp.MiconVersionQuery)_query).MiconVersion; }

        public MiconVersionQuery() : base()
        {
            _query = new PjHttp.MiconVersionQuery();
        }
    }
}
