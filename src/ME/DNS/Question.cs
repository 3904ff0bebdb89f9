/*
 * Holds one DNS question: a domain name, a record type and a class. It is built either from values
 * given by the caller or by parsing a received message.
 */
namespace ME.DNS
{
   using System;

   [Serializable]
   public class Question
   {
      private readonly string strDomain;
      private readonly EDnsType strDnsType;
      private readonly EDnsClass strDnsClass;

      public string Domain { get { return this.strDomain; } }

      public EDnsType Type { get { return this.strDnsType; } }

      public EDnsClass Class { get { return this.strDnsClass; } }

      public Question( string domain, EDnsType dnsType, EDnsClass dnsClass )
      {
         this.strDomain = domain ?? throw new System.ArgumentNullException( "domain" );
         this.strDnsType = dnsType;
         this.strDnsClass = dnsClass;
      }

      internal Question( Pointer pointer )
      {
         // Reads the name, the 16-bit type and the 16-bit class in wire order, which leaves the
         // pointer just past this question.
         strDomain = pointer.ReadDomain();
         strDnsType = (EDnsType)pointer.ReadShort();
         strDnsClass = (EDnsClass)pointer.ReadShort();
      }
   }
}
