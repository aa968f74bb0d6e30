/*
 * Declares LatestData, a sealed class with no members or behavior.
 */
namespace RennoTo.Data
{
    public sealed class LatestData
    {
    }
}
