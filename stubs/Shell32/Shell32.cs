// Stand-in for Interop.Shell32 (Windows Shell automation): only the members PJMC calls.
// The objects come from the Shell's COM class, which is not registered on this machine.
namespace Shell32
{
    public interface Folder
    {
        FolderItem ParseName(string bName);
        string GetDetailsOf(object vItem, int iColumn);
    }

    public interface FolderItem
    {
    }
}
