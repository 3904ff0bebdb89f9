/*
 * Plain data holder pairing an ID_Ulice with a PSC under its own ID, with public read-write
 * properties over private int fields.
 */
namespace ME.Regiony
{
    public class PSCUlice
    {
        /// <summary>
        /// None of these fields is set by a loader here, so each stays 0 until a caller assigns the
        /// matching property.
        /// </summary>
        private int nID;
        private int nID_Ulice;
        private int nPSC;

        public int ID
        {
            get
            {
                return this.nID;
            }
            set
            {
                this.nID = value;
            }
        }

        public int ID_Ulice
        {
            get
            {
                return this.nID_Ulice;
            }
            set
            {
                this.nID_Ulice = value;
            }
        }

        public int PSC
        {
            get
            {
                return this.nPSC;
            }
            set
            {
                this.nPSC = value;
            }
        }
    }
}
