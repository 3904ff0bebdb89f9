/*
 * Fetches a domain's A, MX, NS and SOA records from one DNS server and compares two such
 * snapshots. The constructor runs four separate queries and stores each record type in its own
 * typed array, which is empty when its query returns no response. CompareTest reads those arrays
 * from this instance and from another one, and appends one text line per difference to a list
 * supplied by the caller. Query sends a single IN-class question through Resolver.Lookup and
 * retries after a failure.
 */
namespace ME.DNS
{
   /// <summary>
   /// Summary description for AllRecords.
   /// </summary>
   public class AllRecords
   {

      /// <summary>
      /// This is the server the records came from; CompareTest uses it only to label the problem
      /// lines.
      /// </summary>
      private System.Net.IPAddress IpDNS;
      private string strDomain;

      public string Domain
      {
         get { return this.strDomain; }
      }

      private System.Net.IPAddress IP_DNS
      {
         get { return this.IpDNS; }
      }

      /// <summary>
      /// These four arrays are set once in the constructor and are never left null, so CompareTest
      /// can read their Length without a check.
      /// </summary>
      public ME.DNS.Record.AName[] ArrAName { get; }
      public ME.DNS.Record.MX[] ArrMX { get; }
      public ME.DNS.Record.NS[] ArrNS { get; }
      public ME.DNS.Record.SOA[] ArrSOA { get; }

      /// <summary>
      /// Konstruktor načítá veškeré záznamy DNS záznamy
      /// </summary>
      /// <param name="ipDNS"></param>
      /// <param name="strDomain"></param>
      public AllRecords( System.Net.IPAddress ipDNS, string strDomain )
      {
         this.IpDNS = ipDNS;
         this.strDomain = strDomain;

         // The four queries run one after another, each with the default of two retries. A server
         // that keeps throwing adds up to 300 ms of sleep per record type.
         Response responseAName = Query( ipDNS, strDomain, EDnsType.ANAME );
         Response responseMX = Query( ipDNS, strDomain, EDnsType.MX );
         Response responseNS = Query( ipDNS, strDomain, EDnsType.NS );
         Response responseSOA = Query( ipDNS, strDomain, EDnsType.SOA );

         // One list is reused for all four record types.
         System.Collections.ArrayList arr = new System.Collections.ArrayList();

         // A null response means there was no answer or every retry failed. It becomes an empty
         // array rather than null.
         if( responseAName != null )
         {
            arr.Clear();

            foreach( ME.DNS.ResourceRecord.Answer answer1 in responseAName.Answers )
               if( answer1.Record is ME.DNS.Record.AName )
                  arr.Add( answer1.Record );

            // ToArray(Type) needs every answer record to be an AName, so other record types in the
            // answer section are skipped above.
            this.ArrAName = arr.ToArray( typeof( ME.DNS.Record.AName ) ) as ME.DNS.Record.AName[];
         }
         else
            this.ArrAName = new ME.DNS.Record.AName[0];

         if( responseMX != null )
         {
            // Clearing the list drops the A records collected above, which would otherwise be
            // carried into the MX array.
            arr.Clear();

            foreach( ME.DNS.ResourceRecord.Answer answer1 in responseMX.Answers )
               if( answer1.Record is ME.DNS.Record.MX )
                  arr.Add( answer1.Record );

            this.ArrMX = arr.ToArray( typeof( ME.DNS.Record.MX ) ) as ME.DNS.Record.MX[];
         }
         else
            this.ArrMX = new ME.DNS.Record.MX[0];

         if( responseNS != null )
         {
            arr.Clear();

            foreach( ME.DNS.ResourceRecord.Answer answer1 in responseNS.Answers )
               if( answer1.Record is ME.DNS.Record.NS )
                  arr.Add( answer1.Record );

            this.ArrNS = arr.ToArray( typeof( ME.DNS.Record.NS ) ) as ME.DNS.Record.NS[];
         }
         else
            this.ArrNS = new ME.DNS.Record.NS[0];

         if( responseSOA != null )
         {
            arr.Clear();

            foreach( ME.DNS.ResourceRecord.Answer answer1 in responseSOA.Answers )
               if( answer1.Record is ME.DNS.Record.SOA )
                  arr.Add( answer1.Record );

            this.ArrSOA = arr.ToArray( typeof( ME.DNS.Record.SOA ) ) as ME.DNS.Record.SOA[];
         }
         else
            this.ArrSOA = new ME.DNS.Record.SOA[0];
      }

      /// <summary>
      /// Převede objekty z SortedListu do pole daného typu
      /// </summary>
      public static System.Array ValuesToArray( System.Collections.SortedList arrInput, System.Type type )
      {
         // SortedList enumerates in key order, so the result is sorted by key. Each value must be
         // of the given type, or ToArray throws InvalidCastException.
         System.Collections.ArrayList arr = new System.Collections.ArrayList();
         foreach( System.Collections.DictionaryEntry entry in arrInput )
            arr.Add( entry.Value );
         return arr.ToArray( type );
      }

      /// <summary>
      /// Porovná jeden seznam výsledků s druhým
      /// </summary>
      /// <param name="all2"></param>
      /// <param name="arrProblems"></param>
      public void CompareTest( AllRecords all2, System.Collections.ArrayList arrProblems )
      {
         // The null-conditional operator makes a null server address appear as empty text instead
         // of throwing.
         string strIPprefix = "ERROR " + all2.Domain + " - DNS konflikt: " + this.IP_DNS?.ToString() + " versus " + all2.IP_DNS?.ToString() + " : ";

         #region Název ANAME, je třeba vždy plný!! - nepoužívat zkratky
         if( ArrAName.Length != all2.ArrAName.Length )
         {
            string strIPs = ANAMEsToString();
            string strIPs2 = all2.ANAMEsToString();

            arrProblems.Add( strIPprefix + " liší se počet ANAME recordů : " + ArrAName.Length.ToString() + " (" + strIPs + ") versus " + all2.ArrAName.Length.ToString() + " (" + strIPs2 + ")" );
         }
         else
         {
            for( int i = 0; i < ArrAName.Length; i++ )
            {
               ME.DNS.Record.AName rec1 = ArrAName[i];
               ME.DNS.Record.AName rec2 = all2.ArrAName[i];

               if( !rec1.IPAddress.Equals( rec2.IPAddress ) )
                  arrProblems.Add( strIPprefix + " ANAME record: " + rec1.IPAddress.ToString() + " versus " + rec2.IPAddress.ToString() );
            }
         }
         #endregion

         #region MX
         if( ArrMX.Length != all2.ArrMX.Length )
         {
            string strIPs = this.MXsToString();
            string strIPs2 = all2.MXsToString();

            arrProblems.Add( strIPprefix + " liší se počet MX recordů : " + ArrMX.Length.ToString() + " (" + strIPs + ") versus " + all2.ArrMX.Length.ToString() + " (" + strIPs2 + ")" );
         }
         else
         {
            // Each MX list is keyed by host name, so both lists come out in alphabetical order
            // whatever order the answers had. A repeated name overwrites the earlier entry, so [a,
            // a, b] keeps two entries.
            System.Collections.SortedList arr1 = new System.Collections.SortedList();
            System.Collections.SortedList arr2 = new System.Collections.SortedList();
            for( int i = 0; i < this.ArrMX.Length; i++ )
            {
               ME.DNS.Record.MX rec1 = this.ArrMX[i];
               ME.DNS.Record.MX rec2 = all2.ArrMX[i];

               arr1[rec1.DomainName] = rec1;
               arr2[rec2.DomainName] = rec2;
            }

            ME.DNS.Record.MX[] arr1s = ( AllRecords.ValuesToArray( arr1, typeof( ME.DNS.Record.MX ) ) as ME.DNS.Record.MX[] );
            ME.DNS.Record.MX[] arr2s = ( AllRecords.ValuesToArray( arr2, typeof( ME.DNS.Record.MX ) ) as ME.DNS.Record.MX[] );

            // Removing duplicates can make the counts differ even when the raw counts matched. For
            // example, [a, a] against [a, b] gives 1 against 2. The message still reports the raw
            // counts and lists.
            if( arr1s.Length != arr2s.Length )
            {
               string strIPs = this.MXsToString();
               string strIPs2 = all2.MXsToString();

               arrProblems.Add( strIPprefix + " liší se počet MX recordů : " + ArrMX.Length.ToString() + " (" + strIPs + ") versus " + all2.ArrMX.Length.ToString() + " (" + strIPs2 + ")" );
            }
            else
            {
               for( int i = 0; i < arr1s.Length; i++ )
               {
                  ME.DNS.Record.MX rec1 = arr1s[i];
                  ME.DNS.Record.MX rec2 = arr2s[i];

                  // Only host names are compared here, not preferences. String != is ordinal and
                  // case-sensitive, so "MX.x" and "mx.x" count as a mismatch.
                  if( rec1.DomainName != rec2.DomainName )
                     arrProblems.Add( strIPprefix + " MX record: " + rec1.DomainName + " versus " + rec2.DomainName );
               }
            }
         }
         #endregion

         #region Name servery
         // NS records are checked by count only; their names appear in the message but are not
         // compared one by one.
         if( ArrNS.Length != all2.ArrNS.Length )
         {
            string strIPs = NSsToString();
            string strIPs2 = all2.NSsToString();

            arrProblems.Add( strIPprefix + " liší se počet NS recordů : " + ArrNS.Length.ToString() + " (" + strIPs + ") versus " + all2.ArrNS.Length.ToString() + " (" + strIPs2 + ")" );
         }
         #endregion

         #region SOA
         if( ArrSOA.Length != all2.ArrSOA.Length )
         {
            arrProblems.Add( strIPprefix + " liší se počet SOA recordů : " + ArrSOA.Length.ToString() + " versus " + all2.ArrSOA.Length.ToString() );
         }
         else
         {
            // SOA records are compared by position, using only PrimaryNameServer.
            for( int i = 0; i < ArrSOA.Length; i++ )
            {
               ME.DNS.Record.SOA rec1 = ArrSOA[i];
               ME.DNS.Record.SOA rec2 = all2.ArrSOA[i];

               if( rec1.PrimaryNameServer != rec2.PrimaryNameServer )
                  arrProblems.Add( strIPprefix + " SOA record: " + rec1.PrimaryNameServer + " versus " + rec2.PrimaryNameServer );
            }
         }
         #endregion
      }

      private string ANAMEsToString()
      {
         string strOut = "";

         foreach( ME.DNS.Record.AName rec in ArrAName )
         {
            if( strOut.Length > 0 ) strOut += ", ";
            strOut += rec.IPAddress.ToString();
         }

         return strOut;
      }

      private string MXsToString()
      {
         string strOut = "";

         foreach( ME.DNS.Record.MX rec in ArrMX )
         {
            if( strOut.Length > 0 ) strOut += ", ";
            strOut += rec.DomainName;
         }

         return strOut;
      }

      private string NSsToString()
      {
         string strOut = "";

         foreach( ME.DNS.Record.NS rec in ArrNS )
         {
            if( strOut.Length > 0 ) strOut += ", ";
            strOut += rec.DomainName;
         }

         return strOut;
      }

      /// <summary>
      /// Dotaz na záznamy (standard 2 pokusy)
      /// </summary>
      public static Response Query( System.Net.IPAddress dnsServer, string domain, EDnsType type )
      {
         // A value of 2 allows up to three attempts in total: the first one plus two retries.
         return AllRecords.Query( dnsServer, domain, type, 2 );
      }

      /// <summary>
      /// Dotaz na záznamy
      /// </summary>
      /// <param name="dnsServer"></param>
      /// <param name="domain"></param>
      /// <param name="type"></param>
      /// <returns></returns>
      public static Response Query( System.Net.IPAddress dnsServer, string domain, EDnsType type, int nMaxPokusu )
      {
         try
         {
            ME.DNS.Request request = new Request();
            // The request carries exactly one question, in class IN.
            request.AddQuestion( new ME.DNS.Question( domain, type, EDnsClass.IN ) );

            Response response = ME.DNS.Resolver.Lookup( request, dnsServer );
            // A null result from Lookup returns at once without a retry; only an exception leads
            // to another attempt.
            if( response == null )
            {
               System.Diagnostics.Debug.WriteLine( "No answer" );
               return null;
            }

            return response;
         }
         catch( System.Exception )
         {
            // Each retry lowers the count by one. At zero or below, control falls through to
            // return null, so a negative count means a single attempt.
            if( nMaxPokusu > 0 )
            {
               // Další pokus
               System.Threading.Thread.Sleep( 150 );
               return ME.DNS.AllRecords.Query( dnsServer, domain, type, nMaxPokusu - 1 );
            }

            // Vratit null
         }

         return null;
      }
   }
}
