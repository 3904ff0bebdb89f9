/*
 * A plain data holder of four decimal amounts and a currency symbol string, with no logic of its
 * own.
 */
using ME.EShop.Common;

namespace ME.EShop.DataEx
{	
    public class FakturaDanovaPolozka
    {
        public decimal DPHProc { get; set; }
        public decimal Zaklad { get; set; }
        public decimal DPH { get; set; }
        public decimal VcetneDPH { get; set; }
        public string CurrSymbol { get; set; }
    }
}
