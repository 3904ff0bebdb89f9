/*
 * Plain data holder pairing an ID_CastObce with a PSC under its own ID. It has no Load method, so
 * creators must set all three values, which default to 0.
 */
namespace ME.Regiony
{
	public class PSCCastiObce
	{
		public PSCCastiObce()
		{
		}
		private int nID = 0;
		public int ID{ get { return this.nID; } set { this.nID = value; } }
		
		private int nID_CastObce = 0;
		public int ID_CastObce{ get { return this.nID_CastObce; } set { this.nID_CastObce = value; } }
		
		private int nPSC = 0;
		public int PSC{ get { return this.nPSC; } set { this.nPSC = value; } }
    }
}
