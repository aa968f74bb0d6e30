/*
 * Maps each base pipe name to the OS pipe name and to the direction each end opens it with, and
 * helps with pipe security and existence checks. The two direction tables mirror each other:
 * server Out pairs with client In, server In with client Out, and InOut with InOut, so each name
 * fixes which side writes first. The client and server enums are converted to Name by numeric
 * value, so all three enums must list the eleven base names in the same order.
 */
using System;
using System.IO.Pipes;
using System.Linq;

namespace NamedPipe.Common
{
    internal static class PipeManager
    {
        /// <summary>
        /// A new member needs a case in both direction switches, or their default branch throws.
        /// </summary>
        public enum Name
        {
            ToPJAWService2,
            ToRennoTo2,
            ToIxritecBriroren1,
            SetDatabase,
            GetDatabase,
            NotificateDB,
            ToIxritec1,
            ToIxritecScheduler2,
            ToRennoTo1,
            ToPJAWDatabaseMonitor1,
            ToPJAWServiceAppComm2,

        };


        /// <summary>
        /// Prefix of every pipe name; for example, GetDatabase becomes "NamedPipeGetDatabase".
        /// </summary>
        private const string PIPE_NAME = "NamedPipe";
        /// <summary>
        /// The directory through which named pipes can be enumerated as files.
        /// </summary>
        private const string PIPE_DIRECTORY = @"\\.\pipe\";

        /// <summary>
        /// In InOut the server reads a request and writes a reply; Out pushes data to clients; In
        /// only receives.
        /// </summary>
        public static PipeDirection GetDirectionServer(Name name)
        {
            switch (name)
            {
                case Name.ToPJAWService2:
                    return PipeDirection.InOut;
                case Name.ToRennoTo2:
                    return PipeDirection.InOut;
                case Name.ToIxritecBriroren1:
                    return PipeDirection.Out;
                case Name.SetDatabase:
                    return PipeDirection.InOut;
                case Name.GetDatabase:
                    return PipeDirection.InOut;
                case Name.NotificateDB:
                    return PipeDirection.Out;
                case Name.ToIxritec1:
                    return PipeDirection.In;
                case Name.ToIxritecScheduler2:
                    return PipeDirection.InOut;
                case Name.ToRennoTo1:
                    return PipeDirection.In;
                case Name.ToPJAWDatabaseMonitor1:
                    return PipeDirection.In;
                case Name.ToPJAWServiceAppComm2:
                    return PipeDirection.InOut;

                default: throw new Exception("Not Exist " + name.ToString());
            }
        }

        /// <summary>
        /// Each case must stay the mirror of GetDirectionServer for the same name so both ends
        /// agree on who writes.
        /// </summary>
        public static PipeDirection GetDirectionClient(Name name)
        {
            switch (name)
            {
                case Name.ToPJAWService2:
                    return PipeDirection.InOut;
                case Name.ToRennoTo2:
                    return PipeDirection.InOut;
                case Name.ToIxritecBriroren1:
                    return PipeDirection.In;
                case Name.SetDatabase:
                    return PipeDirection.InOut;
                case Name.GetDatabase:
                    return PipeDirection.InOut;
                case Name.NotificateDB:
                    return PipeDirection.In;
                case Name.ToIxritec1:
                    return PipeDirection.Out;
                case Name.ToIxritecScheduler2:
                    return PipeDirection.InOut;
                case Name.ToRennoTo1:
                    return PipeDirection.Out;
                case Name.ToPJAWDatabaseMonitor1:
                    return PipeDirection.Out;
                case Name.ToPJAWServiceAppComm2:
                    return PipeDirection.InOut;

                default: throw new Exception("Not Exist " + name.ToString());
            }
        }

        /// <summary>
        /// The access rules of a server pipe; Mono on Unix refuses them (its pipes are Unix
        /// sockets), so there the pipe is created without.
        /// </summary>
        public static PipeSecurity? GetPipeSecurity(PipeSecurity permission)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? permission : null;
        }

        /// <summary>
        /// Compares full paths exactly, so name must be the bare pipe name as GetPipeName builds
        /// it, without the directory.
        /// </summary>
        public static bool IsExistPipe(string name)
        {
            return System.IO.Directory.EnumerateFiles(PIPE_DIRECTORY).Contains(PIPE_DIRECTORY + name);
        }
        public static string GetPipeName(Name name)
        {
            // Uses the member's text, so renaming a member changes the pipe name both ends must
            // share.
            return PIPE_NAME + name.ToString();
        }
    }
}
