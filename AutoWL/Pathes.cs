/*
 * Builds every folder and file path the calibration uses from a root two levels above the
 * executing assembly's folder. Log folders sit under Temp, and the settings and device XML files
 * sit under Ini. The fields are computed once, when the class is first used, so later changes to
 * the working directory do not affect them.
 */
using System.IO;
using System.Reflection;

namespace AutoWL
{
    /// <summary>
    /// Данные пути.
    /// </summary>
    public static class Pathes
    {
        public static readonly string AtomRoot = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"..\..");
        public static readonly string WLLog = Path.Combine(AtomRoot, @"Temp\AutoWL");
        public static readonly string SubWLLog = Path.Combine(AtomRoot, @"Temp\SubAutoWL");
        public static readonly string Ini = Path.Combine(AtomRoot, "Ini");

        public static readonly string CalibrationSettingsFullName = Path.Combine(Ini, "AutoWL.WLSettings.xml");
        public static readonly string SubCalibrationSettingsFullName = Path.Combine(Ini, "AutoWL.SubWLSettings.xml");
        public static readonly string StandardDevicesFullName = Path.Combine(Ini, "AutoWL.StandardDevices.xml");
        public static readonly string StandardFunctionDevicesFullName = Path.Combine(Ini, "AutoWL.StandardFunctionDevices.xml");
        public static readonly string UserDevicesFullName = Path.Combine(Ini, "AutoWL.UserDevices.xml");
    }
}
