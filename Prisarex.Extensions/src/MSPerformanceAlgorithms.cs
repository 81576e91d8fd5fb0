namespace Prisarex.Extensions
{
    public static class MSPerformanceAlgorithms
    {
        /// <summary>
        /// Rate of a 100 ns counter across all processors, as a percentage. Example: n grows by 50,
        /// d by 100, 2 processors gives 50 * 100 / 100 / 2 = 25.
        /// </summary>
        public static double CalculatePerf100NsecTimer(long n2, ulong d2, long n1, ulong d1, int processorCount)
        {
            var perfValue = 0.0;

            try
            {
                // With no earlier sample (d1 is 0) there is no interval yet, so the result is 0.
                if (d1 > 0)
                {
                    double deltaN = n2 - n1;
                    double deltaD = d2 - d1;

                    perfValue = deltaN * 100 / deltaD / processorCount;

                    perfValue = perfValue >= 0 ? perfValue : 0;
                }
                else
                {
                    perfValue = 0;
                }
            }
            catch { }
            
            return perfValue;
        }

        /// <summary>
        /// Inverse form: the percentage of the interval the counter did not cover. Example: n grows
        /// by 30, d by 100 gives (1 - 0.3) * 100 = 70.
        /// </summary>
        public static double CalculatePerf100NsecTimerInv(long n2, ulong d2, long n1, ulong d1)
        {
            var perfValue = 0.0;

            try
            {
                if (d1 > 0)
                {
                    double deltaN = n2 - n1;
                    double deltaD = d2 - d1;

                    perfValue = (1.0D - deltaN / deltaD) * 100.0;

                    perfValue = perfValue >= 0 ? perfValue : 0;
                }
                else
                {
                    perfValue = 0;
                }
            }
            catch { }
           
            return perfValue;
        }

        /// <summary>
        /// Events per second: the count change over the elapsed ticks turned into seconds. Example:
        /// 500 events over 2000 ticks at a frequency of 1000 gives 500 / 2 = 250. The frequency
        /// defaults to 10000000, the 100 ns ticks in one second of a Sys100NS timestamp.
        /// </summary>
        public static double CalculatePerfCounter(long n2, ulong d2, long n1, ulong d1, long freq = 10000000)
        {
            var perfValue = 0.0;

            try
            {
                if (d1 > 0)
                {
                    double deltaN = n2 - n1;
                    double deltaD = d2 - d1;

                    perfValue = deltaN / (deltaD / freq);

                    perfValue = perfValue >= 0 ? perfValue : 0;
                }
                else
                {
                    perfValue = 0;
                }
            }
            catch { }

            return perfValue;
        }

        /// <summary>
        /// Whole seconds between two tick readings; integer division drops any fraction. The
        /// frequency defaults to 10000000 ticks per second.
        /// </summary>
        public static ulong CalculatePerfElapsedTime(ulong now, ulong n, ulong freq = 10000000)
        {
            ulong elapsedTime = 0;
            try
            {
                elapsedTime = (now - n) / freq;
            }
            catch { }
            return elapsedTime;
        }
    }
}
