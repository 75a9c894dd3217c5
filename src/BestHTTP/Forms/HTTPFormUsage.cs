/*
 * Form encodings for a request, with Automatic as the default value 0.
 */
namespace BestHTTP.Forms
{
    public enum HTTPFormUsage
    {
        Automatic,
        UrlEncoded,
        Multipart,
        Unity,
    }
}
