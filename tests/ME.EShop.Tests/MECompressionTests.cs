/*
 * Round-trips tar archives through ME.Compression's TarWriter and TarReader. One test writes with
 * compression and a file filter, one reads a gzip tar built directly with SharpZipLib, and one
 * checks that a writer given false produces an uncompressed tar. Each test works in its own random
 * temp directory from NewDir and deletes it at the end.
 */
using System.Collections.Generic;
using System.IO;
using ME.Compression;
using Xunit;

namespace ME.EShop.Tests
{
    public class MECompressionTests
    {
        static string NewDir()
        {
            // A random name keeps concurrent runs from sharing files.
            string strDir = Path.Combine(Path.GetTempPath(), "h5-tar-" + Path.GetRandomFileName());
            Directory.CreateDirectory(strDir);
            return strDir;
        }

        [Fact]
        public void Tar_Bzip2RoundTrip_KeepsNamesAndContent()
        {
            string strDir = NewDir();
            string strSrc = Path.Combine(strDir, "src");
            Directory.CreateDirectory(Path.Combine(strSrc, "sub"));
            File.WriteAllText(Path.Combine(strSrc, "a.txt"), "alfa");
            File.WriteAllText(Path.Combine(strSrc, "sub", "b.txt"), "beta");
            File.WriteAllText(Path.Combine(strSrc, "skip.log"), "x");
            string strTar = Path.Combine(strDir, "pack.tar.gz");

            // Files go under the "data" prefix with forward slashes, and the filter keeps skip.log
            // out of the archive.
            using (var writer = new TarWriter(strTar, true))
                writer.AddDirRecursive(strSrc, "data", f => !f.EndsWith(".log"));

            var names = new List<string>();
            string strOut = Path.Combine(strDir, "out");
            using (var reader = new TarReader(strTar))
            {
                foreach (var entry in reader.EnumerateContent())
                {
                    names.Add(entry.Name);
                    reader.CopyCurrentEntryToFile(Path.Combine(strOut, entry.Name), false);
                }
            }
            // Entry order is not part of the contract, so the names are sorted before comparing.
            names.Sort();
            Assert.Equal(new[] { "data/a.txt", "data/sub/b.txt" }, names);
            Assert.Equal("beta", File.ReadAllText(Path.Combine(strOut, "data", "sub", "b.txt")));

            string strExtracted = Path.Combine(strDir, "extracted");
            // The static ExtractContent must recreate the "data/a.txt" directory layout under the
            // target.
            TarReader.ExtractContent(strTar, strExtracted);
            Assert.Equal("alfa", File.ReadAllText(Path.Combine(strExtracted, "data", "a.txt")));
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void Tar_GzipTarIsRead()
        {
            string strDir = NewDir();
            File.WriteAllText(Path.Combine(strDir, "a.txt"), "alfa");
            string strTar = Path.Combine(strDir, "pack.tar.gz");
            // The archive is built outside TarWriter, so reading it does not depend on TarWriter's
            // own output.
            using (var gz = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(File.Create(strTar)))
            using (var tar = ICSharpCode.SharpZipLib.Tar.TarArchive.CreateOutputTarArchive(gz))
            {
                var entry = ICSharpCode.SharpZipLib.Tar.TarEntry.CreateEntryFromFile(Path.Combine(strDir, "a.txt"));
                // The bare name makes the file extract to out/a.txt.
                entry.Name = "a.txt";
                tar.WriteEntry(entry, false);
            }
            using (var reader = new TarReader(strTar))
            using (var ms = new MemoryStream())
            {
                foreach (var entry in reader.EnumerateContent())
                    reader.CopyEntryContents(ms);
                Assert.Equal("alfa", System.Text.Encoding.ASCII.GetString(ms.ToArray()));
            }
            TarReader.ExtractContent(strTar, Path.Combine(strDir, "out"));
            Assert.Equal("alfa", File.ReadAllText(Path.Combine(strDir, "out", "a.txt")));
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void Tar_NameWithoutGzIsPlainTar()
        {
            string strDir = NewDir();
            File.WriteAllText(Path.Combine(strDir, "a.txt"), "alfa");
            // The tar sits beside the directory rather than inside it, so it needs its own
            // File.Delete at the end.
            string strTar = Path.Combine(strDir, "..", Path.GetFileName(strDir) + ".tar");
            using (var writer = new TarWriter(strTar, false))
                writer.AddFile(Path.Combine(strDir, "a.txt"), "a.txt");
            // A plain tar header begins with the entry name, so the first byte is 'a'; a gzip
            // stream would begin with 0x1F.
            Assert.Equal((byte)'a', File.ReadAllBytes(strTar)[0]);
            using (var reader = new TarReader(strTar))
            using (var ms = new MemoryStream())
            {
                foreach (var entry in reader.EnumerateContent())
                    reader.CopyEntryContents(ms);
                Assert.Equal("alfa", System.Text.Encoding.ASCII.GetString(ms.ToArray()));
            }
            File.Delete(strTar);
            Directory.Delete(strDir, true);
        }
    }
}
