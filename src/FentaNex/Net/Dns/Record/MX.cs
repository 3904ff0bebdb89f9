/*
 * Holds one MX record, copied from a DnsClient MxRecord or read back from the XML attributes that
 * SerializeTo writes.
 */
using System;
using System.Net;
using System.Xml;
using DnsClient.Protocol;
using FentaNex.FileFormat.Xml;
using FentaNex.Sys;

namespace FentaNex.Net.Dns.Record;

[Serializable]
public class MX
{
    public const string XmlRecName = "MX";
    public const string XmlRecExchange = "Exch";
    public const string XmlRecPreference = "Pref";
    public const string XmlRecTTL = "TTL";

    public string Exchange { get; private set; }
    public string DomainName { get; private set; }
    public int TTL { get; internal set; }
    /// <summary>
    /// DnsInfo orders its MX list by this value, so lower values come first.
    /// </summary>
    public ushort Preference { get; private set; }

    internal MX(MxRecord src)
    {
        Exchange = src.Exchange;
        Preference = src.Preference;
        DomainName = src.DomainName;
        TTL = src.TimeToLive;
    }

    private MX(string strDomain) => this.DomainName = strDomain;


    /// <summary>
    /// Exchange, Pref and TTL are written as attributes; DomainName is not, and is restored from
    /// the owner on load.
    /// </summary>
    internal void SerializeTo(XmlWriter wr)
    {
        wr.StartElement(XmlRecName);
        wr.WriteAttributeString(XmlRecExchange, Exchange.ToString());
        wr.WriteAttributeString(XmlRecPreference, Preference.ToString());
        wr.WriteAttributeString(XmlRecTTL, TTL.ToString());
        wr.EndElement();
    }

    /// <summary>
    /// The owner's Domain must be non-empty; Pref is parsed as an int and then cast to ushort, so
    /// "10" gives 10.
    /// </summary>
    internal static MX? CreateFromXml(DnsInfo info, XmlElement elem)
    {
        if (info.Domain.IsEmpty()) throw new ArgumentNullException();
        MX result = new(info.Domain)
        {
            Exchange = elem.GetAttribute(XmlRecExchange),
            Preference = (ushort)elem.GetAttribute(XmlRecPreference).ToInt(),
            TTL = elem.GetAttribute(XmlRecTTL).ToInt()

        };
        return result;
    }
}
