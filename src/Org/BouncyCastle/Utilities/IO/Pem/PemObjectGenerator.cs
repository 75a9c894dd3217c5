namespace Org.BouncyCastle.Utilities.IO.Pem
{
    /// <summary>
    /// A generic PEM object generator, users of this interface should be aware that the PemObjectGenerators
    /// may hold references to secret keys or passwords.
    /// </summary>
    public interface PemObjectGenerator
    {
        /// <summary>
        /// The returned object may carry secret keys or passwords, so avoid logging or caching it.
        /// </summary>
        PemObject Generate();
    }
}
