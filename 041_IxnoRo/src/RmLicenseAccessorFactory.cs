/*
 * Hands callers an IAccessor while the Accessor class itself stays internal.
 */
namespace IxnoRo
{
    public static class RmLicenseAccessorFactory
    {
        public static IAccessor Create()
        {
            return new Accessor();
        }
    }
}
