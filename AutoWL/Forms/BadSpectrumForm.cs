/*
 * Dialog shown when crystal group configuration in the settings and in the spectrum disagree,
 * letting the user continue with the settings' device or with a clone whose groups are the
 * spectrum's, all set to one entered wavelength range. The OK button and choices are enabled only
 * while the continue box is ticked. Clicking OK sets DialogResult, which closes the form after the
 * handler returns; on an invalid range a flag makes OnFormClosing cancel that close so the dialog
 * stays open. The chosen device is read through Device.
 */
using System;
using System.Windows.Forms;
using AtomNET;

namespace AutoWL.Forms
{
    public partial class BadSpectrumForm : Form
    {
        private Device _outDevice;
        private Device _inDevice;
        private TSPE_Net _inSpe;
        private CrystalGroupInfo[] _inSpeGroups;
        private bool _isClosingCanceled;

        /// <summary>
        /// Stays null unless OK was accepted with a valid choice.
        /// </summary>
        public Device Device
        {
            get { return _outDevice; }
        }

        public BadSpectrumForm()
        {
            InitializeComponent();
            InitializeContinuePanel();
            // The designer leaves the continue box unchecked, so this starts with the choices and
            // OK disabled.
            UpdateCheckededChanged();
        }

        public BadSpectrumForm(Device device, TSPE_Net spe, CrystalGroupInfo[] speGroups)
            : this()
        {
            // Runs after this(), so the designer controls already exist.
            Initialize(device, spe, speGroups);
            _inDevice = device;
            _inSpe = spe;
            _inSpeGroups = speGroups;
        }

        private void Initialize(Device device, TSPE_Net spe, CrystalGroupInfo[] speGroups)
        {
            // Used only when the device has no groups; the NumericUpDown setters below throw if a
            // value lies outside their 100 to 1000 bounds.
            double minWavelength = 180;
            double maxWavelength = 500;
            if (device.Groups.Length > 0)
            {
                // Widest span over all groups, e.g. groups 190–400 and 250–800 give 190–800.
                minWavelength = double.MaxValue;
                maxWavelength = double.MinValue;
                foreach (CrystalGroupInfo group in device.Groups)
                {
                    if (minWavelength > group.MinWavelength)
                    {
                        minWavelength = group.MinWavelength;
                    }
                    if (maxWavelength < group.MaxWavelength)
                    {
                        maxWavelength = group.MaxWavelength;
                    }
                }
            }
            _spectrumRangeFromNumericUpDown.Value = (decimal)minWavelength;
            _spectrumRangeToNumericUpDown.Value = (decimal)maxWavelength;
            _groupsInAutoLabel.Text = Utility.GetGroupsInfo(device.Groups);
            _groupsInSpectrumLabel.Text = Utility.GetGroupsInfo(speGroups);
        }

        private void InitializeContinuePanel()
        {
            // Handlers are called directly so the range panel starts disabled, matching the
            // unchecked spectrum option.
            _getFromAutoRadioButton.Checked = true;
            _getFromAutoRadioButton_CheckedChanged(null, null);
            _getFromSpectrumRadioButton_CheckedChanged(null, null);
        }

        private void UpdateCheckededChanged()
        {
            if (_continueCheckBox.Checked)
            {
                _radioButtoonsFlowLayoutPanel.Enabled = true;
                _okButton.Enabled = true;
            }
            else
            {
                _radioButtoonsFlowLayoutPanel.Enabled = false;
                _okButton.Enabled = false;
            }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            if (_getFromAutoRadioButton.Checked)
            {
                _outDevice = _inDevice;
            }
            else if (_getFromSpectrumRadioButton.Checked)
            {
                double minWavelength = (double)_spectrumRangeFromNumericUpDown.Value;
                double maxWavelength = (double)_spectrumRangeToNumericUpDown.Value;
                // Equal bounds are rejected too, e.g. 500 to 500.
                if (!(minWavelength < maxWavelength))
                {
                    MessageBox.Show("Для спектрального диапазона минимальная длина волны должны быть меньше максимальной.");
                    _isClosingCanceled = true;
                    return;
                }
                // The clone keeps the settings device unchanged, but its groups are the spectrum
                // group objects passed to the constructor, so the loop below changes their ranges
                // for the caller as well.
                _outDevice = _inDevice.Clone();
                _outDevice.Groups = _inSpeGroups;
                foreach (CrystalGroupInfo group in _outDevice.Groups)
                {
                    group.MinWavelength = minWavelength;
                    group.MaxWavelength = maxWavelength;
                }
            }
        }

        private void _continueCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckededChanged();
        }

        private void _getFromSpectrumRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_getFromSpectrumRadioButton.Checked)
            {
                _editSpectrumRangePanel.Enabled = true;
            }
            else
            {
                _editSpectrumRangePanel.Enabled = false;
            }
        }

        private void _getFromAutoRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isClosingCanceled)
            {
                // Cleared so the next close attempt goes through.
                _isClosingCanceled = false;
                e.Cancel = true;
            }
        }
    }
}
