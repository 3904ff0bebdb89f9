/*
 * Collects the A, MX, NS and SOA records of one domain and converts them to and from XML and JSON.
 * DnsManager fills an instance by handing each query response to AddResponse, which sends every
 * answer by record type into the matching list. SaveToXml writes the lists under a DnsInfo root
 * with one Rec element. CreateFromXML rebuilds an instance from that text, setting Domain before
 * any record is parsed, because each record's CreateFromXml takes its DomainName from it.
 * UpdateTTL merges TTLs from another instance of the same domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using DnsClient;
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Xml;
using FentaNex.Net.Dns.Record;
using FentaNex.Sys;

namespace FentaNex.Net.Dns;

public class DnsInfo
{
    private const string XmlRoot = "DnsInfo";
    private const string XmlRec = "Rec";
    private const string XmlName = "Name";
    public string Domain { get; private set; } // jméno domény
    public bool DomainExists { get; set; } = false; // zda doména ac i v záznamech DNS existuje
    public List<A> ARecordList { get; } = [];
    public List<NS> NSRecordList { get; } = [];
    public List<SOA> SOARecordList { get; } = [];
    /// <summary>
    /// Settable only here because AddAnswerMX replaces the list with a re-sorted copy on every add.
    /// </summary>
    public List<MX> MXRecordList { get; private set; } = [];

    public SOA? SOA => SOARecordList.FirstOrDefault();
    public string? IP => ARecordList.FirstOrDefault()?.Address.ToString();
    /// <summary>
    /// A list loaded from XML keeps the saved order, which SaveToXml wrote from the already sorted
    /// list.
    /// </summary>
    public string? PrimaryMailServer => MXRecordList.Count > 0 ? MXRecordList[0].Exchange : null;
    public string? SecondaryMailServer => MXRecordList.Count > 1 ? MXRecordList[1].Exchange : null;
    /// <summary>
    /// Largest TTL among the A records and the first SOA, or 0 when both are absent; A TTLs 300 and
    /// 600 with an SOA TTL of 3600 give 3600.
    /// </summary>
    public int TTLSec
    {
        get
        {
            int s = 0;
            if (ARecordList.Count > 0)
                s = ARecordList.Select(a => a.TTL).Max();
            if (SOA != null)
                s = Math.Max(SOA.TTL, s);
            return s;
        }
    }


    public DnsInfo(string strDomain) => Domain = strDomain;

    /// <summary>
    /// Newtonsoft writes every public readable property, so the derived SOA, IP, mail server and
    /// TTLSec values appear beside the lists.
    /// </summary>
    public string SaveToJson() => Newtonsoft.Json.JsonConvert.SerializeObject(this);


    public string SaveToXml()
    {
        var sb = new StringBuilder();
        using (XmlWriter wr = XmlWriter.Create(sb))
        {
            wr.StartDocument();
            wr.StartElement(XmlRoot);
                wr.WriteAttributeString(XmlName, Domain);
                // All records share one Rec element in the order A, MX, NS, SOA; LoadFromXML
                // accepts them in any order because it switches on each element name.
                wr.StartElement(XmlRec);
                    foreach (A rec in ARecordList)
                        rec.SerializeTo(wr);
                    foreach (MX rec in MXRecordList)
                        rec.SerializeTo(wr);
                    foreach (NS rec in NSRecordList)
                        rec.SerializeTo(wr);
                    foreach(SOA rec in SOARecordList)
                        rec.SerializeTo(wr);
                wr.EndElement();
            wr.EndElement();
            wr.EndDocument();
        }
        return sb.ToString();

    }

    public static DnsInfo? CreateFromXML(string? strXML)
    {        
        if(strXML.IsEmpty()) return null;
        // Domain starts null and is filled from the root's Name attribute by LoadFromXML.
        var result = new DnsInfo(null);
        result.LoadFromXML(strXML);
        return result;

    }

    private void LoadFromXML(string strXML)
    {
        var doc = new XmlDocument();
        doc.LoadXml(strXML);
        var rec = doc.Root();
        // Text whose root is not DnsInfo, or that has no Rec child, is rejected with
        // ArgumentException.
        if (rec.Name != XmlRoot) throw new ArgumentException();
        // Must run before the loop: every record CreateFromXml throws when the owner's Domain is
        // empty.
        this.Domain = rec.GetAttribute(XmlName);
        var children = rec.GetFirstSubelement(XmlRec);
        if (children == null) throw new ArgumentException();
        foreach (XmlElement i in children.Kids())
        {
            switch(i.Name)
            {
                case "A":
                    ARecordList.Add(A.CreateFromXml(this, i));
                    break;
                case "MX":
                    MXRecordList.Add(MX.CreateFromXml(this, i));
                    break;
                case "NS":
                    NSRecordList.Add(NS.CreateFromXml(this, i));
                    break;
                case "SOA":
                    SOARecordList.Add(SOA.CreateFromXml(this, i));
                    break;
                // An element name other than the four record kinds aborts the whole load.
                default: 
                    throw new NotImplementedException();
            }
        }

        
    }


    internal void AddResponse(IDnsQueryResponse resp)
    {
        foreach (DnsClient.Protocol.DnsResourceRecord answer in resp.Answers)
            AddAnswer(answer);
    }


    /// <summary>
    /// Answers of any other type, such as the CNAME answers that GetDnsInfoAsync asks for, match no
    /// case and are dropped.
    /// </summary>
    private void AddAnswer(DnsClient.Protocol.DnsResourceRecord answer)
    {
        switch (answer.RecordType)
        {
            case DnsClient.Protocol.ResourceRecordType.A:
                AddAnswerA(answer as DnsClient.Protocol.ARecord);
                break;
            case DnsClient.Protocol.ResourceRecordType.MX:
                AddAnswerMX(answer as DnsClient.Protocol.MxRecord);
                break;
            case DnsClient.Protocol.ResourceRecordType.NS:
                AddAnswerNS(answer as DnsClient.Protocol.NsRecord);
                break;
            case DnsClient.Protocol.ResourceRecordType.SOA:
                AddAnswerSOA(answer as DnsClient.Protocol.SoaRecord);
                break;            
        }
    }


    /// <summary>
    /// Raises each TTL here to the larger of its own value and the matching one in infoThis; the
    /// record lists themselves are not merged.
    /// </summary>
    internal void UpdateTTL(DnsInfo infoThis)
    {
        // A kontroluji se jen hostname
        foreach (A recA in ARecordList)
        {
            // A match needs the same DomainName and an equal Address; for example, TTL 300 here
            // and 600 there leaves 600 here.
            A? recA2 = infoThis.ARecordList.Where(a => a.DomainName == recA.DomainName && Equals(recA.Address, a.Address)).FirstOrDefault();
            if(recA2 != null && recA2.TTL != recA.TTL)
                recA.TTL = Math.Max(recA.TTL, recA2.TTL);
        }
            

        // jediná SOA
        if(SOA != null  && infoThis.SOA != null)
        {
            if(SOA.TTL != infoThis.SOA.TTL)
                SOA.TTL = Math.Max(SOA.TTL, infoThis.SOA.TTL);
        }       
        else
        {
            // Reached when either instance lacks an SOA; only a debug line is written and nothing
            // changes.
            System.Diagnostics.Debug.WriteLine("*** ERR Chybí SOA: "+this.Domain);
        }
    }
    private void AddAnswerA(DnsClient.Protocol.ARecord? src)
    {
        A rec = new(src);
        ARecordList.Add(rec);
    }
    private void AddAnswerMX(DnsClient.Protocol.MxRecord? src)
    {
        MX rec = new(src);
        MXRecordList.Add(rec);
        // Rebuilding the list in Preference order through GetSortAsc keeps PrimaryMailServer and
        // SecondaryMailServer at indices 0 and 1.
        MXRecordList = MXRecordList.GetSortAsc(a => a.Preference).ToList();
    }
    private void AddAnswerNS(DnsClient.Protocol.NsRecord? src)
    {
        NS rec = new(src);
        NSRecordList.Add(rec);
    }
    private void AddAnswerSOA(DnsClient.Protocol.SoaRecord? src)
    {
        SOA rec = new(src);
        SOARecordList.Add(rec);
    }






}
