/*
 * Declares a root directory that exposes its list of send-target directories.
 */
using System.Collections.Generic;

namespace RennoTo.Data.ProgramDataForSending.Gateway
{
    public interface IGatewayDataRootDirectory
    {
        List<string> SendTargetDirectoryList { get; }
    }
}
