using System.IO;

namespace Org.BouncyCastle.Utilities.Encoders
{
    /**
     * Encode and decode byte arrays (typically from binary to 7-bit ASCII
     * encodings).
     */
    public interface IEncoder
    {
        /// <summary>
        /// Each method reads the given input and writes the converted bytes to outStream.
        /// </summary>
        int Encode(byte[] data, int off, int length, Stream outStream);

        int Decode(byte[] data, int off, int length, Stream outStream);

        int DecodeString(string data, Stream outStream);
    }
}
