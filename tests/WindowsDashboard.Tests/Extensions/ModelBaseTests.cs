using System.Collections.Generic;
using Prisarex.Extensions.Models;
using Prisarex.Extensions.MVVM.Models;
using Xunit;

namespace WindowsDashboard.Tests.Extensions
{
    public class ModelBaseTests
    {
        private class Model : ModelBase
        {
            private int _byMember, _byString, _byLambda, _withCallback;
            private string _nullable;
            public readonly List<string> Raised = new List<string>();
            public readonly List<int> Callbacks = new List<int>();

            public Model() { PropertyChanged += (s, e) => Raised.Add(e.PropertyName); }

            public int ByMember { get => _byMember; set => NotifyOfChange(value, ref _byMember); }
            public int ByString { get => _byString; set => NotifyOfChange(value, ref _byString, "ByStringName"); }
            public int ByLambda { get => _byLambda; set => NotifyOfChange(value, ref _byLambda, () => ByLambda); }

            public int WithCallback
            {
                get => _withCallback;
                set => NotifyOfChange(() => WithCallback, value, ref _withCallback, () => Callbacks.Add(_withCallback));
            }

            public string Nullable
            {
                get => _nullable;
                set => NotifyOfChange(() => Nullable, value, ref _nullable, () => Callbacks.Add(_nullable.Length));
            }
        }

        [Fact]
        public void NotifyOfChange_SetsFieldAndRaisesOnceUnderEachFormsName_NotForTheSameValue()
        {
            var model = new Model();

            model.ByMember = 1; model.ByMember = 1;
            model.ByString = 2; model.ByString = 2;
            model.ByLambda = 3; model.ByLambda = 3;
            model.WithCallback = 4; model.WithCallback = 4;

            Assert.Equal(new[] { "ByMember", "ByStringName", "ByLambda", "WithCallback" }, model.Raised);
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { model.ByMember, model.ByString, model.ByLambda, model.WithCallback });
        }

        [Fact]
        public void NotifyOfChange_RunsOnChangedAfterTheFieldIsSet_OnlyWhenTheValueChanged()
        {
            var model = new Model();

            model.WithCallback = 5;
            model.WithCallback = 5;
            // null onto a null field is no change, so the callback that would dereference it does not run.
            model.Nullable = null;

            Assert.Equal(new[] { 5 }, model.Callbacks);
        }

        [Fact]
        public void AddRange_AppendsInOrderAndRaisesCollectionChanged()
        {
            IObservableCollectionEx<string> items = new ObservableCollectionEx<string> { "a" };
            var changes = 0;
            items.CollectionChanged += (s, e) => changes++;

            items.AddRange(new[] { "b", "c" });

            Assert.Equal(new[] { "a", "b", "c" }, items);
            Assert.Equal(2, changes);
        }
    }
}
