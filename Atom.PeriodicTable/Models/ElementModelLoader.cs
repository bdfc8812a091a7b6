/*
 * Builds lists of ElementModel objects from two XML resources embedded in the assembly. Each
 * public loader opens its resource through Application.GetResourceStream, parses it fully into an
 * XDocument, and projects one model per matching child of the root. The first reads camelCase
 * element nodes into a broad set of properties. The second reads snake_case atom nodes into a
 * smaller set, and its stream overload lets a caller supply the XML directly. Every string value
 * passes through SafetyTrim, so missing or empty nodes become null and surrounding whitespace is
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

namespace Atom.PeriodicTable.Models
{
    /// <summary>
    /// Data loader.
    /// </summary>
    internal class ElementModelLoader
    {
        /// <summary>
        /// Primary set.
        /// </summary>
        /// <returns></returns>
        public static List<ElementModel> LoadElements()
        {
            // uri-path
            Uri resource = new Uri(@"/Atom.PeriodicTable;component/Assets/Elements.xml", UriKind.Relative);

            // load stream
            XDocument document;
            // The stream and reader are disposed as soon as XDocument.Load returns; the whole tree
            // is already in memory, so the projection below never needs the stream.
            using (Stream stream = Application.GetResourceStream(resource).Stream)
            using (XmlReader reader = XmlReader.Create(stream))
            {
                // create document
                document = XDocument.Load(reader);
            }
            // Casting a missing child to string yields null, but the int cast on atomicNumber
            // throws if that node is absent, or a FormatException if its text is not an integer;
            // because Select is deferred, either error surfaces only when ToList runs.
            var models = document.Root.Elements("element").Select(element => new ElementModel
            {
                Symbol = SafetyTrim((string)element.Element("symbol")),
                AtomicNumber = (int)element.Element("atomicNumber"),
                AtomicWeight = SafetyTrim((string)element.Element("atomicWeight")),
                ElectronConfiguration = SafetyTrim((string)element.Element("electronConfiguration")),
                ElectronsPerShell = SafetyTrim((string)element.Element("electronsPerShell")),
                Appearance = SafetyTrim((string)element.Element("appearance")),
                ElementCategory = SafetyTrim((string)element.Element("elementCategory")),
                Phase = SafetyTrim((string)element.Element("phase")),
                Density = SafetyTrim((string)element.Element("density")),
                MeltingPoint = SafetyTrim((string)element.Element("meltingPoint")),
                BoilingPoint = SafetyTrim((string)element.Element("boilingPoint")),
                TriplePoint = SafetyTrim((string)element.Element("triplePoint")),
                CriticalPoint = SafetyTrim((string)element.Element("criticalPoint")),
                HeatOfFusion = SafetyTrim((string)element.Element("heatOfFusion")),
                HeatOfVaporization = SafetyTrim((string)element.Element("heatOfVaporization")),
                SpecificHeatCapacity = SafetyTrim((string)element.Element("specificHeatCapacity")),
                OxidationStates = SafetyTrim((string)element.Element("oxidationStates")),
                Electronegativity = SafetyTrim((string)element.Element("electronegativity")),
                FirstIonizationEnergy = SafetyTrim((string)element.Element("firstIonizationEnergy")),
                SecondIonizationEnergy = SafetyTrim((string)element.Element("secondIonizationEnergy")),
                ThirdIonizationEnergy = SafetyTrim((string)element.Element("thirdIonizationEnergy")),
                CovalentRadius = SafetyTrim((string)element.Element("covalentRadius")),
                VanDerWaalsRadius = SafetyTrim((string)element.Element("vanDerWaalsRadius")),
                CrystalStructure = SafetyTrim((string)element.Element("crystalStructure")),
                MagneticOrdering = SafetyTrim((string)element.Element("magneticOrdering")),
                ThermalConductivity = SafetyTrim((string)element.Element("thermalConductivity")),
                ThermalExpansion = SafetyTrim((string)element.Element("thermalExpansion")),
                SpeedOfSound = SafetyTrim((string)element.Element("speedOfSound")),
                CASRegistryNumber = SafetyTrim((string)element.Element("casRegistryNumber")),
            });
            // ToList runs the projection once, so callers get a fixed list rather than a query
            // that would rebuild the models on each enumeration.
            return models.ToList();
        }

        /// <summary>
        /// Secondary set.
        /// </summary>
        /// <returns></returns>
        public static List<ElementModel> LoadElements2()
        {
            // uri-path
            Uri resource = new Uri(@"/Atom.PeriodicTable;component/Assets/Elements2.xml", UriKind.Relative);

            // load stream
            using (Stream stream = Application.GetResourceStream(resource).Stream)
            {
                // The overload builds its whole list before returning, so disposing the stream
                // here afterwards does not affect the result.
                return LoadElements2(stream);
            }
        }

        /// <summary>
        /// Secondary set, read from the stream given.
        /// </summary>
        internal static List<ElementModel> LoadElements2(Stream stream)
        {
            // create document
            XDocument document;
            // XmlReader.Create with default settings leaves the stream open when the reader is
            // disposed, so the caller that passed the stream still owns it and closes it.
            using (XmlReader reader = XmlReader.Create(stream))
            {
                // The entire document is read inside this block; nothing is pulled from the stream
                // after the reader is disposed.
                document = XDocument.Load(reader);
            }

            // load new values from sub-set
            var models = document.Root.Elements("atom").Select(element => new ElementModel
            {
                Symbol = SafetyTrim((string)element.Element("symbol")),
                AtomicNumber = (int)element.Element("atomic_number"),
                AtomicWeight = SafetyTrim((string)element.Element("atomic_weight")),
                OxidationStates = SafetyTrim((string)element.Element("oxidation_states")),
                BoilingPoint = SafetyTrim((string)element.Element("boiling_point")),
                MeltingPoint = SafetyTrim((string)element.Element("melting_point")),
                Density = SafetyTrim((string)element.Element("density")),
                ElectronConfiguration = SafetyTrim((string)element.Element("electron_configuration")),
                Electronegativity = SafetyTrim((string)element.Element("electronegativity")),
                CovalentRadius = SafetyTrim((string)element.Element("covalent_radius")),
                AtomicRadius = SafetyTrim((string)element.Element("atomic_radius")),
                VanDerWaalsVolume = SafetyTrim((string)element.Element("atomic_volume")),
                HeatOfVaporization = SafetyTrim((string)element.Element("heat_of_vaporization")),
                HeatOfFusion = SafetyTrim((string)element.Element("heat_of_fusion")),
                SpecificHeatCapacity = SafetyTrim((string)element.Element("specific_heat_capacity")),
                ThermalConductivity = SafetyTrim((string)element.Element("thermal_conductivity")),
            });
            // Properties with no mapped node in this file, such as Appearance or Phase, keep their
            // default values, because this set fills only a subset of the model.
            return models.ToList();
        }

        /// <summary>
        /// Safe trim string value.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string SafetyTrim(string str)
        {
            // Only space, tab, line feed and carriage return are stripped, and only from the two
            // ends; inner whitespace stays.
            char[] charsToTrim = {' ', '\t', '\n', '\r'};
            // A whitespace-only value is not empty, so it passes this check and comes back as an
            // empty string rather than null.
            if (!string.IsNullOrEmpty(str))
            {
                // For example, a value made of a space, 1.008 and a trailing newline comes back as
                // 1.008.
                return str.Trim(charsToTrim);
            }
            // Null and empty input both map to null, so a missing node and an empty node look the
            // same to callers.
            return null;
        }
    }
}
