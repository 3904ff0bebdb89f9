using System.Text;
using FentaNex.Security.Cryptography;
using Xunit;

namespace ME.EShop.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void Crc_KnownCheckValues()
        {
            byte[] arrData = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal(0xCBF43926u, Crc.CalcCrc32(arrData));
            Assert.Equal(0x11E60398u, Crc.CalcAdler32(Encoding.ASCII.GetBytes("Wikipedia")));
        }
    }
}
