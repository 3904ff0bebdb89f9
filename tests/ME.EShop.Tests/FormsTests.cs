using System;
using System.Linq;
using FentaNex.Sys;
using ME.BaseForms;
using Xunit;

namespace ME.EShop.Tests
{
    public class FormsTests
    {
        class Row : IHasID
        {
            public int ID { get; set; }
        }

        [Fact]
        public void Combo40_FindsValueByID_IgnoresDuplicateNames_AndReadOnlyKeepsOnlySelection()
        {
            using (var combo = new Combo40())
            {
                combo.Init(new[] { new Row { ID = 1 }, new Row { ID = 2 }, new Row { ID = 3 } }, r => "Řádek " + r.ID);
                combo.AddSoft("Řádek 2", new Row { ID = 99 });
                combo.FlushAdded();
                Assert.Equal(3, combo.Items.Count);

                combo.Value = new Row { ID = 2 };   // another instance, same ID
                Assert.Equal("Řádek 2", combo.Text);
                Assert.Equal(2, ((Row)combo.Value).ID);

                combo.Value = new Row { ID = 7 };   // not in the list: nothing selected
                Assert.Equal(-1, combo.SelectedIndex);

                combo.ValueName = "Řádek 3";
                combo.ReadOnly = true;
                Assert.Equal(new object[] { "Řádek 3" }, combo.Items.Cast<object>().ToArray());
                Assert.Equal(3, ((Row)combo.Value).ID);
            }
        }
    }
}
