namespace BRIROREN
{
    public partial class ClsBRIRORENMainControl
    {
        /// <summary>
        /// File filter of the registration-file dialog: the file is read as comma-separated lines
        /// (IP address, user, password[, PJLink password]).
        /// </summary>
        private string createRegistFileFilter()
        {
            return "CSV (*.csv)|*.csv|All files (*.*)|*.*";
        }
    }
}
