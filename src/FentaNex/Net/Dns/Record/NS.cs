/*
 * Holds one NS record, either copied from a DnsClient NsRecord or rebuilt from the NSDName and TTL
 * attributes that SerializeTo writes.
 */
using System;
using System.Xml;
using DnsClient.Protocol;
using FentaNex.FileFormat.Xml;
using FentaNex.Sys;

namespace FentaNex.Net.Dns.Record;

public class NS
{
    public const string XmlRecName = "NS";
    public const string XmlRecNSDName = "NSDName";
    public const string XmlRecTTL = "TTL";
    public string DomainName { get; private set; }
    public string NSDName { get; private set; }
    public int TTL { get; private set; }

    internal NS(NsRecord src)
    {
        this.NSDName = src.NSDName;
        DomainName = src.DomainName;
        TTL = src.TimeToLive;
    }

    internal NS(string strDomain) => DomainName = strDomain;

    internal void SerializeTo(XmlWriter wr)
    {
        wr.StartElement(XmlRecName);
        wr.WriteAttributeString(XmlRecNSDName, NSDName);
        wr.WriteAttributeString(XmlRecTTL, TTL.ToString());
        wr.EndElement();
    }

    /// <summary>
    /// The record's DomainName comes from the owning DnsInfo, which must have a non-empty Domain or
    /// ArgumentNullException is thrown.
    /// </summary>
    internal static NS? CreateFromXml(DnsInfo info, XmlElement elem)
    {
        if (info.Domain.IsEmpty()) throw new ArgumentNullException();
        NS result = new(info.Domain)
        {
            NSDName = elem.GetAttribute(XmlRecNSDName),
            TTL = elem.GetAttribute(XmlRecTTL).ToInt()
        };
        return result;
    }
}
