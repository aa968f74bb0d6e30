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
        All = (Ews | Ixritec),

        // The names the callers use. A device carries the bits of the clients that list it
        // (ADVANCE_WARNING, ADVANCE_WARNING_EX with the Ews bit); a caller that lists devices asks
        // for the bits a device must carry, so the service's own clients and the database upload
        // that PJMC reads (EasyWebStudio, whose device list takes every device) ask for no bit
        // (every device) and the Ews-side clients ask for the Ews bit.
        None = Undefined,
        Unset = Undefined,
        ADVANCE_WARNING = Ixritec,
        ADVANCE_WARNING_EX = All,
        ALL = Undefined,
        WindowsSoftware = Undefined,
        TALTERELBrowser = Undefined,
        IXRITEC = Undefined,
        PJMObserver = Undefined,
        Analysis = Undefined,
        ClientUtility = Undefined,
        CSC = Undefined,
        EasyWebStudio = Undefined,
        WebControl = Ews,
        Pjmc = Ews,
        PJ_ADVICE_WEB = Ews,
    }
}
