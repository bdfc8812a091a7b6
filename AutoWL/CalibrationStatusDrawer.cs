/*
 * Shows the live scan status of a Calibrator in a WPF Image. A WinForms timer polls the calibrator
 * for its current ScanStatus. On each tick that has a status, it redraws either a 1D curve
 * (ScanStatus1D) or a 2D palette map (ScanStatus2D) into a WriteableBitmap whose back buffer is
 * shared with a GDI+ Bitmap. A new status object triggers Reset, which picks the matching bitmap,
 * clears it and draws the median and peak-threshold reference lines; 1D drawing then adds only the
 * segments not drawn yet. The static Draw2D and Draw2DImageSource methods map a 2D array onto the
 * 256-colour palette without needing an instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Media;
using System.Media;
using AutoWL;
using SysDraw = System.Drawing;
using System.Windows.Media.Imaging;
using AutoWL.Properties;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace AutoWL
{
    public class CalibrationStatusDrawer
    {
        ////////////////////////////////////////////////////////////////////////////////////
        // constants
        private const int Status1DLatency = 1;
        /// <summary>
        /// A redraw happens only on ticks where _tick is a multiple of the latency; with a latency
        /// of 1 it happens on every tick, and raising it skips ticks.
        /// </summary>
        private const int Status2DLatency = 1;
        /// <summary>
        /// Interval in milliseconds. A WinForms timer raises Tick on the thread running the message
        /// loop, so status polling, drawing and the Image.Source update all happen there.
        /// </summary>
        private const int TimerInterval = 5;
        /// <summary>
        /// The 1D canvas has a fixed size, and the whole Values array is scaled horizontally to fit
        /// this width.
        /// </summary>
        private const int Image1DWidth = 256;
        private const int Image1DHeight = 256;

        ////////////////////////////////////////////////////////////////////////////////////
        // fields 
        private Calibrator _calibrator;
        /// <summary>
        /// Pending calibrator set through the Calibrator property; the timer swaps it into
        /// _calibrator on its next tick, so drawing never switches calibrators in the middle of a
        /// frame.
        /// </summary>
        private Calibrator _newCalibrator;

        /// <summary>
        /// Filled once from the first pixel row of the palette resource; a normalized value maps to
        /// an index from 0 to 255.
        /// </summary>
        private static readonly SysDraw.Color[] PaletteColors;
        private static readonly SysDraw.Color BackColor = SysDraw.Color.Black;
        private static readonly SysDraw.Pen Normal1DPen = new SysDraw.Pen(SysDraw.Color.White, 8);
        private static readonly SysDraw.Pen Peak1DPen = new SysDraw.Pen(SysDraw.Color.Red, 8);
        private static readonly SysDraw.Pen Median1DPen = new SysDraw.Pen(SysDraw.Color.Red, 8);
        private static readonly SysDraw.Pen PeakThreshold1DPen = new SysDraw.Pen(SysDraw.Color.LightGreen, 8);
        private static readonly System.Windows.Media.PixelFormat Image2DPixelFormat = PixelFormats.Pbgra32;
        
        /// <summary>
        /// Range of Values whose segments are already on the canvas; -1 means nothing is drawn, so
        /// the next Draw1D draws the whole computed range.
        /// </summary>
        private int _drawed1DStartIndex;
        private int _drawed1DFinishIndex;
        
        // internal timer ticks count
        private int _tick;
        // timer from winforms library (THIS framework an support only
        // winforms timers if the simple interface is needed).
        private Timer _timer;

        private System.Windows.Controls.Image _image;
        private WriteableBitmap _wbFor1D;
        private WriteableBitmap _wbFor2D;
        /// <summary>
        /// These Bitmaps are built over the WriteableBitmap back buffers, so GDI+ drawing writes
        /// straight into the pixels WPF displays.
        /// </summary>
        private Bitmap _bitmapFor1D;
        private Bitmap _bitmapFor2D;
        /// <summary>
        /// Targets whichever bitmap the current status uses; Reset disposes it and creates a new
        /// one each time the status changes.
        /// </summary>
        private Graphics _graphics;

        /// <summary>
        /// The last status seen, plus typed views of it; at most one of _status1D and _status2D is
        /// non-null.
        /// </summary>
        private ScanStatus _status;
        private ScanStatus1D _status1D;
        private ScanStatus2D _status2D;
        ////////////////////////////////////////////////////////////////////////////////////
        // public 
        public Calibrator Calibrator
        {
            // Returns the pending calibrator, which may not be drawn until the next tick.
            get { return _newCalibrator; }
            set
            {
                if (_newCalibrator != value)
                    _newCalibrator = value;
            }
        }

        public bool IsStarted
        {
            // Starting the timer with no calibrator is allowed; ticks then do nothing until
            // Calibrator is set.
            get { return _timer.Enabled; }
            set
            {
                if (_timer.Enabled != value)
                {
                    if (value)
                        _timer.Start();
                    else
                        _timer.Stop();
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////
        // constructors
        static CalibrationStatusDrawer()
        {
            // The palette must be exactly 256 pixels wide so every index from 0 to 255 computed by
            // Draw2D has a colour.
            var paletteBmp = Resources.RainbowPalette;
            if (paletteBmp.Width != 256)
                throw new Exception("Width of palette image should be equal to 256.");
            PaletteColors = new SysDraw.Color[paletteBmp.Width];

            for (int index = 0; index < paletteBmp.Width; index++)
                PaletteColors[index] = paletteBmp.GetPixel(index, 0);
        }

        private CalibrationStatusDrawer()
        {
            _tick = 0;
            // The timer is created stopped; nothing is polled until IsStarted is set to true.
            _timer = new Timer();
            _timer.Interval = TimerInterval;
            _timer.Tick += _timer_Tick;
        }

        public CalibrationStatusDrawer(Calibrator calibrator, PictureBox pictureBox)
            : this()
        {
            throw new NotSupportedException();
        }

        public CalibrationStatusDrawer(Calibrator calibrator, System.Windows.Controls.Image image)
            : this(image)
        {
            Init(calibrator);
        }

        /// <summary>
        /// Leaves the calibrator null; it is picked up on the first tick after the Calibrator
        /// property is set.
        /// </summary>
        public CalibrationStatusDrawer(System.Windows.Controls.Image image)
            : this()
        {
            _image = image;
        }

        private void Init(Calibrator calibrator)
        {
            // Dropping both bitmaps makes the next Reset allocate new ones, sized for the new
            // calibrator's statuses.
            _wbFor1D = null;
            _wbFor2D = null;
            _calibrator = calibrator;
            _newCalibrator = calibrator;
        }
        ////////////////////////////////////////////////////////////////////////////////////
        // events
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Applies a calibrator change made through the property since the last tick.
            if (_newCalibrator != _calibrator)
            {
                Init(_newCalibrator);
            }

            if (_calibrator != null)
            {
                // force is false here, so a tick with no current status leaves the last frame on
                // screen.
                DrawAndRefresh(false);
                _tick++;
            }
        }

        private void DrawAndRefresh(bool force)
        {
            ScanStatus newStatus = _calibrator.GetCurrentScanStatus();
            if (newStatus == null)
            {
                if (!force)
                    return;
            }
            else
            {
                // Compared by reference: any new status object restarts drawing through Reset,
                // even if it holds the same data.
                if (_status != newStatus)
                    Reset(newStatus);
            }

            if (_status1D != null)
            {
                // With force set, the latency check is bypassed and the status is drawn
                // immediately.
                if (force || _tick % Status1DLatency == 0)
                {
                    // Lock gives exclusive access to the back buffer that the GDI+ Bitmap draws
                    // into; the full-size dirty rect and Unlock make WPF show the new pixels.
                    _wbFor1D.Lock();

                    Draw1D();

                    _wbFor1D.AddDirtyRect(new System.Windows.Int32Rect(0, 0, _wbFor1D.PixelWidth, _wbFor1D.PixelHeight));

                    _wbFor1D.Unlock();
                }
            }
            else if (_status2D != null)
            {
                if (force || _tick % Status2DLatency == 0)
                {
                    _wbFor2D.Lock();

                    Draw2D();

                    _wbFor2D.AddDirtyRect(new System.Windows.Int32Rect(0, 0, _wbFor2D.PixelWidth, _wbFor2D.PixelHeight));

                    _wbFor2D.Unlock();
                }
            }
            else
            {
                // Reached when the status is neither a ScanStatus1D nor a ScanStatus2D.
                throw new NotSupportedException();
            }
        }

        private void Draw1D()
        {
            // Both scale factors are computed on every call, so threshold or median changes affect
            // only the segments drawn from now on.
            double factorX = ComputeFactorX1D();
            double factorY = ComputeFactorY1D();

            int curStart = _status1D.ComputedStartIndex;
            int curFinish = _status1D.ComputedFinishIndex;
            // A negative index means nothing is computed yet; the drawn range is reset so the next
            // valid range is drawn in full.
            if (curStart < 0 || curFinish < 0)
            {
                _drawed1DStartIndex = -1;
                _drawed1DFinishIndex = -1;
                return;
            }

            if (_drawed1DStartIndex < 0 || _drawed1DFinishIndex < 0)
            {
                for (int index = curStart + 1; index < curFinish; index++)
                {
                    DrawLineFor1D(factorX, factorY, index - 1, _status1D.Values[index - 1], index, _status1D.Values[index]);
                }
            }
            else
            {
                // Draws only the segments before the old start. For example, with an old range of
                // 10..20 and a new range of 5..25, this loop draws segments ending at 6..10.
                for (int index = curStart + 1; index <= _drawed1DStartIndex; index++)
                {
                    DrawLineFor1D(factorX, factorY, index - 1, _status1D.Values[index - 1], index, _status1D.Values[index]);
                }

                // Starts at the old finish because the earlier pass drew its last segment ending
                // at finish-1. In the 10..20 to 5..25 example, this loop draws the segments ending
                // at 20..24.
                for (int index = _drawed1DFinishIndex; index < curFinish; index++)
                {
                    DrawLineFor1D(factorX, factorY, index - 1, _status1D.Values[index - 1], index, _status1D.Values[index]);
                }
            }

            _drawed1DStartIndex = curStart;
            _drawed1DFinishIndex = curFinish;
        }

        private void DrawMedian()
        {
            double factorY = ComputeFactorY1D();

            // y is measured upward from the bottom edge; DrawLineFor1DCore flips it into bitmap
            // coordinates.
            float y = (float)(_status1D.RoughMedian * factorY);

            DrawLineFor1DCore(
                Median1DPen,
                0.0f, y,
                _bitmapFor1D.Width - 1, y
                );            
        }

        private void DrawPeakThreshold()
        {
            double factorY = ComputeFactorY1D();

            float y = (float)(_status1D.PeakThreshold * factorY);

            DrawLineFor1DCore(
                PeakThreshold1DPen,
                0.0f, y,
                _bitmapFor1D.Width - 1, y
                );
        }

        private void DrawLineFor1D(double factorX, double factorY, double x1, double y1, double x2, double y2)
        {
            // A segment is red when its left value exceeds median times the peak factor. For
            // example, with a median of 100 and a factor of 3, a left value of 350 gives a ratio
            // of 3.5, so the segment is drawn red.
            bool isPeak = !double.IsNaN(_status1D.RoughMedian) && (y1 / _status1D.RoughMedian) > _calibrator.Context.Settings.First1DIterationPeakFactor;

            DrawLineFor1DCore(
                    isPeak ? Peak1DPen : Normal1DPen,
                    (float)(x1 * factorX), (float)(y1 * factorY), (float)(x2 * factorX), (float)(y2 * factorY)
                );
        }

        private void DrawLineFor1DCore(SysDraw.Pen pen, double x1, double y1, double x2, double y2)
        {
            // if NaN doesn't draw
            if (double.IsNaN(x1) || double.IsNaN(y1) || double.IsNaN(x2) || double.IsNaN(y2))
            {
                // Skips the segment if any endpoint is NaN, leaving a gap in the curve.
                return;
            }

            // Bitmap rows grow downward, so Height - y puts a value of 0 on the bottom edge.
            _graphics.DrawLine(pen, (float)x1, (float)(_bitmapFor1D.Height - y1),
                                          (float)x2, (float)(_bitmapFor1D.Height - y2));
        }

        private void Draw2D()
        {
            // Redraws the whole 2D map each time, scaling colours between the status's current
            // rough minimum and maximum.
            Draw2D(_bitmapFor2D, _status2D.Values, _status2D.RoughMinimum, _status2D.RoughMaximum);
        }

        private void Reset(ScanStatus status)
        {
            _status = status;
            _status1D = status as ScanStatus1D;
            _status2D = status as ScanStatus2D;

            _drawed1DStartIndex = -1;
            _drawed1DFinishIndex = -1;

            if (_status1D != null)
            {
                if (_wbFor1D == null)
                {
                    // The 1D bitmap is allocated once per calibrator; later 1D statuses reuse it,
                    // and the Clear below wipes it.
                    _wbFor1D = new WriteableBitmap(Image1DWidth, Image1DHeight, 96, 96, PixelFormats.Pbgra32, null);
                    _bitmapFor1D = new Bitmap(_wbFor1D.PixelWidth, _wbFor1D.PixelHeight, _wbFor1D.BackBufferStride, PixelFormat.Format32bppPArgb, _wbFor1D.BackBuffer);
                }

                if (_graphics != null) _graphics.Dispose();
                _graphics = Graphics.FromImage(_bitmapFor1D);
                _graphics.Clear(BackColor);
                _image.Source = _wbFor1D;
            }
            else if (_status2D != null)
            {
                if (_wbFor2D == null)
                {
                    // Sized from the first 2D status after Init. Every later 2D status must have
                    // the same dimensions, since Draw2D throws on a size mismatch.
                    _wbFor2D = new WriteableBitmap(_status2D.Values.GetLength(0), _status2D.Values.GetLength(1), 96, 96, Image2DPixelFormat, null);
                    _bitmapFor2D = new Bitmap(_wbFor2D.PixelWidth, _wbFor2D.PixelHeight, _wbFor2D.BackBufferStride, PixelFormat.Format32bppPArgb, _wbFor2D.BackBuffer);
                }

                if (_graphics != null) _graphics.Dispose();
                _graphics = Graphics.FromImage(_bitmapFor2D);
                _graphics.Clear(BackColor);
                _image.Source = _wbFor2D;
            }

            if (_status1D != null)
            {
                // With no median known yet, a text marker replaces the reference lines, and
                // ComputeFactorY1D falls back to RoughMaximum.
                if (double.IsNaN(_status1D.RoughMedian))
                {
                    using (Font font = new Font("Arial", 30.0f))
                        _graphics.DrawString("median", font, SysDraw.Brushes.White, new System.Drawing.Point(20, 20));
                }
                else
                {
                    DrawMedian();
                    DrawPeakThreshold();
                }
            }
        }

        private double ComputeFactorX1D()
        {
            // Example: a 256-pixel width and 1024 values give a factor of 0.25, so index 400 lands
            // at x = 100.
            return (double)_bitmapFor1D.Width / _status1D.Values.Length;
        }

        private double ComputeFactorY1D()
        {
            if (!double.IsNaN(_status1D.PeakThreshold) && !double.IsNaN(_status1D.RoughMedian))
            {
                // Maps the threshold-to-median gap onto 30% of the height. For example, with a
                // height of 256, a threshold of 300 and a median of 100, the factor is 76.8 / 200
                // = 0.384, so the median line sits at y = 38.4 and the threshold at y = 115.2.
                return 0.3 * _bitmapFor1D.Height / (_status1D.PeakThreshold - _status1D.RoughMedian);
            }
            else
            {
                // Fallback scale that puts RoughMaximum on the top edge.
                return (double)_bitmapFor1D.Height / _status1D.RoughMaximum;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////
        // public static  draw2D
        public static SysDraw.Image Draw2D(double[,] data, double min, double max)
        {
            // The first array dimension becomes the image width and the second the height.
            int width = data.GetLength(0);
            int height = data.GetLength(1);

            Bitmap bmp = new Bitmap(width, height);
            Draw2D(bmp, data, min, max);
            return bmp;
        }

        public static SysDraw.Image Draw2D(Bitmap bmp, double[,] data, double min, double max)
        {
            int width = data.GetLength(0);
            int height = data.GetLength(1);

            // The target must match the data exactly, since each array element maps to exactly one
            // pixel.
            if (width != bmp.Width || height != bmp.Height)
                throw new Exception("Bitmap size and size of calibration status data are not match.");

            using (BitmapDecorator decorator = new BitmapDecorator(bmp))
            {
                double length = max - min;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Example: with min 10, max 20 and a value of 15, the index is 255 * 5 /
                        // 10 = 127.5, truncated to 127. A flat range (max equal to min) uses
                        // colour 0 everywhere, and values above max are clamped to 255.
                        int paletteIndex = length == 0 ? 0 : (int)(255 * (data[x, y] - min) / length);
                        if (paletteIndex > 255)
                            paletteIndex = 255;

                        decorator.SetPixel(x, y, PaletteColors[paletteIndex]);
                    }
                }
            }

            return bmp;
        }

        public static unsafe ImageSource Draw2DImageSource(double[,] data, double min, double max)
        {
            int width = data.GetLength(0);
            int height = data.GetLength(1);

            // Pbgra32 bitmap created per call; the caller owns the result.
            WriteableBitmap result = new WriteableBitmap(width, height, 96, 96, Image2DPixelFormat, null);

            result.Lock();

            double length = max - min;
            int paletteIndex;
            SysDraw.Color paletteColor;

            // The pointer walks the back buffer row by row, and the x loop is innermost to match
            // the row-major pixel order.
            int* pixel = (int*)result.BackBuffer.ToPointer();
            int x, y;


            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    paletteIndex = length == 0 ? 0 : (int)(255 * (data[x, y] - min) / length);
                    if (paletteIndex > 255)
                        paletteIndex = 255;

                    // Alpha is always 0xFF, so premultiplication leaves the colour unchanged. The
                    // int packs A, R, G, B from the high byte down, which sits in memory as the B,
                    // G, R, A byte order that Pbgra32 expects.
                    paletteColor = PaletteColors[paletteIndex];
                    *pixel = (unchecked((int)0xFF000000)) + (paletteColor.R << 16) + (paletteColor.G << 8) + (paletteColor.B);
                    pixel++;
                }
            }

            // The whole image is marked dirty before Unlock so WPF picks up the written pixels.
            result.AddDirtyRect(new System.Windows.Int32Rect(0, 0, result.PixelWidth, result.PixelHeight));

            result.Unlock();

            return result;
        }
    }
}
