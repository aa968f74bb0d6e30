namespace Dorvitro.Net.Http
{
    /// <summary>
    /// HTTPメソッド名
    /// </summary>
    public enum MethodType
    {
        /// <summary>
        /// Only GET and POST are defined. No other HTTP method can be requested.
        /// </summary>
        Get,
        Post,
    }
}
