/*
 * A WinForms user control for editing one content-delivery entry: a content file, a title, a
 * copy-only flag, and a start time with either an end time or a duration. The constructor
 * localizes the captions and loads defaults. SetContentsInfo and GetContentsInfo convert between
 * the controls and a ContentDeliveryInformationArgs, and CheckInput validates the controls through
 * message boxes. Selecting, clearing or restoring a file goes through CreateContents and
 * CheckInput, then setContentsPathAndLeyoutImage or clearContentsPathAndLeyoutImage, and ends in
 * setDurationEnabled so the duration controls follow the file type and the copy-only flag. The
 * preview button runs an external program and blocks the view until it exits, raising
 * PreviewExeStarted and PreviewExeEnded around it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BRIROREN.View
{
	/// <summary>
	/// 送信コンテンツ表示のView
	/// </summary>
	public class SendContentsView : System.Windows.Forms.UserControl
	{
		#region フィールド
		
		#region メンバ変数
		/// <summary>
		/// Designer container, released in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label _lblLayoutImage;
		private BRIROREN.Controls.ColoredBorderPanel _gbxContentsInfomation;
		private System.Windows.Forms.Button _btnSelectContents;
		private System.Windows.Forms.PictureBox _pbxLayoutImage;
		private System.Windows.Forms.TextBox _txtContentsPath;
		private System.Windows.Forms.Panel _pnlPlayInfomation;
		private System.Windows.Forms.CheckBox _chkCopyOnly;
		private System.Windows.Forms.Label _lblStartTime;
		private System.Windows.Forms.Label _lblTitle;
		private System.Windows.Forms.TextBox _txtTitle;
		private System.Windows.Forms.Button _btnPreview;
		private System.Windows.Forms.RadioButton _radDuration;
		private System.Windows.Forms.RadioButton _radEndTime;
		private BRIROREN.Controls.ComboBoxTimePicker _ucnDuration;
		private BRIROREN.Controls.ComboBoxTimePicker _ucnEndTime;
		private BRIROREN.Controls.ComboBoxTimePicker _ucnStartTime;
		private System.Windows.Forms.Label _lblSelectedContents;
		private System.Windows.Forms.Label _lblContentsOverwriteMessage;
		private System.Windows.Forms.Button _btnClearContents;
		private System.Windows.Forms.Label _lblPlayInfomation;
		#endregion
		
		#region 定数
		/// <summary>
		/// File name of the preview program; it is looked up in the running executable's directory
		/// and started with the content path as its one quoted argument.
		/// </summary>
		private string PREVIEW_EXE_NAME = "WindowsMediaPlayerPreview.exe";
		/// <summary>
		/// Used both as the picture box background and as the fill of the background image under
		/// the scaled thumbnail, so the empty box and the letterbox area match.
		/// </summary>
		private Color LAYOUT_IMAGE_BACK_COLOR = Color.Black;
		#endregion
		
		#region プロパティ
		#endregion
		#endregion
		
		#region メソッド
		/// <summary>
		/// Constructor
		/// </summary>
		public SendContentsView()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
			
			// The localized texts replace the placeholder Text values set in InitializeComponent,
			// so this call must come after it.
			setLocalizeString();
			// Limits typed titles to the length that the argument class defines.
			_txtTitle.MaxLength = SignageDataManager.ContentDeliveryInformationArgs.MAX_LENGTH_TITLE;
			// Puts every control into its default state, including an empty thumbnail and a
			// disabled preview button.
			setDefaultContentsInfo();
		}
		
		/// <summary>
		/// 文言設定及びローカライズ対
		/// </summary>
		private void setLocalizeString()
		{
			// グループボックス
			this._gbxContentsInfomation.Text = Resource.ClsZendaRa.GetString("SendContentsView.ContentsInfomation");
			this._btnSelectContents.Text = Resource.ClsZendaRa.GetString("SendContentsView.SelectContents");
			this._btnClearContents.Text = Resource.ClsZendaRa.GetString("SendContentsView.ClearContents");
			this._chkCopyOnly.Text = Resource.ClsZendaRa.GetString("SendContentsView.CopyOnly");
			this._lblPlayInfomation.Text = Resource.ClsZendaRa.GetString("SendContentsView.PlayInfomation");
			this._lblTitle.Text = Resource.ClsZendaRa.GetString("SendContentsView.Title");
			this._lblStartTime.Text = Resource.ClsZendaRa.GetString("SendContentsView.StartTime");
			this._radEndTime.Text = Resource.ClsZendaRa.GetString("SendContentsView.EndTime");
			this._radDuration.Text = Resource.ClsZendaRa.GetString("SendContentsView.Duration");
			
			// The start and end pickers share the hour/minute/second captions, while the duration
			// picker uses the Time caption in place of Hour.
			var hour = Resource.ClsZendaRa.GetString("SendContentsView.Hour");
			var minute = Resource.ClsZendaRa.GetString("SendContentsView.Minute");
			var second = Resource.ClsZendaRa.GetString("SendContentsView.Second");
			this._ucnStartTime.SetLabel(hour, minute, second);
			this._ucnEndTime.SetLabel(hour, minute, second);
			
			var time = Resource.ClsZendaRa.GetString("SendContentsView.Time");
			this._ucnDuration.SetLabel(time, minute, second);
			
			this._lblLayoutImage.Text = Resource.ClsZendaRa.GetString("SendContentsView.LayoutImage");
			this._btnPreview.Text = Resource.ClsZendaRa.GetString("SendContentsView.Preview");
			this._lblSelectedContents.Text = Resource.ClsZendaRa.GetString("SendContentsView.SelectedContents");
			this._lblContentsOverwriteMessage.Text = Resource.ClsZendaRa.GetString("SendContentsView.OverwriteMessage");
		}
		
		/// <summary>
		/// ビューに現在表示されているコンテンツ配信情報を取得します。
		/// </summary>
		public SignageDataManager.ContentDeliveryInformationArgs GetContentsInfo()
		{
			// All three pickers are read whatever the mode, and endTimeChecked tells the consumer
			// whether endTime or duration applies. No validation happens here; CheckInput is where
			// these values are checked.
			var path = this._txtContentsPath.Text;
			var title = this._txtTitle.Text;
			var isCopyOnly = this._chkCopyOnly.Checked;
			var endTimeChecked = this._radEndTime.Checked;
			var startTime = this._ucnStartTime.GetTime();
			var endTime = this._ucnEndTime.GetTime();
			var duration = this._ucnDuration.GetTime();
			
			return new SignageDataManager.ContentDeliveryInformationArgs(path, title,
			                                                             startTime, endTime, duration,
			                                                             isCopyOnly, endTimeChecked);
		}
		
		/// <summary>
		/// ビューにコンテンツ配信情報を設定します。
		/// </summary>
		public void SetContentsInfo(SignageDataManager.ContentDeliveryInformationArgs info)
		{
			// Public entry point; a null info resets the view to its defaults.
			this.setContentsInfo(info);
		}
		
		/// <summary>
		/// 入力チェックを行います。
		/// </summary>
		public bool CheckInput()
		{
			// The checks run in a fixed order and stop at the first failure, each showing one
			// message box: path present, file type supported, file passes its own check, title not
			// empty, duration within a day, then the minimum play length. Only the three file
			// failures also clear the path and thumbnail; the later ones keep the inputs so the
			// user can correct them.
			var filepath = this._txtContentsPath.Text;
			if (string.IsNullOrEmpty(filepath)) {
				//コンテンツが選択されていない場合はエラー。
				BRIROREN.Window.IxritecMessageBox.Show(Resource.ClsZendaRa.GetString("SendContentsView.NoSelectedContents"),
				                               Resource.ClsZendaRa.GetString("Msg.Title"),
				                               System.Windows.Forms.MessageBoxButtons.OK,
				                               System.Windows.Forms.MessageBoxIcon.Hand);
				this.clearContentsPathAndLeyoutImage();
				return false;
			}
			// Recreates the content object from the current path text instead of reusing one from
			// selection time.
			var contents = SignageDataManager.Data.SupportContents.SupportContents.CreateContents(filepath);
			if (contents == null) {
				// With ErrorId.NotSupportContents, getErrorMessage does not use the contents argument, so
				// passing null here is fine.
				BRIROREN.Window.IxritecMessageBox.Show(
					this.getErrorMessage(SignageDataManager.Data.SupportContents.ErrorId.NotSupportContents, contents),
					Resource.ClsZendaRa.GetString("Msg.Title"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				this.clearContentsPathAndLeyoutImage();
				
				return false;
			}
			var checkErrorId = contents.CheckInput();
			if (checkErrorId != SignageDataManager.Data.SupportContents.ErrorId.Success) {
				BRIROREN.Window.IxritecMessageBox.Show(this.getErrorMessage(checkErrorId, contents),
				                               Resource.ClsZendaRa.GetString("Msg.Title"),
				                               System.Windows.Forms.MessageBoxButtons.OK,
				                               System.Windows.Forms.MessageBoxIcon.Hand);
				this.clearContentsPathAndLeyoutImage();
				
				return false;
			}
			if (string.IsNullOrEmpty(this._txtTitle.Text)) {
				BRIROREN.Window.IxritecMessageBox.Show(Resource.ClsZendaRa.GetString("SendContentsView.InsufficientLengthTitle"),
				                               Resource.ClsZendaRa.GetString("Msg.Title"),
				                               System.Windows.Forms.MessageBoxButtons.OK,
				                               System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			
			// A duration equal to ONE_DAY passes; only a strictly greater one is rejected. The
			// duration picker allows hours up to 24, so larger values can be entered.
			if (this._radDuration.Checked) {
				var duration = this._ucnDuration.GetTime();
				if (SignageDataManager.ContentDeliveryInformationArgs.ONE_DAY < duration) {
					BRIROREN.Window.IxritecMessageBox.Show(Resource.ClsZendaRa.GetString("SendContentsView.OverOneDay"),
					                               Resource.ClsZendaRa.GetString("Msg.Title"),
					                               System.Windows.Forms.MessageBoxButtons.OK,
					                               System.Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
			}
			
			// The play-length rules apply when the content is sent converted or is an image; a
			// non-image sent copy-only skips them.
			if (!this._chkCopyOnly.Checked || SignageDataManager.Data.SupportContents.ContentsType.Image == contents.Type) {
				// 選択したコンテンツに応じて再生時間をチェック
				if (this._radEndTime.Checked) {
					var startTime = this._ucnStartTime.GetTime();
					var endTime = this._ucnEndTime.GetTime();
					
					// Example: start 10:00:00 and end 10:30:00 give 30 minutes. Start 23:00:00 and
					// end 01:00:00 give minus 22 hours before ONE_DAY is added, so a span that
					// crosses midnight wraps around. Equal start and end fall into the else branch
					// and give a full ONE_DAY, not zero.
					var actualDuration = new SignageDataManager.SignageTimeSpan(); //実尺
					//日付を跨いでいないケース
					if (startTime < endTime) {
						actualDuration = endTime - startTime;
					} else {//翌日に切り替わった判定
						actualDuration = endTime - startTime + SignageDataManager.ContentDeliveryInformationArgs.ONE_DAY;
					}
					// The message receives MIN_DURATION in seconds as its format argument.
					if (actualDuration < SignageDataManager.ContentDeliveryInformationArgs.MIN_DURATION) {
						BRIROREN.Window.IxritecMessageBox.Show(
							string.Format(Resource.ClsZendaRa.GetString("SendContentsView.NotSupportDuration"),
						                  SignageDataManager.ContentDeliveryInformationArgs.MIN_DURATION.TotalSeconds),
							Resource.ClsZendaRa.GetString("Msg.Title"),
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Hand);
						return false;
					}
				}
				
				// 選択したコンテンツに応じて再生時間をチェック
				if (this._radDuration.Checked && this._ucnDuration.GetTime() < SignageDataManager.ContentDeliveryInformationArgs.MIN_DURATION) {
					// The same minimum applies to the duration picker when duration mode is
					// selected.
					BRIROREN.Window.IxritecMessageBox.Show(
						string.Format(Resource.ClsZendaRa.GetString("SendContentsView.NotSupportDuration"),
					              SignageDataManager.ContentDeliveryInformationArgs.MIN_DURATION.TotalSeconds),
						Resource.ClsZendaRa.GetString("Msg.Title"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
			}
			// Reaching this point means every check that applies has passed; the view state is
			// left unchanged.
			return true;
		}
		
		/// <summary>
		/// Only the outer panel's border colour changes; its background stays the same.
		/// </summary>
		public void SetBorderColor(Color col)
		{
			this._gbxContentsInfomation.BorderColor = col;
		}
		
		#region ビューの内部オペレーション
		/// <summary>
		/// Resets every input to the defaults in ContentDeliveryInformationArgs. The copy-only
		/// handler runs before the radio buttons are set because it forces the duration radio on;
		/// running it afterwards would overwrite DEFAULT_END_TIME_CHECKED.
		/// </summary>
		private void setDefaultContentsInfo()
		{
			this._txtContentsPath.Text = SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_FILE_PATH;
			this._chkCopyOnly.Checked = SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_IS_COPY_ONLY;
			// Called directly because setting Checked raises CheckedChanged only when the value
			// changes, and the enable and dim state must be applied even when it does not.
			this._chkCopyOnly_CheckedChanged(this._chkCopyOnly, EventArgs.Empty);
			this._txtTitle.Text = SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_TITLE;
			this._radEndTime.Checked = SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_END_TIME_CHECKED;
			this._radDuration.Checked = !SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_END_TIME_CHECKED;
			// Called for the same reason, so the picker captions are refreshed even if neither
			// radio changed.
			this._radPlayInfomation_CheckedChanged(this._radEndTime, EventArgs.Empty);
			var startTime = SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_START_TIME;
			this._ucnStartTime.SetTime(startTime);
			var endTime = SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_END_TIME;
			this._ucnEndTime.SetTime(endTime);
			var duration = SignageDataManager.ContentDeliveryInformationArgs.DEFAULT_DURATION;
			this._ucnDuration.SetTime(duration);
			// The preview button is disabled here whatever DEFAULT_FILE_PATH holds; only
			// setContentsPathAndLeyoutImage enables it.
			this._btnPreview.Enabled = false;
			this._btnPreview.BackColor = SystemColors.Control;
			this._btnPreview.ForeColor = Color.DimGray;
			// A null image only disposes the previous thumbnail and resets the box colour and
			// mode.
			setLayoutImage(null);
			
			// Runs last so it sees the final path and copy-only state.
			this.setDurationEnabled();
		}
		
		/// <summary>
		/// Applies a stored entry in the same order as setDefaultContentsInfo. The file is handled
		/// last; if it cannot be recreated or fails its check, the whole view falls back to
		/// defaults and the title and times just applied are discarded.
		/// </summary>
		private void setContentsInfo(SignageDataManager.ContentDeliveryInformationArgs info)
		{
			if (info == null) {
				setDefaultContentsInfo();
				return;
			}
			
			this._chkCopyOnly.Checked = info.IsCopyOnly;
			this._chkCopyOnly_CheckedChanged(this._chkCopyOnly, EventArgs.Empty);
			this._txtTitle.Text = info.Title;
			this._radEndTime.Checked = info.EndTimeChecked;
			this._radDuration.Checked = !info.EndTimeChecked;
			this._radPlayInfomation_CheckedChanged(this._radEndTime, EventArgs.Empty);
			var startTime = info.StartTime;
			this._ucnStartTime.SetTime(startTime);
			var endTime = info.EndTime;
			this._ucnEndTime.SetTime(endTime);
			var duration = info.Duration;
			this._ucnDuration.SetTime(duration);
			
			var contents = SignageDataManager.Data.SupportContents.SupportContents.CreateContents(info.FilePath);
			if (!this.setContentsPathAndLeyoutImage(contents)) {
				setDefaultContentsInfo();
			}
		}
		
		/// <summary>
		/// Clears only the file-related state; title, times and copy-only stay as they are. This
		/// method does not run setDurationEnabled, so callers call it afterwards where needed.
		/// </summary>
		private void clearContentsPathAndLeyoutImage()
		{
			this._txtContentsPath.Text = string.Empty;
			this.setLayoutImage(null);
			this._btnPreview.Enabled = false;
			this._btnPreview.BackColor = SystemColors.Control;
			this._btnPreview.ForeColor = Color.DimGray;
		}
		
		/// <summary>
		/// For a null or failing content object this clears the file state and returns false.
		/// Otherwise it shows the path, enables preview only for Movie content, and draws the
		/// thumbnail.
		/// </summary>
		private bool setContentsPathAndLeyoutImage(SignageDataManager.Data.SupportContents.ContentsBase contents)
		{
			if (contents == null
			    || contents.CheckInput() != SignageDataManager.Data.SupportContents.ErrorId.Success) {
				this.clearContentsPathAndLeyoutImage();
				this.setDurationEnabled();
				return false;
			}
			this._txtContentsPath.Text = contents.FilePath;
			if (contents.Type == SignageDataManager.Data.SupportContents.ContentsType.Movie) {
				this._btnPreview.Enabled = true;
				this._btnPreview.BackColor = Color.Black;
				this._btnPreview.ForeColor = Color.White;
			} else {
				this._btnPreview.Enabled = false;
				this._btnPreview.BackColor = SystemColors.Control;
				this._btnPreview.ForeColor = Color.DimGray;
			}
			// The thumbnail is disposed once setLayoutImage returns; setLayoutImage stores a newly
			// scaled bitmap, so the picture box never keeps this one.
			using (var image = contents.CreateThumbnail()) {
				this.setLayoutImage(image);
			}
			
			this.setDurationEnabled();
			return true;
		}
		
		/// <summary>
		/// Replaces the picture box image. The previous image is disposed first because an earlier
		/// call created it. A non-null source is scaled into WIDE_SIZE with its aspect ratio kept,
		/// placed on a WIDE_SIZE background in LAYOUT_IMAGE_BACK_COLOR, and that composite is
		/// scaled again to the box's client size.
		/// </summary>
		private void setLayoutImage(Image originalimage)
		{
			this._pbxLayoutImage.BackColor = this.LAYOUT_IMAGE_BACK_COLOR;
			this._pbxLayoutImage.SizeMode = PictureBoxSizeMode.Zoom;
			if (this._pbxLayoutImage.Image != null) {
				this._pbxLayoutImage.Image.Dispose();
				//念のためnullを設定する
				this._pbxLayoutImage.Image = null;
			}
			if (originalimage == null) {
				return;
			}

			using (var scaledImage = Privatra.Drawing.Resizer.ScalingFixedAspect(originalimage, BRIROREN.Data.ImageDistSetting.WIDE_SIZE)) {
				using (var backgroundImage = BRIROREN.Data.ImageDistSetting.GetBackgoundImage(BRIROREN.Data.ImageDistSetting.WIDE_SIZE, scaledImage, LAYOUT_IMAGE_BACK_COLOR)) {
					// Only this final bitmap outlives the method. The using blocks dispose the two
					// intermediate images, and the next call to this method disposes this one.
					var image = Privatra.Drawing.Resizer.ScalingAtOnec(backgroundImage, this._pbxLayoutImage.ClientSize, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
					this._pbxLayoutImage.Image = image;
				}
			}
		}
		
		/// <summary>
		/// Builds a file dialog filter in the form caption (patterns)|patterns. Example: with
		/// caption C and the extensions .mp4 and .jpg, the join gives .mp4;*.jpg, the prefix turns
		/// it into *.mp4;*.jpg, and the result is C (*.mp4;*.jpg)|*.mp4;*.jpg.
		/// </summary>
		private string createFilter()
		{
			var filterName = Resource.ClsZendaRa.GetString("SendContentsView.FileDialogFilterTitle");
			var extensions = SignageDataManager.Data.SupportContents.SupportContents.GetSupportContentsExtensionList();
			var filterExtensions = string.Format("*{0}", string.Join(";*", extensions));
			return string.Format("{0} ({1})|{1}", filterName, filterExtensions);
		}
		
		private string getErrorMessage(SignageDataManager.Data.SupportContents.ErrorId errorId, SignageDataManager.Data.SupportContents.ContentsBase contents)
		{
			var errorMessage = string.Empty;
			// The resource key is built from the enum name, such as
			// "SupportContents.ErrorId.ContentsNotFound", so each ErrorId member needs a matching resource
			// entry.
			errorMessage = Resource.ClsZendaRa.GetString("SupportContents.ErrorId." + errorId.ToString());
			// Only the size-over message takes arguments: {0} is the extension, and {1} and {2}
			// are the width and height of the image type's maximum size. If contents is not an
			// ImageContents, the text is returned unformatted.
			if (errorId == SignageDataManager.Data.SupportContents.ErrorId.ImageContentsSizeOver) {
				var image = contents as SignageDataManager.Data.SupportContents.ImageContents;
				if (image == null) {
					return errorMessage;
				}
				return string.Format(errorMessage, image.Extension, image.MaxSize.Width, image.MaxSize.Height);
			}
			return errorMessage;
		}
		
		/// <summary>
		/// Decides from the current path text and the copy-only flag whether the duration radio and
		/// picker can be edited. With no path, an unrecognised file, a movie sent converted, or an
		/// image, the radio stays enabled and the picker is enabled only while duration is
		/// selected. A movie sent copy-only disables both. Any other content type leaves both as
		/// they were.
		/// </summary>
		private void setDurationEnabled()
		{
			var filepath = this._txtContentsPath.Text;
			if (string.IsNullOrEmpty(filepath)) {
				this._radDuration.Enabled = true;
				//念のためDurationが編集可能かチェック
				this._ucnDuration.Enabled = this._radDuration.Checked;
				return;
			}
			// Recreates the content on each call, so the decision follows the file that is
			// currently shown.
			var contents = SignageDataManager.Data.SupportContents.SupportContents.CreateContents(filepath);
			if (contents == null) {
				this._radDuration.Enabled = true;
				//念のためDurationが編集可能かチェック
				this._ucnDuration.Enabled = this._radDuration.Checked;
				return;
			}
			//動画データ選択かつ、そのまま転送の場合Duration固定
			if (SignageDataManager.Data.SupportContents.ContentsType.Movie == contents.Type
			    && this._chkCopyOnly.Checked) {
				this._radDuration.Enabled = false;
				this._ucnDuration.Enabled = false;
				return;
			} else if (SignageDataManager.Data.SupportContents.ContentsType.Movie == contents.Type
			           && !this._chkCopyOnly.Checked) {
				this._radDuration.Enabled = true;
				//念のためDurationが編集可能かチェック
				this._ucnDuration.Enabled = this._radDuration.Checked;
				return;
			} else if (SignageDataManager.Data.SupportContents.ContentsType.Image == contents.Type) {
				this._radDuration.Enabled = true;
				//念のためDurationが編集可能かチェック
				this._ucnDuration.Enabled = this._radDuration.Checked;
				return;
			}
		}
		
		/// <summary>
		/// Enabled設定。プレビュー実行中の操作制御で使用
		/// </summary>
		/// <param name="enabled"></param>
		private void setEnabled(bool enabled)
		{
			// Disabling the control disables all of its children. The colours are set by hand so
			// the flat buttons and the title box look dimmed or active to match.
			this.Enabled = enabled;
			this._btnSelectContents.BackColor = enabled ? Color.Black : SystemColors.Control;
			this._btnSelectContents.ForeColor = enabled ? Color.White : Color.DimGray;
			this._btnClearContents.BackColor = enabled ? Color.Black : SystemColors.Control;
			this._btnClearContents.ForeColor = enabled ? Color.White : Color.DimGray;
			this._txtTitle.BackColor = enabled ? Color.AliceBlue : Color.LightGray;
			this._btnPreview.BackColor = enabled ? Color.Black : SystemColors.Control;
			this._btnPreview.ForeColor = enabled ? Color.White : Color.DimGray;
		}
		#endregion
		
		#region コンポーネントデザイナで生成されたコード 
		/// <summary>
		/// 使用されているリソースの後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed resources are released only when disposing is true, that is, from Dispose
			// and not from a finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this._gbxContentsInfomation = new BRIROREN.Controls.ColoredBorderPanel();
			this._lblPlayInfomation = new System.Windows.Forms.Label();
			this._btnPreview = new System.Windows.Forms.Button();
			this._lblContentsOverwriteMessage = new System.Windows.Forms.Label();
			this._lblLayoutImage = new System.Windows.Forms.Label();
			this._pbxLayoutImage = new System.Windows.Forms.PictureBox();
			this._btnClearContents = new System.Windows.Forms.Button();
			this._lblSelectedContents = new System.Windows.Forms.Label();
			this._pnlPlayInfomation = new System.Windows.Forms.Panel();
			this._ucnDuration = new BRIROREN.Controls.ComboBoxTimePicker();
			this._ucnEndTime = new BRIROREN.Controls.ComboBoxTimePicker();
			this._lblStartTime = new System.Windows.Forms.Label();
			this._radDuration = new System.Windows.Forms.RadioButton();
			this._radEndTime = new System.Windows.Forms.RadioButton();
			this._lblTitle = new System.Windows.Forms.Label();
			this._txtTitle = new System.Windows.Forms.TextBox();
			this._ucnStartTime = new BRIROREN.Controls.ComboBoxTimePicker();
			this._chkCopyOnly = new System.Windows.Forms.CheckBox();
			this._txtContentsPath = new System.Windows.Forms.TextBox();
			this._btnSelectContents = new System.Windows.Forms.Button();
			this._gbxContentsInfomation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pbxLayoutImage)).BeginInit();
			this._pnlPlayInfomation.SuspendLayout();
			this.SuspendLayout();
			// 
			// _gbxContentsInfomation
			// 
			this._gbxContentsInfomation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this._gbxContentsInfomation.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
			this._gbxContentsInfomation.BorderColor = System.Drawing.Color.White;
			this._gbxContentsInfomation.BorderVisible = true;
			this._gbxContentsInfomation.Controls.Add(this._lblPlayInfomation);
			this._gbxContentsInfomation.Controls.Add(this._btnPreview);
			this._gbxContentsInfomation.Controls.Add(this._lblContentsOverwriteMessage);
			this._gbxContentsInfomation.Controls.Add(this._lblLayoutImage);
			this._gbxContentsInfomation.Controls.Add(this._pbxLayoutImage);
			this._gbxContentsInfomation.Controls.Add(this._btnClearContents);
			this._gbxContentsInfomation.Controls.Add(this._lblSelectedContents);
			this._gbxContentsInfomation.Controls.Add(this._pnlPlayInfomation);
			this._gbxContentsInfomation.Controls.Add(this._chkCopyOnly);
			this._gbxContentsInfomation.Controls.Add(this._txtContentsPath);
			this._gbxContentsInfomation.Controls.Add(this._btnSelectContents);
			this._gbxContentsInfomation.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this._gbxContentsInfomation.ForeColor = System.Drawing.Color.White;
			this._gbxContentsInfomation.Location = new System.Drawing.Point(3, 3);
			this._gbxContentsInfomation.Name = "_gbxContentsInfomation";
			this._gbxContentsInfomation.Size = new System.Drawing.Size(1044, 318);
			this._gbxContentsInfomation.TabIndex = 0;
			this._gbxContentsInfomation.Text = "こんてんつじょうほう";
			// 
			// _lblPlayInfomation
			// 
			this._lblPlayInfomation.AutoSize = true;
			this._lblPlayInfomation.ForeColor = System.Drawing.Color.White;
			this._lblPlayInfomation.Location = new System.Drawing.Point(22, 120);
			this._lblPlayInfomation.Name = "_lblPlayInfomation";
			this._lblPlayInfomation.Size = new System.Drawing.Size(93, 13);
			this._lblPlayInfomation.TabIndex = 23;
			this._lblPlayInfomation.Text = "さいせいじょうほう";
			// 
			// _btnPreview
			// 
			this._btnPreview.AutoSize = true;
			this._btnPreview.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
			this._btnPreview.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this._btnPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this._btnPreview.ForeColor = System.Drawing.Color.White;
			this._btnPreview.Location = new System.Drawing.Point(897, 18);
			this._btnPreview.Name = "_btnPreview";
			this._btnPreview.Size = new System.Drawing.Size(84, 28);
			this._btnPreview.TabIndex = 5;
			this._btnPreview.Text = "ぷれびゅー";
			this._btnPreview.UseVisualStyleBackColor = false;
			this._btnPreview.Click += new System.EventHandler(this._btnPreview_Click);
			// 
			// _lblContentsOverwriteMessage
			// 
			this._lblContentsOverwriteMessage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._lblContentsOverwriteMessage.ForeColor = System.Drawing.Color.White;
			this._lblContentsOverwriteMessage.Location = new System.Drawing.Point(170, 284);
			this._lblContentsOverwriteMessage.Name = "_lblContentsOverwriteMessage";
			this._lblContentsOverwriteMessage.Size = new System.Drawing.Size(867, 31);
			this._lblContentsOverwriteMessage.TabIndex = 21;
			this._lblContentsOverwriteMessage.Text = "はいしんさきにおなじなまえのふぁいるがあるばあいは、ふぁいるがうわがきされます";
			this._lblContentsOverwriteMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _lblLayoutImage
			// 
			this._lblLayoutImage.AutoSize = true;
			this._lblLayoutImage.ForeColor = System.Drawing.Color.White;
			this._lblLayoutImage.Location = new System.Drawing.Point(701, 26);
			this._lblLayoutImage.Name = "_lblLayoutImage";
			this._lblLayoutImage.Size = new System.Drawing.Size(99, 13);
			this._lblLayoutImage.TabIndex = 0;
			this._lblLayoutImage.Text = "れいあうといめーじ";
			// 
			// _pbxLayoutImage
			// 
			this._pbxLayoutImage.BackColor = System.Drawing.Color.Black;
			this._pbxLayoutImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._pbxLayoutImage.Location = new System.Drawing.Point(704, 53);
			this._pbxLayoutImage.Name = "_pbxLayoutImage";
			this._pbxLayoutImage.Size = new System.Drawing.Size(288, 180);
			this._pbxLayoutImage.TabIndex = 20;
			this._pbxLayoutImage.TabStop = false;
			// 
			// _btnClearContents
			// 
			this._btnClearContents.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
			this._btnClearContents.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this._btnClearContents.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._btnClearContents.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this._btnClearContents.ForeColor = System.Drawing.Color.White;
			this._btnClearContents.Location = new System.Drawing.Point(597, 49);
			this._btnClearContents.Name = "_btnClearContents";
			this._btnClearContents.Size = new System.Drawing.Size(84, 28);
			this._btnClearContents.TabIndex = 2;
			this._btnClearContents.Text = "かいじょ";
			this._btnClearContents.UseVisualStyleBackColor = false;
			this._btnClearContents.Click += new System.EventHandler(this._btnDeleteContents_Click);
			// 
			// _lblSelectedContents
			// 
			this._lblSelectedContents.AutoSize = true;
			this._lblSelectedContents.ForeColor = System.Drawing.Color.White;
			this._lblSelectedContents.Location = new System.Drawing.Point(22, 26);
			this._lblSelectedContents.Name = "_lblSelectedContents";
			this._lblSelectedContents.Size = new System.Drawing.Size(128, 13);
			this._lblSelectedContents.TabIndex = 21;
			this._lblSelectedContents.Text = "せんたくされたこんてんつ";
			// 
			// _pnlPlayInfomation
			// 
			this._pnlPlayInfomation.Controls.Add(this._ucnDuration);
			this._pnlPlayInfomation.Controls.Add(this._ucnEndTime);
			this._pnlPlayInfomation.Controls.Add(this._lblStartTime);
			this._pnlPlayInfomation.Controls.Add(this._radDuration);
			this._pnlPlayInfomation.Controls.Add(this._radEndTime);
			this._pnlPlayInfomation.Controls.Add(this._lblTitle);
			this._pnlPlayInfomation.Controls.Add(this._txtTitle);
			this._pnlPlayInfomation.Controls.Add(this._ucnStartTime);
			this._pnlPlayInfomation.ForeColor = System.Drawing.Color.White;
			this._pnlPlayInfomation.Location = new System.Drawing.Point(183, 106);
			this._pnlPlayInfomation.Name = "_pnlPlayInfomation";
			this._pnlPlayInfomation.Size = new System.Drawing.Size(506, 146);
			this._pnlPlayInfomation.TabIndex = 4;
			// 
			// _ucnDuration
			// 
			this._ucnDuration.Location = new System.Drawing.Point(126, 111);
			this._ucnDuration.Margin = new System.Windows.Forms.Padding(4);
			this._ucnDuration.MaxHour = 24;
			this._ucnDuration.MaxMinute = 59;
			this._ucnDuration.MaxSecond = 59;
			this._ucnDuration.MinHour = 0;
			this._ucnDuration.MinMinute = 0;
			this._ucnDuration.MinSecond = 0;
			this._ucnDuration.Name = "_ucnDuration";
			this._ucnDuration.Size = new System.Drawing.Size(320, 33);
			this._ucnDuration.TabIndex = 5;
			// 
			// _ucnEndTime
			// 
			this._ucnEndTime.Location = new System.Drawing.Point(126, 81);
			this._ucnEndTime.Margin = new System.Windows.Forms.Padding(4);
			this._ucnEndTime.MaxHour = 23;
			this._ucnEndTime.MaxMinute = 59;
			this._ucnEndTime.MaxSecond = 59;
			this._ucnEndTime.MinHour = 0;
			this._ucnEndTime.MinMinute = 0;
			this._ucnEndTime.MinSecond = 0;
			this._ucnEndTime.Name = "_ucnEndTime";
			this._ucnEndTime.Size = new System.Drawing.Size(320, 33);
			this._ucnEndTime.TabIndex = 3;
			// 
			// _lblStartTime
			// 
			this._lblStartTime.AutoSize = true;
			this._lblStartTime.ForeColor = System.Drawing.Color.White;
			this._lblStartTime.Location = new System.Drawing.Point(3, 58);
			this._lblStartTime.Name = "_lblStartTime";
			this._lblStartTime.Size = new System.Drawing.Size(38, 13);
			this._lblStartTime.TabIndex = 0;
			this._lblStartTime.Text = "かいし";
			// 
			// _radDuration
			// 
			this._radDuration.AutoSize = true;
			this._radDuration.Location = new System.Drawing.Point(3, 114);
			this._radDuration.Name = "_radDuration";
			this._radDuration.Size = new System.Drawing.Size(67, 17);
			this._radDuration.TabIndex = 4;
			this._radDuration.TabStop = true;
			this._radDuration.Text = "さいせい";
			this._radDuration.UseVisualStyleBackColor = true;
			this._radDuration.CheckedChanged += new System.EventHandler(this._radPlayInfomation_CheckedChanged);
			// 
			// _radEndTime
			// 
			this._radEndTime.AutoSize = true;
			this._radEndTime.Checked = true;
			this._radEndTime.Location = new System.Drawing.Point(3, 84);
			this._radEndTime.Name = "_radEndTime";
			this._radEndTime.Size = new System.Drawing.Size(75, 17);
			this._radEndTime.TabIndex = 2;
			this._radEndTime.TabStop = true;
			this._radEndTime.Text = "しゅうりょう";
			this._radEndTime.UseVisualStyleBackColor = true;
			this._radEndTime.CheckedChanged += new System.EventHandler(this._radPlayInfomation_CheckedChanged);
			// 
			// _lblTitle
			// 
			this._lblTitle.AutoSize = true;
			this._lblTitle.ForeColor = System.Drawing.Color.White;
			this._lblTitle.Location = new System.Drawing.Point(3, 14);
			this._lblTitle.Name = "_lblTitle";
			this._lblTitle.Size = new System.Drawing.Size(46, 13);
			this._lblTitle.TabIndex = 0;
			this._lblTitle.Text = "たいとる";
			// 
			// _txtTitle
			// 
			this._txtTitle.BackColor = System.Drawing.Color.White;
			this._txtTitle.Location = new System.Drawing.Point(129, 11);
			this._txtTitle.Name = "_txtTitle";
			this._txtTitle.Size = new System.Drawing.Size(363, 20);
			this._txtTitle.TabIndex = 0;
			// 
			// _ucnStartTime
			// 
			this._ucnStartTime.Location = new System.Drawing.Point(126, 51);
			this._ucnStartTime.Margin = new System.Windows.Forms.Padding(4);
			this._ucnStartTime.MaxHour = 23;
			this._ucnStartTime.MaxMinute = 59;
			this._ucnStartTime.MaxSecond = 59;
			this._ucnStartTime.MinHour = 0;
			this._ucnStartTime.MinMinute = 0;
			this._ucnStartTime.MinSecond = 0;
			this._ucnStartTime.Name = "_ucnStartTime";
			this._ucnStartTime.Size = new System.Drawing.Size(320, 33);
			this._ucnStartTime.TabIndex = 1;
			this._ucnStartTime.Load += new System.EventHandler(this._ucnStartTime_Load);
			// 
			// _chkCopyOnly
			// 
			this._chkCopyOnly.AutoSize = true;
			this._chkCopyOnly.Location = new System.Drawing.Point(22, 74);
			this._chkCopyOnly.Name = "_chkCopyOnly";
			this._chkCopyOnly.Size = new System.Drawing.Size(131, 17);
			this._chkCopyOnly.TabIndex = 3;
			this._chkCopyOnly.Text = "こんてんつのみこぴー";
			this._chkCopyOnly.UseVisualStyleBackColor = true;
			this._chkCopyOnly.CheckedChanged += new System.EventHandler(this._chkCopyOnly_CheckedChanged);
			// 
			// _txtContentsPath
			// 
			this._txtContentsPath.Location = new System.Drawing.Point(185, 23);
			this._txtContentsPath.Name = "_txtContentsPath";
			this._txtContentsPath.ReadOnly = true;
			this._txtContentsPath.Size = new System.Drawing.Size(492, 20);
			this._txtContentsPath.TabIndex = 0;
			this._txtContentsPath.TabStop = false;
			// 
			// _btnSelectContents
			// 
			this._btnSelectContents.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
			this._btnSelectContents.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this._btnSelectContents.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._btnSelectContents.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this._btnSelectContents.ForeColor = System.Drawing.Color.White;
			this._btnSelectContents.Location = new System.Drawing.Point(511, 49);
			this._btnSelectContents.Name = "_btnSelectContents";
			this._btnSelectContents.Size = new System.Drawing.Size(84, 28);
			this._btnSelectContents.TabIndex = 1;
			this._btnSelectContents.Text = "せんたく";
			this._btnSelectContents.UseVisualStyleBackColor = false;
			this._btnSelectContents.Click += new System.EventHandler(this._btnSelectContents_Click);
			// 
			// SendContentsView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
			this.Controls.Add(this._gbxContentsInfomation);
			this.Name = "SendContentsView";
			this.Size = new System.Drawing.Size(1050, 326);
			this._gbxContentsInfomation.ResumeLayout(false);
			this._gbxContentsInfomation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pbxLayoutImage)).EndInit();
			this._pnlPlayInfomation.ResumeLayout(false);
			this._pnlPlayInfomation.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
		#endregion
		
		#region イベント
		#region デリゲート/定数
		#endregion
		
		#region イベント変数
		#endregion
		
		#region イベント定義
		#region PreviewExeStarted
		/// <summary>
		/// プレビュー開始時に発生するイベント
		/// </summary>
		[System.ComponentModel.Category("イベント")]
		[System.ComponentModel.Description("プレビュー開始時に発生するイベントです。")]
		public event EventHandler PreviewExeStarted;
		
		/// <summary>
		/// Raised on the UI thread just before the preview program starts; at that point the view
		/// is already disabled.
		/// </summary>
		private void onPreviewExeStarted(EventArgs e)
		{
			// A null delegate means there are no subscribers.
			if (PreviewExeStarted != null) {
				PreviewExeStarted(this, e);
			}
		}
		#endregion
		
		#region PreviewExeEnded
		/// <summary>
		/// プレビュー終了時に発生するイベント
		/// </summary>
		[System.ComponentModel.Category("イベント")]
		[System.ComponentModel.Description("プレビュー終了時に発生するイベントです。")]
		public event EventHandler PreviewExeEnded;
		
		/// <summary>
		/// Raised from the finally block of the preview click after the view is re-enabled. Once
		/// PreviewExeStarted has fired, this also fires, including after a missing file or a failed
		/// start.
		/// </summary>
		private void onPreviewExeEnded(EventArgs e)
		{
			if (PreviewExeEnded != null) {
				PreviewExeEnded(this, e);
			}
		}
		#endregion
		#endregion
		
		#region イベントプロパティ
		#endregion
		
		#region イベントハンドラ
		/// <summary>
		/// 選択ボタン選択時イベント
		/// </summary>
		private void _btnSelectContents_Click(object sender, System.EventArgs e)
		{
			string caption = Resource.ClsZendaRa.GetString("SendContentsView.FileDialogCaption");
			string directory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			string filter = this.createFilter();
			
			try {
				string selectPath;
				// If the user picks nothing, the method returns here and the current selection is
				// left untouched, because clearing happens only after a file is picked.
				if (!DialogFunctions.SelectFile(caption, directory, filter, out selectPath, out directory)) {
					return;
				}
				// The old selection is cleared before validation, so a rejected file leaves the
				// view empty instead of showing the previous content.
				this.clearContentsPathAndLeyoutImage();
				var contents = SignageDataManager.Data.SupportContents.SupportContents.CreateContents(selectPath);
				if (contents == null) {
					BRIROREN.Window.IxritecMessageBox.Show(
						this.getErrorMessage(SignageDataManager.Data.SupportContents.ErrorId.NotSupportContents, contents),
						Resource.ClsZendaRa.GetString("Msg.Title"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				var checkErrorId = contents.CheckInput();
				if (checkErrorId != SignageDataManager.Data.SupportContents.ErrorId.Success) {
					//コンテンツファイルが不正
					BRIROREN.Window.IxritecMessageBox.Show(this.getErrorMessage(checkErrorId, contents),
					                               Resource.ClsZendaRa.GetString("Msg.Title"),
					                               System.Windows.Forms.MessageBoxButtons.OK,
					                               System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				// Shows the path, thumbnail and preview state for the accepted file.
				this.setContentsPathAndLeyoutImage(contents);
			} catch (Exception except) {
				// Any exception while creating, checking or drawing the content clears the
				// selection and is passed to ClsBRIRORENMisc.GetErrorMessage; no message box is
				// shown.
				this.clearContentsPathAndLeyoutImage();
				ClsBRIRORENMisc.GetErrorMessage(except); //次につなげるためのログ記録
			} finally {
				//念のためDurationが編集可能かチェック
				this.setDurationEnabled();
			}
		}
		
		/// <summary>
		/// Does nothing when no file is shown. Otherwise it asks for confirmation and clears only
		/// the file, keeping the title and times.
		/// </summary>
		private void _btnDeleteContents_Click(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(this._txtContentsPath.Text)) {
				return;
			}
			var result = BRIROREN.Window.IxritecMessageBox.Show(
				Resource.ClsZendaRa.GetString("SendContentsView.AskClearContents"),
				Resource.ClsZendaRa.GetString("Msg.Title"),
				System.Windows.Forms.MessageBoxButtons.OKCancel,
				System.Windows.Forms.MessageBoxIcon.Question);
			if (DialogResult.OK != result) {
				return;
			}
			this.clearContentsPathAndLeyoutImage();
			//念のためDurationが編集可能かチェック
			this.setDurationEnabled();
		}
		
		/// <summary>
		/// flag is true when the content is not copy-only. In copy-only mode the time controls stay
		/// enabled but their captions are dimmed, and turning AutoCheck off stops the user from
		/// selecting the end-time radio. Each call forces duration mode, so callers that restore a
		/// saved mode set the radios after this handler.
		/// </summary>
		private void _chkCopyOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			var flag = !this._chkCopyOnly.Checked;
			this._lblStartTime.Enabled = true;
			this._lblStartTime.ForeColor = flag ? Color.White : Color.Gray;
			this._radEndTime.Enabled = true;
			this._radEndTime.AutoCheck = flag;
			this._radEndTime.ForeColor = flag ? Color.White : Color.Gray;
			this._ucnStartTime.Enabled = true;
			this._ucnEndTime.Enabled = true;
			this._ucnStartTime.SetLabelEnable(flag);
			this._ucnEndTime.SetLabelEnable(flag);
			this._radEndTime.Checked = false;
			this._radDuration.Checked = true;
			this._radPlayInfomation_CheckedChanged(this._radDuration, EventArgs.Empty);
			
			if (flag) {
				this._radDuration.ForeColor = flag ? Color.White : Color.Gray;
				// In converted mode the file type decides the duration controls. In copy-only mode
				// the picker is left enabled with dimmed captions.
				this.setDurationEnabled();
			} else {
				this._radDuration.ForeColor = flag ? Color.White : Color.Gray;
				this._ucnDuration.Enabled = true;
				this._ucnDuration.SetLabelEnable(flag);
			}
		}
		
		/// <summary>
		/// ラジオボタンが押された場合に内容の制御を行う
		/// </summary>
		private void _radPlayInfomation_CheckedChanged(object sender, EventArgs e)
		{
			// Both pickers stay enabled, and only their captions show which one is active, so
			// switching modes keeps both values. It ignores sender and reads both radios, so it
			// works the same when called directly.
			this._ucnEndTime.Enabled = true;
			this._ucnDuration.Enabled = true;
			this._ucnEndTime.SetLabelEnable(this._radEndTime.Checked);
			this._ucnDuration.SetLabelEnable(this._radDuration.Checked);
		}
		
		/// <summary>
		/// プレビュー発行時のイベント。
		/// ファイルの存在チェック後、プレビューexe起動
		/// </summary>
		private void _btnPreview_Click(object sender, System.EventArgs e)
		{
			// Runs the preview program and waits for it on the UI thread. The view is disabled and
			// PreviewExeStarted is raised first; the finally block re-enables the view and raises
			// PreviewExeEnded, even after the early return for a missing file or the catch.
			System.Diagnostics.Process previewProc = new System.Diagnostics.Process();
			try {
				this.setEnabled(false);
				this.onPreviewExeStarted(EventArgs.Empty);
				var filepath = this._txtContentsPath.Text;
				if (!System.IO.File.Exists(filepath)) {
					//コンテンツファイルが存在しない
					BRIROREN.Window.IxritecMessageBox.Show(
					                               this.getErrorMessage(SignageDataManager.Data.SupportContents.ErrorId.ContentsNotFound, null),
					                               Resource.ClsZendaRa.GetString("Msg.Title"),
					                               System.Windows.Forms.MessageBoxButtons.OK,
					                               System.Windows.Forms.MessageBoxIcon.Exclamation);
					this.clearContentsPathAndLeyoutImage();
					//念のためDurationが編集可能かチェック
					this.setDurationEnabled();
					return;
				}
				var assemblyPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), PREVIEW_EXE_NAME);
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
				psi.UseShellExecute = true;
				psi.FileName = assemblyPath;
				// The path is wrapped in double quotes so that a path with spaces stays one
				// argument.
				psi.Arguments = string.Format("\"{0}\"", filepath);
				previewProc.StartInfo = psi;
				previewProc.Start();
				// Polls once a second and pumps messages so the window still repaints while the
				// disabled view waits; the click handler does not return until the preview exits.
				while (!previewProc.HasExited) {
					System.Threading.Thread.Sleep(1000);
					Application.DoEvents();
				}
			} catch {
				// Any failure during the start or the wait, such as a missing preview executable,
				// shows one generic message.
				BRIROREN.Window.IxritecMessageBox.Show(Resource.ClsZendaRa.GetString("SendContentsView.FailedDisplayPreview"),
				                               Resource.ClsZendaRa.GetString("Msg.Title"),
				                               System.Windows.Forms.MessageBoxButtons.OK,
				                               System.Windows.Forms.MessageBoxIcon.Hand);
				return; //画面を変える予定がないので飲みこみ
			} finally {
				//アプリケーションが終了していない場合は終了させる
				//プレビュー処理時点でプロセス終了していなければ終了
				if (previewProc != null) {
					try {
						// Kills the preview only if it is still running, as when an exception
						// leaves the wait loop early. Errors from Kill and Dispose are ignored so
						// the re-enable below still runs.
						if (!previewProc.HasExited) {
							previewProc.Kill();
						}
					} catch (Exception) {
					}
					
					try {
						previewProc.Dispose();
					} catch (Exception) {
					}
					previewProc = null;
				}
				
				this.setEnabled(true);
				this.onPreviewExeEnded(EventArgs.Empty);
			}
		}
		#endregion

		private void _ucnStartTime_Load(object sender, EventArgs e)
		{
		}
		#endregion
	}
}
