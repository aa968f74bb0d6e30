using System;

namespace TALTEREL {
    /// <summary>
    /// Bit flags; All is Ews and Ixritec combined, Undefined is no bits.
    /// </summary>
    [Flags]
    public enum ClientSoftwareType {
        Undefined = 0,
        Ews = (1 << 0),
        Ixritec = (1 << 1),
        All = (Ews | Ixritec)
    }
}
