using Prisarex.Extensions;
using Xunit;

namespace WindowsDashboard.Tests.Extensions
{
    public class MSPerformanceAlgorithmsTests
    {
        [Fact]
        public void Perf100NsecTimer_IsThePercentageSharedOverProcessors_ZeroWithNoEarlierSample()
        {
            Assert.Equal(25, MSPerformanceAlgorithms.CalculatePerf100NsecTimer(150, 200, 100, 100, 2));
            Assert.Equal(0, MSPerformanceAlgorithms.CalculatePerf100NsecTimer(150, 200, 0, 0, 2));
        }

        [Fact]
        public void Perf100NsecTimerInv_IsThePercentageNotCovered()
        {
            Assert.Equal(70, MSPerformanceAlgorithms.CalculatePerf100NsecTimerInv(130, 200, 100, 100), 9);
        }

        [Fact]
        public void PerfCounter_IsAPerSecondRate_DefaultingTo100NsTicks_ZeroWithNoEarlierSample()
        {
            Assert.Equal(250, MSPerformanceAlgorithms.CalculatePerfCounter(1500, 3000, 1000, 1000, 1000));
            Assert.Equal(250, MSPerformanceAlgorithms.CalculatePerfCounter(1500, 30000000, 1000, 10000000));
            Assert.Equal(0, MSPerformanceAlgorithms.CalculatePerfCounter(1500, 30000000, 0, 0));
        }

        [Fact]
        public void PerfElapsedTime_IsWholeSecondsOf100NsTicks()
        {
            Assert.Equal(2UL, MSPerformanceAlgorithms.CalculatePerfElapsedTime(35000000, 10000000));
        }
    }
}
