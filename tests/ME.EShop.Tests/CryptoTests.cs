/*
 * Checks the FentaNex checksum functions, salted password hashing and the JSON round trip of key
 * info against fixed inputs, with no state shared between tests.
 */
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
            // The ASCII digits 1 to 9 are the usual check input for CRC-32, and 0xCBF43926 is that
            // checksum's published check value.
            byte[] arrData = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal(0xCBF43926u, Crc.CalcCrc32(arrData));
            Assert.Equal(0x11E60398u, Crc.CalcAdler32(Encoding.ASCII.GetBytes("Wikipedia")));
        }

        [Fact]
        public void PasswordHash_WithSalt_CheckedAgainstPassword()
        {
            byte[] arrSalt = PasswordUtils.GenerateSalt(16);
            byte[] arrHash = PasswordUtils.ComputePasswordHash("Heslo123", arrSalt);

            Assert.Equal(64, arrHash.Length); // SHA-512
            // The password check must depend on exact case, on the same salt that made the hash,
            // and must reject an empty password.
            Assert.True(PasswordUtils.IsPaswordOK("Heslo123", arrHash, arrSalt));
            Assert.False(PasswordUtils.IsPaswordOK("heslo123", arrHash, arrSalt));
            Assert.False(PasswordUtils.IsPaswordOK("Heslo123", arrHash, PasswordUtils.GenerateSalt(16)));
            Assert.False(PasswordUtils.IsPaswordOK("", arrHash, arrSalt));
        }

        [Fact]
        public void KeyInfo_JsonRoundTrip_WithoutProtection()
        {
            var keys = new PrivateAndPublicKeyInfo
            {
                PrivateKeyInfo = new PrivateKeyInfo { Data = new byte[] { 1, 2, 255 }, Password = "tajne" },
                PublicKeyInfo = new PublicKeyInfo { Data = new byte[] { 7 }, Password = null },
            };

            // Saving and loading both pass false, so the two sides agree on that setting. The trip
            // must keep a 255 byte intact and bring a null password back as null, not as an empty
            // string.
            var loaded = PrivateAndPublicKeyInfo.CreateFromJSON(keys.SaveToJSDict(false).JSON, false);

            Assert.Equal(new byte[] { 1, 2, 255 }, loaded.PrivateKeyInfo.Data);
            Assert.Equal("tajne", loaded.PrivateKeyInfo.Password);
            Assert.Equal(new byte[] { 7 }, loaded.PublicKeyInfo.Data);
            Assert.Null(loaded.PublicKeyInfo.Password);
        }
    }
}
