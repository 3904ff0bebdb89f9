namespace ME.DNS;

/// <summary>
/// Enumerator for all possible Query / Resource Record Types.
/// </summary>
public enum EDnsType : int
{
    /// <summary>
    /// No type (reserved)
    /// </summary>
    None = 0x00,

    /// <summary>
    /// Anonymous name (something to do with DNS-SD and IPv6 apparently)
    /// </summary>
    ANAME = 0x01,

    /// <summary>
    /// Name Server
    /// </summary>
    NS = 0x02,

    /// <summary>
    /// Canonical Name
    /// </summary>
    CNAME = 0x05,

    /// <summary>
    /// Start of Authority
    /// </summary>
    SOA = 0x06,

    /// <summary>
    /// Mail Exchanger
    /// </summary>
    MX = 0x0F,

    /// <summary>
    /// Ipv6 Address
    /// </summary>
    AAAA = 0x1C,

    /// <summary>
    /// Ipv6 Address (new dual-length format)
    /// </summary>
    A6 = 0x26,
}
    
/// <summary>
/// Enumerator for all possible Resource Record Classes.
/// </summary>
public enum EDnsClass : int
{
    /// <summary>
    /// No class (reserved)
    /// </summary>
    None = 0x00,

    /// <summary>
    /// Internet
    /// </summary>
    IN = 0x01,

    /// <summary>
    /// CSNET (Historical, defunct)
    /// </summary>
    CS = 0x02,

    /// <summary>
    /// CHAOS (Historcal, defunct)
    /// </summary>
    CH = 0x03,

    /// <summary>
    /// Hesiod
    /// </summary>
    HS = 0x04,
}
    
/// <summary>
/// Enumerator for all possible Response Return Codes.
/// </summary>
public enum EReturnCode : int
{
    /// <summary>
    /// Success
    /// </summary>
    Success = 0,

    /// <summary>
    /// Format Error
    /// </summary>
    FormatError = 1,

    /// <summary>
    /// Server Failure
    /// </summary>
    ServerFailure = 2,

    /// <summary>
    /// Name Error
    /// </summary>
    NameError = 3,

    /// <summary>
    /// Not Implemented
    /// </summary>
    NotImplemented = 4,

    /// <summary>
    /// Refused
    /// </summary>
    Refused = 5,

    /// <summary>
    /// Any other return code
    /// </summary>
    Other = 6
}

/// <summary>
/// Enumerator for Request Opcodes
/// </summary>
public enum EOpcode : int
{
    /// <summary>
    /// Standard Query
    /// </summary>
    StandardQuery = 0,

    /// <summary>
    /// Inverse Query (depreciated)
    /// </summary>
    InverseQuerty = 1,

    /// <summary>
    /// Status Request
    /// </summary>
    StatusRequest = 2,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd3 = 3,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd4 = 4,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd5 = 5,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd6 = 6,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd7 = 7,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd8 = 8,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd9 = 9,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd10 = 10,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd11 = 11,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd12 = 12,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd13 = 13,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd14 = 14,

    /// <summary>
    /// Reserved
    /// </summary>
    Reserverd15 = 15
}
