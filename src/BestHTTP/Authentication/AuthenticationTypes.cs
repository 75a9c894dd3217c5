/*
 * HTTP authentication schemes, with Unknown as the default value 0.
 */
namespace BestHTTP.Authentication
{
    public enum AuthenticationTypes
    {
        Unknown,
        Basic,
        Digest
    }
}
