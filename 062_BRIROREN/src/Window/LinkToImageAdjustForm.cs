/*
 * A modal dialog that checks a user name and password against a service on the local machine, then
 * stores the accepted credentials in the application's shared projector data. The caller may
 * preset a password before showing the form, and Load then shows a filled, locked password field.
 * The Setting click hashes the typed password, posts it through GetCUKStartData, and picks a
 * message from the reply and from whether an account file exists on disk. On success it pushes the
 * credentials to the sender configuration and the projector info, then closes with
 * DialogResult.OK.
 */
using BRIROREN.Resource;
using Privatra.Crypt;
using TALTEREL;
using TALTEREL.AppCommunicator;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;

namespace BRIROREN.Window
{
  public class LinkToImageAdjustForm : Form
  {
    /// <summary>
    /// Read only in Load: a non-empty value fills the password box and disables the Setting button.
    /// </summary>
    private string _password = string.Empty;
    private EWSRegistInfo _ewsRegInfo = new EWSRegistInfo();

    /// <summary>
    /// One instance kept for the form's life; each full Setting attempt overwrites it, so after a
    /// success its Pass holds the lowercase hash shown in the text box.
    /// </summary>
    private ClsGMPServiceInfo _geometryManagerProServiceInfo = new ClsGMPServiceInfo();

    /// <summary>
    /// Path relative to the common application data folder; the Setting handler looks for
    /// web_account.json inside it.
    /// </summary>
    private const string GEOCUK_FOLDERNAME = "Lorvolin\\GeometryManagerPro2";
    /// <summary>
    /// True while the password is shown as plain text; flipped by the eye button.
    /// </summary>
    private bool _bConfirmPasswordView;
    private ClsBRIRORENMainControl _BRIRORENMainControl;

    private IContainer components;
    private Label lblImageAdjustMessage;
    private Label lblUserName;
    private Label lblPassword;
    private TextBox tbxRMIAUserName;
    private PictureBox pbxRMISPassword;
    private TextBox tbxRMIAPassword;
    private Button btnRMIAPasswordOffOn;
    private Button btnRMIAAccountSetting;

    /// <summary>
    /// Must be called before the form loads, since only Load reads the value.
    /// </summary>
    public void SetRMIAPassword(string pass)
    {
      _password = pass;
    }

    public void SetEWSRegInfo(EWSRegistInfo info)
    {
      _ewsRegInfo = info;
    }

    public LinkToImageAdjustForm()
    {
      InitializeComponent();
    }

    private void LinkToImageAdjustForm_Load(object sender, EventArgs e)
    {
      _BRIRORENMainControl = ClsBRIRORENMainControl.GetInstance();
      Text = ClsZendaRa.GetString("LinkToImageAdjustForm.Title");
      lblImageAdjustMessage.Text = ClsZendaRa.GetString("LinkToImageAdjustForm.RMIAMessage");
      lblUserName.Text = ClsZendaRa.GetString("LinkToImageAdjustForm.UserName");
      lblPassword.Text = ClsZendaRa.GetString("LinkToImageAdjustForm.Password");
      btnRMIAAccountSetting.Text = ClsZendaRa.GetString("LinkToImageAdjustForm.Setting");

      // A preset password locks the Setting button until the user focuses the password box, whose
      // Enter handler clears the box and unlocks the button.
      if (_password != string.Empty)
      {
        btnRMIAAccountSetting.Enabled = false;
        btnRMIAAccountSetting.BackColor = SystemColors.Control;
        btnRMIAAccountSetting.ForeColor = Color.DimGray;
        tbxRMIAPassword.Text = _password;
        btnRMIAPasswordOffOn.Visible = false;
      }
      else
      {
        btnRMIAAccountSetting.Enabled = true;
        btnRMIAAccountSetting.BackColor = Color.Black;
        btnRMIAAccountSetting.ForeColor = Color.White;
        tbxRMIAPassword.Text = string.Empty;
        btnRMIAPasswordOffOn.Visible = true;
      }
    }

    private void btnRMIAAccountSetting_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(tbxRMIAPassword.Text))
      {
        IxritecMessageBox.Show(
          ClsZendaRa.GetString("Msg.FrmBRIRORENMain.InsufficientLengthGeometryManagerProPassword"),
          ApplicationInfo.GetAppName(), 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Hand);
        return;
      }
      else if (tbxRMIAPassword.Text == _geometryManagerProServiceInfo.Pass)
      {
        // After a success the box holds the stored hash, so pressing Setting again matches here
        // and shows the success message without contacting the service.
        System.Threading.Thread.Sleep(2000);
        IxritecMessageBox.Show(
          ClsZendaRa.GetString("Msg.FrmBRIRORENMain.SuccessPasswordUpdate"),
          ApplicationInfo.GetAppName(), 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Asterisk);
        return;
      }
      else
      {
        _geometryManagerProServiceInfo.IPAddress = "localhost";
        _geometryManagerProServiceInfo.User = tbxRMIAUserName.Text;
        // The lowercase hash is what gets sent, stored and later compared in the branch above.
        _geometryManagerProServiceInfo.Pass = SHA256.Encrypt(tbxRMIAPassword.Text).ToLower();

        CUKWebAccountResponse cukResponse = GetCUKStartData(_geometryManagerProServiceInfo.User, _geometryManagerProServiceInfo.Pass);

        // A result of "0" still fails if the session ID equals the string form of a default Guid;
        // any other result goes to the file check.
        if ("0" == cukResponse.result)
        {
          if (cukResponse.info.sessionID == new Guid().ToString())
          {
            IxritecMessageBox.Show(
              ClsZendaRa.GetString("Msg.FrmBRIRORENMain.FailedPasswordUpdate"),
              ApplicationInfo.GetAppName(), 
              MessageBoxButtons.OK, 
              MessageBoxIcon.Exclamation);
            return;
          }
        }
        else
        {
          // If the account file exists, the account is set up and the password was wrong; if not,
          // the account was never set up.
          if (File.Exists(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GEOCUK_FOLDERNAME), "web_account.json")))
          {
            IxritecMessageBox.Show(
              ClsZendaRa.GetString("Msg.FrmBRIRORENMain.FailedPasswordUpdate"),
              ApplicationInfo.GetAppName(), 
              MessageBoxButtons.OK, 
              MessageBoxIcon.Exclamation);
            return;
          }
          else
          {
            IxritecMessageBox.Show(
              ClsZendaRa.GetString("Msg.FrmBRIRORENMain.NotSetupGeometryManagerProAccount"),
              ApplicationInfo.GetAppName(), 
              MessageBoxButtons.OK, 
              MessageBoxIcon.Exclamation);
            return;
          }
        }

        // Reached only for a "0" result with a non-default session ID, so only accepted
        // credentials are stored.
        PJAWServiceSender.SetGeoCukConfiguration(_geometryManagerProServiceInfo.User, _geometryManagerProServiceInfo.Pass);

        _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GMPServiceInfo = _geometryManagerProServiceInfo;
        _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.CreateGMPServiceInfo(_geometryManagerProServiceInfo);

        IxritecMessageBox.Show(
          ClsZendaRa.GetString("Msg.FrmBRIRORENMain.SuccessPasswordUpdate"),
          ApplicationInfo.GetAppName(), 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Asterisk);
        tbxRMIAPassword.Text = _geometryManagerProServiceInfo.Pass;
        btnRMIAPasswordOffOn.Visible = false;
        // Setting DialogResult closes a modally shown form and returns OK to the caller.
        DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Focusing the box always clears it and unlocks Setting, so a preset or stored hash is
    /// replaced by what the user types.
    /// </summary>
    private void tbxRMIAPassword_Enter(object sender, EventArgs e)
    {
      btnRMIAAccountSetting.Enabled = true;
      btnRMIAAccountSetting.BackColor = Color.Black;
      btnRMIAAccountSetting.ForeColor = Color.White;
      tbxRMIAPassword.Text = string.Empty;
      btnRMIAPasswordOffOn.Visible = true;
    }

    private void btnRMIAPasswordOffOn_Click(object sender, EventArgs e)
    {
      if (!_bConfirmPasswordView)
      {
        _bConfirmPasswordView = true;
        // '\0' makes the TextBox show the typed characters.
        tbxRMIAPassword.PasswordChar = '\0';
        // The old image is disposed before it is replaced, so each toggle releases the bitmap it
        // swaps out.
        btnRMIAPasswordOffOn.BackgroundImage?.Dispose();
        btnRMIAPasswordOffOn.BackgroundImage = BRIROREN.Properties.Resources.Password_off;
      }
      else
      {
        _bConfirmPasswordView = false;
        tbxRMIAPassword.PasswordChar = '*';
        btnRMIAPasswordOffOn.BackgroundImage?.Dispose();
        btnRMIAPasswordOffOn.BackgroundImage = BRIROREN.Properties.Resources.Password_on;
      }
    }
    /// <summary>
    /// Sends {user, password} as JSON in a POST to a fixed local endpoint and parses the reply; any
    /// exception is caught and a new, unfilled response object is returned instead.
    /// </summary>
    private CUKWebAccountResponse GetCUKStartData(string user, string pass)
    {
      string url = @"http://localhost/GEO/GeoWebService.svc/Start";
      string postData = string.Empty;
      var retVal = new CUKWebAccountResponse();
      var sendInfo = new CUKWebAccountInfo { user = user, password = pass.ToLower() };
      Encoding encode = Encoding.GetEncoding("utf-8");

      try
      {
        using (MemoryStream sendMemoryStream = new MemoryStream())
        {
          var settings = new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true };
          DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(CUKWebAccountInfo), settings);
          serializer.WriteObject(sendMemoryStream, sendInfo);
          using (StreamReader stream = new StreamReader(sendMemoryStream))
          {
            // Rewinding still works here because the reader has not read yet; disposing the reader
            // also disposes the memory stream.
            sendMemoryStream.Position = 0;
            postData = stream.ReadToEnd();
          }
        }
        byte[] byteData = Encoding.GetEncoding("UTF-8").GetBytes(postData);
        WebRequest webReq = WebRequest.Create(url);
        webReq.Method = "POST";
        webReq.ContentType = "application/json";
        webReq.ContentLength = byteData.Length;

        using (Stream webReqStream = webReq.GetRequestStream())
        {
          webReqStream.Write(byteData, 0, byteData.Length);
        }

        WebResponse webRes = webReq.GetResponse();
        string responseString = new StreamReader(webRes.GetResponseStream(), encode).ReadToEnd();

        using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(responseString)))
        {
          // The reply text is encoded back to UTF-8 bytes so the serializer can read it from a
          // stream.
          retVal = (CUKWebAccountResponse)new DataContractJsonSerializer(typeof(CUKWebAccountResponse)).ReadObject(ms);
        }

        webRes.Dispose();
      }
      catch
      {
      }

      return retVal;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The password box has no border and sits over the white picture box, which draws its frame;
    /// the "*****" text is replaced in Load.
    /// </summary>
    private void InitializeComponent()
    {
      lblImageAdjustMessage = new Label();
      lblUserName = new Label();
      lblPassword = new Label();
      tbxRMIAUserName = new TextBox();
      pbxRMISPassword = new PictureBox();
      tbxRMIAPassword = new TextBox();
      btnRMIAPasswordOffOn = new Button();
      btnRMIAAccountSetting = new Button();
      ((ISupportInitialize)pbxRMISPassword).BeginInit();
      SuspendLayout();

      lblImageAdjustMessage.AutoSize = true;
      lblImageAdjustMessage.ForeColor = Color.White;
      lblImageAdjustMessage.Location = new Point(30, 30);
      lblImageAdjustMessage.Name = "lblImageAdjustMessage";
      lblImageAdjustMessage.Size = new Size(300, 12);
      lblImageAdjustMessage.TabIndex = 0;
      lblImageAdjustMessage.Text = "GeometryManagerProサービスのパスワードを入力してください。";

      lblUserName.AutoSize = true;
      lblUserName.ForeColor = Color.White;
      lblUserName.Location = new Point(30, 80);
      lblUserName.Name = "lblUserName";
      lblUserName.Size = new Size(68, 12);
      lblUserName.TabIndex = 1;
      lblUserName.Text = "User Name :";

      lblPassword.AutoSize = true;
      lblPassword.ForeColor = Color.White;
      lblPassword.Location = new Point(30, 130);
      lblPassword.Name = "lblPassword";
      lblPassword.Size = new Size(60, 12);
      lblPassword.TabIndex = 2;
      lblPassword.Text = "Password :";

      tbxRMIAUserName.BackColor = Color.FromArgb(29, 29, 29);
      tbxRMIAUserName.BorderStyle = BorderStyle.FixedSingle;
      tbxRMIAUserName.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
      tbxRMIAUserName.ForeColor = Color.White;
      tbxRMIAUserName.Location = new Point(120, 77);
      tbxRMIAUserName.Name = "tbxRMIAUserName";
      tbxRMIAUserName.ReadOnly = true;
      tbxRMIAUserName.Size = new Size(260, 20);
      tbxRMIAUserName.TabIndex = 3;
      tbxRMIAUserName.Text = "Administrator";

      pbxRMISPassword.BackColor = Color.White;
      pbxRMISPassword.Location = new Point(120, 121);
      pbxRMISPassword.Name = "pbxRMISPassword";
      pbxRMISPassword.Size = new Size(260, 25);
      pbxRMISPassword.TabIndex = 4;
      pbxRMISPassword.TabStop = false;

      tbxRMIAPassword.BorderStyle = BorderStyle.None;
      tbxRMIAPassword.ImeMode = ImeMode.Disable;
      tbxRMIAPassword.Location = new Point(123, 128);
      tbxRMIAPassword.Name = "tbxRMIAPassword";
      tbxRMIAPassword.PasswordChar = '*';
      tbxRMIAPassword.Size = new Size(223, 12);
      tbxRMIAPassword.TabIndex = 64;
      tbxRMIAPassword.Text = "*****";
      tbxRMIAPassword.Enter += new EventHandler(tbxRMIAPassword_Enter);

      btnRMIAPasswordOffOn.BackColor = Color.White;
      btnRMIAPasswordOffOn.BackgroundImage = BRIROREN.Properties.Resources.Password_on;
      btnRMIAPasswordOffOn.BackgroundImageLayout = ImageLayout.Stretch;
      btnRMIAPasswordOffOn.FlatStyle = FlatStyle.Flat;
      btnRMIAPasswordOffOn.ForeColor = Color.White;
      btnRMIAPasswordOffOn.Location = new Point(351, 123);
      btnRMIAPasswordOffOn.Name = "btnRMIAPasswordOffOn";
      btnRMIAPasswordOffOn.Size = new Size(26, 20);
      btnRMIAPasswordOffOn.TabIndex = 65;
      btnRMIAPasswordOffOn.UseVisualStyleBackColor = false;
      btnRMIAPasswordOffOn.Click += new EventHandler(btnRMIAPasswordOffOn_Click);

      btnRMIAAccountSetting.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
      btnRMIAAccountSetting.BackgroundImageLayout = ImageLayout.Stretch;
      btnRMIAAccountSetting.FlatStyle = FlatStyle.Popup;
      btnRMIAAccountSetting.ForeColor = Color.White;
      btnRMIAAccountSetting.Location = new Point(430, 207);
      btnRMIAAccountSetting.Name = "btnRMIAAccountSetting";
      btnRMIAAccountSetting.Size = new Size(120, 28);
      btnRMIAAccountSetting.TabIndex = 66;
      btnRMIAAccountSetting.Text = "Setting";
      btnRMIAAccountSetting.UseVisualStyleBackColor = true;
      btnRMIAAccountSetting.Click += new EventHandler(btnRMIAAccountSetting_Click);

      AutoScaleMode = AutoScaleMode.None;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      BackColor = Color.FromArgb(26, 26, 26);
      ClientSize = new Size(584, 261);
      Controls.Add(btnRMIAAccountSetting);
      Controls.Add(btnRMIAPasswordOffOn);
      Controls.Add(tbxRMIAPassword);
      Controls.Add(pbxRMISPassword);
      Controls.Add(tbxRMIAUserName);
      Controls.Add(lblPassword);
      Controls.Add(lblUserName);
      Controls.Add(lblImageAdjustMessage);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "LinkToImageAdjustForm";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Link to Image Adjust";
      Load += new EventHandler(LinkToImageAdjustForm_Load);
      ((ISupportInitialize)pbxRMISPassword).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
