/*
 * Carries the outcome of a sub-calibration in a form XmlSerializer can write and read. It holds an
 * overall result code, the log folder, a nullable best-index array and a jagged array of
 * per-iteration results. Every type here has a public parameterless constructor and public
 * read-write properties, because the serializer needs both. A new instance starts as Unsuccess,
 * with no iteration results and no log folder.
 */
using System.Xml.Serialization;

namespace AutoWL
{
    [XmlType("SubCalibrationResult")]
    public class SubCalibrationResult
    {
        #region ResultCode

        /// <summary>
        /// XmlSerializer writes enum members by name. Renaming a member breaks reading existing
        /// files, while the numeric values never appear in the XML.
        /// </summary>
        public enum ResultCode
        {
            Unsuccess = -1,
            Success = 0,
            SuccessForSomeCrystals = 1,
        }

        #endregion

        #region IterationResult

        /// <summary>
        /// Records one iteration: the element number, the correlation peak found, and the shift and
        /// scale obtained from it.
        /// </summary>
        public class IterationResult
        {
            private int _elementNumber;
            private CorrelationPeak _peak;
            private double _shift;
            private double _scale;

            public int ElementNumber
            {
                get { return _elementNumber; }
                set { _elementNumber = value; }
            }

            public CorrelationPeak Peak
            {
                get { return _peak; }
                set { _peak = value; }
            }

            public double Shift
            {
                get { return _shift; }
                set { _shift = value; }
            }

            public double Scale
            {
                get { return _scale; }
                set { _scale = value; }
            }

            public IterationResult()
            {
            }

            public IterationResult(int elementNumber, CorrelationPeak peak, double shift, double scale)
            {
                _elementNumber = elementNumber;
                _peak = peak;
                _shift = shift;
                _scale = scale;
            }
        }

        #endregion

        private ResultCode _code;
        private string _logDirectory;
        /// <summary>
        /// Entries are nullable so a slot can hold no index. The constructor leaves the array
        /// itself null.
        /// </summary>
        private int?[] _bestIterationResultIndices;
        private IterationResult[][] _iterationResults;

        [XmlElement("Code")]
        public ResultCode Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [XmlElement("LogDirectory")]
        public string LogDirectory
        {
            get { return _logDirectory; }
            set { _logDirectory = value; }
        }

        [XmlArray("BestIterationResultIndices")]
        public int?[] BestIterationResultIndices
        {
            get { return _bestIterationResultIndices; }
            set { _bestIterationResultIndices = value; }
        }

        [XmlArray("IterationResults")]
        public IterationResult[][] IterationResults
        {
            get { return _iterationResults; }
            set { _iterationResults = value; }
        }

        public SubCalibrationResult() 
        { 
            _code = ResultCode.Unsuccess;
            _iterationResults = null;
            _logDirectory = null;
        }
    }
}
