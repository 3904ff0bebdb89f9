namespace ME.DNS.ResourceRecord
{
   /// <summary>
   /// Záznam z odpovědi serveru: jeho typ a obsah. Record je null u typů, pro které tu třída není
   /// (např. CNAME).
   /// </summary>
   public abstract class Base
   {
      public EDnsType Type { get; }

      public ME.DNS.Record.RecordBase Record { get; }

      protected Base( EDnsType type, ME.DNS.Record.RecordBase record )
      {
         Type = type;
         Record = record;
      }
   }

   /// <summary>
   /// Záznam z části odpovědí.
   /// </summary>
   public class Answer : Base
   {
      internal Answer( EDnsType type, ME.DNS.Record.RecordBase record ) : base( type, record ) { }
   }

   /// <summary>
   /// Záznam z části autorit (NS nebo SOA zóny).
   /// </summary>
   public class NameServer : Base
   {
      internal NameServer( EDnsType type, ME.DNS.Record.RecordBase record ) : base( type, record ) { }
   }
}
