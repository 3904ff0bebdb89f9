/*
 * Adds up elapsed time over several on/off intervals. SwitchOn starts a MeterSimple, SwitchOff
 * adds its span to the total and drops it, and Span reports the total plus any running interval.
 */
using System;
//-
namespace ME.Time {
	public class MeterSuspendable {

		private MeterSimple meter = null;
		private TimeSpan span = TimeSpan.Zero;

		public MeterSuspendable() {
		}//ctor

		public TimeSpan Span { get { return span + (meter != null ? meter.Span : TimeSpan.Zero); } }
		public void SwitchOn() {
			if (meter == null) meter = new MeterSimple();
		}
		public void SwitchOff() {
			if (meter != null) {
				span += meter.Span;
				meter = null;
			}//if
		}
		/// <summary>
		/// Clears the total but leaves a running meter running, restarting only its current
		/// interval.
		/// </summary>
		public void Reset() {
			span = TimeSpan.Zero;
			if(meter != null) meter.Reset();
		}

	}//class MeterSuspendable
}//namespace
