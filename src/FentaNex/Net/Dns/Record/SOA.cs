/*
 * Holds the fields of one SOA record, copied from a DnsClient SoaRecord or rebuilt from an XML
 * element. SerializeTo writes every field except DomainName as a named attribute. CreateFromXml
 * reads them back by the same names, so attribute order in the text does not matter. DomainName
 * comes from the owning DnsInfo instead.
 */
using System;
using System.Xml;
using DnsClient.Protocol;
using FentaNex.FileFormat.Xml;
using FentaNex.Sys;

namespace FentaNex.Net.Dns.Record;

public class SOA
{
    public const string XmlRecName = "SOA";
    private const string XmlRecTTL = "TTL";
    private const string XmlRecExpire = "Expire";
    private const string XmlRecMinimum = "Minimum";
    private const string XmlRecMName = "MName";
    private const string XmlRecRefresh = "Refresh";
    private const string XmlRecRetry = "Retry";
    private const string XmlRecRName = "RName";
    private const string XmlRecSerial = "Serial";

    public string DomainName { get; private set; }
    /// <summary>
    /// The internal setter lets DnsInfo.UpdateTTL raise the TTL when merging with another lookup.
    /// </summary>
    public int TTL { get; internal set; }
    public uint Expire { get; private set; }
    public uint Minimum { get; private set; }
    public string MName { get; private set; }
    public uint Refresh { get; private set; }
    public uint Retry { get; private set; }
    public string RName { get; private set; }
    public long Serial { get; private set; }


    internal SOA(SoaRecord src)
    {
        DomainName = src.DomainName;
        TTL = src.TimeToLive;

        Expire = src.Expire;
        Minimum = src.Minimum;
        MName = src.MName;
        Refresh = src.Refresh;
        Retry = src.Retry;
        RName = src.RName;
        Serial = src.Serial;
    }
    internal SOA(string strDomain)=>this.DomainName = strDomain;

    internal void SerializeTo(XmlWriter wr)
    {
        wr.StartElement(XmlRecName);
        wr.WriteAttributeString(XmlRecTTL, TTL.ToString());
        wr.WriteAttributeString(XmlRecExpire, Expire.ToString());
        wr.WriteAttributeString(XmlRecMinimum, Minimum.ToString());
        wr.WriteAttributeString(XmlRecMName, MName);
        wr.WriteAttributeString(XmlRecRefresh, Refresh.ToString());
        wr.WriteAttributeString(XmlRecRetry, Retry.ToString());
        wr.WriteAttributeString(XmlRecRName, RName);
        wr.WriteAttributeString(XmlRecSerial, Serial.ToString());        
        wr.EndElement();
    }

    /// <summary>
    /// Throws ArgumentNullException unless the owner's Domain is set. The unsigned fields are
    /// parsed with ToInt and cast to uint, while Serial goes through ToLong.
    /// </summary>
    internal static SOA? CreateFromXml(DnsInfo info, XmlElement elem)
    {
        if (info.Domain.IsEmpty()) throw new ArgumentNullException();
        SOA result = new(info.Domain)
        {
            Expire = (uint)elem.GetAttribute(XmlRecExpire).ToInt(),
            Minimum = (uint)elem.GetAttribute(XmlRecMinimum).ToInt(),
            MName = elem.GetAttribute(XmlRecMName),
            Refresh = (uint)elem.GetAttribute(XmlRecRefresh).ToInt(),
            Retry = (uint)elem.GetAttribute(XmlRecRetry).ToInt(),
            RName = elem.GetAttribute(XmlRecRName),
            Serial = elem.GetAttribute(XmlRecSerial).ToLong(),
            TTL = elem.GetAttribute(XmlRecTTL).ToInt()
        };
        return result;
    }
}
