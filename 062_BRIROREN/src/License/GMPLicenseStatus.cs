namespace BRIROREN.Data
{
    /// <summary>
    /// "Status" of a licence entry in the licence DLL's reply (the numbers InterfaceDllWrapper reads:
    /// 1 pre-use, 2 active, 3 expired).
    /// </summary>
    public enum GMPLicenseStatus
    {
        None = 0,
        PreUse = 1,
        Active = 2,
        Stopping = 3,
    }
}
