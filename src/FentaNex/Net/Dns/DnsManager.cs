/*
 * Runs DNS lookups with DnsClient's LookupClient and turns the answers into addresses, MX records
 * or a filled DnsInfo. Most queries go to the single server in _dnsServers, set once by the static
 * constructor; GetIPAddress instead uses a LookupClient built without a server list.
 * GetDnsInfoAsync decides from the A query's response code whether the domain exists, and only
 * then sends the MX, NS, SOA and CNAME queries, handing each response to DnsInfo.AddResponse.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using DnsClient;
using DnsClient.Protocol;
using FentaNex.Sys;

namespace FentaNex.Net.Dns;

public class DnsManager
{
    private static IPAddress[] _dnsServers;


    static DnsManager()
    {
        _dnsServers = new[] { IPAddress.Parse("10.0.0.138") };
    }


    public static IPAddress? GetIPAddress(string strDomain) => GetIPAddress(strDomain, 10);

    /// <summary>
    /// Follows CNAMEs recursively, one counter step per hop; starting from 10, the eleventh hop
    /// reaches -1 and throws. Only the first answer of each query is checked, and null is returned
    /// when neither an A nor a CNAME answer comes first.
    /// </summary>
    private static IPAddress? GetIPAddress(string strDomain, int nCounter = 10)
    {
        if (nCounter < 0)
            throw new ExceptionMessage("Zacyklené hodnoty DNS: " + strDomain);

        var lookup = new LookupClient();
        var resIp = lookup.Query(strDomain, QueryType.A);
        if (resIp.Answers.FirstOrDefault() is ARecord arec)
        {
            return arec.Address;
        }
        else
        {
            resIp = lookup.Query(strDomain, QueryType.CNAME);
            if (resIp.Answers.FirstOrDefault() is CNameRecord cname)
                return GetIPAddress(cname.CanonicalName, nCounter - 1);
        }
        return null;
    }


    public static bool HasMXRecords(string strDomain)
    {
        var records = GetMXRecords(strDomain);

        return records.Length > 0;
    }

    public static MxRecord[] GetMXRecords(string strDomain)
    {
        var result = new LookupClient(_dnsServers).Query(strDomain, QueryType.MX);

        return result.Answers.MxRecords().ToArray();
    }

    public static async Task<DnsInfo?> GetDnsInfoAsync(string strDomain)
    {
        DnsInfo result = new(strDomain) { DomainExists = true};
        var lookup = new LookupClient(_dnsServers);


        var resp = await lookup.QueryAsync(strDomain, QueryType.A);
        // ServerFailure and NXDOMAIN return an instance with DomainExists false and empty lists;
        // any code other than these and NoError throws.
        switch ((DnsResponseCode)resp.Header.ResponseCode)
        {
            case DnsResponseCode.NoError:
                break;
            case DnsResponseCode.ServerFailure:
                result.DomainExists = false;
                return result;
            case DnsResponseCode.NotExistentDomain:
                result.DomainExists = false;
                return result;
            default:
                throw new Exception("Neošetřená chyba DNS: " + resp.Header.ResponseCode);
        }
        
        result.AddResponse(resp);
        // Response codes of the remaining queries are not checked; whatever answers they carry are
        // added.
        resp = await lookup.QueryAsync(strDomain, QueryType.MX);
        result.AddResponse(resp);
        resp = await lookup.QueryAsync(strDomain, QueryType.NS);
        result.AddResponse(resp);
        resp = await lookup.QueryAsync(strDomain, QueryType.SOA);
        result.AddResponse(resp);
        resp = await lookup.QueryAsync(strDomain, QueryType.CNAME);
        result.AddResponse(resp);

        return result;
    }

}
