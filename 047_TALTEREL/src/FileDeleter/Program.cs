using System;

namespace FileDeleter
{
    static class Program
    {
        /// <summary>
        /// Run definitions file delete process.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            doCommandLine(args);
        }
        /// <summary>
        /// Any exception from the deletion is swallowed, so the process always exits normally with
        /// no report.
        /// </summary>
        private static void doCommandLine(string[] args)
        {
            try
            {
                DefinitionsFileDeleter.Delete();
            }
            catch
            {
                //Nothing to do.
            }
        }
    }
}
