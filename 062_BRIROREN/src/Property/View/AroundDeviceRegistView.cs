/*
 * Shows and edits the network camera and DigitalLinkBox settings held in one ClsProjectorInfo
 * object. SetProjectorInfo stores the object and fills the fields from it. Load fills them again,
 * locks the camera checkbox, and shows or hides the DigitalLinkBox group according to IsActiveEWS
 * on the data-control singleton. GetAroundDeviceInfo writes the fields back into the same stored
 * object and returns it, so the caller's own instance is changed. Every octet box filters its text
 * on each change, dropping characters other than digits and moving focus onward after a dot or
 * three characters.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using BRIROREN.Resource;

namespace BRIROREN.Property.View {
	/// <summary>周辺機器画面. </summary>
	public partial class AroundDeviceRegistView : UserControl {
		/// <summary>
		/// Read by the fill and written by the write-back. Until SetProjectorInfo is called it is
		/// null, and both of those steps then return without doing anything.
		/// </summary>
		private ClsProjectorInfo	_projInfo;
		/// <summary>
		/// Set only in the Load handler, so before Load the EWS visibility method leaves everything
		/// as it is.
		/// </summary>
		private ClsBRIRORENDataControl	_dataControl;

		#region パブリックメソッド

		#region [SetProjectorInfo()] 画面の初期化を行います. 
		/// <summary>
		/// ProjectorModify画面に渡すプロジェクタ情報(ClsProjectorInfo)を保存し、
		/// 画面にプロジェクタ情報を設定します。
		/// </summary>
		/// <param name="projInfo">プロジェクタ情報.</param>
		public void SetProjectorInfo( ClsProjectorInfo projInfo ) {
			// This may run before the control has loaded; the Load handler later fills the fields
			// again from this same stored object.
			_projInfo = projInfo;
			setDefaultSettings( _projInfo );
		}
		#endregion

		#region [GetAroundDeviceInfo()] 画面のプロジェクタ情報を渡します. 
		/// <summary>
		/// 外部からプロジェクタ情報を取得します。
		/// </summary>
		/// <returns>プロジェクタ情報.</returns>
		public ClsProjectorInfo GetAroundDeviceInfo() {
			// Camera values are written first, then DigitalLinkBox values. The returned object is
			// the stored instance itself, or null if none was set.
			setCameraRegist();
			setDigitalLinkBoxRegist();
			return _projInfo;
		}
		#endregion

		#endregion

		#region プライベートメソッド

		#region [Constract()] コンストラクタ. 
		/// <summary> コンストラクタ. </summary>
		public AroundDeviceRegistView() {
			InitializeComponent();
			// Runs after InitializeComponent because the controls do not exist before it; the
			// localized text replaces the designer's Text values.
			setLocalizeString();
		}
		#endregion

		#region [setLocalizeString()] 文字列をリソースから設定する. 
		/// <summary> 文字列をリソースから設定する. </summary>
		private void setLocalizeString() {
			// ネットワークカメラ。
			this.chkValidNetworkCamera.Text = ClsZendaRa.GetString( "AroundDeviceRegistView.Label_NetworkCamera" );
			this.lblCam_IPAddress.Text		= ClsZendaRa.GetString( "AroundDeviceRegistView.Label_NetworkCamera_IPAddress" );
			this.lblCam_UserName.Text		= ClsZendaRa.GetString( "AroundDeviceRegistView.Label_NetworkCamera_UserName" );
			this.lblCam_Password.Text		= ClsZendaRa.GetString( "AroundDeviceRegistView.Label_NetworkCamera_Password" );

			// DigitalLinkBox。
			this.chkValidDigitalLink.Text = ClsZendaRa.GetString( "AroundDeviceRegistView.Label_DigitalLink" );
			this.lblDigi_IPAddress.Text = ClsZendaRa.GetString( "AroundDeviceRegistView.Label_DigitalLink_IPAddress" );
			this.lblDigi_UserName.Text	= ClsZendaRa.GetString( "AroundDeviceRegistView.Label_DigitalLink_UserName" );
			this.lblDigi_Password.Text	= ClsZendaRa.GetString( "AroundDeviceRegistView.Label_DigitalLink_Password" );
		}
		#endregion

		#region [AroundDeviceRegistView_Load()] ロード時の処理. 
		/// <summary>
		/// Load時の処理.
		/// </summary>
		private void AroundDeviceRegistView_Load( object sender, EventArgs e ) {
			// SetAroundRegistEWSAndOtherFuncActiveSetting below depends on this field, so the
			// singleton must be fetched before that call.
			this._dataControl = ClsBRIRORENDataControl.GetInstance();

			// With AutoCheck false a click no longer toggles the box. The camera fields are then
			// disabled before the fill, and the fill does not re-enable them.
			this.chkValidNetworkCamera.AutoCheck = false;
			this.chkValidNetworkCamera.ForeColor = Color.DimGray;
			setEnableNetworkCamera( false );

			// Fills again here, so an object passed in before Load is shown after the camera lock
			// above has been applied.
			setDefaultSettings( _projInfo );

			// Runs after the fill, so visibility is decided last and is not overridden by
			// setDefaultSettings.
			this.SetAroundRegistEWSAndOtherFuncActiveSetting();
		}

		/// <summary> [SetAroundRegistEWSAndOtherFuncActiveSetting()] AroundRegistの内部画面の早期注意報とその他項目を表示/非表示設定を行う. </summary>
		private void SetAroundRegistEWSAndOtherFuncActiveSetting() {
			// Before Load the singleton is missing, and no visibility is changed.
			if ( null != this._dataControl ) {
				// IsActiveEWS controls both warning icons and the whole DigitalLinkBox group; the
				// camera group is not touched here and stays hidden as the designer left it.
				if ( this._dataControl.IsActiveEWS ) {
					// 早期注意報 表示。
					this.pbxEarlyWarning1.Visible = true;
					this.pbxEarlyWarning2.Visible = true;

					// その他項目 表示。
					this.gbxDigitalLink.Visible = true;
					// The checkbox is a child of the control, not of the panel, so it is shown or
					// hidden separately.
					this.chkValidDigitalLink.Visible = true;
					this.lblDigi_IPAddress.Visible = true;
					this.tbxDigi_IP1.Visible = true;
					this.tbxDigi_IP2.Visible = true;
					this.tbxDigi_IP3.Visible = true;
					this.tbxDigi_IP4.Visible = true;
					this.lblDigi_P1.Visible = true;
					this.lblDigi_P2.Visible = true;
					this.lblDigi_P3.Visible = true;
					this.lblDigi_UserName.Visible = true;
					this.tbxDigi_UserName.Visible = true;
					this.lblDigi_Password.Visible = true;
					this.tbxDigi_Password.Visible = true;
				} else {
					// 早期注意報 非表示。
					this.pbxEarlyWarning1.Visible = false;
					this.pbxEarlyWarning2.Visible = false;

					// その他項目 非表示。
					this.gbxDigitalLink.Visible = false;
					this.chkValidDigitalLink.Visible = false;
					this.lblDigi_IPAddress.Visible = false;
					this.tbxDigi_IP1.Visible = false;
					this.tbxDigi_IP2.Visible = false;
					this.tbxDigi_IP3.Visible = false;
					this.tbxDigi_IP4.Visible = false;
					this.lblDigi_P1.Visible = false;
					this.lblDigi_P2.Visible = false;
					this.lblDigi_P3.Visible = false;
					this.lblDigi_UserName.Visible = false;
					this.tbxDigi_UserName.Visible = false;
					this.lblDigi_Password.Visible = false;
					this.tbxDigi_Password.Visible = false;
				}
			}
		}
		#endregion

		#region [chkValidNetworkCamera_CheckedChanged()] ネットワークカメラ 使用/未使用 状態変更時. 
		/// <summary>ネットワークカメラの使用チェックが変更された時に実行.</summary>
		private void chkValidNetworkCamera_CheckedChanged( object sender, EventArgs e ) {
			// Every change is undone, including the Checked = true assignment in
			// setDefaultSettings. Setting false raises this event once more, but then the value no
			// longer changes, so it stops. As a result this box never stays checked.
			chkValidNetworkCamera.Checked = false;
		}
		#endregion

		#region [chkValidDigitalLink_CheckedChanged()] DigitalLinkBox 使用/未使用 状態変更時. 
		/// <summary>DigitalLinkBoxの使用チェックが変更された時に実行.</summary>
		private void chkValidDigitalLink_CheckedChanged( object sender, EventArgs e ) {
			// Also fires when setDefaultSettings assigns Checked, but only if the value actually
			// changes. That is why setDefaultSettings also calls setEnableDigitalLinkBox directly.
			setEnableDigitalLinkBox( chkValidDigitalLink.Checked );
		}
		#endregion

		#region [setDefaultSettings()] 初期値を設定します. 
		/// <summary>
		/// 保存しているデータより初期値を設定します。
		/// </summary>
		/// <param name="projInfo">初期値を格納しているプロジェクタ情報.</param>
		private void setDefaultSettings( ClsProjectorInfo projInfo ) {
			// A null object leaves every field as it is.
			if ( projInfo == null ) { return; }

			// ネットワークカメラ初期値を設定します。
			if ( projInfo.ValidNetworkCamera ) {
				chkValidNetworkCamera.Checked = true;
				// Splitting on '.' turns a value with three dots into four parts, one per box. Any
				// other count clears the boxes; for example, an empty string gives one part.
				string[] ip = projInfo.NetworkCameraIP.Split( new char[] { '.' } );
				if ( 4 == ip.Length ) {
					tbxCam_IP1.Text = ip[0];
					tbxCam_IP2.Text = ip[1];
					tbxCam_IP3.Text = ip[2];
					tbxCam_IP4.Text = ip[3];
					// User name and password are shown only when the IP splits into four parts,
					// unlike the DigitalLinkBox branch, which sets them in either case.
					tbxCam_UserName.Text = projInfo.NetworkCameraUserName;
					tbxCam_Password.Text = projInfo.NetworkCameraPassword;
				} else {
					tbxCam_IP1.Text = "";
					tbxCam_IP2.Text = "";
					tbxCam_IP3.Text = "";
					tbxCam_IP4.Text = "";
					tbxCam_UserName.Text = "";
					tbxCam_Password.Text = "";
				}
			} else {
				chkValidNetworkCamera.Checked = false;
				// Greys out the camera fields and empties them. Assigning each Text also runs that
				// box's TextChanged filter.
				setEnableNetworkCamera( false );
				tbxCam_IP1.Text = "";
				tbxCam_IP2.Text = "";
				tbxCam_IP3.Text = "";
				tbxCam_IP4.Text = "";
				tbxCam_UserName.Text = "";
				tbxCam_Password.Text = "";
			}

			// DigitalLinkBox初期値を設定します。
			if ( projInfo.ValidDigitalLinkBox ) {
				chkValidDigitalLink.Checked = true;
				// Called directly because assigning Checked raises CheckedChanged only when the
				// value changes.
				setEnableDigitalLinkBox( true );
				string[] ip = projInfo.DigitalLinkBoxIP.Split( new char[] { '.' } );
				if ( 4 == ip.Length ) {
					tbxDigi_IP1.Text = ip[0];
					tbxDigi_IP2.Text = ip[1];
					tbxDigi_IP3.Text = ip[2];
					tbxDigi_IP4.Text = ip[3];
				} else {
					tbxDigi_IP1.Text = "";
					tbxDigi_IP2.Text = "";
					tbxDigi_IP3.Text = "";
					tbxDigi_IP4.Text = "";
				}
				// Set even when the IP did not split into four parts.
				tbxDigi_UserName.Text = projInfo.DigitalLinkBoxUserName;
				tbxDigi_Password.Text = projInfo.DigitalLinkBoxPassword;
			} else {
				chkValidDigitalLink.Checked = false;
				setEnableDigitalLinkBox( false );
				tbxDigi_IP1.Text = "";
				tbxDigi_IP2.Text = "";
				tbxDigi_IP3.Text = "";
				tbxDigi_IP4.Text = "";
				tbxDigi_UserName.Text = "";
				tbxDigi_Password.Text = "";
			}
		}
		#endregion

		#region [setEnableNetworkCamera()] ネットワークカメラ情報の表示さを設定します. 
		/// <summary>
		/// ネットワークカメラの表示属性を設定します。
		/// (グレーアウトまたは文字が表示できるか)
		/// </summary>
		/// <param name="enable">true：表示状態;false：グレーアウト状態.</param>
		private void setEnableNetworkCamera( bool enable ) {
			// When disabled, the boxes turn Gray, the field labels Black and the dot labels
			// DimGray. The DigitalLinkBox version uses Gray for every label instead.
			tbxCam_IP1.Enabled			= enable;
			tbxCam_IP2.Enabled			= enable;
			tbxCam_IP3.Enabled			= enable;
			tbxCam_IP4.Enabled			= enable;
			tbxCam_UserName.Enabled		= enable;
			tbxCam_Password.Enabled		= enable;
			tbxCam_IP1.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxCam_IP2.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxCam_IP3.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxCam_IP4.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxCam_UserName.BackColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxCam_Password.BackColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			lblCam_IPAddress.ForeColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Black;
			lblCam_P1.ForeColor			= enable ? System.Drawing.Color.White : System.Drawing.Color.DimGray;
			lblCam_P2.ForeColor			= enable ? System.Drawing.Color.White : System.Drawing.Color.DimGray;
			lblCam_P3.ForeColor			= enable ? System.Drawing.Color.White : System.Drawing.Color.DimGray;
			lblCam_UserName.ForeColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Black;
			lblCam_Password.ForeColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Black;
		}
		#endregion

		#region [setEnableDigitalLinkBox()] DigitalLinkBox情報の表示さを設定します. 
		/// <summary>
		/// DigitalLinkBoxの表示属性を設定します。
		/// (グレーアウトまたは文字が表示できるか)
		/// </summary>
		/// <param name="enable">true：表示状態;false：グレーアウト状態.</param>
		private void setEnableDigitalLinkBox( bool enable ) {
			// Enables or disables the six DigitalLinkBox input boxes and recolours their labels.
			// When disabled, the boxes and every label turn Gray; when enabled, boxes are White
			// and labels White.
			tbxDigi_IP1.Enabled			= enable;
			tbxDigi_IP2.Enabled			= enable;
			tbxDigi_IP3.Enabled			= enable;
			tbxDigi_IP4.Enabled			= enable;
			tbxDigi_UserName.Enabled	= enable;
			tbxDigi_Password.Enabled	= enable;
			tbxDigi_IP1.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxDigi_IP2.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxDigi_IP3.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxDigi_IP4.BackColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxDigi_UserName.BackColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			tbxDigi_Password.BackColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			lblDigi_IPAddress.ForeColor = enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			lblDigi_P1.ForeColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			lblDigi_P2.ForeColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			lblDigi_P3.ForeColor		= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			lblDigi_UserName.ForeColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
			lblDigi_Password.ForeColor	= enable ? System.Drawing.Color.White : System.Drawing.Color.Gray;
		}
		#endregion

		#region [setCameraRegist()] ネットワークカメラ設定情報をプロジェクタ情報へ格納します. 
		/// <summary>
		/// ネットワークカメラ設定情報をプロジェクタ情報へ格納します。
		/// </summary>
		private void setCameraRegist() {
			// With no stored object nothing is written.
			if ( _projInfo == null ) { return; }

			// Because the CheckedChanged handler forces this box back to false, this stores false
			// and the else branch empties the camera IP, user name and password.
			_projInfo.ValidNetworkCamera = chkValidNetworkCamera.Checked;
			if ( chkValidNetworkCamera.Checked ) {
				// The octets are joined as typed, without range checks; for example, boxes "1",
				// "", "3", "" give "1..3.".
				_projInfo.NetworkCameraIP = string.Format( "{0}.{1}.{2}.{3}", tbxCam_IP1.Text, tbxCam_IP2.Text, tbxCam_IP3.Text, tbxCam_IP4.Text );
				_projInfo.NetworkCameraUserName = tbxCam_UserName.Text;
				_projInfo.NetworkCameraPassword = tbxCam_Password.Text;
			} else {
				_projInfo.NetworkCameraIP = "";
				_projInfo.NetworkCameraUserName = "";
				_projInfo.NetworkCameraPassword = "";
			}
			// Cleared on every write-back, whatever the checkbox state.
			_projInfo.NetworkCameraJudgment.ValidJudgment = false;
		}
		#endregion

		#region [setDigitalLinkBoxRegist()] DigitalLinkBox設定情報をプロジェクタ情報へ格納します. 
		/// <summary>
		/// DigitalLinkBox設定情報をプロジェクタ情報へ格納します。
		/// </summary>
		private void setDigitalLinkBoxRegist() {
			// With no stored object nothing is written.
			if ( _projInfo == null ) { return; }

			_projInfo.ValidDigitalLinkBox = chkValidDigitalLink.Checked;
			if ( chkValidDigitalLink.Checked ) {
				// Joined exactly as typed, so empty boxes leave empty parts. For example, all four
				// empty give "...", which setDefaultSettings later splits back into four empty
				// parts.
				_projInfo.DigitalLinkBoxIP = string.Format( "{0}.{1}.{2}.{3}", tbxDigi_IP1.Text, tbxDigi_IP2.Text, tbxDigi_IP3.Text, tbxDigi_IP4.Text );
				_projInfo.DigitalLinkBoxUserName = tbxDigi_UserName.Text;
				_projInfo.DigitalLinkBoxPassword = tbxDigi_Password.Text;
			} else {
				_projInfo.DigitalLinkBoxIP = "";
				_projInfo.DigitalLinkBoxUserName = "";
				_projInfo.DigitalLinkBoxPassword = "";
			}
		}
		#endregion

		#region テキストチェック処理
		/// <summary> ネットワークカメラIP1の入力時の処理. </summary>
		private void tbxCam_IP1_TextChanged( object sender, EventArgs e ) {

			//入力文字が数値かどうかチェック
			if ( tbxCam_IP1.Text != "" && NumericCheck( tbxCam_IP1.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP1.Text.Length;
				// Reached when the text holds a character other than a digit or a dot; the last
				// character is assumed to be the bad one. Assigning Text raises this handler again
				// with the shorter text before the rest of this call runs.
				string str = tbxCam_IP1.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP1.Text = str;
			}
			//入力文字が.（小数点）かどうかチェック
			if ( tbxCam_IP1.Text.IndexOf( "." ) >= 0 && tbxCam_IP1.Text.Length > 1 ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP1.Text.Length;
				// A dot after digits, for example "12." becoming "12", is dropped and focus moves
				// to the next octet, so typing a dot acts like moving to the next box.
				string str = tbxCam_IP1.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP1.Text = str;
				tbxCam_IP2.Focus();
				return;
			}
			//入力文字数が３桁の場合は、次の入力フィールドにフォーカス。
			if ( tbxCam_IP1.Text.Length >= 3 ) {
				// Three characters complete an octet, so focus advances. This also happens when
				// setDefaultSettings assigns a stored three-digit octet, because setting Text
				// raises TextChanged.
				tbxCam_IP2.Focus();
				return;
			}
			//入力文字が.かつ、１文字かどうか？
			if ( tbxCam_IP1.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP1.Text.Length;
				// Reached only for a lone ".", which is removed, leaving the box empty with focus
				// unchanged.
				string str = tbxCam_IP1.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP1.Text = str;
			}
		}

		/// <summary> ネットワークカメラIP2の入力時の処理. </summary>
		private void tbxCam_IP2_TextChanged( object sender, EventArgs e ) {

			//入力文字が数値かどうかチェック
			if ( tbxCam_IP2.Text != "" && NumericCheck( tbxCam_IP2.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP2.Text.Length;
				// Same filtering as the first camera octet, advancing to tbxCam_IP3.
				string str = tbxCam_IP2.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP2.Text = str;
			}
			//入力文字が.（小数点）かどうかチェック
			if ( tbxCam_IP2.Text.IndexOf( "." ) >= 0 && tbxCam_IP2.Text.Length > 1 ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP2.Text.Length;
				string str = tbxCam_IP2.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP2.Text = str;
				tbxCam_IP3.Focus();
				return;
			}
			//入力文字数が３桁の場合は、次の入力フィールドにフォーカス。
			if ( tbxCam_IP2.Text.Length >= 3 ) {
				tbxCam_IP3.Focus();
				return;
			}
			//入力文字が.かつ、１文字かどうか？
			if ( tbxCam_IP2.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP2.Text.Length;
				string str = tbxCam_IP2.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP2.Text = str;
			}
		}

		/// <summary> ネットワークカメラIP3の入力時の処理. </summary>
		private void tbxCam_IP3_TextChanged( object sender, EventArgs e ) {

			//入力文字が数値かどうかチェック
			if ( tbxCam_IP3.Text != "" && NumericCheck( tbxCam_IP3.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP3.Text.Length;
				// Same filtering as the first camera octet, advancing to tbxCam_IP4.
				string str = tbxCam_IP3.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP3.Text = str;
			}

			//入力文字が.（小数点）かどうかチェック
			if ( tbxCam_IP3.Text.IndexOf( "." ) >= 0 && tbxCam_IP3.Text.Length > 1 ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP3.Text.Length;
				string str = tbxCam_IP3.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP3.Text = str;
				tbxCam_IP4.Focus();
				return;
			}
			//入力文字数が３桁の場合は、次の入力フィールドにフォーカス。
			if ( tbxCam_IP3.Text.Length >= 3 ) {
				tbxCam_IP4.Focus();
				return;
			}
			//入力文字が.かつ、１文字かどうか？
			if ( tbxCam_IP3.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP3.Text.Length;
				string str = tbxCam_IP3.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP3.Text = str;
			}
		}

		/// <summary> ネットワークカメラIP4の入力時の処理. </summary>
		private void tbxCam_IP4_TextChanged( object sender, EventArgs e ) {

			//入力文字が数値かどうかチェック
			if ( tbxCam_IP4.Text != "" && NumericCheck( tbxCam_IP4.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP4.Text.Length;
				// Same digit filter as the other octets, but as the last octet this box never
				// moves focus.
				string str = tbxCam_IP4.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP4.Text = str;
			}
			//入力文字が.（小数点）かどうかチェック
			if ( tbxCam_IP4.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxCam_IP4.Text.Length;
				// Any dot is dropped here, even after digits; for example, "25." becomes "25". At
				// most three characters fit, because the designer sets MaxLength to 3.
				string str = tbxCam_IP4.Text.Substring( 0, mojisu - 1 );
				tbxCam_IP4.Text = str;
			}
		}


		/// <summary> DigitalLinkBoxIP1の入力時の処理. </summary>
		private void tbxDigi_IP1_TextChanged( object sender, EventArgs e ) {
			
			//入力文字が数値かどうかチェック
			if ( tbxDigi_IP1.Text != "" && NumericCheck( tbxDigi_IP1.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP1.Text.Length;
				// Same steps as tbxCam_IP1_TextChanged, applied to the DigitalLinkBox octets and
				// advancing to tbxDigi_IP2.
				string str = tbxDigi_IP1.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP1.Text = str;
			}
			//入力文字が.（小数点）かどうかチェック
			if ( tbxDigi_IP1.Text.IndexOf( "." ) >= 0 && tbxDigi_IP1.Text.Length > 1 ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP1.Text.Length;
				string str = tbxDigi_IP1.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP1.Text = str;
				tbxDigi_IP2.Focus();
				return;
			}
			//入力文字数が３桁の場合は、次の入力フィールドにフォーカス。
			if ( tbxDigi_IP1.Text.Length >= 3 ) {
				tbxDigi_IP2.Focus();
				return;
			}
			//入力文字が.かつ、１文字かどうか？
			if ( tbxDigi_IP1.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP1.Text.Length;
				string str = tbxDigi_IP1.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP1.Text = str;
			}
		}

		/// <summary> DigitalLinkBoxIP2の入力時の処理. </summary>
		private void tbxDigi_IP2_TextChanged( object sender, EventArgs e ) {
		
			//入力文字が数値かどうかチェック
			if ( tbxDigi_IP2.Text != "" && NumericCheck( tbxDigi_IP2.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP2.Text.Length;
				// Same filtering as the first DigitalLinkBox octet, advancing to tbxDigi_IP3.
				string str = tbxDigi_IP2.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP2.Text = str;
			}

			//入力文字が.（小数点）かどうかチェック
			if ( tbxDigi_IP2.Text.IndexOf( "." ) >= 0 && tbxDigi_IP2.Text.Length > 1 ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP2.Text.Length;
				string str = tbxDigi_IP2.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP2.Text = str;
				tbxDigi_IP3.Focus();
				return;
			}
			//入力文字数が３桁の場合は、次の入力フィールドにフォーカス。
			if ( tbxDigi_IP2.Text.Length >= 3 ) {
				tbxDigi_IP3.Focus();
				return;
			}
			//入力文字が.かつ、１文字かどうか？
			if ( tbxDigi_IP2.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP2.Text.Length;
				string str = tbxDigi_IP2.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP2.Text = str;
			}
		}

		/// <summary> DigitalLinkBoxIP3の入力時の処理. </summary>
		private void tbxDigi_IP3_TextChanged( object sender, EventArgs e ) {
		
			//入力文字が数値かどうかチェック
			if ( tbxDigi_IP3.Text != "" && NumericCheck( tbxDigi_IP3.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP3.Text.Length;
				// Same filtering as the first DigitalLinkBox octet, advancing to tbxDigi_IP4.
				string str = tbxDigi_IP3.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP3.Text = str;
			}

			//入力文字が.（小数点）かどうかチェック
			if ( tbxDigi_IP3.Text.IndexOf( "." ) >= 0 && tbxDigi_IP3.Text.Length > 1 ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP3.Text.Length;
				string str = tbxDigi_IP3.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP3.Text = str;
				tbxDigi_IP4.Focus();
				return;
			}
			//入力文字数が３桁の場合は、次の入力フィールドにフォーカス。
			if ( tbxDigi_IP3.Text.Length >= 3 ) {
				tbxDigi_IP4.Focus();
				return;
			}
			//入力文字が.かつ、１文字かどうか？
			if ( tbxDigi_IP3.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP3.Text.Length;
				string str = tbxDigi_IP3.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP3.Text = str;
			}
		}

		/// <summary> DigitalLinkBoxIP4の入力時の処理. </summary>
		private void tbxDigi_IP4_TextChanged( object sender, EventArgs e ) {
		
			//入力文字が数値かどうかチェック
			if ( tbxDigi_IP4.Text != "" && NumericCheck( tbxDigi_IP4.Text ) == false ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP4.Text.Length;
				// Last DigitalLinkBox octet: digits are filtered as in the others, but focus never
				// moves.
				string str = tbxDigi_IP4.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP4.Text = str;
			}
			//入力文字が.（小数点）かどうかチェック
			if ( tbxDigi_IP4.Text.IndexOf( "." ) >= 0 ) {
				//末尾の文字を消す
				int mojisu = tbxDigi_IP4.Text.Length;
				// Drops any dot, as in tbxCam_IP4_TextChanged.
				string str = tbxDigi_IP4.Text.Substring( 0, mojisu - 1 );
				tbxDigi_IP4.Text = str;
			}
		}

		/// <summary> 入力文字が数値かどうかチェックする. </summary>
		private bool NumericCheck( string str ) {
			// An empty string skips the loop and returns true.
			bool numcheck = true;
			// ASCII encoding turns every non-ASCII character into '?' (63), so such a character
			// fails the range test below.
			byte[] ch = System.Text.Encoding.ASCII.GetBytes( str );

			for ( int i = 0; i < str.Length; i++ ) {
				// Bytes 48 to 57 are '0' to '9'.
				if ( ( ch[i] < 48 ) || ( ch[i] > 57 ) ) {
					// Byte 46 is '.', which passes here so the dot steps in the TextChanged
					// handlers can handle it. For example, "12a" fails on 'a' (97), while "12."
					// passes.
					if ( ch[i] != 46 ) {
						// The loop keeps going after a failure; one failing character is enough to
						// make the result false.
						numcheck = false;
					}

				}
			}
			return numcheck;
		}
		#endregion

		/// <summary>
		/// SetAroundDeviceRegistsEnable 周辺機器のチェックボックス情報をセット。
		/// </summary>
		public void SetAroundDeviceRegistsEnable( bool bEnable , bool bValid )
		{
			// 有効な項目のみ
			if ( bValid ) {
				// 有効案件の場合のみチェックなどの操作出来るように
				if ( bEnable ) {
					// Only when both bValid and bEnable are true can the two boxes be toggled, and
					// they show White text. In every other case they keep Enabled true but ignore
					// clicks through AutoCheck false and turn DimGray. Afterwards the
					// DigitalLinkBox fields are enabled when bEnable is true and that box is
					// checked, without looking at bValid.
					this.chkValidNetworkCamera.Enabled = true;
					this.chkValidNetworkCamera.AutoCheck = true;		// チェックボックスのチェック可能項目
					this.chkValidNetworkCamera.ForeColor = Color.White;	// 項目の文字：白色

					this.chkValidDigitalLink.Enabled = true;
					this.chkValidDigitalLink.AutoCheck = true;
					this.chkValidDigitalLink.ForeColor = Color.White;
				} else {
					// 無効案件の場合、チェックなどの操作出来ないように
					this.chkValidNetworkCamera.Enabled = true;
					// Enabled stays true, so the box keeps its normal look while AutoCheck false
					// makes it ignore clicks.
					this.chkValidNetworkCamera.AutoCheck = false;			// チェック禁止
					this.chkValidNetworkCamera.ForeColor = Color.DimGray;	// 項目の文字：ディムグレー

					this.chkValidDigitalLink.Enabled = true;
					this.chkValidDigitalLink.AutoCheck = false;	
					this.chkValidDigitalLink.ForeColor = Color.DimGray;	
				}
			} else {
				// 現在選択中案件を変更する事があったとき
				this.chkValidNetworkCamera.Enabled = true;
				this.chkValidNetworkCamera.AutoCheck = false;			// チェック禁止
				this.chkValidNetworkCamera.ForeColor = Color.DimGray;	// 項目の文字：ディムグレー
				
				this.chkValidDigitalLink.Enabled = true;
				this.chkValidDigitalLink.AutoCheck = false;
				this.chkValidDigitalLink.ForeColor = Color.DimGray;
			}

			// 有効案件でチェックボックスで有効にすれば入力箇所も入力可能になる
			setEnableDigitalLinkBox(bEnable & this.chkValidDigitalLink.Checked);
		}
		#endregion


	}
}
