/*
 * Holds the fixed supplier, bank and payment details used for gift-voucher invoices, together with
 * the invoice series that is active today. The series is chosen once, in the constructor.
 */
using ME.EShop.Common;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Pevne nastaveni pro Darkovy poukaz
    /// </summary>
    public class DarkovyPoukazNastaveni
    {

        #region Fixni nastaveni


        /// <summary>
        /// Fixed value of 14, returned unchanged on every call.
        /// </summary>
        public int SplatnostFakturyDni => 14;
        public string Dodavatel_Nazev1 => "Ing. Jana Příkladová - Vzorové Studio";
        public string Dodavatel_CisloPopisne => "123";
        public string Dodavatel_Ulice => "Vzorová";
        public string Dodavatel_Mesto => "Vzorov";
        public string Dodavatel_PSC => "000 00";
        public string Dodavatel_Mobil => "000 000 000";
        public string Dodavatel_Email => "info@shop.example";

        public string Dodavatel_CisloUctu => "xxxxxx/xxxx";
        public int KonstantniSymbol => 308;
        public string Dodavatel_KodBanky => "xxxx";

        /// <summary>
        /// No DIC is set; callers must accept null here.
        /// </summary>
        public string Dodavatel_DIC => null;
        public string Dodavatel_IC => "00000000";

        public string FormaUhrady => "převodem";


        #endregion


        public IDataManager DataSource { get; }
        public FakturaUniFakturacniRada FakturacniRada { get; }


        public DarkovyPoukazNastaveni(IDataManager dataSource)
        {
            DataSource = dataSource;

            // Takes the first series that RadyAktivniProDatum returns for today's date. If there
            // is none, construction fails with an exception instead of leaving FakturacniRada
            // null.
            FakturacniRada = FakturaUniFakturacniRada.RadyAktivniProDatum(DateTime.Today, DataSource).FirstOrDefault();
            if (FakturacniRada == null)
                throw new Exception("Nenalezena žádná aktivní fakturační řada");
        }

    }
}
