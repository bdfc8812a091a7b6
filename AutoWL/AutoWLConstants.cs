/*
 * Holds the peak-matching error step and half-count, whose product is the one-way error range
 * (0.05 × 6 = 0.3 pixels), plus two settings objects loaded lazily from XML. Each settings
 * property reads its file on first access, passing a fresh default instance and a message for the
 * user, then caches the result, so later edits to the file are not reread.
 */
using System;

namespace AutoWL
{
	/// <summary>
    /// Represents a set of constant values for WLPoints. 
	/// </summary>
	public static class AutoWLConstants
	{
		#region WLPoints

		#region Error

		public const double WLPoints_ErrorStepPixels = 0.05;
		
		/// <summary>
		/// Error range in one way is equal to WLPoints_ErrorHalfCount * WLPoints_ErrorStepPixels.
		/// </summary>
		public const Int32 WLPoints_ErrorHalfCount = 6;

		#endregion


		#endregion

		private static CalibrationSettings _calibrationSettings;

		public static CalibrationSettings CalibrationSettings
		{
			get
			{
				if (_calibrationSettings == null)
				{
					_calibrationSettings = SerializationUtility.FromFileXmlUnthrowGui(
						Pathes.CalibrationSettingsFullName, new CalibrationSettings(), "Ошибка при загрузке настроек автоматического профилирования. Поэтому будут использоваться настройки по умолчанию.");
				}
				return _calibrationSettings;
			}
		}

		private static SubCalibrationSettings _subCalibrationSettings;

        public static SubCalibrationSettings SubCalibrationSettings
        {
            get
            {
				if (_subCalibrationSettings == null)
				{
                    _subCalibrationSettings = SerializationUtility.FromFileXmlUnthrowGui(
						Pathes.SubCalibrationSettingsFullName, new SubCalibrationSettings(), "Ошибка при загрузке настроек автоматического подпрофилирования. Поэтому будут использоваться настройки по умолчанию.");
				}
				return _subCalibrationSettings;
            }
        }
	}
}
