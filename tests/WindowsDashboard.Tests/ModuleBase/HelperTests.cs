using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WindowsDashboard.Controls.LimitedTaskScheduler;
using WindowsDashboard.Helpers;
using WindowsDashboard.Modules.Base.Models;
using Xunit;

namespace WindowsDashboard.Tests.ModuleBase
{
    public class HelperTests
    {
        [Theory]
        [InlineData(2048 * 1024L, Units.InKb, 2, 100, true, "2,048 KB")]
        [InlineData(1536 * 1024L, Units.InMb, 2, 100, true, "1.50 MB")]
        [InlineData(1536 * 1024L, Units.InMb, 1, 1, false, "2")]
        [InlineData(3L << 30, Units.InGb, 1, 1e9, true, "3.0 GB")]
        public void FormatUnitValue_ConvertsBytesAndDropsDecimalsFromMaxBeforeDecimal(long bytes, Units unit, int precision, double max, bool withUnit, string expected)
        {
            WithInvariantCulture(() => Assert.Equal(expected, StringHelper.FormatUnitValue(bytes, unit, precision, max, withUnit)));
        }

        [Fact]
        public void StringRules_RatioSentenceAndSpaces()
        {
            WithInvariantCulture(() =>
                Assert.Equal("1.50 / 4.00 GB", StringHelper.ConvertToFriendlyRatioView(1.5 * (1 << 30), 4.0 * (1 << 30), Units.InGb, 2, 100)));
            Assert.Equal("Running or full power", StringHelper.ConvertPascalCaseToSentence("RunningOrFullPower"));
            Assert.Equal("AB 12", StringHelper.RemoveExcessSpaces("  AB   12 "));
        }

        [Fact]
        public void DateTimeHelper_GivesHoursMinutesSecondsFromSecondsAndTicks()
        {
            Assert.Equal("25:01:01", DateTimeHelper.ConvertHmsFromSeconds(90061));
            Assert.Equal("01:02:05", DateTimeHelper.ConvertHmsFromTicks(3725 * TimeSpan.TicksPerSecond));
        }

        [Fact]
        public void EvaluateExpression_NumericOnly()
        {
            Assert.True("12.5".EvaluateExpression(RegularExpressions.NumericOnly));
            Assert.False(ValidationHelper.EvaluateExpression("ab", RegularExpressions.NumericOnly));
        }

        [Theory]
        [InlineData((ushort)0x14c, true)]
        [InlineData((ushort)0x8664, false)]
        public void IsPath32Bit_ReadsThePeMachineType(ushort machine, bool expected)
        {
            var path = Path.GetTempFileName();
            var header = new byte[0x48];
            header[0] = (byte)'M';
            header[1] = (byte)'Z';
            BitConverter.GetBytes(0x40).CopyTo(header, 0x3C);
            new byte[] { (byte)'P', (byte)'E', 0, 0 }.CopyTo(header, 0x40);
            BitConverter.GetBytes(machine).CopyTo(header, 0x44);
            File.WriteAllBytes(path, header);

            Assert.Equal(expected, NetworkHelper.IsPath32Bit(path));
            File.WriteAllBytes(path, new byte[] { (byte)'M', (byte)'Z' });
            Assert.False(NetworkHelper.IsPath32Bit(path));
            File.Delete(path);
        }

        [Fact]
        public void LimitedTaskScheduler_NeverRunsMoreThanItsLimit()
        {
            // Enough pool threads that, without the limit, more than two tasks would overlap.
            ThreadPool.GetMinThreads(out var workers, out var ports);
            ThreadPool.SetMinThreads(16, ports);
            var factory = new TaskFactory(new LimitedTaskScheduler(2));
            var release = new ManualResetEventSlim();
            int running = 0, most = 0;

            var tasks = Enumerable.Range(0, 6).Select(_ => factory.StartNew(() =>
            {
                var now = Interlocked.Increment(ref running);
                lock (release) most = Math.Max(most, now);
                release.Wait();
                Interlocked.Decrement(ref running);
            })).ToArray();

            Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref running) == 2, 10000));
            Thread.Sleep(200);
            Assert.Equal(2, most);
            release.Set();
            Assert.True(Task.WaitAll(tasks, 10000));
            ThreadPool.SetMinThreads(workers, ports);
        }

        private static void WithInvariantCulture(Action test)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try { test(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }
    }
}
