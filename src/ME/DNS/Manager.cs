namespace ME.DNS
{
   using ME.DNS;

   /// <summary>
   /// DNS Service client library based on the RFC 1034, 1035, 2181 protocols
   /// </summary>
   public class Manager
   {
      /// <summary>
      /// Default public DNS server
      /// </summary>
      private static System.Net.IPAddress IpDNS { get; } = System.Net.IPAddress.Parse( "8.8.8.8" );

      /// <summary>
      /// Default public DNS server
      /// </summary>
      private static System.Net.IPAddress IpDnsServer { get; } = System.Net.IPAddress.Parse( "8.8.8.8" );


      public Manager()
      {
      }


      /// <summary>
      /// 		Získat jmeno serveru, který zpracovává název domény
      /// </summary>
      /// <param name="strDomain"></param>
      public static string[] GetNameServers( string strDomain )
      {
         // AllRecords runs all four queries although only NS records are used, and its exceptions
         // are not caught here.
         AllRecords arrAllRecords = new AllRecords( Manager.IpDNS, strDomain );

         System.Collections.ArrayList arr = new System.Collections.ArrayList();

         foreach( ME.DNS.Record.NS rec in arrAllRecords.ArrNS )
            arr.Add( rec.DomainName );

         return arr.ToArray( typeof( string ) ) as string[];
      }

      /// <summary>
      /// Získá IP adresu domény. Nejprve získá primární Name server a tím získá IP adresu
      /// </summary>
      public static System.Net.IPAddress GetIP( string strDomain )
      {
         // Primární name server
         System.Net.IPAddress ipPrimaryNameServerIP = Manager.GetPrimaryNameServerIP( strDomain );

         // Následující je potom velmi rychlé
         return Manager.GetIP( ipPrimaryNameServerIP, strDomain );
      }
      /// <summary>
      /// Získá IP adresu domény. Nejprve získá primární Name server a tím získá IP adresu
      /// </summary>
      public static System.Net.IPAddress GetIP( System.Net.IPAddress ipPrimaryNS, string strDomain )
      {
         try
         {
            AllRecords arrAllRecords = new AllRecords( ipPrimaryNS, strDomain );

            if( arrAllRecords.ArrAName.Length == 0 ) return new System.Net.IPAddress( 0 );
            return arrAllRecords.ArrAName[0].IPAddress;
         }
         catch( System.Exception )
         {
            return new System.Net.IPAddress( 0 );
         }
      }

      /// <summary>
      /// 		Ověří zda je IP adresa v pořádku pro doménu
      /// </summary>
      /// <param name="strDomain"></param>
      public static bool CheckIP( string strDomain )
      {
         // Exceptions from AllRecords propagate. True only means the default server returned at
         // least one answer record.
         AllRecords arrAllRecords = new AllRecords( Manager.IpDNS, strDomain );

         if( arrAllRecords.ArrAName.Length == 0 )
            return false;
         else
            return true;
      }

      /// <summary>
      /// Získá IP adresu primárního name serveru
      /// </summary>
      public static System.Net.IPAddress GetPrimaryNameServerIP( string strDomain )
      {
         string strPrimaryNameServer = Manager.GetPrimaryNameServer( strDomain );
         if( strPrimaryNameServer == null ) return null;

         string[] arrIPs = Manager.GetANAME( strPrimaryNameServer );
         // A name server with no address gives null; with several, the first one is used.
         if( arrIPs.Length == 0 ) return null;

         return System.Net.IPAddress.Parse( arrIPs[0] );
      }

      /// <summary>
      /// Principal NameServer
      /// </summary>
      public static string GetPrimaryNameServer( string strDomain )
      {
         ME.DNS.Response response = AllRecords.Query( IpDnsServer, strDomain, ME.DNS.EDnsType.SOA );

         if( response == null ) return null;

         // The answer section is read first. For a name that is not a zone apex, servers put the
         // zone's SOA in the authority section instead, which the second loop reads.
         foreach( ME.DNS.ResourceRecord.Answer answer1 in response.Answers )
         {
            if( answer1.Type == ME.DNS.EDnsType.SOA )
            {
               ME.DNS.Record.SOA rec = answer1.Record as ME.DNS.Record.SOA;
               if( rec != null )
               {
                  return rec.PrimaryNameServer;
               }
            }
         }

         foreach( ME.DNS.ResourceRecord.NameServer answer1 in response.NameServers )
         {
            ME.DNS.Record.SOA rec = answer1.Record as ME.DNS.Record.SOA;
            if( rec != null )
            {
               return rec.PrimaryNameServer;
            }
         }

         return null;
      }

      /// <summary>
      /// Vrací MailServery
      /// </summary>
      public static string[] GetMailServers( string strDomain )
      {
         System.Net.IPAddress ipPrimaryNS = Manager.GetPrimaryNameServerIP( strDomain );
         // Without a primary name server address the result is empty. The MX query goes to that
         // server, not to the default one.
         if( ipPrimaryNS == null ) return new string[0];

         ME.DNS.Response response = AllRecords.Query( ipPrimaryNS, strDomain, ME.DNS.EDnsType.MX );
         if( response == null ) return new string[0];

         System.Collections.SortedList arr = new System.Collections.SortedList();

         for( int i = 0; i < response.Answers.Length; i++ )
         {
            ME.DNS.Record.MX rec = response.Answers[i].Record as ME.DNS.Record.MX;

            if( rec != null )
            {
               int nPref = rec.Preference;
               string strDomain2 = rec.DomainName;

               // Keying by preference orders the result from the lowest value up, and hosts
               // sharing a preference keep their answer order: 10 a, 10 b, 20 c gives [a, b, c].
               arr[( (long)nPref << 32 ) + i] = strDomain2;
            }
         }

         string[] arrOut = new string[arr.Count];
         int nPos = 0;
         foreach( System.Collections.DictionaryEntry entry in arr )
         {
            arrOut[nPos++] = entry.Value as string;
         }

         return arrOut;
      }

      /// <summary>
      /// Získá pole IP adres domény.
      /// </summary>
      /// <param name="strDomain"></param>
      /// <returns></returns>
      public static string[] GetANAME( string strDomain )
      {
         return Manager.GetANAME( Manager.IpDnsServer, strDomain );
      }
      /// <summary>
      /// Získá pole IP adres domény.
      /// </summary>
      /// <param name="ipDns"></param>
      /// <param name="strDomain"></param>
      /// <returns></returns>
      public static string[] GetANAME( System.Net.IPAddress ipDns, string strDomain )
      {
         ME.DNS.Response response = AllRecords.Query( ipDns, strDomain, ME.DNS.EDnsType.ANAME );
         if( response != null )
         {
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            for( int i = 0; i < response.Answers.Length; i++ )
            {
               // Each entry is the record's ToString text; null records are skipped.
               if( response.Answers[i].Record != null ) arr.Add( response.Answers[i].Record.ToString() );
            }

            return arr.ToArray( typeof( string ) ) as string[];
         }
         else
         {
            return new string[0];
         }
      }
   }
}
