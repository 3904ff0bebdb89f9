using System;
//-
namespace ME.Time {
	/// <summary>
	/// Without suspending capabilities.
	/// </summary>
	public class MeterSimple {

		private DateTime dtStart = new System.DateTime();

		public MeterSimple() {
			Reset();
		}//ctor

		/// <summary>
		/// Uses wall-clock local time, so a system clock change alters the span.
		/// </summary>
		public TimeSpan Span { get { return DateTime.Now - dtStart; } }
		public void Reset() {
			dtStart = DateTime.Now;
		}		

	}//class
}//namespace
