namespace ME.DNS.Record
{
   using System.Net;

   /// <summary>
   /// Obsah záznamu DNS.
   /// </summary>
   public abstract class RecordBase
   {
   }

   /// <summary>
   /// Adresa IPv4 (typ A). ToString dává adresu jako text.
   /// </summary>
   public class AName : RecordBase
   {
      public IPAddress IPAddress { get; }

      public AName( IPAddress ipAddress )
      {
         IPAddress = ipAddress;
      }

      public override string ToString()
      {
         return IPAddress.ToString();
      }
   }

   /// <summary>
   /// Poštovní server; nižší Preference má přednost.
   /// </summary>
   public class MX : RecordBase
   {
      public int Preference { get; }

      public string DomainName { get; }

      public MX( int nPreference, string strDomainName )
      {
         Preference = nPreference;
         DomainName = strDomainName;
      }

      public override string ToString()
      {
         return DomainName;
      }
   }

   /// <summary>
   /// Name server zóny.
   /// </summary>
   public class NS : RecordBase
   {
      public string DomainName { get; }

      public NS( string strDomainName )
      {
         DomainName = strDomainName;
      }

      public override string ToString()
      {
         return DomainName;
      }
   }

   /// <summary>
   /// Start of Authority; PrimaryNameServer je primární name server zóny.
   /// </summary>
   public class SOA : RecordBase
   {
      public string PrimaryNameServer { get; }

      public SOA( string strPrimaryNameServer )
      {
         PrimaryNameServer = strPrimaryNameServer;
      }

      public override string ToString()
      {
         return PrimaryNameServer;
      }
   }
}
