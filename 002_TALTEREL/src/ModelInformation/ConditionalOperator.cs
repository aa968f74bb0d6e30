namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// Explicit values keep the stored or serialized numbers stable if members are reordered.
    /// </summary>
    public enum ConditionalOperator
    {
        /// <summary>
        /// Zero is the default, so an unset operator matches anything.
        /// </summary>
        Any = 0,
        Equals = 1,
        GreaterThan = 2,
        LessThan = 3,
        StartsWith = 4,
        EndsWith = 5,

        // Names that other versions of the callers use for the same values.
        All = Any, Equal = Equals,
    }
}
