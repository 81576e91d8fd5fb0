using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Prisarex.Helpers;
using Xunit;
using static Prisarex.Helpers.Enums;

namespace WindowsDashboard.Tests.Libraries
{
    public class HelpersTests
    {
        private static DateTime D(int year, int month, int day) => new DateTime(year, month, day);

        [Fact]
        public void DateHelper_FormatsDatesParsesDtgAndCountsDays()
        {
            Assert.Equal("(none)", DateHelper.FormatDate(null, "yyyy"));
            Assert.Equal("(none)", DateHelper.FormatDate(new DateTime(), "yyyy"));
            Assert.Equal("2014-06-09", DateHelper.FormatDate(D(2014, 6, 9), "yyyy-MM-dd"));

            var dtg = DateHelper.ConvertDTGToDate("090456zjun14");
            Assert.Equal(new DateTime(2014, 6, 9, 4, 56, 0), dtg);
            Assert.Equal(DateTimeKind.Utc, dtg.Value.Kind);
            Assert.Null(DateHelper.ConvertDTGToDate("310456ZJUN14")); // 31 June
            Assert.Null(DateHelper.ConvertDTGToDate("090456ZXYZ14")); // unknown month
            Assert.Null(DateHelper.ConvertDTGToDate("0904ZJUN14"));

            Assert.Equal(0, DateHelper.GetDurationInDays(null, D(2014, 6, 9)));
            Assert.Equal(2, DateHelper.GetDurationInDays(D(2014, 6, 9), D(2014, 6, 9).AddHours(60))); // 2.5 rounds to even
        }

        [Fact]
        public void ScheduleHelper_ListsDatesByDaysWeeksMonthsAndYears()
        {
            // Both ends of a date range count; the year limit also ends the walk.
            Assert.Equal(new[] { D(2024, 1, 1), D(2024, 1, 4), D(2024, 1, 7) }, ScheduleHelper.GetValidDatesByDays(D(2024, 1, 1), D(2024, 1, 7), 3, 0, 1));
            Assert.Equal(new[] { D(2024, 1, 1), D(2024, 7, 19) }, ScheduleHelper.GetValidDatesByDays(D(2024, 1, 1), D(2030, 1, 1), 200, 0, 1));
            Assert.Empty(ScheduleHelper.GetValidDatesByDays(D(2024, 1, 7), D(2024, 1, 1), 1, 0, 1));
            Assert.Equal(new[] { D(2024, 1, 1), D(2024, 1, 3), D(2024, 1, 5) }, ScheduleHelper.GetValidDatesByDays(D(2024, 1, 1), null, 2, 3, 1, ScheduleType.ByOccurrences));

            // Mondays and Wednesdays every second week, from Monday 1 January.
            var monWed = new List<bool> { false, true, false, true, false, false, false };
            Assert.Equal(new[] { 1, 3, 15, 17, 29, 31 }, ScheduleHelper.GetValidDatesByWeeks(D(2024, 1, 1), D(2024, 1, 31), 2, monWed, 0, 1).Select(d => d.Day));
            Assert.Empty(ScheduleHelper.GetValidDatesByWeeks(D(2024, 1, 1), D(2024, 1, 31), 1, new List<bool> { false }, 0, 1));

            // A day a month lacks falls on its last day, and later steps go back to the day asked for;
            // a day before the start date is no occurrence.
            Assert.Equal(new[] { D(2024, 2, 29), D(2024, 3, 31), D(2024, 4, 30) }, ScheduleHelper.GetValidDatesByMonths(D(2024, 2, 1), null, 1, 31, 3, 5, ScheduleType.ByOccurrences));
            Assert.Equal(new[] { D(2024, 2, 5), D(2024, 3, 5) }, ScheduleHelper.GetValidDatesByMonths(D(2024, 1, 10), D(2024, 3, 31), 1, 5, 0, 1));
            Assert.Equal(new[] { D(2026, 2, 28), D(2027, 2, 28), D(2028, 2, 29) }, ScheduleHelper.GetValidDatesByYears(D(2025, 3, 1), D(2028, 12, 31), 1, 2, 29, 0, 5));

            // A step of 0 over a date range gives no dates.
            var zeroSteps = Task.Run(() => ScheduleHelper.GetValidDatesByDays(D(2024, 1, 1), D(2024, 1, 7), 0, 0, 1).Count
                + ScheduleHelper.GetValidDatesByMonths(D(2024, 1, 1), D(2024, 3, 1), 0, 1, 0, 1).Count
                + ScheduleHelper.GetValidDatesByYears(D(2024, 1, 1), D(2026, 1, 1), 0, 1, 1, 0, 5).Count);
            Assert.True(zeroSteps.Wait(10000));
            Assert.Equal(0, zeroSteps.Result);

            var now = DateTime.Now;
            Assert.Equal(now.Month >= 10 ? now.Year + 1 : now.Year, ScheduleHelper.GetFiscalYear());
        }

        [Fact]
        public void StringHelper_CleansFormatsAndConvertsText()
        {
            Assert.Equal("ab", StringHelper.RemoveLineBreaks("a\r\nb"));
            Assert.Equal("", StringHelper.RemoveLineBreaks(null));
            Assert.Equal("a b ", StringHelper.RemoveExcessSpaces("  a   b "));
            Assert.Equal(0.12.ToString("n2"), StringHelper.FormatPrecision(0.125, 2)); // midpoint to even
            Assert.Equal(@"\\srv\C$\Data\x.txt", StringHelper.ConvertDirectoryToRemotePath("srv", @"C:\Data\x.txt"));
            Assert.Equal("Hello world. Bye now", StringHelper.ConvertToTitleCase("hello WORLD. bye NOW"));
            Assert.Equal("The Quick a Fox", StringHelper.ConvertToStartCase("the QUICK a fox"));

            var secret = new SecureString();
            foreach (var c in "p@ss") secret.AppendChar(c);
            Assert.Equal("p@ss", StringHelper.SecureStringToString(secret));
        }

        private class Source
        {
            public string Name { get; set; }
            public int Count { get; set; }
            public string Extra { get; set; }
            public List<string> Tags { get; set; }
            public List<Source> Items { get; set; }
            public Source Child { get; set; }
        }

        private class Target
        {
            public string Name { get; set; }
            public string Count { get; set; }
            public List<string> Tags { get; set; }
            public List<Target> Items { get; set; }
        }

        [Fact]
        public void CollectionHelper_CopiesPropertiesThatShareNameAndType()
        {
            Assert.Empty(CollectionHelper.Convert<Source, Target>(null));

            var tags = new List<string> { "x" };
            var target = CollectionHelper.Convert<Source, Target>(new List<Source> { new Source { Name = "a", Count = 3, Extra = "e", Tags = tags } }).Single();

            Assert.Equal("a", target.Name);
            Assert.Null(target.Count); // an int does not go into a string: skipped
            Assert.Same(tags, target.Tags);
            Assert.Equal("b", CollectionHelper.ConvertItem<Source, Target>(new Source { Items = new List<Source> { new Source { Name = "b" } } }).Items.Single().Name);
        }

        [Fact]
        public void ObjectHelper_CopiesAndReadsPropertiesAndAssignsGuids()
        {
            var source = new Source { Name = "a", Count = 3, Tags = new List<string>(), Child = new Source { Name = "c" } };
            var copy = new Source();
            ObjectHelper.DeepCopy(source, copy);
            Assert.Equal(("a", 3, "c"), (copy.Name, copy.Count, copy.Child.Name));
            Assert.NotSame(source.Child, copy.Child);
            Assert.Throws<Exception>(() => ObjectHelper.DeepCopy(source, new Target()));
            Assert.Throws<Exception>(() => ObjectHelper.DeepCopy(null, copy));

            Assert.Equal(3, ObjectHelper.GetPropertyValue(source, "Count"));
            Assert.Null(ObjectHelper.GetPropertyValue(source, "Missing"));

            var guid = Guid.NewGuid();
            Assert.Equal(guid, ObjectHelper.AssignGuid(guid));
            Assert.NotEqual(Guid.Empty, ObjectHelper.AssignGuid(null));
        }

        [Fact]
        public void ExceptionHelper_DescribesEachExceptionOfTheChainOutermostFirst()
        {
            var nl = Environment.NewLine;
            Assert.Equal("", ExceptionHelper.ExceptionBuilder(null));
            Assert.Equal($"Message: outer{nl}StackTrace: {nl}{nl}Message: inner{nl}StackTrace: {nl}{nl}",
                ExceptionHelper.ExceptionBuilder(new Exception("outer", new Exception("inner"))));
        }
    }
}
