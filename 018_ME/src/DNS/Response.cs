namespace ME.DNS
{
   /// <summary>
   /// Odpověď DNS serveru: záznamy z části odpovědí a z části autorit (name servery).
   /// </summary>
   public class Response
   {
      public ME.DNS.ResourceRecord.Answer[] Answers { get; }

      public ME.DNS.ResourceRecord.NameServer[] NameServers { get; }

      internal Response( ME.DNS.ResourceRecord.Answer[] arrAnswers, ME.DNS.ResourceRecord.NameServer[] arrNameServers )
      {
         Answers = arrAnswers;
         NameServers = arrNameServers;
      }
   }
}
