/*
 * Callback type reporting an add, remove or clear list operation.
 */
namespace BRIROREN.Data
{
    public delegate void ErrGridEventHandler(EnuListOperation operation, ErrGridEventArgs e);

    public enum EnuListOperation
    {
        Add,
        Remove,
        Clear
    }
}
