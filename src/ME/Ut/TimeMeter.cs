/*
 * Measures elapsed time between Start and End using the Stopwatch timestamp counter, and keeps the
 * shortest and longest run in ticks. When the start flag is true, the constructor starts timing at
 * once, and Dispose then ends the measurement if End was not called, so an instance fits a using
 * block around the code being timed.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ME.Ut
{
	public class TimeMeter : IDisposable
	{
        /// <summary>
        /// Shared by all instances; InitClass sets it once under a lock on the type, so later
        /// constructions skip the frequency query.
        /// </summary>
        static bool bIsInitialized = false;

		public TimeMeter(string strIdent)
            : this(strIdent, false)
        { }

        public TimeMeter(string strIdent, bool bStartImmediately)
        {
            this.strIdent = strIdent;
            this.StartImmediately = bStartImmediately;
            InitClass();
            if (bStartImmediately)
                Start();
        }

        // Stopwatch reads the same high-resolution counter as Kernel32's QueryPerformanceCounter,
        // and works where Kernel32.dll does not exist (Mono on Linux).
		private static bool QueryPerformanceCounter(
			out long lpPerformanceCount) { lpPerformanceCount = Stopwatch.GetTimestamp(); return true; }

		private static bool QueryPerformanceFrequency(
			out long lpFrequency) { lpFrequency = Stopwatch.Frequency; return true; }


        /// <summary>
        /// The start and end readings and the shortest and longest runs are in Stopwatch timestamp
        /// ticks, not milliseconds; divide them by Stopwatch.Frequency to get seconds.
        /// </summary>
        long StartTSC { get; set; }
        long nEndTSC = 0;
        long nMinTSC = 0;
        long nMaxTSC = 0;
        bool bStarted = false;
        bool bEnded = false;
        bool bDebugWritten = false;
        bool StartImmediately { get; }
        string strIdent;
        public string Ident
		{
			get { return strIdent; }
			set { strIdent = value; }
		}

        Stopwatch Stopwatch { get; } = new Stopwatch();

		public void Start()
        {
            bStarted = true;
            long nStartTSC;
            QueryPerformanceCounter( out nStartTSC );
            StartTSC = nStartTSC;
            Stopwatch.Start();
        }
		public void End()
        {
            QueryPerformanceCounter( out nEndTSC );
            if (bStarted)
            {
                long nRunTSC = nEndTSC - StartTSC;
                // A negative difference drops the reading: min, max and the ended flag stay as
                // they were, and the internal Stopwatch keeps running.
                if ( nRunTSC < 0 )
                    return;
                // A zero maximum marks the first recorded run, which seeds both bounds; later runs
                // can only widen them.
                if (nMaxTSC == 0)
                    nMinTSC = nMaxTSC = nRunTSC;
                else
                {
				    nMinTSC = Math.Min(nMinTSC, nRunTSC);
				    nMaxTSC = Math.Max(nMaxTSC, nRunTSC);
                }
                bEnded = true;
                Stopwatch.Stop();
            }
        }
		public void WriteDebug()
        {
            bDebugWritten = true;
        }

		void InitClass()
        {
			lock(typeof(TimeMeter))
            {
				if ( bIsInitialized )
					return;
				long dummyNum;
				QueryPerformanceFrequency ( out dummyNum );
				bIsInitialized = true;
            }
        }
		
		~TimeMeter()
        {
        }

        /// <summary>
        /// Only an instance built to start immediately is ended here, so a using block measures its
        /// body; WriteDebug is called only if it has not run yet.
        /// </summary>
        public void Dispose()
        {
            if ( this.StartImmediately && ! this.bEnded )
                End();
            if (!bDebugWritten)
                 WriteDebug();
        }
    }

}
