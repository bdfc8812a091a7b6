using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace AtomSuite.Tests
{
    /// <summary>
    /// The WPF parts (Privaren.Windows, Atom.Assets, Atom.Themes, Atom.PeriodicTable, AutoWL's styles)
    /// cannot run under Mono: these tests check what they load by name, with the built assemblies
    /// and the XAML read as data.
    /// </summary>
    public class WpfResourcesTests
    {
        internal static readonly string Root = FindRoot();
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "AtomSuite.slnx"))) { dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\')); }
            return dir;
        }

        internal static string Source(string path)
        {
            return File.ReadAllText(Path.Combine(Root, path));
        }

        internal static Assembly Built(string name)
        {
            return Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll"));
        }

        /// <summary>Names of the entries of a .resources stream inside an assembly.</summary>
        internal static Dictionary<string, object> Entries(Assembly assembly, string resourceName)
        {
            var result = new Dictionary<string, object>();
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                Assert.True(stream != null, resourceName + " not in " + assembly.GetName().Name);
                using (var reader = new ResourceReader(stream))
                {
                    IDictionaryEnumerator e = reader.GetEnumerator();
                    while (e.MoveNext()) { result[(string)e.Key] = e.Value; }
                }
            }
            return result;
        }

        private static HashSet<string> XamlKeys(string path)
        {
            return new HashSet<string>(XDocument.Parse(Source(path)).Descendants()
                .Select(e => (string)e.Attribute(X + "Key")).Where(k => k != null));
        }

        private static List<string> KeysOf(string keysClassPath)
        {
            return Regex.Matches(Source(keysClassPath), @"get\s*\{\s*return\s*""([^""]+)""").Cast<Match>()
                .Select(m => m.Groups[1].Value).ToList();
        }

        [Fact]
        public void EveryPackUriInTheCodeNamesAResourceOfTheBuiltAssembly()
        {
            var sources = new[]
            {
                "Privaren.Windows/Appl.cs", "Privaren.Windows/Chrome.cs",
                "Atom.Assets/BaseStylesKeys.cs", "Atom.PeriodicTable/Assets/PeriodicTableStyles.Xaml.cs",
                "Atom.PeriodicTable/Models/ElementModelLoader.cs", "Atom.PeriodicTable/Assets/PeriodicTableStyles.xaml",
            };
            var uris = sources.SelectMany(s => Regex.Matches(Source(s), @"""(/[\w.]+);component/([\w/.]+)""").Cast<Match>())
                .Select(m => Tuple.Create(m.Groups[1].Value, m.Groups[2].Value))
                // LoadElements (Assets/Elements.xml) has no caller: LoadElements2 is the one in use.
                .Where(u => u.Item2 != "Assets/Elements.xml").Distinct().ToList();
            Assert.Equal(14, uris.Count);

            foreach (var uri in uris)
            {
                string assemblyName = uri.Item1.TrimStart('/');
                string part = uri.Item2.ToLowerInvariant();
                if (part.EndsWith(".xaml")) { part = part.Substring(0, part.Length - 5) + ".baml"; }

                var entries = Entries(Built(assemblyName), assemblyName + ".g.resources");
                Assert.True(entries.ContainsKey(part), "/" + assemblyName + ";component/" + uri.Item2);
            }
        }

        [Fact]
        public void EveryStyleAndThemeKeyInTheCodeIsInTheDictionariesLoaded()
        {
            var themes = Regex.Matches(Source("Privaren.Windows/Appl.cs"), @"Atom\.Themes;component/(\w+\.xaml)").Cast<Match>()
                .Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(6, themes.Count);
            List<string> themingKeys = KeysOf("Atom.Assets/ThemingKeys.cs");
            Assert.Equal(27, themingKeys.Count);
            foreach (string theme in themes)
            {
                HashSet<string> keys = XamlKeys("Atom.Themes/" + theme);
                var missing = themingKeys.Where(k => !keys.Contains(k)).Select(k => theme + ": " + k).ToList();
                Assert.Empty(missing);
            }

            HashSet<string> baseStyles = XamlKeys("Atom.Assets/Assets/BaseStyles.xaml");
            HashSet<string> autoWLStyles = XamlKeys("AutoWL/Assets/Styles.xaml");
            List<string> baseKeys = KeysOf("Atom.Assets/BaseStylesKeys.cs");
            Assert.Equal(26, baseKeys.Count);
            var missingBase = baseKeys.Where(k => !(k.StartsWith("AwComputingWindow_") ? autoWLStyles : baseStyles).Contains(k)).ToList();
            Assert.Empty(missingBase);

            HashSet<string> tableStyles = XamlKeys("Atom.PeriodicTable/Assets/PeriodicTableStyles.xaml");
            List<string> tableKeys = KeysOf("Atom.PeriodicTable/Assets/PeriodicTableStyles.Xaml.cs");
            Assert.Equal(9, tableKeys.Count);
            var missingTable = tableKeys.Where(k => !tableStyles.Contains(k)).ToList();
            Assert.Empty(missingTable);

            // ChromeWindowSettings.CreateDefault reads this one from Appl.Resources (Assets/Resources.xaml).
            Assert.Contains("WindowMenuItemCollection", XamlKeys("Privaren.Windows/Assets/Resources.xaml"));
        }

        [Fact]
        public void TheResourceClassesFindEveryStringInTheBuiltAssemblies()
        {
            var classes = new[]
            {
                Tuple.Create("Privaren.Windows", "Privaren.Windows.Cultures.ChromeResources"),
                Tuple.Create("Atom.PeriodicTable", "Atom.PeriodicTable.Cultures.Resources"),
                Tuple.Create("Atom.PeriodicTable", "Atom.PeriodicTable.Cultures.Elements"),
            };
            foreach (var c in classes)
            {
                Type type = Built(c.Item1).GetType(c.Item2, true);
                var strings = type.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string)).ToList();
                Assert.NotEmpty(strings);
                var missing = strings.Where(p => string.IsNullOrEmpty((string)p.GetValue(null))).Select(p => c.Item2 + "." + p.Name).ToList();
                Assert.Empty(missing);
            }
        }

        /// <summary>
        /// Whether the built type declares a public static field or property of that name, read as
        /// metadata (Mono cannot load the types built on WPF).
        /// </summary>
        private static bool HasPublicStatic(string assembly, string typeName, string member)
        {
            using (var pe = new PEReader(File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly + ".dll"))))
            {
                MetadataReader md = pe.GetMetadataReader();
                TypeDefinition type = md.TypeDefinitions.Select(md.GetTypeDefinition)
                    .Single(t => md.GetString(t.Namespace) + "." + md.GetString(t.Name) == typeName);
                const FieldAttributes publicStaticField = FieldAttributes.Public | FieldAttributes.Static;
                const MethodAttributes publicStaticGetter = MethodAttributes.Public | MethodAttributes.Static;
                return type.GetFields().Select(md.GetFieldDefinition).Any(f => md.GetString(f.Name) == member
                           && (f.Attributes & (FieldAttributes.FieldAccessMask | FieldAttributes.Static)) == publicStaticField)
                    || type.GetProperties().Select(md.GetPropertyDefinition).Any(p => md.GetString(p.Name) == member
                           && (md.GetMethodDefinition(p.GetAccessors().Getter).Attributes & (MethodAttributes.MemberAccessMask | MethodAttributes.Static)) == publicStaticGetter);
            }
        }

        [Fact]
        public void EveryXStaticInTheXamlNamesAPublicStaticMember()
        {
            // At run time StaticExtension finds public static fields and properties only.
            var files = new[]
            {
                Tuple.Create("Atom.Assets", "Atom.Assets/Assets/BaseStyles.xaml"),
                Tuple.Create("Atom.PeriodicTable", "Atom.PeriodicTable/Views/PeriodicTableWindow.xaml"),
                Tuple.Create("Atom.PeriodicTable", "Atom.PeriodicTable/Views/ElementsOldView.xaml"),
                Tuple.Create("Atom.PeriodicTable", "Atom.PeriodicTable/Views/ElementsStandardView.xaml"),
                Tuple.Create("Privaren.Windows", "Privaren.Windows/Assets/Resources.xaml"),
                Tuple.Create("Privaren.Windows", "Privaren.Windows/Assets/Chromes.xaml"),
            };
            int count = 0;
            foreach (var file in files)
            {
                string xaml = Source(file.Item2);
                foreach (Match m in Regex.Matches(xaml, @"x:Static\s+(?:Member="")?(\w+):(\w+)\.(\w+)"))
                {
                    Match ns = Regex.Match(xaml, "xmlns:" + m.Groups[1].Value + @"=""clr-namespace:([\w.]+)(?:;assembly=([\w.]+))?""");
                    string assembly = ns.Groups[2].Success ? ns.Groups[2].Value : file.Item1;
                    Assert.True(HasPublicStatic(assembly, ns.Groups[1].Value + "." + m.Groups[2].Value, m.Groups[3].Value), file.Item2 + ": " + m.Value);
                    count++;
                }
            }
            Assert.Equal(27, count);
        }

        [Fact]
        public void EveryLocTextKeyInTheCodeIsInItsAssemblysResources()
        {
            var keys = new List<string>();
            foreach (string path in new[] { "Privaren.Windows/Appl.cs", "Privaren.Windows/Assets/Resources.xaml",
                                            "Privaren.Windows/Assets/DefaultChrome.xaml", "Privaren.Windows/Assets/Chromes.xaml" })
            {
                keys.AddRange(Regex.Matches(Source(path), @"Privaren\.Windows:\w+:\w+").Cast<Match>().Select(m => m.Value));
            }
            Assert.Equal(6 + 3 + 1 + 2, keys.Count);

            foreach (string key in keys)
            {
                string[] parts = key.Split(':');
                Assembly assembly = Built(parts[0]);
                string resources = assembly.GetManifestResourceNames().Single(n => n.EndsWith("." + parts[1] + ".resources"));
                Assert.True(Entries(assembly, resources).ContainsKey(parts[2]), key);
            }
        }
    }
}
