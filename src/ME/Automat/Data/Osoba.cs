/*
 * Holds a person's first name, surname, birth date and the titles before and after the name, and
 * composes the full name for display. Equals compares every one of these fields.
 */
using ME.Ut;
using FentaNex.Sys;
using System;
using System.Diagnostics;

namespace ME.Automat.Data
{
    public class Osoba
    {
        public String Jmeno { get { return strJmeno; } set { strJmeno = value; } }
        public String Prijmeni { get { return strPrijmeni; } set { strPrijmeni = value; } }
        public DateTime DatumNarozeni { get { return dtDatumNarozeni; } set { dtDatumNarozeni = value; } }
        public String TitulPred { get { return strTitulPred; } set { strTitulPred = value; } }
        public String TitulZa { get { return strTitulZa; } set { strTitulZa = value; } }

        /// <summary>
        /// Each title is added with its separating space only when it is non-empty, so TitulPred
        /// "Ing." with no TitulZa gives "Ing. Jmeno Prijmeni". A null first name or surname becomes
        /// empty text and leaves a stray space.
        /// </summary>
        public String CeleJmeno
        {
            get
            {
                String str = "";
                if (strTitulPred.IsNotEmpty())
                    str += strTitulPred + " ";

                str += strJmeno + " " + strPrijmeni;

                if (strTitulZa.IsNotEmpty())
                    str += " " + strTitulZa;
                return str;
            }
        }

        private String strJmeno = null;
        private String strPrijmeni = null;
        private String strTitulPred = null;
        private String strTitulZa = null;
        /// <summary>
        /// Starts at DateTime.MinValue, which is the value of a default DateTime.
        /// </summary>
        private DateTime dtDatumNarozeni = new DateTime();

        public Osoba() { }

        public override bool Equals(object obj)
        {
            Osoba a = obj as Osoba;
            if (a == null) return false;

            // Names are compared through EqualsNotNull, while titles use ordinary string equality,
            // under which two nulls count as equal.
            return strJmeno.EqualsNotNull(a.strJmeno)
                && strPrijmeni.EqualsNotNull(a.strPrijmeni)
                && dtDatumNarozeni == a.dtDatumNarozeni
                && strTitulPred == a.TitulPred
                && strTitulZa == a.TitulZa;
        }

        public override int GetHashCode()
        {
            Debug.Assert(false, "Neimplementováno");
            return base.GetHashCode();
        }
    }
}
