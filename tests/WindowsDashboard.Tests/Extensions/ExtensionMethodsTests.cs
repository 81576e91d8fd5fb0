using System;
using System.ComponentModel;
using System.Linq;
using Prisarex.Extensions;
using Prisarex.Models;
using Xunit;

namespace WindowsDashboard.Tests.Extensions
{
    public class ExtensionMethodsTests
    {
        private enum Described
        {
            [Description("High (13)")] High,
            Plain
        }

        public interface IHasId { int ProcessId { get; } }
        public interface IRow : IHasId { string DisplayName { get; } }
        private class Row : IRow { public int ProcessId => 1; public string DisplayName => "x"; }

        [Fact]
        public void ToDescription_ReadsDescriptionThenDisplayThenFallsBackToTheName()
        {
            Assert.Equal("High (13)", Described.High.ToDescription());
            Assert.Equal("Non-Interlaced", Prisarex.Models.Enums.CurrentScanMode.Noninterlaced.ToDescription());
            Assert.Equal("Plain", Described.Plain.ToDescription());
        }

        [Fact]
        public void ToEnum_ParsesTheMemberName()
        {
            Assert.Equal(Described.Plain, "Plain".ToEnum<Described>());
        }

        [Fact]
        public void Apply_RunsTheActionOnALazySequenceAtOnce()
        {
            var seen = 0;

            new[] { 1, 2, 3 }.Where(i => i > 1).Apply(i => seen += i);

            Assert.Equal(5, seen);
        }

        [Fact]
        public void GetPropertyName_GivesTheMemberOfTheLambda()
        {
            System.Linq.Expressions.Expression<Func<IRow, string>> expression = x => x.DisplayName;

            Assert.Equal("DisplayName", expression.GetPropertyName());
        }

        [Fact]
        public void GetPropertyExtended_FindsAPropertyOfABaseInterface_NullWhenAbsent()
        {
            Assert.Equal(typeof(IHasId), typeof(IRow).GetPropertyExtended("ProcessId").DeclaringType);
            Assert.Null(typeof(IRow).GetPropertyExtended("Missing"));
        }

        [Fact]
        public void InheritsFrom_IsTrueForAnImplementingClass_FalseOtherwise()
        {
            Assert.True(typeof(Row).InheritsFrom<IHasId>());
            Assert.False(typeof(string).InheritsFrom<IHasId>());
        }
    }
}
