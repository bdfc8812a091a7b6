// Stand-in for the host program's API (AtomNET): the MiddleMan members the wavelength calibration
// (AutoWL) calls, working on HostDocument. A document storage pointer, as the host hands it to
// AutoWL, names a parallel of the document: its value is the parallel's ID.
using System;
using System.Collections.Generic;

namespace AtomNET
{
    /// <summary>Settings of the host's peak search.</summary>
    public class TPeakSettings
    {
        /// <summary>Peaks lower than this are not found.</summary>
        public double IntensityBound;
    }

    public unsafe partial class MiddleMan
    {
        // The application object the host hands to AutoWL; the stand-in has a single document
        internal IntPtr m_Application;

        public void SetApplication(void* pIApplication)
        {
            m_Application = new IntPtr(pIApplication);
        }

        // The document's spectrum a storage pointer names (the stored one, not a copy)
        internal static TSPE_Net SpectrumOfStorage(IntPtr pIDocumentStorage)
        {
            return HostDocument.Find(pIDocumentStorage.ToInt32())?.Spectrum;
        }

        // The plug-in's own copy of the spectrum stored in the document storage
        public TSPE_Net SPE_Get_ByDocumentStorage(void* pIDocumentStorage)
        {
            return SpectrumOfStorage(new IntPtr(pIDocumentStorage))?.Clone();
        }

        //***********************************************************************//
        // peak search; rowMode: -1 the whole spectrum, 1 the first row, 2 the second row of a two-row
        // spectrum (positions counted from the row's start)

        public TPeakSet MND_FindPeaksByDocumentStorage(IntPtr pIDocumentStorage, TPeakSettings settings, int rowMode)
        {
            return FindPeaks(SpectrumOfStorage(pIDocumentStorage), settings, rowMode);
        }

        public TPeakSet MND_FindPeaks(int probeId, int probeParentId, TPeakSettings settings, int rowMode)
        {
            TProbe item = HostDocument.Find(probeId);
            return item == null || item.ParentID != probeParentId ? null : FindPeaks(item.Spectrum, settings, rowMode);
        }

        // On the current spectrum (SPE_Get_CurrentSpectrum)
        public TPeakSet MND_FindPeaks(TPeakSettings settings, int rowMode)
        {
            return FindPeaks(SPE_Get_CurrentSpectrum(), settings, rowMode);
        }

        public TPeakSet MND_FindPeaks(int rowMode)
        {
            return MND_FindPeaks(new TPeakSettings(), rowMode);
        }

        private static TPeakSet FindPeaks(TSPE_Net spe, TPeakSettings settings, int rowMode)
        {
            if (spe == null || !spe.IsInit()) return null;
            int first = 0, count = spe.NumPoints, row = 0;
            if (spe.Is2Row() && (rowMode == 1 || rowMode == 2))
            {
                count = spe.NumLines / 2 * spe.NumDiodesInLine;
                first = rowMode == 2 ? count : 0;
                row = rowMode;
            }
            double[] values = new double[count], wl = new double[count];
            Array.Copy(spe.Values(0), first, values, 0, count);
            Array.Copy(spe.WL, first, wl, 0, count);
            return PeakFinder.Find(values, wl, settings.IntensityBound, row);
        }

        //***********************************************************************//
        // lines of the document's line list

        // The element's lines, each with Values["I"]; with diffraction2/3 also their images in the
        // second/third order of the grating (at 2 and 3 times the wavelength)
        public TLineCollection MND_GetLinesCollectionForAutoWL(int element, bool diffraction2, bool diffraction3)
        {
            TLineCollection lines = MND_GetLinesCollectionForCorrelationAnalysis(element);
            if (lines == null) return null;
            var result = new TLineCollection();
            result.AddRange(lines);
            for (int order = 2; order <= 3; order++)
            {
                if (order == 2 ? !diffraction2 : !diffraction3) continue;
                foreach (TLine line in lines)
                {
                    TLine image = line.Copy(true);
                    image.WL = line.WL * order;
                    result.Add(image);
                }
            }
            return result;
        }

        // Copies of the element's lines, Values["I"] holding the intensity chosen in the host; null
        // when the line list has no such element
        public TLineCollection MND_GetLinesCollectionForCorrelationAnalysis(int element)
        {
            List<TLine> lines = LinesDocument.LinesOf(element, false);
            if (lines == null) return null;
            var result = new TLineCollection();
            foreach (TLine line in lines)
            {
                TLine copy = line.Copy(true);
                string name = LinesDocument.CurrentIntensityName;
                if (name != null && copy.HasValue(name)) copy.Values["I"] = copy.GetValue(name);
                result.Add(copy);
            }
            return result;
        }
    }
}
