/*
 * Holds one A record, built either from a DnsClient ARecord or from an XML element written by
 * SerializeTo.
 */
using System;
using System.Net;
using System.Xml;
using DnsClient.Protocol;
using FentaNex.FileFormat.Xml;
using FentaNex.Sys;

namespace FentaNex.Net.Dns.Record;

[Serializable]
public class A
{
    public const string XmlRecName = "A";
    public const string XmlRecAddress = "Addr";
    public const string XmlRecTTL = "TTL";
    public IPAddress Address { get; private set; }
    public string DomainName { get; }
    public int TTL { get; set; }

    internal A(ARecord src)
    {
        Address = src.Address;
        DomainName = src.DomainName;
        TTL = src.TimeToLive;
    }

    private A(string strDomain) => DomainName = strDomain;


    /// <summary>
    /// Only Addr and TTL are written; the domain name is not stored.
    /// </summary>
    internal void SerializeTo(XmlWriter wr)
    {
        wr.StartElement(XmlRecName);        
            wr.WriteAttributeString(XmlRecAddress, Address.ToString());
            wr.WriteAttributeString(XmlRecTTL, TTL.ToString());
        wr.EndElement();
    }

    /// <summary>
    /// DomainName is taken from the owning DnsInfo, so its Domain must already be set or
    /// ArgumentNullException is thrown.
    /// </summary>
    internal static A? CreateFromXml(DnsInfo info, XmlElement elem)
    {
        if (info.Domain.IsEmpty()) throw new ArgumentNullException();
        A result = new(info.Domain) 
        { 
            Address = IPAddress.Parse(elem.GetAttribute(XmlRecAddress)),
            TTL = elem.GetAttribute(XmlRecTTL).ToInt()
        
        };
        return result;
        
    }

}
