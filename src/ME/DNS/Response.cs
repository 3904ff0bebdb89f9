namespace ME.DNS
{
   /// <summary>
   /// Odpověď DNS serveru: záznamy z části odpovědí a z části autorit (name servery) a z doplňující části.
   /// </summary>
   public class Response
   {
      public ME.DNS.ResourceRecord.Answer[] Answers { get; }

      public ME.DNS.ResourceRecord.NameServer[] NameServers { get; }

      public ME.DNS.ResourceRecord.AdditionalRecord[] AdditionalRecords { get; }

      /// <summary>
      /// Odpověď přišla od serveru, který má zónu na starosti.
      /// </summary>
      public bool AuthoritativeAnswer { get; }

      internal Response( ME.DNS.ResourceRecord.Answer[] arrAnswers, ME.DNS.ResourceRecord.NameServer[] arrNameServers, ME.DNS.ResourceRecord.AdditionalRecord[] arrAdditionalRecords, bool bAuthoritativeAnswer )
      {
         Answers = arrAnswers;
         NameServers = arrNameServers;
         AdditionalRecords = arrAdditionalRecords;
         AuthoritativeAnswer = bAuthoritativeAnswer;
      }
   }
}
