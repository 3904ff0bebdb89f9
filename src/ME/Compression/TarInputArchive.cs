using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Tar;

namespace ME.Compression;

/// <summary>
///   TarArchive z SharpZipLib, který navíc umí procházet položky jednu po druhé a kopírovat obsah
///   té aktuální (pro TarReader)
/// </summary>
public class TarInputArchive : TarArchive
{
    private readonly TarInputStream tarIn;

    // Names are read without an encoding, as by TarArchive.CreateInputTarArchive(stream, blockFactor).
    public TarInputArchive(Stream inputStream, int blockFactor)
        : this(new TarInputStream(inputStream, blockFactor, null))
    {
    }

    private TarInputArchive(TarInputStream tarIn) : base(tarIn)
    {
        this.tarIn = tarIn;
    }

    /// <summary>
    /// Each step moves the archive to the next entry; the enumeration ends with the archive.
    /// </summary>
    public IEnumerable<TarEntry> EnumerateEntries()
    {
        TarEntry entry;
        while ((entry = tarIn.GetNextEntry()) != null)
            yield return entry;
    }

    /// <summary>
    /// Copies the content of the entry the enumeration stands on.
    /// </summary>
    public void CopyEntryContents(Stream outputStream)
    {
        tarIn.CopyEntryContents(outputStream);
    }
}
