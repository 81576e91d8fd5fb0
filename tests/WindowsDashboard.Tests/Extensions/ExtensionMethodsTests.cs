using System.ComponentModel;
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

        [Fact]
        public void ToDescription_ReadsDescriptionThenDisplayThenFallsBackToTheName()
        {
            Assert.Equal("High (13)", Described.High.ToDescription());
            Assert.Equal("Non-Interlaced", Prisarex.Models.Enums.CurrentScanMode.Noninterlaced.ToDescription());
            Assert.Equal("Plain", Described.Plain.ToDescription());
        }

        [Fact]
        public void GetPropertyExtended_FindsAPropertyOfABaseInterface_NullWhenAbsent()
        {
            Assert.Equal(typeof(IHasId), typeof(IRow).GetPropertyExtended("ProcessId").DeclaringType);
            Assert.Null(typeof(IRow).GetPropertyExtended("Missing"));
        }
    }
}
