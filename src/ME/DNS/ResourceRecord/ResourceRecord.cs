namespace ME.DNS.ResourceRecord
{
   /// <summary>
   /// Záznam z odpovědi serveru: jeho typ a obsah. Record je null u typů, pro které tu třída není
   /// (např. CNAME).
   /// </summary>
   public abstract class Base
   {
      public EDnsType Type { get; }

      /// <summary>
      /// Jméno, ke kterému záznam patří (bez koncové tečky).
      /// </summary>
      public string Domain { get; }

      public ME.DNS.Record.RecordBase Record { get; }

      protected Base( string strDomain, EDnsType type, ME.DNS.Record.RecordBase record )
      {
         Domain = strDomain;
         Type = type;
         Record = record;
      }
   }

   /// <summary>
   /// Záznam z části odpovědí.
   /// </summary>
   public class Answer : Base
   {
      internal Answer( string strDomain, EDnsType type, ME.DNS.Record.RecordBase record ) : base( strDomain, type, record ) { }
   }

   /// <summary>
   /// Záznam z části autorit (NS nebo SOA zóny).
   /// </summary>
   public class NameServer : Base
   {
      internal NameServer( string strDomain, EDnsType type, ME.DNS.Record.RecordBase record ) : base( strDomain, type, record ) { }
   }

   /// <summary>
   /// Záznam z doplňující části (např. adresy name serverů).
   /// </summary>
   public class AdditionalRecord : Base
   {
      internal AdditionalRecord( string strDomain, EDnsType type, ME.DNS.Record.RecordBase record ) : base( strDomain, type, record ) { }
   }
}
