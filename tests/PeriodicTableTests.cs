/*
 * Checks the periodic table assembly without starting WPF. It pulls the element list out of the
 * compiled resources through the private ElementModelLoader.LoadElements2 by reflection. It then
 * checks that the 118 symbols agree with the keys of the localized names resource and with the Tag
 * of every ElementControl in the two element views' XAML. WpfResourcesTests supplies the built
 * assembly, its resource entries and the XAML source text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace AtomSuite.Tests
{
    /// <summary>
    /// Atom.PeriodicTable without WPF: the element data as ElementModelLoader reads it from the built
    /// assembly, and the three places that name the elements by symbol.
    /// </summary>
    public class PeriodicTableTests
    {
        private static readonly Assembly Table = WpfResourcesTests.Built("Atom.PeriodicTable");

        /// <summary>ElementModelLoader.LoadElements2 on the Assets/Elements2.xml built into the assembly.</summary>
        private static List<Tuple<string, int, string>> LoadElements2()
        {
            // The entry is looked up under its lower-case path in the compiled resource table.
            var resource = (Stream)WpfResourcesTests.Entries(Table, "Atom.PeriodicTable.g.resources")["assets/elements2.xml"];
            // The parameter type array selects the overload taking a Stream; a renamed method or
            // one that is not static makes load null.
            MethodInfo load = Table.GetType("Atom.PeriodicTable.Models.ElementModelLoader", true)
                .GetMethod("LoadElements2", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(Stream) }, null);
            var models = (IList)load.Invoke(null, new object[] { resource });

            Type model = Table.GetType("Atom.PeriodicTable.Models.ElementModel", true);
            Func<object, string, object> get = (m, name) => model.GetProperty(name).GetValue(m);
            // The model type is only known at run time, so its properties are read by name;
            // AtomicWeight comes back as a string.
            return models.Cast<object>().Select(m => Tuple.Create((string)get(m, "Symbol"), (int)get(m, "AtomicNumber"), (string)get(m, "AtomicWeight"))).ToList();
        }

        [Fact]
        public void LoadElements2ReadsThe118AtomsInOrder()
        {
            var atoms = LoadElements2();

            // Atomic numbers must run from 1 to 118 in file order, one element each.
            Assert.Equal(Enumerable.Range(1, 118), atoms.Select(a => a.Item2));
            Assert.Equal(118, atoms.Select(a => a.Item1).Distinct().Count());
            Assert.Equal(Tuple.Create("H", 1, "1.008"), atoms[0]);
            Assert.Equal(Tuple.Create("Fe", 26, "55.845"), atoms[25]);
            Assert.Equal("Uuo", atoms[117].Item1);
        }

        [Fact]
        public void ViewTagsElementNamesAndDataNameTheSameElements()
        {
            var symbols = new HashSet<string>(LoadElements2().Select(a => a.Item1));

            // ElementViewModel looks its name up as Atom.PeriodicTable:Elements:{Symbol}.
            var names = WpfResourcesTests.Entries(Table, "Atom.PeriodicTable.Cultures.Elements.resources");
            // SetEquals ignores order, so it checks that each symbol has a name and each name has
            // a symbol.
            Assert.True(symbols.SetEquals(names.Keys));

            // ElementsViewBase joins each ElementControl to the view model whose Symbol is its Tag.
            foreach (string view in new[] { "ElementsStandardView", "ElementsOldView" })
            {
                var tags = XDocument.Parse(WpfResourcesTests.Source("Atom.PeriodicTable/Views/" + view + ".xaml"))
                    .Descendants().Where(e => e.Name.LocalName == "ElementControl").Select(e => (string)e.Attribute("Tag")).ToList();
                // The count catches duplicate tags, which SetEquals alone would let through.
                Assert.Equal(118, tags.Count);
                Assert.True(symbols.SetEquals(tags), view);
            }
        }
    }
}
