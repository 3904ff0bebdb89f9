/*
 * Records one call: its FunctionName, which is fixed at construction, plus start and end times and
 * the counts of bytes received and sent, which are set afterwards.
 */
using System;

namespace ME.EShop.Data
{
	public class CallInfo
	{
		#region Props
		public string FunctionName
		{
			get;
			private set;
		}

		public DateTime StartTime
		{
			get;
			set;
		}

		public DateTime EndTime
		{
			get;
			set;
		}

		public long ReceivedBytes
		{
			get;
			set;
		}

		public long SendBytes
		{
			get;
			set;
		}
		#endregion

		public CallInfo(string strFunctionName)
		{
			FunctionName = strFunctionName;
		}
	}
}
