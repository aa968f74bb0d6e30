namespace BRIROREN.Maintenance
{
    /// <summary>
    /// Results of the licence DLL's GetLicenseInfo that the data control tells apart.
    /// </summary>
    public enum RMLicenseStatus
    {
        /// <summary>No licence key (0x102).</summary>
        NotFound = 258,
    }
}
