/*
 * Holds two commands. Devices prints each device list that DeviceManager loads. BadSpectrum loads
 * a document, takes the current probe's first measured parallel, picks a device and compares its
 * crystal groups with the spectrum's before BadSpectrumForm lets the user choose. Print formats a
 * list of any Device subtype.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AtomNET;
using AutoWL;
using AutoWL.Forms;

namespace AtomHost
{
    /// <summary>
    /// AutoWL, the wavelength calibration library: its device lists, read from the Ini folder two
    /// levels above the library (bin/Ini here; the build copies samples/Ini there), and the check of
    /// a spectrum's crystal groups against a device.
    /// </summary>
    internal static class AutoWLExample
    {
        public static int Devices()
        {
            // GetFullPath resolves a relative Pathes.Ini against the current directory, so the
            // printed path is the folder actually read.
            Console.WriteLine("Ini: " + System.IO.Path.GetFullPath(Pathes.Ini));
            Print("standard", DeviceManager.LoadStandardDevices());
            Print("standard function", DeviceManager.LoadStandardFunctionDevices());
            Print("user", DeviceManager.LoadUserDevices());
            return 0;
        }

        // Opens the document FILE, takes the spectrum of the current probe's first measured parallel
        // and shows BadSpectrumForm for it against the device named (or the first standard one).
        public static unsafe int BadSpectrum(string file, string deviceName)
        {
            HostDocument.Load(file);
            var middleMan = new MiddleMan();
            // A parallel counts as measured when the table holds a spectrum for it. Without one
            // the command exits with 1.
            TProbe parallel = middleMan.DATAITEM_GetParallelsOfProbeID(middleMan.TABLE_Get_CurrentProbeID())
                .FirstOrDefault(p => middleMan.SPE_Get_FromTable(p.ID, p.ParentID) != null);
            if (parallel == null)
            {
                Console.Error.WriteLine("The current probe has no measured parallel.");
                return 1;
            }
            // The parallel's ID itself is passed as the storage pointer, the same handle that
            // CalibrationExample.Open returns.
            TSPE_Net spe = middleMan.SPE_Get_ByDocumentStorage((void*)new IntPtr(parallel.ID));
            CrystalGroupInfo[] speGroups = Utility.GetSpeGroups(spe);
            // Only standard and user devices are searched here; Calibrate also searches standard
            // function devices. With no name given, the first standard device is taken, or the
            // first user device if there is no standard one.
            var devices = DeviceManager.LoadStandardDevices().Concat(DeviceManager.LoadUserDevices()).ToList();
            Device device = deviceName == null ? devices.FirstOrDefault() : devices.FirstOrDefault(d => d.Name == deviceName);
            if (device == null)
            {
                Console.Error.WriteLine("No such device.");
                return 1;
            }
            Console.WriteLine("spectrum {0}: {1}", parallel.Name, Utility.GetGroupsInfo(speGroups));
            Console.WriteLine("device {0}: {1}", device.Name, Utility.GetGroupsInfo(device.Groups));
            Console.WriteLine(Utility.ValidateDeviceGroups(device, spe, speGroups) ? "groups match" : "groups do not match");
            using (var form = new BadSpectrumForm(device, spe, speGroups))
            {
                // Any result other than OK ends with exit code 1, and no chosen device is printed.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    Console.WriteLine("cancelled");
                    return 1;
                }
                Device chosen = form.Device;
                // This is a reference comparison: the label is added when the form returns a
                // different Device object from the one passed in.
                Console.WriteLine("chosen: {0}{1}: {2}", chosen.Name, chosen == device ? "" : " (groups of the spectrum)", Utility.GetGroupsInfo(chosen.Groups));
                foreach (CrystalGroupInfo g in chosen.Groups)
                    Console.WriteLine("  {0} x {1}, {2}-{3} nm", g.CrystalsLength, g.PixelsPerCrystal, g.MinWavelength, g.MaxWavelength);
            }
            return 0;
        }

        /// <summary>
        /// The constraint lets a list of any Device subtype be passed without conversion.
        /// </summary>
        private static void Print<T>(string kind, List<T> devices) where T : Device
        {
            Console.WriteLine("{0} devices: {1}", kind, devices.Count);
            // CanEditDevice is tested first, so a device that is editable as a whole is marked
            // "editable" even when its groups are editable too.
            foreach (Device d in devices)
                Console.WriteLine("  {0}: {1}-{2} nm, pixel {3} um, {4} crystals {5}{6}", d.Name, d.MinWavelength, d.MaxWavelength,
                    d.PixelSizeInMicrometers, d.ComputeNumberOfCrystals(), Utility.GetGroupsInfo(d.Groups),
                    d.CanEditDevice ? ", editable" : d.CanEditGroups ? ", groups editable" : "");
        }
    }
}
