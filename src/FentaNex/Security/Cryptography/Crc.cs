/*
 * Computes several checksums over a byte array: table-driven CRC16, CRC32, CRC64 and Posix CRC,
 * plus Adler32, BSD and SysV sums, and bundles them in a CrcSums record. Every Calc method first
 * calls CrcTabsInit, which fills the five shared static lookup tables once and then sets
 * Initialized, so the tables are filled before any lookup. CalcAllCrcs runs every algorithm over
 * the same array, with CRC16 in mode 0. CrcSums.CompareTo orders two records field by field, and
 * CrcSumsComparer exposes that order through the non-generic IComparer for sorting.
 */
using System;
using System.Collections.Generic;

namespace FentaNex.Security.Cryptography
{
    /// <summary>
    /// Výpočty kontrolních součtů (CRC16, CRC32, CRC64, Adler32, Posix, BSD a SysV součet)
    /// </summary>
    public class Crc
    {
        /// <summary>
        /// Private to disable creating
        /// </summary>
        private Crc()
        {
        }

        /// <summary>
        /// Počítá všechny známé CRC
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static CrcSums CalcAllCrcs(byte[] arrData)
        {
            // arrData.Length is read here, so a null array throws NullReferenceException before
            // any checksum runs; CRC16 is taken in mode 0, the 0x8408 table with start 0xFFFF and
            // final inversion.
            var cs = new CrcSums()
            {
                nLength = arrData.Length,
                nAdler32 = CalcAdler32(arrData),
                nCRC64 = CalcCrc64(arrData),
                nPosix = CalcPosix(arrData),
                nCRC32 = CalcCrc32(arrData),
                nBSDSum = CalcBSDSum(arrData),
                nSysVSum = CalcSysVSum(arrData),
                nCRC16 = CalcCrc16(arrData, 0),
            };

            return cs;
        }

        /// <summary>
        /// Vrací CRC64
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static UInt64 CalcCrc64(byte[] arrData)
        {
            // Tables must be filled before the Crc64tab lookup below, otherwise every entry would
            // still be zero.
            CrcTabsInit();

            UInt64 retval = 0;
            UInt64 onebyte;
            UInt64 temp;

            // Reflected, right-shifting update: the low byte of the register XOR the data byte
            // picks a table entry, which is XORed into the register shifted right by 8. An empty
            // array returns 0 because the register starts at 0 and is not inverted.
            foreach (byte bData in arrData)
            {
                onebyte = retval >> 8;
                temp = Crc64tab[(retval ^ bData) & 0xFF];
                retval = onebyte ^ temp;
            }

            return retval;
        }

        /// <summary>
        /// Vrací Adler32
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static UInt32 CalcAdler32(byte[] arrData)
        {
            CrcTabsInit();

            // a holds 1 plus the byte sum and s1 the running sum of a, both reduced modulo 65521
            // after every byte so neither outgrows 32 bits. Example for the single byte 0x61: a =
            // 98, s1 = 98, result 0x00620062; an empty array gives 1.
            UInt32 a = 1;

            UInt32 s1 = 0;

            foreach (byte bData in arrData)
            {
                a += bData;
                s1 += a;

                a %= 65521;
                s1 %= 65521;
            }

            return ((s1 << 16) | a);
        }

        /// <summary>
        /// Vrací Posix
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static UInt32 CalcPosix(byte[] arrData)
        {
            CrcTabsInit();

            Int64 datalen = 0;
            UInt32 retval = 0;

            foreach (byte bData in arrData)
            {
                datalen++;
                // Left-shifting update: the top byte of the register XOR the data byte indexes
                // Posixtab. The Int32 cast makes the shift sign-extending, but the & 0xFF keeps
                // only the wanted byte.
                retval = (retval << 8) ^ (Posixtab[(((Int32)retval >> 24) ^ bData) & 0xFF]);
            }

            // After the data, the byte count is fed in least significant byte first until no
            // non-zero bytes remain. Example: 300 bytes = 0x12C feeds 0x2C, then 0x01, then stops;
            // an empty array feeds nothing and returns 0xFFFFFFFF after the inversion.
            while (datalen > 0)
            {
                retval = (retval << 8) ^ (Posixtab[((retval >> 24) ^ datalen) & 0xFF]);
                datalen >>= 8;
            }

            retval = (~retval) & 0xFFFFFFFF;
            return retval;
        }

        /// <summary>
        /// Vrací CRC32
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static UInt32 CalcCrc32(byte[] arrData)
        {
            CrcTabsInit();

            // The register starts all ones and is inverted at the end, so an empty array yields 0;
            // each byte updates it by a table lookup on the register's low byte XOR the data byte.
            UInt32 crc32Val = 0xFFFFFFFF;

            foreach (byte bData in arrData)
            {
                crc32Val = Crc32tab[(crc32Val ^ bData) & 0xFF] ^ ((crc32Val >> 8) & 0x00FFFFFF);
            }

            return (crc32Val ^ 0xFFFFFFFF);
        }

        /// <summary>
        /// Vrací BSD součet
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static UInt16 CalcBSDSum(byte[] arrData)
        {
            CrcTabsInit();

            UInt16 sum = 0; /* The checksum mod 2^16. */

            foreach (byte bData in arrData)
            {
                // Rotates the 16-bit sum right by one bit, moving the low bit to bit 15, before
                // adding the byte; for example sum 3 becomes 0x8001, and adding byte 0x10 gives
                // 0x8011. The UInt16 compound addition wraps modulo 2^16.
                if ((sum & 1) == 1)
                    sum = (UInt16)((sum >> 1) + 0x8000);
                else sum = (UInt16)(sum >> 1);

                sum += bData;
                sum &= 0xFFFF;
            }

            return sum;
        }

        /// <summary>
        /// Vrací SysV součet
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static UInt16 CalcSysVSum(byte[] arrData)
        {
            CrcTabsInit();

            UInt32 nSum = 0;

            foreach (byte bData in arrData)
            {
                // Plain byte sum kept in 32 bits.
                nSum += bData;

            }

            // Reduced modulo 65535, not 65536: a sum of 70000 returns 4465 and a sum of exactly
            // 65535 returns 0.
            return (UInt16)(nSum % 0xFFFF);
        }

        /// <summary>
        /// Výpočet CRC16
        /// </summary>
        /// <param name="arrData"></param>
        /// <param name="mode">0 - polynom 0x8408, počáteční hodnota 0xFFFF a výsledná inverze, 1 - polynom 0xA001, počáteční hodnota 0</param>
        /// <returns></returns>
        public static UInt16 CalcCrc16(byte[] arrData, int mode)
        {
            CrcTabsInit();

            // Any mode other than 1 takes the 0x8408 path with start 0xFFFF and a final XOR with
            // 0xFFFF; mode 1 uses the 0xA001 table, starts at 0 and is not inverted. Empty input
            // gives 0 in both modes.
            ushort appended_crc = 0xffff;

            if (mode == 1)
                appended_crc = 0;

            foreach (byte bData in arrData)
            {
                if (mode == 1)
                    appended_crc = (UInt16)(((appended_crc >> 8) & 255) ^ (Crc16tab[(appended_crc ^ bData) & 0xFF]));
                else
                    appended_crc = (UInt16)(((appended_crc >> 8) & 255) ^ (Crc16tabnew[(appended_crc ^ bData) & 0xFF]));
            }

            if (mode == 1)
                return appended_crc;
            else
                return ((UInt16)(appended_crc ^ 0xffff));
        }

        /// <summary>
        /// Inicializuje pole
        /// </summary>
        private static void CrcTabsInit()
        {
            // Later calls return at once; the flag is set only after all five tables are filled.
            if (Initialized)
                return;

            ushort i, j;
            UInt32 crc;
            UInt16 crcnew;
            UInt32 crcTemp;
            UInt32[] pkg_crc = new UInt32[8];

            // Each CRC32 entry is the byte value shifted right eight times, with 0xEDB88320 XORed
            // in whenever the dropped bit was 1.
            for (i = 0; i < 256; i++)
            {
                crc = i;
                for (j = 1; j <= 8; j++) 
                    if ((crc & 0x00000001) == 1)
                        crc = (crc >> 1) ^ (0xEDB88320);
                    else crc = crc >> 1;
                Crc32tab[i] = crc;
            }

            // Same right-shift construction for the CRC16 table with 0xA001, used by mode 1.
            for (i = 0; i < 256; i++)
            {
                crcnew = i;
                for (j = 1; j <= 8; j++) 
                    if ((crcnew & 0x0001) == 1)
                        crcnew = (UInt16)((crcnew >> 1) ^ 0xA001);
                    else crcnew = (UInt16)(crcnew >> 1);

                Crc16tab[i] = crcnew;
            }

            // Same construction with 0x8408, used by the default CRC16 mode.
            for (i = 0; i < 256; i++)
            {
                crcnew = i;
                for (j = 1; j <= 8; j++) 
                    if ((crcnew & 0x0001) == 1)
                        crcnew = (UInt16)((crcnew >> 1) ^ 0x8408);
                    else crcnew = (UInt16)(crcnew >> 1);
                Crc16tabnew[i] = crcnew;
            }

            // CRC64 entries use the same right-shift construction with a 64-bit constant.
            for (int nCounter = 0; nCounter <= 255; nCounter++)
            {
                UInt64 v = (UInt64)nCounter;

                for (UInt64 nBit = 0; nBit < 8; nBit++)
                {
                    if ((v & 1) == 1)
                        v = (v >> 1) ^ 0xD800000000000000;
                    else v >>= 1;
                }

                Crc64tab[nCounter] = v;
            }

            // The Posix table is built differently: pkg_crc[i] is the polynomial times x^i, each
            // step shifting left and XORing the polynomial back in when bit 31 was set.
            pkg_crc[0] = 0x04c11db7; /* x^26 ... */

            for (i = 1; i <= 7; ++i)
                pkg_crc[i] = (pkg_crc[i - 1] & 0x80000000) == 0x80000000 ? (pkg_crc[i - 1] << 1) ^ pkg_crc[0] : pkg_crc[i - 1] << 1;

            // By linearity each entry is the XOR of pkg_crc[j] for every set bit j of i; for
            // example entry 3 = pkg_crc[0] ^ pkg_crc[1] and entry 0 = 0.
            for (i = 0; i <= 255; ++i)
            {
                crcTemp = 0;

                for (j = 0; j < 8; ++j)
                {
                    if ((1 << j & i) != 0)
                        crcTemp ^= pkg_crc[j];
                }

                Posixtab[i] = crcTemp & 0xFFFFFFFF;
            }

            Initialized = true;
        }


        /// <summary>
        /// Pole pro CRC32
        /// </summary>
        private static UInt32[] Crc32tab { get; } = new UInt32[256];

        /// <summary>
        /// Pole pro Posix
        /// </summary>
        private static UInt32[] Posixtab { get; } = new UInt32[256];

        /// <summary>
        /// Pole pro CRC16
        /// </summary>
        private static UInt16[] Crc16tab { get; } = new UInt16[256];

        /// <summary>
        /// PArametr pro CRC16
        /// </summary>
        private static UInt16[] Crc16tabnew { get; } = new UInt16[256];

        /// <summary>
        /// Pole pro CRC64
        /// </summary>
        private static UInt64[] Crc64tab { get; } = new UInt64[256];

        /// <summary>
        /// Nastaveno po inicializaci
        /// </summary>
        private static Boolean Initialized = false;
    }

    /// <summary>
    /// Uchovává všechny kontrolní součty
    /// </summary>
    public class CrcSums
    {
        /// <summary>
        /// Délka dat, nad kterými byly vypočítaný kontrolní součty
        /// </summary>
        public Int32 nLength = 0;

        /// <summary>
        /// Adler32
        /// </summary>
        public UInt32 nAdler32 = 0;

        /// <summary>
        /// CRC16
        /// </summary>
        public UInt16 nCRC16 = 0;

        /// <summary>
        /// CRC32
        /// </summary>
        public UInt32 nCRC32 = 0;

        /// <summary>
        /// CRC64
        /// </summary>
        public UInt64 nCRC64 = 0;

        /// <summary>
        /// Posix
        /// </summary>
        public UInt32 nPosix = 0;

        /// <summary>
        /// BSD suma
        /// </summary>
        public UInt16 nBSDSum = 0;

        /// <summary>
        /// SysV suma
        /// </summary>
        public UInt16 nSysVSum = 0;

        /// <summary>
        /// Porovnání s jinou instancí
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public Int32 CompareTo(CrcSums b)
        {
            // Fields are compared in a fixed order, length, CRC16, CRC32, CRC64, Posix, BSD, SysV,
            // and the first difference decides. UInt16 differences fit in an int, while the 32-
            // and 64-bit unsigned fields use > so no subtraction can overflow. A null b throws
            // NullReferenceException.
            if (nLength != b.nLength)
                return (nLength - b.nLength);
            if (nCRC16 != b.nCRC16)
                return (nCRC16 - b.nCRC16);
            if (nCRC32 != b.nCRC32)
                return (nCRC32 > b.nCRC32) ? 1 : -1;
            if (nCRC64 != b.nCRC64)
                return (nCRC64 > b.nCRC64) ? 1 : -1;
            if (nPosix != b.nPosix)
                return (nPosix > b.nPosix) ? 1 : -1;
            if (nBSDSum != b.nBSDSum)
                return (nBSDSum - b.nBSDSum);
            if (nSysVSum != b.nSysVSum)
                return (nSysVSum - b.nSysVSum);

            return 0;
        }
    }

    /// <summary>
    /// Porovnávač IComparer pro CrcSums
    /// </summary>
    public class CrcSumsComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Porovnání pomocí IComparer
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public Int32 Compare(object a, object b)
        {
            // The is test is false for null too, so a null argument or any object that is not
            // CrcSums throws ArgumentException.
            if ((a is CrcSums) && (b is CrcSums))
                return (a as CrcSums).CompareTo(b as CrcSums);

            throw new ArgumentException("Neznámý typ při porovnávání");
        }
    }
}
