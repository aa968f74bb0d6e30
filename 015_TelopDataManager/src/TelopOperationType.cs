namespace TelopDataManager
{
    /// <summary>
    /// The numeric values are set explicitly, so keep them fixed if they are stored or compared as
    /// numbers.
    /// </summary>
    public enum TelopOperationType
    {
        Manual = 0,
        Schedule = 1
    }
}
