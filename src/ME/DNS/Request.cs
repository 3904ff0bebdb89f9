namespace ME.DNS
{
   using System.Collections.Generic;

   /// <summary>
   /// Dotaz na DNS server: jedna nebo více otázek (Question).
   /// </summary>
   public class Request
   {
      internal List<Question> ArrQuestions { get; } = new List<Question>();

      public void AddQuestion( Question question )
      {
         ArrQuestions.Add( question );
      }
   }
}
