using Privaren.ViewModels;

namespace AutoWL
{
    /// <summary>
    /// 
    /// </summary>
    public interface ICalibrationStatus
    {
        /// <summary>
        /// Количество групп кристаллов.
        /// </summary>
        int GroupsLength { get; }
        /// <summary>
        /// Количество групп кристаллов, для которых выполнен расчёт.
        /// </summary>
        int GroupsCompleted { get; }

        /// <summary>
        /// Количество кристаллов для калибровки.
        /// </summary>
        int AllCrystalsLength { get; }
        /// <summary>
        /// Количество кристаллов для калибровки, которые были обработаны.
        /// </summary>
        int AllCrystalsCompleted { get; }

        /// <summary>
        /// 
        /// </summary>
        string ScanCrystalStepInfo { get; }
        /// <summary>
        /// Полное число шагов в 'скан-алгоритме'. 
        /// </summary>
        int ScanCrystalStepLength { get; }
        /// <summary>
        /// Количество проведённых шагов в 'скан-алгоритме'. 
        /// </summary>
        int ScanCrystalStepCompleted { get; }
    }

    /// <summary>
    /// 
    /// </summary>
    public struct ScanEstimation
    {
        /// <summary>
        /// 
        /// </summary>
        public double Begin;
        /// <summary>
        /// 
        /// </summary>
        public double End;
        /// <summary>
        /// 
        /// </summary>
        public FlexScanArea? SplineScanArea;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void CrystalProgressChangedEventHandler(object sender, CrystalProgressChangedEventArgs e);

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

    /// <summary>
    /// 
    /// </summary>
    /// <param name="result"></param>
    public delegate void UpdateResultEventHandler(CalibrationResult result);
}
