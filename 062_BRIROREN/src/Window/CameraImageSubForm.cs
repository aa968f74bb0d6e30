/*
 * Shows one preview image for either a group or a projector in a small dialog, with an animated
 * loading indicator until the image arrives. The caller first stores the source with SetGroupInfo
 * or SetLANPreviewInfo, which also picks the window title used on Load. It then calls
 * SetCameraImage or SetLANPreviewImage to replace the indicator with the stored image or a failure
 * message. The loading animation starts on Load and stops when the form closes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using BRIROREN.Common ;

namespace BRIROREN.Window
{
  public partial class CameraImageSubForm : Form
  {
    /// <summary>クラス変数
    ClsGroupInfo _group = new ClsGroupInfo();
    ClsProjectorInfo _proj = new ClsProjectorInfo();
    /// <summary>
    /// True after SetGroupInfo and false after SetLANPreviewInfo, so whichever setter ran last
    /// picks the title source in Load.
    /// </summary>
    bool _bGroupSetting ;

    /// <summary>コンストラクタ
    /// </summary>
    public CameraImageSubForm()
    {
      InitializeComponent();

      // Stays hidden until an image fetch fails.
      this.lblMessage.Visible = false ;
    }

    /// <summary>
    /// グループ情報設定
    /// </summary>
    /// <param name="group"></param>
    public void SetGroupInfo(ClsGroupInfo group) 
    {
      _group  = group ;
      _bGroupSetting = true  ;
    }

    /// <summary>
    /// プロジェクタ情報設定
    /// </summary>
    /// <param name="proj"></param>
    public void SetLANPreviewInfo(ClsProjectorInfo proj)
    {
      _proj = proj;
      _bGroupSetting = false  ;
    }


    /// <summary>
    /// カメラ画像設定
    /// </summary>
    /// <param name="group"></param>
    public void SetCameraImage(ClsGroupInfo group)
    {
      this.pbxCameraLoading.Visible = false;

      // Reads the group stored by SetGroupInfo. When it has no image, the previous picture is
      // disposed and cleared so no stale frame stays behind the failure message.
      if (_group.ImageData != null ) {
        this.pbxCameraImage.BackgroundImage = _group.ImageData;
        this.lblMessage.Visible = false;
      } else {
        if (this.pbxCameraImage.BackgroundImage != null) {
          this.pbxCameraImage.BackgroundImage.Dispose() ;
          this.pbxCameraImage.BackgroundImage = null ;
        }
        this.lblMessage.Text = Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreviewGetImageFailed");
        this.lblMessage.Visible = true;
      }
    }

    /// <summary>
    /// LANプレビュー設定
    /// </summary>
    /// <param name="proj"></param>
    public void SetLANPreviewImage(ClsProjectorInfo proj )
    {
      this.pbxCameraLoading.Visible = false;

      if (_proj.LANPreviewImage != null) {
        this.pbxCameraImage.BackgroundImage = _proj.LANPreviewImage;
        this.lblMessage.Visible = false;
      } else {
        if (this.pbxCameraImage.BackgroundImage != null) {
          this.pbxCameraImage.BackgroundImage.Dispose() ;
          this.pbxCameraImage.BackgroundImage = null ;
        }
        this.lblMessage.Text = Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreviewGetImageFailed");
        this.lblMessage.Visible = true;
      }
    }
    
    private void CameraImageSubForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Unhooks the handler registered in Load, so frame callbacks stop after the form closes.
      ImageAnimator.StopAnimate(this.pbxCameraLoading.BackgroundImage, new EventHandler(this.Image_FrameChanged));
    }

    private void CameraImageSubForm_Load(object sender, EventArgs e)
    {
      if (_bGroupSetting) {
        this.Text = _group.Name ;
      } else {
        this.Text = _proj.Name ;
      }
      this.pbxCameraLoading.Visible = true ;
      this.pbxCameraLoading.BackgroundImage = global::BRIROREN.Properties.Resources.Loading;
      // ImageAnimator only advances frames when UpdateFrames is called, so each repaint caused by
      // Image_FrameChanged steps the animation.
      this.pbxCameraLoading.Paint += new PaintEventHandler(this.pbxCameraLoading_Paint);
      ImageAnimator.Animate(this.pbxCameraLoading.BackgroundImage, new EventHandler(this.Image_FrameChanged));
    }

    private void Image_FrameChanged(object o, EventArgs e)
    {
      // Queues a Paint of the indicator, which advances the frame.
      this.pbxCameraLoading.Invalidate();
    }
    private void pbxCameraLoading_Paint(object sender, PaintEventArgs e)
    {
      ImageAnimator.UpdateFrames(this.pbxCameraLoading.BackgroundImage);
    }
  }
}
