/*
 * Names FTP server reply codes by their numeric values and declares a percentage callback for
 * transfer progress. The first digit groups the replies: 1xx is preliminary, 2xx is completion,
 * 3xx asks for more input, 4xx is a transient failure and 5xx is a permanent failure. A received
 * numeric code can be cast straight to ECode.
 */
namespace ME.Ftp;

public enum ECode : int
{
    RestartMarkerReply = 110,
    ServiceReadyInNMinutes = 120,
    DataConnectionAlreadyOpenTransferStarting = 125,
    FileStatusOkayAboutToOpenDataConnection = 150,
    CommandOkay = 200,
    CommandNotImplemented = 202,
    SystemStatusOrSystemHelpReply = 211,
    DirectoryStatus = 212,
    FileStatus = 213,
    HelpMessage = 214,
    NAME_SystemType = 215,
    ServiceReadyForNewUser = 220,
    ServiceClosingControlConnection = 221,
    DataConnectionOpen_NoTransferInProgress = 225,
    ClosingDataConnection_RequestedFileActionSuccessful = 226,
    EnteringPassiveMode = 227,
    UserLoggedIn_Proceed = 230,
    RequestedFileActionOkayCompleted = 250,
    PATHNAME_Created = 257,
    UserNameOkay_NeedPassword = 331,
    NeedAccountForLogin = 332,
    RequestedFileActionPendingFurtherInformation = 350,
    ServiceNotAvailable_ClosingControlConnection = 421,
    CantOpenDataConnection = 425,
    ConnectionClosedTransferAborted = 426,
    RequestedFileActionNotTaken_FileUnavailable = 450,
    RequestedActionAborted_LocalErrorInProcessing = 451,
    RequestedActionNotTaken_InsufficientStorageSpaceInSystem = 452,
    SyntaxError_CommandUnrecognized = 500,
    SyntaxErrorInParametersOrArguments = 501,
    /// <summary>
    /// The suffix keeps this name apart from CommandNotImplemented, which holds 202.
    /// </summary>
    CommandNotImplemented_502 = 502,
    BadSequenceOfCommands = 503,
    CommandNotImplementedForThatParameter = 504,
    UserNotLoggedIn = 530,
    NeedAccountForStoringFiles = 532,
    RequestedActionNotTaken_FileUnavailable = 550,
    RequestedFileActionAborted_StorageAllocationExceeded = 552,
    RequestedActionNotTaken_IllegalFileName = 553
}

/// <summary>
/// Receives progress as a whole percentage.
/// </summary>
public delegate void ProgressReport(int nPercent);
