/*
 * Encrypts and decrypts whole streams with Rijndael, using a key derived from the static pwd array
 * and a fixed IV, so data written by CreateEncryptedStream reads back through
 * CreateDecryptedStream. Both directions buffer the complete result in a MemoryStream positioned
 * at 0. The caller therefore gets an independent, seekable stream. The filename overloads open the
 * file, delegate to the stream overloads and always close the file in finally.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;


namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Helps us to encrypt and decrypt streams
    /// </summary>
    internal static class Encryptor
    {
        #region Member Variables

        /// <summary>
        /// pwd is built once in the static constructor from pwd1 and pwd2 and is the password given
        /// to PasswordDeriveBytes in both directions; changing either source array makes data
        /// encrypted earlier unreadable.
        /// </summary>
        private static readonly byte[] pwd;

        private static readonly byte[] pwd1;
        private static readonly byte[] pwd2;
        #endregion

        public const bool USE_ENCRYPTION = true;

        /// <summary>
        /// pwd must be allocated before Scramble runs, because Scramble writes into that field
        /// instead of returning a new array.
        /// </summary>
        static Encryptor()
        {
            pwd1 = new byte[16];
            pwd2 = new byte[16];
            pwd = new byte[16];

            Scramble(pwd1, pwd2);
        }

        /// <summary>
        /// Scrambles the given byte arrays together to form one password
        /// </summary>
        /// <param name="array1">First Byte array</param>
        /// <param name="array2">Second Byte array</param>
        private static void Scramble(byte[] array1, byte[] array2)
        {
            // Even indices come from array1 and odd ones from array2: pwd[0] = array1[0], pwd[1] =
            // array2[1], pwd[2] = array1[2]; both inputs need at least 16 bytes.
            for (int i = 0; i < 16; i++)
            {
                if (i % 2 == 0)
                    pwd[i] = array1[i];
                else pwd[i] = array2[i];
            }
        }

        /// <summary>
        /// Copies one stream to another
        /// </summary>
        /// <param name="src">Source stream</param>
        /// <param name="dest">Destination stream</param>
        internal static void CopyStream(Stream src, Stream dest)
        {
            // Reads chunks of up to 10240 bytes until Read returns 0; neither stream is flushed or
            // closed here.
            byte[] buffer = new byte[10240];

            int bytesRead = src.Read(buffer, 0, buffer.Length);

            while (bytesRead > 0)
            {
                // Only bytesRead bytes are written because a chunk can be short: a 25000-byte
                // source copies as 10240, 10240 and 4520 bytes.
                dest.Write(buffer, 0, bytesRead);
                bytesRead = src.Read(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Creates a new decyption stream from the given filename
        /// </summary>
        /// <param name="fileName">File to use as source</param>
        /// <returns>Decryption stream to use</returns>
        internal static Stream CreateDecryptedStream(string fileName)
        {
            Stream stream = File.OpenRead(fileName);

            try
            {
                // With encryption on, the overload has already read the whole file into a
                // MemoryStream, so closing the file afterwards does not affect the returned
                // stream.
                return CreateDecryptedStream(stream);
            }
            finally
            {
                stream.Close();
                stream = null;
            }
        }

        /// <summary>
        /// Creates a decryption stream using the given stream as the base
        /// </summary>
        /// <param name="stream">Source stream</param>
        /// <returns>Destination stream</returns>
        internal static Stream CreateDecryptedStream(Stream stream)
        {
            // if we dont use encryption, just return the stream
            if (!USE_ENCRYPTION)
                return stream;

            // sets up the new Rijndael provider and 
            // stream the source into a decryption stream
            Rijndael rijndael = Rijndael.Create();
            // The key is 16 bytes from PasswordDeriveBytes over pwd with no salt, which gives the
            // same bytes on every call, so both directions use one key and IV. Rijndael.Create
            // defaults to CBC with PKCS7 padding, so a wrong key or truncated input usually throws
            // CryptographicException during the copy.
            CryptoStream s = new CryptoStream(stream, rijndael.CreateDecryptor(
                    new PasswordDeriveBytes(pwd,
                        null).GetBytes(16),
                new byte[16]), CryptoStreamMode.Read);

            // copy the decrypted stream a memory stream so a 
            // serializer (for example), can use it, slow, but it works.
            MemoryStream returnStream = new MemoryStream();
            // Reading the CryptoStream to its end removes the padding; closing it also closes the
            // source stream that was passed in.
            CopyStream(s, returnStream);
            s.Close();
            s = null;

            // reset the position of the returning stream and return it.
            returnStream.Position = 0;
            // The position is reset so a reader such as a serializer starts at the first decrypted
            // byte.
            return returnStream;
        }

        /// <summary>
        /// Creates a new encryption stream from the given filename
        /// </summary>
        /// <param name="fileName">File to use as source</param>
        /// <returns>Encryptoin stream to use</returns>
        internal static Stream CreateEncryptedStream(string fileName)
        {
            // The file is opened read-only and holds the plain data to encrypt.
            Stream stream = File.OpenRead(fileName);
            try
            {
                return CreateEncryptedStream(stream);
            }
            finally
            {
                stream.Close();
                stream = null;
            }

        }

        /// <summary>
        /// Creates an encryption stream using the given stream as the base
        /// </summary>
        /// <param name="stream">Source stream</param>
        /// <returns>Destination stream</returns>
        internal static Stream CreateEncryptedStream(Stream stream)
        {
            // set up the new Rijndael provider and
            // copy the source stream to an encrypted one.
            Rijndael rijndael = Rijndael.Create();
            MemoryStream encrypted = new MemoryStream();
            // The source stream is read to its end but left open; the caller still owns it.
            CryptoStream s = new CryptoStream(encrypted, rijndael.CreateEncryptor(
                new PasswordDeriveBytes(pwd,
                    null).GetBytes(16),
                new byte[16]),
                    CryptoStreamMode.Write);

            // copy the source into the encryption stream and return the encrypted bytes.
            CopyStream(stream, s);
            // FlushFinalBlock writes the padded last block; without it the final partial block
            // would be missing and decryption would fail.
            s.FlushFinalBlock();
            s.Close();

            // Closing s also closes encrypted, but ToArray still works on a closed MemoryStream,
            // so the bytes are copied into a new stream positioned at 0.
            return new MemoryStream(encrypted.ToArray());
        }
    }
}
