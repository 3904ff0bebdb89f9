using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using FentaNex.IO;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using File = FentaNex.IO.File;
using Directory = FentaNex.IO.Directory;
using Path = FentaNex.IO.Path;

namespace ME.Compression;

/// <summary>
///   Třída pro čtení buď čistého taru nebo tar.gz
/// </summary>
public class TarReader : IDisposable
{
    private FileStream fileStream;

    private BZip2InputStream bzipStream;

    private TarInputArchive tarArchive;

    /// <summary>
    /// Always reads the source through a decoder, whatever its name: gzip for gzip data, else
    /// bzip2; the constructor instead chooses by extension. The target folder is created when
    /// missing.
    /// </summary>
    public static void ExtractContent(string strSourceName, string strTargetDir)
    {
        var fiSource = File.GetFileInfo(strSourceName);

        if (!Directory.Exists(strTargetDir))
            Directory.CreateDirectory(strTargetDir);

        using var fsInput = fiSource.OpenRead();
        using Stream bzReadStream = IsGzipData(fsInput) ? new GZipInputStream(fsInput) : new BZip2InputStream(fsInput);
        using var archiveInput = TarArchive.CreateInputTarArchive(bzReadStream, 20);

        archiveInput.ExtractContents(strTargetDir);
    }

    private bool disposedValue = false;

    public TarReader(string strSourceName)
    {
        var bGzipped = IsGzipped(strSourceName);

        fileStream = new FileStream(strSourceName, FileMode.Open, FileAccess.Read);

        Stream inputStream;

        if (bGzipped && IsGzipData(fileStream))
        {
            inputStream = new GZipInputStream(fileStream);
        }
        else if (bGzipped)
        {
            bzipStream = new BZip2InputStream(fileStream);
            inputStream = bzipStream;
        }
        else
        {
            inputStream = fileStream;
        }

        // A blocking factor of 20 gives records of 20 × 512 = 10240 bytes.
        tarArchive = new TarInputArchive(inputStream, 20);
    }

    /// <summary>
    /// Only a name ending in ".gz" (case-sensitive) goes through a decoder: gzip for gzip data,
    /// else bzip2, as TarWriter compresses; any other is read as plain tar.
    /// </summary>
    private bool IsGzipped(string strSourceName)
    {
        return strSourceName.EndsWith(".gz");
    }

    /// <summary>
    /// Gzip data starts with the bytes 1F 8B; the stream is put back at its start.
    /// </summary>
    private static bool IsGzipData(Stream stream)
    {
        var bGzip = stream.ReadByte() == 0x1F && stream.ReadByte() == 0x8B;
        stream.Position = 0;
        return bGzip;
    }

    /// <summary>
    /// The copy methods take no entry argument, so they act on whichever entry this enumeration has
    /// reached.
    /// </summary>
    public IEnumerable<TarEntry> EnumerateContent()
    {
        return tarArchive.EnumerateEntries();
    }

    public void CopyCurrentEntryToFile(string strFilePath, bool bOverwrite)
    {
        strFilePath = Path.CorrectLongFilePath(strFilePath);

        if (strFilePath.Length > 247)
        {
            Debug.WriteLine("FAKE - přeskoč příliš dlouhé soubory");
        }
        else
        {
            // With CreateNew, opening throws when the file already exists.
            var fileMode = bOverwrite ? FileMode.Create : FileMode.CreateNew;

            Directory.CreateDirForFile(strFilePath);

            using var fsOutput = new FileStream(strFilePath, fileMode);
            tarArchive.CopyEntryContents(fsOutput);
        }
    }

    public void CopyEntryContents(Stream streamOutput)
    {
        tarArchive.CopyEntryContents(streamOutput);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
            }

            // Closed outermost first: the archive, then the bzip2 stream it reads, then the file.
            // Nulling the fields makes repeat calls harmless.
            tarArchive?.Close();
            bzipStream?.Dispose();
            fileStream?.Dispose();

            tarArchive = null;
            bzipStream = null;
            fileStream = null;

            disposedValue = true;
        }
    }

    ~TarReader()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
