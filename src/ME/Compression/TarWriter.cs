/*
 * Writes a tar archive to a new file, optionally bzip2-compressed, from single files or directory
 * trees. Each directory method resolves tar-relative names and funnels every file through AddFile.
 * Close must run once all entries are added; Dispose calls it, and repeat calls do nothing.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using FentaNex.IO;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Tar;
using static FentaNex.Sys.String_Extensions;
using File = System.IO.File;
using Directory = FentaNex.IO.Directory;
using Path = FentaNex.IO.Path;

namespace ME.Compression;

/// <summary>
///   Třída pro zápis buď čistého nebo komprimovaného taru
/// </summary>
public class TarWriter : IDisposable
{
    private readonly TarArchive archive;

    private readonly Stream outStream;

    private bool bNeedClose = false;

    public TarWriter(string strTargetName, bool bCompress)
    {
        // File.Create replaces any existing file at this path.
        outStream = File.Create(strTargetName);

        if (bCompress)
        {
            // TarReader reads bzip2 only from names ending in ".gz", so compressed output needs
            // that extension to be read back.
            Stream bzOutStream = new BZip2OutputStream(outStream);
            archive = TarArchive.CreateOutputTarArchive(bzOutStream, 20);
        }
        else
        {
            archive = TarArchive.CreateOutputTarArchive(outStream, 20);
        }

        bNeedClose = true;
        archive.SetKeepOldFiles(false);
        // Entry bytes are stored unchanged, with no text line-ending translation.
        archive.AsciiTranslate = false;
    }

    /// <summary>
    /// Adds only the files directly in strDir; funStoreThis returning false skips a file.
    /// </summary>
    public void AddDirSingle(string strDir, string strTarDir = null, Func<string, bool> funStoreThis = null)
    {
        foreach (var strFile in Directory.EnumerateFiles(strDir))
        {
            if (funStoreThis != null)
            {
                if (!funStoreThis(strFile))
                    continue;
            }

            var strTarFile = Path.GetFileName(strFile);

            // With strTarDir null or empty, entries sit at the archive root. For example, "x" and
            // "a.txt" give "x/a.txt".
            if (strTarDir.IsNotEmpty())
                strTarFile = Path.JoinPaths(strTarDir, strTarFile);

            AddFile(strFile, strTarFile);
        }
    }

    /// <summary>
    /// Walks depth-first. Each subdirectory's tar path is its own name appended to the parent's tar
    /// path.
    /// </summary>
    public void AddDirRecursive(string strDir, string strTarDir, Func<string, bool> funStoreThis = null)
    {
        AddDirSingle(strDir, strTarDir, funStoreThis);

        foreach (var strSubDir in Directory.EnumerateDirectories(strDir))
        {
            var strTarSubDir = Path.GetFileName(strSubDir);

            if (strTarDir.IsNotEmpty())
                strTarSubDir = Path.JoinPaths(strTarDir, strTarSubDir);

            AddDirRecursive(strSubDir, strTarSubDir, funStoreThis);
        }
    }

    public void AddFile(string strFilePath, string strTarPath)
    {
        var tarEntry = TarEntry.CreateEntryFromFile(strFilePath);
        // The tar name replaces the on-disk path that CreateEntryFromFile put in the entry.
        tarEntry.Name = strTarPath;
        archive.WriteEntry(tarEntry, true);
    }

    public void Close()
    {
        if (bNeedClose)
        {
            archive.Close();
            bNeedClose = false;
        }
    }
    #region IDisposable Support

    private bool disposedValue = false; // To detect redundant calls

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Close runs only on explicit disposal, not from the finalizer.
                Close();
            }

            disposedValue = true;
        }
    }

    ~TarWriter()
    {
        // Neměňte tento kód. Umístěte kód pro vyčištění do výše uvedené metody Dispose(bool disposing).
        Dispose(false);
    }

    // Tento kód je kvůli správnému implementování vzoru zrušitelné třídy.
    public void Dispose()
    {
        // Neměňte tento kód. Umístěte kód pro vyčištění do výše uvedené metody Dispose(bool disposing).
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
