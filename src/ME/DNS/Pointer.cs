/*
 * Reads big-endian integers and domain names from a DNS message through a moving position into a
 * byte array. Each Read call advances the position and Peek does not. Copy and + create new
 * pointers over the same array. This lets a name-compression target be read without moving the
 * caller, who then continues after the two pointer bytes.
 */
namespace ME.DNS
{
   using System.Text;

   internal class Pointer
   {
      private byte[] ArrMessage { get; }
      private int nPosition;

      public Pointer( byte[] arrMessage, int nPosition )
      {
         ArrMessage = arrMessage;
         this.nPosition = nPosition;
      }

      public Pointer Copy()
      {
         return new Pointer( ArrMessage, nPosition );
      }

      public void SetPosition( int nPosition )
      {
         this.nPosition = nPosition;
      }

      public static Pointer operator +( Pointer pointer, int offset )
      {
         return new Pointer( pointer.ArrMessage, pointer.nPosition + offset );
      }

      public byte Peek()
      {
         return ArrMessage[nPosition];
      }

      public byte ReadByte()
      {
         return ArrMessage[nPosition++];
      }

      public short ReadShort()
      {
         // Reads two bytes, high byte first. For example, 0x01 0x02 gives 258.
         return (short)( ReadByte() << 8 | ReadByte() );
      }

      public int ReadInt()
      {
         // The ushort casts stop sign extension. For example, FF FF 00 01 gives 0xFFFF0001.
         return ( (ushort)ReadShort() ) << 16 | (ushort)ReadShort();
      }

      public char ReadChar()
      {
         return (char)ReadByte();
      }

      public string ReadDomain()
      {
         StringBuilder builder = new StringBuilder();
         int nStart = nPosition;
         int length;
         while( ( length = ReadByte() ) != 0 )
         {
            if( ( length & 0xc0 ) == 0xc0 )
            {
               // The low six bits of the first byte and the whole next byte form an offset. For
               // example, C0 0C gives 12.
               int nTarget = ( length & 0x3f ) << 8 | ReadByte();
               // A compression pointer refers to a prior occurrence of a name (RFC 1035, 4.1.4)
               if( nTarget >= nStart )
                  throw new System.IO.InvalidDataException( "Invalid domain name pointer." );
               Pointer pointer = this.Copy();
               pointer.SetPosition( nTarget );
               builder.Append( pointer.ReadDomain() );
               return builder.ToString();
            }
            while( length > 0 )
            {
               builder.Append( ReadChar() );
               length--;
            }
            // A dot goes between labels only; when the next byte is 0 the name ends without a
            // trailing dot.
            if( Peek() != 0 ) builder.Append( '.' );
         }
         return builder.ToString();
      }
   };
}
