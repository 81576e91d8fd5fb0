using System;
using System.Linq;
using Prisarex.Extensions.Models;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Controls.Search.Providers;
using WindowsDashboard.Modules.Base.Models;
using Xunit;

namespace WindowsDashboard.Tests.ModuleBase
{
    public class SearchProviderTests
    {
        // Rows are searched through an interface whose PID comes from a base interface, as in
        // the Services and Connections modules.
        public interface IRow : IHasProcessId
        {
            string Name { get; set; }
            float Cpu { get; set; }
        }

        private class Row : IRow
        {
            public string Name { get; set; }
            public int ProcessId { get; set; }
            public float Cpu { get; set; }
        }

        private static SearchProvider<IRow> Provider(params ISearchItem[] items)
        {
            var rows = new ObservableCollectionEx<IRow>
            {
                new Row { Name = "Chrome", ProcessId = 10, Cpu = 1.5f },
                new Row { Name = "svchost", ProcessId = 20, Cpu = 20f },
                new Row { Name = "chromedriver", ProcessId = 30, Cpu = 0.25f }
            };
            var searchItems = new ObservableCollectionEx<ISearchItem>();
            searchItems.AddRange(items);
            return new SearchProvider<IRow>(rows, searchItems);
        }

        private static string Search(SearchProvider<IRow> provider, string type, string term)
        {
            provider.CurrentSearchType = provider.SearchTypes.First(x => x.Text == type);
            provider.SearchTerm = term;
            provider.Search();
            return string.Join(",", provider.FilteredItems.Select(x => x.Name));
        }

        [Theory]
        [InlineData("Contains", "CHROME", "Chrome,chromedriver")]
        [InlineData("DoesNotContain", "chrome", "svchost")]
        [InlineData("StartsWith", "chr", "Chrome,chromedriver")]
        [InlineData("EndsWith", "Chrome", "Chrome")]
        [InlineData("Equals", "chrome", "Chrome")]
        [InlineData("DoesNotEqual", "chrome", "svchost,chromedriver")]
        public void TextSearch_FiltersIgnoringCase(string type, string term, string expected)
        {
            var provider = Provider(new SearchItem<IRow, string>(x => x.Name, "Name"));

            Assert.Equal(expected, Search(provider, type, term));
            Assert.Equal(expected.Split(',').Length < 3, provider.IsFiltered);
        }

        [Theory]
        [InlineData("Equals", "Chrome")]
        [InlineData("DoesNotEqual", "svchost,chromedriver")]
        [InlineData("GreaterThan", "chromedriver")]
        [InlineData("GreaterThanOrEqualTo", "svchost,chromedriver")]
        [InlineData("LessThan", "Chrome")]
        [InlineData("LessThanOrEqualTo", "Chrome,svchost")]
        public void NumberSearch_ComparesTheInheritedProperty(string type, string expected)
        {
            var provider = Provider(new SearchItem<IRow, string>(x => x.Name, "Name"),
                                    new SearchItem<IRow, int>(x => x.ProcessId, "PID"));
            provider.CurrentSearchItem = provider.SearchItems[1];

            Assert.All(provider.SearchTypes, x => Assert.True(x.IsNumericOnly));
            Assert.Equal(expected, Search(provider, type, type == "Equals" || type == "DoesNotEqual" ? "10" : "20"));
        }

        [Fact]
        public void TextSearch_ComparesAFloatByItsText_AndAMissingTextAsEmpty()
        {
            var provider = Provider(new SearchItem<IRow, float>(x => x.Cpu, "CPU"),
                                    new SearchItem<IRow, string>(x => x.Name, "Name"));
            Assert.Equal("Chrome,chromedriver", Search(provider, "Contains", "5"));

            provider.CurrentSearchItem = provider.SearchItems[1];
            provider.FilteredItems[0].Name = null;
            Assert.Equal("svchost", Search(provider, "Contains", "svc"));
        }

        [Fact]
        public void EmptyTerm_ClearsTheFilter()
        {
            var provider = Provider(new SearchItem<IRow, string>(x => x.Name, "Name"));
            Search(provider, "Contains", "svc");

            Assert.Equal("Chrome,svchost,chromedriver", Search(provider, "Contains", ""));
            Assert.False(provider.IsFiltered);
        }

        [Fact]
        public void PathAndQuoteAreFound_AndAFailedTermDoesNotStopTheNextOrARefresh()
        {
            var rows = new ObservableCollectionEx<IRow>
            {
                new Row { Name = @"C:\Windows\explorer.exe", ProcessId = 10 },
                new Row { Name = "say \"hi\"", ProcessId = 20 }
            };
            var searchItems = new ObservableCollectionEx<ISearchItem>();
            searchItems.AddRange(new ISearchItem[] { new SearchItem<IRow, string>(x => x.Name, "Name"),
                                                     new SearchItem<IRow, int>(x => x.ProcessId, "PID") });
            var provider = new SearchProvider<IRow>(rows, searchItems);

            Assert.Equal(@"C:\Windows\explorer.exe", Search(provider, "Contains", @"c:\windows"));
            Assert.Equal("say \"hi\"", Search(provider, "Contains", "\"hi\""));

            provider.CurrentSearchItem = provider.SearchItems[1];
            Assert.ThrowsAny<Exception>(() => Search(provider, "GreaterThan", "1-"));
            Assert.Equal("say \"hi\"", Search(provider, "GreaterThan", "10"));
            rows.Add(new Row { Name = "new", ProcessId = 30 });
            provider.Update();
            Assert.Equal("new", provider.FilteredItems.Last().Name);
        }

        [Fact]
        public void SearchItemThatTheRowTypeLacks_Throws()
        {
            var provider = Provider(new SearchItem("Missing", "Missing"));
            provider.SearchTerm = "x";

            Assert.Throws<Exception>(() => provider.Search());
        }
    }
}
