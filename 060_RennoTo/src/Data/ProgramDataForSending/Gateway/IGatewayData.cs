/*
 * Declares gateway data that exposes files to resend, a directory name, and creation.
 */
using System.Collections.Generic;

namespace RennoTo.Data.ProgramDataForSending.Gateway
{
    public interface IGatewayData
    {
        System.Collections.Generic.List<string> ResendFiles { get; }
        string DirectoryName { get; }
        void Create();
    }
}
