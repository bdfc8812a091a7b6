/*
 * Runs a wavelength sub-calibration on a spectrum document reached through native pointers, and
 * defines a peak set that carries one flag per peak. The public SubWL overloads bind a MiddleMan
 * to the application pointer, use it to fetch the spectrum object for the document storage and to
 * find sample peaks with the settings' filtering, then pass everything to a SubCalibrator running
 * ScanShiftOrShiftScale. The spectrum's wavelength data is updated and written back to storage
 * only when the result code is Success or SuccessForSomeCrystals; any other code skips the
 * write-back.
 */
using System;
using AtomNET;

namespace AutoWL
{
    public class CrystalPeaks : Peaks
    {
        /// <summary>
        /// Parallel to the base coordinates and values: index i flags peak i.
        /// </summary>
        public CrystalPeakFlags[] Flags;

        public CrystalPeaks(int length)
            : base(length)
        {
            Flags = new CrystalPeakFlags[length];
        }

        public CrystalPeaks(double[] coords, double[] values)
            : base(coords, values)
        {
            Flags = new CrystalPeakFlags[coords.Length];
        }

        public CrystalPeaks(double[] coords, double[] values, CrystalPeakFlags[] flags)
            : base(coords, values)
        {
            // Checked after the base constructor has already run on coords and values.
            if (coords.Length != values.Length || coords.Length != flags.Length)
            {
                throw new Exception("coords, values and flags arrays should has same length.");
            }
            this.Flags = flags;
        }
    }

    public static class AutoWLUtility
    {
        public static unsafe SubCalibrationResult SubWL(void* pIApplication, void* pIDocumentStorage)
        {
            // Falls back to the shared default settings from AutoWLConstants.
            return SubWL(pIApplication, pIDocumentStorage, AutoWLConstants.SubCalibrationSettings);
        }

        public static unsafe SubCalibrationResult SubWL(void* pIApplication, void* pIDocumentStorage, SubCalibrationSettings settings)
        {
            MiddleMan middleMan = new MiddleMan();
            // The application is bound before the middle man is used to fetch the spectrum and
            // find peaks.
            middleMan.SetApplication(pIApplication);
            TSPE_Net spe = middleMan.SPE_Get_ByDocumentStorage(pIDocumentStorage);
            Peaks samplePeaks = Utility.FindPeaks(middleMan, pIDocumentStorage, settings.PeakFilteringSettings);
            SubCalibrationResult result = SubWL(settings, middleMan, spe, samplePeaks);
            if (result.Code == SubCalibrationResult.ResultCode.Success ||
                result.Code == SubCalibrationResult.ResultCode.SuccessForSomeCrystals)
            {
                // Wavelengths are updated on the spectrum object first, then stored, so storage
                // receives the recalculated data.
                spe.UpdateWL();
                spe.PutWLToStorage(pIDocumentStorage);
            }
            return result;
        }

        private static SubCalibrationResult SubWL(SubCalibrationSettings settings, MiddleMan middleMan, TSPE_Net spe, Peaks samplePeaks)
        {
            SubCalibrator sc = new SubCalibrator(settings, middleMan, spe, samplePeaks);
            SubCalibrationResult result = sc.ScanShiftOrShiftScale();
            return result;
        }
    }
}
