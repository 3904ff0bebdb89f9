/*
 * Holds a postal address as a mutable street, house number, municipality and numeric postal code,
 * and derives display strings from these values. CelaAdresa is built on PSCString, and a copy
 * constructor plus a field-wise Equals let callers clone and compare addresses.
 */
using ME.Ut;
using FentaNex.Sys;
using System;
using System.Diagnostics;

namespace ME.Automat.Data
{
    public class Adresa
    {
        public String Ulice { get { return strUlice; } set { strUlice = value; } }
        public String CisloPopisne { get { return strCisloPopisne; } set { strCisloPopisne = value; } }
        public String Obec { get { return strObec; } set { strObec = value; } }
        public Int32 PSC { get { return nPSC; } set { nPSC = value; } }
        /// <summary>
        /// Renders the code as text. Zero becomes an empty string, and a five-digit value gets a
        /// space after its third digit, so 11000 gives "110 00". A value of any other length is
        /// returned without a space.
        /// </summary>
        public String PSCString
        {
            get
            {
                if (PSC == 0) return "";

                String strPSC = PSC.ToString();
                if (strPSC.Length == 5)
                    strPSC = strPSC.Insert(3, " ");

                return strPSC;
            }
        }

        /// <summary>
        /// With a non-empty street the result is street, number, a comma, the spaced code, two
        /// spaces and the municipality. Otherwise it is only the municipality and number, so a
        /// postal code set without a street is not shown.
        /// </summary>
        public String CelaAdresa
        {
            get
            {
                if (strUlice.IsNotEmpty())
                    return Ulice + " " + CisloPopisne + ", " + PSCString + "  " + Obec;

                return Obec + " " + CisloPopisne;
            }
        }

        private String strUlice = null;
        private String strCisloPopisne = null;
        private String strObec = null;
        private Int32 nPSC = 0;

        /// <summary>
        /// Copied by the copy constructor but not compared in Equals and not exposed by any
        /// property here.
        /// </summary>
        private String strKraj = null;

        public Adresa() { }

        public Adresa(Adresa a)
        {
            this.strUlice = a.strUlice;
            this.strCisloPopisne = a.strCisloPopisne;
            this.strObec = a.strObec;
            this.nPSC = a.nPSC;
            this.strKraj = a.strKraj;
        }

        /// <summary>
        /// Compares street, house number, municipality and postal code; null or an object of
        /// another type gives false.
        /// </summary>
        public override Boolean Equals(object obj)
        {
            Adresa a = obj as Adresa;
            if (a == null) return false;

            return strUlice.EqualsNotNull(a.strUlice)
                && strCisloPopisne.EqualsNotNull(a.strCisloPopisne)
                && strObec.EqualsNotNull(a.strObec)
                && nPSC == a.nPSC;
        }

        public override int GetHashCode()
        {
            Debug.Assert(false, "Neimplementováno");
            return base.GetHashCode();
        }

    }
}
