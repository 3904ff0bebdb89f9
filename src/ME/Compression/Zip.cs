using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ME.Compression
{
    /// <summary>
    /// Unpacking of zip archives (SharpZipLib, as the tar classes beside it in ME.Compression).
    /// </summary>
    public static class Zip
    {
        /// <summary>
        /// The content of the archive's first file entry, whatever it is called; null when the
        /// archive holds no file.
        /// </summary>
        public static byte[] DecompressFirstEntry(byte[] arrZip)
        {
            using (ZipInputStream zip = new ZipInputStream(new MemoryStream(arrZip)))
            {
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    if (!entry.IsFile)
                        continue;

                    MemoryStream ms = new MemoryStream();
                    zip.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            return null;
        }

        /// <summary>
        /// Unpacks every entry of the zip file into strTargetDir, keeping the folders inside the
        /// archive and overwriting files already there.
        /// </summary>
        public static void DecompressAll(string strZipPath, string strTargetDir)
        {
            new FastZip().ExtractZip(strZipPath, strTargetDir, null);
        }
    }
}
