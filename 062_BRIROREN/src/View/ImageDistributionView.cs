/*
 * A user control that edits an ImageDistSetting (background colour, font family, size and colour,
 * text alignment and text) and previews the result on a standard and a wide base image. Control
 * events write into the setting, and the setting's PropertyChanged calls renewUI, which copies
 * every value back into the controls and rebuilds both previews. Text and font-size edits are
 * debounced through one-shot System.Threading.Timer callbacks, which run off the UI thread and
 * marshal back with BeginInvoke. The view owns its setting and both base images, and disposes each
 * one when it is replaced.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;
using System.Threading;
using System.Reflection;

namespace BRIROREN.View
{
    /// <summary>
    /// イメージを配信するView
    /// </summary>
    public partial class ImageDistributionView : UserControl
    {
        /// <summary>
        /// Static, so the custom colours picked in either colour dialog are shared by the
        /// background and foreground buttons and by every instance of this view.
        /// </summary>
        private static int[] _customColors;
        /// <summary>
        /// Created disabled. _text_TextChanged re-arms it as a one-shot, so it fires once after the
        /// last keystroke.
        /// </summary>
        private System.Threading.Timer _renewImageDistTextTimer;
        private System.Threading.Timer _renewFontSizeTimer;
        /// <summary>
        /// Never null after construction. The Setting setter replaces a null value with a default
        /// instance.
        /// </summary>
        ImageDistSetting _setting;
        /// <summary>
        /// Owned by this view: disposed when SetBaseImage replaces it, and in Dispose.
        /// </summary>
        System.Drawing.Image _normBaseImage;
        System.Drawing.Image _wideBaseImage;

        #region フォントサイズ制限定数
        /// <summary>
        /// Bounds that renewFontSizeCore clamps the typed font size to.
        /// </summary>
        private const int FONT_SIZE_MIN = 10;		// リサイズ後の文字サイズ
        private const int FONT_SIZE_MAX = 200;      // リサイズ後の文字サイズ
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ImageDistributionView()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it writes into the labels and buttons
            // created there.
            setLocalizeString();

            _text.MaxLength = 128;


            _setting = new ImageDistSetting();
            _setting.PropertyChanged += new EventHandler(_setting_PropertyChanged);

            // Timeout.Infinite for both the due time and the period keeps the timer idle until
            // Change is called.
            _renewImageDistTextTimer = new System.Threading.Timer(renewImageDistText, null, Timeout.Infinite, Timeout.Infinite);
            _renewFontSizeTimer = new System.Threading.Timer(renewFontSize, null, Timeout.Infinite, Timeout.Infinite);

        }

        public ImageDistSetting Setting
        {
            get
            {
                return _setting;
            }
            set
            {
                // Null is turned into a fresh default setting, so the rest of the class can use
                // _setting without null checks.
                if (value == null)
                {
                    value = new ImageDistSetting();
                }
                // Assigning the instance already held does nothing: no event rewiring and no
                // redraw.
                if (!object.ReferenceEquals(_setting, value))
                {
                    if (_setting != null)
                    {
                        // A new delegate for the same target and method compares equal, so this
                        // detaches the handler added earlier. The old setting is then disposed, so
                        // callers must not keep using it.
                        _setting.PropertyChanged -= new EventHandler(_setting_PropertyChanged);
                        _setting.Dispose();
                    }

                    _setting = value;
                    _setting.PropertyChanged += new EventHandler(_setting_PropertyChanged);
                    
                    renewUI();
                }
            }
        }

        public System.Drawing.Image NormBaseImage
        {
            get
            {
                return _normBaseImage;
            }
        }

        public System.Drawing.Image WideBaseImage
        {
            get
            {
                return _wideBaseImage;
            }
        }

        /// <summary>
        /// Each image is compared by reference. A different one disposes the previous image and
        /// takes ownership of the new one; null clears the slot. For example, SetBaseImage(a, b)
        /// followed by SetBaseImage(a, c) disposes only b and redraws once.
        /// </summary>
        public void SetBaseImage(System.Drawing.Image normBaseImage, System.Drawing.Image wideBaseImage)
        {
            bool needRenew = false;
            if (!object.ReferenceEquals(_normBaseImage, normBaseImage))
            {
                if (_normBaseImage != null)
                {
                    _normBaseImage.Dispose();
                }
                _normBaseImage = normBaseImage;
                needRenew = true;
            }
            if (!object.ReferenceEquals(_wideBaseImage, wideBaseImage))
            {
                if (_wideBaseImage != null)
                {
                    _wideBaseImage.Dispose();
                }
                _wideBaseImage = wideBaseImage;
                needRenew = true;
            }
            if (needRenew)
            {
                renewUI();
            }   
        }

        #region 境界線
        public void SetBorderColor(Color col)
        {
            _pnlBorder.BorderColor = col;
        }
        public void SetBorderVisible(bool visible)
        {
            _pnlBorder.BorderVisible = visible;
        }
        #endregion


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Brings the controls and previews in line with the setting once the control loads.
            renewUI();
        }

        #region イベントハンドラ
        void _setting_PropertyChanged(object sender, EventArgs e)
        {
            renewUI();
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires. _text is read and the setting is
        /// written inside the marshalled delegate, so both happen on the UI thread.
        /// </summary>
        private void renewImageDistText(object obj)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(
                    delegate()
                    {
                        _setting.Text = _text.Text;
                    }));
            }
            else
            {
                _setting.Text = _text.Text;
            }
        }

        /// <summary>
        /// Pushes the setting into the controls and then redraws the previews. Assigning the combo
        /// box, align box and text box can raise their change handlers, which write the same values
        /// back into the setting or re-arm the debounce timers.
        /// </summary>
        private void renewUI()
        {
            _backColorPanel.BackColor = _setting.BackColor;

            FontFamily fontFamily = null;
            try
            {
                // The FontFamily constructor throws for a name it cannot resolve, so an unknown or
                // empty name falls back to the default control font.
                fontFamily = new FontFamily(_setting.FontFamilyName);
            }
            catch
            {
                fontFamily = Control.DefaultFont.FontFamily;
            }
            _fontComboBox.SelectedFontFamily = fontFamily;
            _sizeComboBox.Text = _setting.FontSize.ToString();
            _foreColorPanel.BackColor = _setting.ForeColor;
            _textAlign.Align = _setting.TextAlign;
            _text.Text = _setting.Text;

            renewPreview();
        }

        /// <summary>
        /// For the standard and wide previews alike, the setting composes the send image from its
        /// base image. That image is scaled to the picture box's client size, and only the scaled
        /// copy is kept. The composed image is disposed at the end of the using block, and the
        /// previously shown image is disposed before it is replaced.
        /// </summary>
        private void renewPreview()
        {
            _outStdPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Image stdOutImage = null;
            using (Image norm = _setting.GetNormalSendImage(_normBaseImage))
            {
                if (_outStdPictureBox.Image != null)
                {
                    _outStdPictureBox.Image.Dispose();
                    _outStdPictureBox.Image = null;
                }
                // 表示の場合は、高速化優先
                stdOutImage = Privatra.Drawing.Resizer.ScalingAtOnec(
                    norm, _outStdPictureBox.ClientSize, InterpolationMode.HighQualityBicubic);
                _outStdPictureBox.Image = stdOutImage;
            }

            _outWidePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Image wideOutImage = null;
            using (Image wide = _setting.GetWideSendImage(_wideBaseImage))
            {
                if (_outWidePictureBox.Image != null)
                {
                    _outWidePictureBox.Image.Dispose();
                    _outWidePictureBox.Image = null;
                }
                // 表示の場合は、高速化優先
                wideOutImage = Privatra.Drawing.Resizer.ScalingAtOnec(
                    wide, _outWidePictureBox.ClientSize, InterpolationMode.HighQualityBicubic);
                _outWidePictureBox.Image = wideOutImage;
            }
        }

        /// <summary>
        /// Redraws only the previews and leaves the editing controls untouched.
        /// </summary>
        private void _imageDistProcess_BaseImageChanged(object sender, EventArgs e)
        {
            renewPreview();
        }

        private void DistributionView_Load(object sender, EventArgs e)
        {

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void _setImageButton_Click(object sender, EventArgs e)
        {
            using (Window.ThumbnailForm form = new Window.ThumbnailForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Image normBase = null;
                    Image wideBase = null;

                    // Both base images are derived from the one selected file, and ownership
                    // passes to SetBaseImage.
                    BRIROREN.Data.ImageDistSetting.GetBaseImageFromOriginalImage(form.SelectedImageFile, out normBase, out wideBase);
                    SetBaseImage(normBase, wideBase);
                }
            }
        }

        private void _setBackColorButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                if (_customColors != null)
                {
                    dlg.CustomColors = _customColors;
                }
                dlg.Color = _setting.BackColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _setting.BackColor = dlg.Color;
                }                
                // Copied back even when the dialog is cancelled, so custom colours added during
                // that visit are kept.
                _customColors = dlg.CustomColors;
            }
        }

        private void _setForeColorButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                if (_customColors != null)
                {
                    dlg.CustomColors = _customColors;
                }
                dlg.Color = _setting.ForeColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _setting.ForeColor = dlg.Color;                    
                }
                _customColors = dlg.CustomColors;
            }
        }

        private void _text_TextChanged(object sender, EventArgs e)
        {
            // Each change restarts the 100 ms countdown. Typing five characters 50 ms apart sends
            // a single Text update, 100 ms after the fifth.
            _renewImageDistTextTimer.Change(100, Timeout.Infinite);
        }

        private void _sizeComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (character code 8) are let through; every other key press
            // is swallowed.
            if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void _sizeComboBox_TextChanged(object sender, EventArgs e)
        {
            // The one-second delay lets a multi-digit size be typed before clamping. Without it,
            // the "1" on the way to "144" would be clamped to 10 at once.
            _renewFontSizeTimer.Change(1000, Timeout.Infinite);
        }

        private void renewFontSize(object o)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(renewFontSizeCore));
            }
            else
            {
                renewFontSizeCore();
            }
        }

        /// <summary>
        /// Text that fails to parse leaves val at 0, which is then raised to the minimum. For
        /// example, "" gives 10, "250" gives 200 and "36" stays 36. Writing the clamped text back
        /// fires TextChanged again and re-arms the timer, but that second pass finds the value
        /// already in range.
        /// </summary>
        private void renewFontSizeCore()
        {
            float val = 0f;
            float.TryParse(_sizeComboBox.Text, out val);

            if (val < FONT_SIZE_MIN)
            {
                val = FONT_SIZE_MIN;
            }
            else if (FONT_SIZE_MAX < val)
            {
                val = FONT_SIZE_MAX;
            }
            _sizeComboBox.Text = val.ToString();
            _setting.FontSize = val;
        }

        private void _textAlign_AlignChanged(object sender, EventArgs e)
        {
            _setting.TextAlign = _textAlign.Align;
        }

        private void _fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _setting.FontFamilyName = _fontComboBox.SelectedFontFamily.Name;
        }

        private void _releaseImageButton_Click(object sender, EventArgs e)
        {
            // With no base image there is nothing to release, so no confirmation is shown.
            if (_normBaseImage == null && _wideBaseImage == null)
            {
                return;
            }

            DialogResult ret = ClsBRIRORENMisc.ShowMessage(
                                            "Msg.ImageDistView.Ask_ReleaseImage",
                                            "BRIROREN.AppName",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);
            // Either Yes or OK counts as confirmation. SetBaseImage(null, null) then disposes both
            // base images and redraws.
            if (ret == DialogResult.Yes || ret == DialogResult.OK)
            {
                SetBaseImage(null, null);
            }
        }
        #endregion


        /// <summary>
        /// ローカライズ文字列設定
        /// </summary>
        private void setLocalizeString()
        {
            // Replaces the designer texts with localized strings looked up by resource key.
            _layoutImageLabel.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.layoutImageLabel");
            _lblBack.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.BackGroupBox");
            _setImageButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.SetImageButton");
            _releaseImageButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.ReleaseImageButton");
            _setBackColorButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.SetBackColorButton");
            _lblText.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.TextGroupBox");
            _fontLabel.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.FontLabel");
            _fontSizeLabel.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.FontSizeLabel");
            _fontColorLabel.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.FontColorLabel");
            _setForeColorButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.SetForeColorButton");
            _textAlignLabel.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.TextAlignLabel");
            _TextLabel.Text = BRIROREN.Resource.ClsZendaRa.GetString("ImageDistView.TextLabel");
        }

        /// <summary>
        /// Displose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the debounce timers and the base images this view owns, then the
                // designer components.
                if (_renewImageDistTextTimer != null) { _renewImageDistTextTimer.Dispose(); }
                if (_renewFontSizeTimer != null) { _renewFontSizeTimer.Dispose(); }
                if (_normBaseImage != null) { _normBaseImage.Dispose(); }
                if (_wideBaseImage != null) { _wideBaseImage.Dispose(); }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
