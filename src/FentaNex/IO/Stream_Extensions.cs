using System.IO;
using System.Text;

namespace FentaNex.IO
{
    /// <summary>
    /// Čtení celého streamu (odpovědi HTTP, rozbalovací streamy), od aktuální pozice do konce.
    /// </summary>
    public static class Stream_Extensions
    {
        public static byte[] ToArray(this Stream stream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static string ReadAllText(this Stream stream) => Encoding.UTF8.GetString(stream.ToArray());
    }
}
