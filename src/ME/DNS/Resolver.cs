namespace ME.DNS
{
   using System.Collections.Generic;
   using System.Net;
   using DnsClient;
   using DnsClient.Protocol;

   /// <summary>
   /// Posílá Request danému DNS serveru (port 53) přes knihovnu DnsClient. Neopakuje:
   /// opakování řeší volající (AllRecords.Query).
   /// </summary>
   public static class Resolver
   {
      /// <summary>
      /// Vyhrazený počet sekund na odpověď.
      /// </summary>
      private const int TimeoutSec = 3;

      /// <summary>
      /// Bez odpovědi serveru hází ExceptionNoResponse, s chybnou odpovědí ExceptionInvalidResponse.
      /// </summary>
      public static Response Lookup( Request request, IPAddress dnsServer )
      {
         // With ThrowDnsErrors off, a reply that carries a DNS error code such as NXDOMAIN comes
         // back as an ordinary response with whatever sections it has, rather than raising
         // DnsResponseException.
         LookupClientOptions options = new LookupClientOptions( new IPEndPoint( dnsServer, 53 ) )
         {
            UseCache = false,
            Retries = 0,
            Timeout = System.TimeSpan.FromSeconds( TimeoutSec ),
            ThrowDnsErrors = false,
            ContinueOnDnsError = false,
         };
         LookupClient client = new LookupClient( options );

         List<ME.DNS.ResourceRecord.Answer> arrAnswers = new List<ME.DNS.ResourceRecord.Answer>();
         List<ME.DNS.ResourceRecord.NameServer> arrNameServers = new List<ME.DNS.ResourceRecord.NameServer>();
         List<ME.DNS.ResourceRecord.AdditionalRecord> arrAdditionalRecords = new List<ME.DNS.ResourceRecord.AdditionalRecord>();
         // U více otázek je odpověď autoritativní, jen když jsou takové všechny.
         bool bAuthoritativeAnswer = true;
         foreach( Question question in request.ArrQuestions )
         {
            IDnsQueryResponse response;
            try
            {
               // The casts keep the numeric values, so Question.Type and Class must hold the DNS
               // wire codes that QueryType and QueryClass use.
               response = client.Query( question.Domain, (QueryType)question.Type, (QueryClass)question.Class );
            }
            catch( DnsResponseException ex )
            {
               // Only a timeout counts as no response; every other DnsResponseException is
               // reported as an invalid response.
               if( ex.Code == DnsResponseCode.ConnectionTimeout )
                  throw new ExceptionNoResponse( ex );
               throw new ExceptionInvalidResponse( ex );
            }

            // &= keeps the flag true only while every reply so far had the AA bit set, so one
            // non-authoritative reply makes the whole Response non-authoritative; an empty
            // ArrQuestions returns empty arrays with the flag still true.
            bAuthoritativeAnswer &= response.Header.HasAuthorityAnswer;
            foreach( DnsResourceRecord rec in response.Answers )
               arrAnswers.Add( new ME.DNS.ResourceRecord.Answer( ToDomain( rec.DomainName ), (EDnsType)rec.RecordType, ToRecord( rec ) ) );
            foreach( DnsResourceRecord rec in response.Authorities )
               arrNameServers.Add( new ME.DNS.ResourceRecord.NameServer( ToDomain( rec.DomainName ), (EDnsType)rec.RecordType, ToRecord( rec ) ) );
            foreach( DnsResourceRecord rec in response.Additionals )
               arrAdditionalRecords.Add( new ME.DNS.ResourceRecord.AdditionalRecord( ToDomain( rec.DomainName ), (EDnsType)rec.RecordType, ToRecord( rec ) ) );
         }

         return new Response( arrAnswers.ToArray(), arrNameServers.ToArray(), arrAdditionalRecords.ToArray(), bAuthoritativeAnswer );
      }

      /// <summary>
      /// Jména bez koncové tečky. Typy bez vlastní třídy dávají null.
      /// </summary>
      private static ME.DNS.Record.RecordBase ToRecord( DnsResourceRecord rec )
      {
         // Only A, MX, NS and SOA get a record object, and SOA keeps just MName; for any other
         // type the caller still stores the record type, but Record is null.
         switch( rec )
         {
            case ARecord a: return new ME.DNS.Record.AName( a.Address );
            case MxRecord mx: return new ME.DNS.Record.MX( mx.Preference, ToDomain( mx.Exchange ) );
            case NsRecord ns: return new ME.DNS.Record.NS( ToDomain( ns.NSDName ) );
            case SoaRecord soa: return new ME.DNS.Record.SOA( ToDomain( soa.MName ) );
            default: return null;
         }
      }

      private static string ToDomain( DnsString name )
      {
         // Drops trailing dots: "mail.example.com." gives "mail.example.com", and the root name
         // "." gives an empty string.
         return name.Value.TrimEnd( '.' );
      }
   }
}
