/*
 * Text encryption and XML serialization helpers. Encrypt and Decrypt share one format: Base64 of a
 * 16-byte IV followed by Rijndael ciphertext, keyed by the MD5 hash of the key text. The XML
 * methods convert an object of type T to and from a string, a file or a stream with XmlSerializer,
 * and writing uses entitized newlines and indentation.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

namespace TelteZa.Shared
{
    public static class Serializer
    {
        public static String Encrypt(String plainText, String keyText)
        {
            using (RijndaelManaged rmCrypto = new RijndaelManaged())
            {

                // MD5 yields 16 bytes, so the key is 128 bits whatever the length of keyText.
                using (MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider())
                    rmCrypto.Key = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(keyText));

                // A fresh random IV on each call makes equal inputs encrypt to different outputs,
                // so Decrypt must read the IV from the data.
                rmCrypto.GenerateIV();

                Byte[] iv = rmCrypto.IV;

                using (MemoryStream ms = new MemoryStream())
                {

                    // The IV goes in front of the ciphertext, and Decrypt reads it back from
                    // there.
                    ms.Write(iv, 0, iv.Length);

                    using (CryptoStream cs = new CryptoStream(ms, rmCrypto.CreateEncryptor(), CryptoStreamMode.Write))
                    {

                        Byte[] bytes = Encoding.UTF8.GetBytes(plainText);

                        cs.Write(bytes, 0, bytes.Length);
                        // Writes the last padded block before the buffer is read. For example 5
                        // plaintext bytes pad to 16, plus the 16 IV bytes gives 32 bytes, or 44
                        // Base64 characters.
                        cs.FlushFinalBlock();

                        return Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
        }

        public static String Decrypt(String encryptedText, String keyText)
        {
            // Null or empty input gives null instead of an exception.
            if (String.IsNullOrEmpty(encryptedText))
                return null;

            using (RijndaelManaged rmCrypto = new RijndaelManaged())
            {
                // Matches the 128-bit default block size, which is the IV length Encrypt writes.
                Int32 ivLength = 16;
                using (MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider())
                    rmCrypto.Key = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(keyText));
                
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(encryptedText)))
                {
                    Byte[] iv = new Byte[ivLength];
                    ms.Read(iv, 0, ivLength);

                    rmCrypto.IV = iv;

                    using (CryptoStream cs = new CryptoStream(ms, rmCrypto.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        // Plaintext is never longer than the ciphertext after the IV, so this
                        // buffer holds it. The loop reads until the stream ends because one Read
                        // may return only part of the data.
                        Byte[] bytes = new Byte[Convert.ToInt32(ms.Length - ivLength) + 1];

                        Int32 count = 0;
                        Int32 read;
                        while ((read = cs.Read(bytes, count, bytes.Length - count)) > 0)
                            count += read;

                        return Encoding.UTF8.GetString(bytes, 0, count);
                    }
                }
            }
        }

        public static T GetFromXml<T>(String xml)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (XmlReader xr = XmlReader.Create(new StringReader(xml)))
            {
                return (T)ser.Deserialize(xr);
            }
        }

        /// <summary>
        /// FileShare.Read lets other readers open the file at the same time.
        /// </summary>
        public static T Load<T>(String fileName)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (XmlReader xr = XmlReader.Create(fs))
            {
                return (T)ser.Deserialize(xr);
            }
        }

        public static T Load<T>(Stream stream)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            // By default the XmlReader leaves the stream open, so the caller still owns and
            // disposes it.
            using (XmlReader xr = XmlReader.Create(stream))
            {
                return (T)ser.Deserialize(xr);
            }
        }

        public static String GetXml<T>(T serializerObject)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            // Entitize writes newlines inside values as character references, so they survive a
            // round trip through the XML.
            XmlWriterSettings settings = new XmlWriterSettings() { NewLineHandling = NewLineHandling.Entitize, Indent = true };
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter xw = XmlWriter.Create(sw, settings))
                {
                    ser.Serialize(xw, serializerObject);
                    sw.Flush();                    
                }
                // Read after the XmlWriter is disposed, so all of its buffered output is already
                // in the StringWriter.
                return sw.ToString();
            }
        }


        public static void Save<T>(T serializerObject, String fileName)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            XmlWriterSettings settings = new XmlWriterSettings() { NewLineHandling = NewLineHandling.Entitize, Indent = true };

            // Creates the file or overwrites an existing one.
            using (XmlWriter xw = XmlWriter.Create(fileName, settings))
            {
                ser.Serialize(xw, serializerObject);
                xw.Flush();
            }
        }
    }
}
