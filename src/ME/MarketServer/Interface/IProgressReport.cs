/*
 * Contract for a progress display during downloads. It offers an absolute progress and a
 * write-only relative progress within a begin–end range, a label, the current file length and a
 * cancel flag. It ends by closing with either success or an error message.
 */
using System;

namespace ME.MarketServer.Interface;

public interface IProgressReport
{
    int Progress { get; set; }

    int RelProgress { set; }

    int RelProgressBegin { get; set; }

    int RelProgressEnd { get; set; }

    long CurrentFileLength { get; set; }

    String Label { get; set; }

    String WebCode { get; set; }

    bool CancelRequired { get; }

    void Initialize ();

    void CloseWithSuccess ();

    void CloseWithError (String strErrorMessage);
}
