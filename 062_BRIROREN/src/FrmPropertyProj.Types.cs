using System;
using System.Windows.Forms;
using BRIRORENProjectorProfile;
using ZendaRa = BRIROREN.Resource.ClsZendaRa;
using TALTEREL.Gui;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace BRIROREN
{
	/// <summary>
	/// プロジェクタのプロパティウィンドウです。
	/// </summary>
	public partial class FrmPropertyProj : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		/// <summary>
		/// MMCSメッセージボックスです。(警告対応)
		/// </summary>
		private static BRIROREN.Window.IxritecMessageBox _ixritecMessage = new BRIROREN.Window.IxritecMessageBox();

		/// <summary>
		/// コントロールデータ管理クラスのインスタンス
		/// </summary>
		private static ClsBRIRORENDataControl _DataControl = null;

		/// <summary>
		/// コントロール管理クラス
		/// </summary>
		private static ClsBRIRORENMainControl _MainControl = null;

		/// <summary>
		/// 実行コマンド管理クラス
		/// </summary>
		private static ClsBRIRORENCommand _BRIRORENCommand = null;

		/// <summary>
		/// マルチスレッド対応メソッド管理クラス
		/// </summary>
		private static ClsBRIRORENThread _BRIRORENThread = null;

		/// <summary>
		/// プロジェクタ管理データ 日本語状態 判定
		/// </summary>
		private static bool _language_JP = false;

		/// <summary>
		/// ブライトネスコントロールコンボボックスのアイテムです。
		/// </summary>
		public class BrightnessControlComboboxItem
		{
			/// <summary>
			/// ブライトネスコントロール情報
			/// </summary>
			private ClsBrightnessControlInfo _brighnessControlInfo;

			/// <summary>
			/// インデックスを取得します。
			/// </summary>
			public string Index
			{
				// Exposes the wrapped info's Index unchanged, so callers can match the selected
				// item back to its brightness-control group by index rather than by display text.
				get { return _brighnessControlInfo.Index; }
			}

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="brighnessControlInfo"></param>
			public BrightnessControlComboboxItem(ClsBrightnessControlInfo brighnessControlInfo)
			{
				// The item keeps a reference to the info object, not a copy of its values, so
				// Index and the displayed name follow later changes made to that object.
				_brighnessControlInfo = brighnessControlInfo;
			}

			/// <summary>
			/// オーバーライド
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// Returns the group name because a ComboBox shows each item's ToString(); two
				// groups with the same name would look identical in the list, which the
				// create/edit dialog's uniqueness check prevents.
				return _brighnessControlInfo.Name;
			}
		}

		/// <summary>
		/// 詳細情報を登録するときのデリゲートです。
		/// </summary>
		private delegate void AddProjDetailInfoDelegate();

		/// <summary>
		/// フォームを閉じるデリゲートです。
		/// </summary>
		private delegate void CloseFormDelegate();

		/// <summary>
		/// コントロールの状態を変更するデリゲートです。
		/// </summary>
		/// <param name="enabled"></param>
		/// <param name="updateEnable"></param>
		private delegate void SetEnableDelegate(bool enabled, bool updateEnable);

		/// <summary>
		/// 更新時のコントロールの状態を変更するデリゲートです。
		/// </summary>
		/// <param name="enabled"></param>
		private delegate void SetUpdateEnableDelegate(bool enabled);

		/// <summary>
		/// ブライトネスコントロールに対応するラインアップ_グループ_プロジェクタの項目をクリアするデリゲートです。
		/// </summary>
		private delegate void resetBrightControlDelegate();

		/// <summary>
		/// ブライトネスコントロールに対応するラインアップ_グループ_プロジェクタの項目を選択しなおすデリゲートです。
		/// </summary>
		private delegate void selectedBrightnessControlComboBoxDelegate();

		/// <summary>
		/// メッセージボックスを表示するデリゲートです。
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="title"></param>
		/// <param name="buttons"></param>
		/// <param name="icon"></param>
		/// <returns></returns>
		private delegate DialogResult ShowMessageDelegate(string msg, string title, System.Windows.Forms.MessageBoxButtons buttons,
																														  System.Windows.Forms.MessageBoxIcon icon);

		/// <summary>
		/// メッセージボックスの文言の一部を差し替えた状態で表示するデリゲートです。
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="title"></param>
		/// <param name="buttons"></param>
		/// <param name="icon"></param>
		/// <returns></returns>
		private delegate DialogResult ShowMessageInsertDelegate(string msg, string title, System.Windows.Forms.MessageBoxButtons buttons,
																						   System.Windows.Forms.MessageBoxIcon icon,
																						   string insert, bool flag);

		/// <summary>
		/// ブライトネスコントロールの名前を取得するデリゲートです。
		/// </summary>
		/// <returns></returns>
		private delegate string GetBrightnessControlNameDelegate();

		/// <summary>
		/// EWS登録状況を更新するデリゲートです。
		/// </summary>
		private delegate void UpdateEWSRegistStatusDelegate(bool flag);

		/// <summary>
		/// EWS登録済み台数を更新するデリゲートです。
		/// </summary>
		private delegate void CurrentEWSRegisteredNumDelegate();

		/// <summary>
		/// ブライトネスコントロールコンボボックスの設定を行います。
		/// </summary>
		private delegate void setBrightnessControlComboBoxDelegate();

		/// <summary>
		/// コンボボックスのアイテムプロパティ
		/// </summary>
		private delegate BrightnessControlComboboxItem getBrightnessControlComboboxItemDelegate();

		/// <summary>
		/// 選択中のブライトネスコントロールが登録済みのグループに対応しているかを判定するデリゲートです。
		/// </summary>
		/// <returns></returns>
		private delegate bool selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroupDelegate();

		/// <summary>
		/// プロジェクタ状態をチェックするデリゲートです。
		/// </summary>
		/// <param name="pjInfo"></param>
		/// <returns></returns>
		private delegate bool CheckProjectorModeDelegate(ClsProjectorInfo pjInfo);

		/// <summary>
		/// モデルコンボボックスを現在のカレントメーカーを元にセットするデリゲートです。
		/// </summary>
		private delegate void SetDefaultSettingsDelegate();

		/// <summary>
		/// プロジェクタ情報の更新デリゲートです。
		/// </summary>
		/// <param name="projInfo"></param>
		public delegate void UpdateDelegate(ClsProjectorInfo projInfo);

		/// <summary>
		/// プロジェクタのエラー情報の追加
		/// </summary>
		/// <param name="errorInfo"></param>
		public delegate void AddProjErrInfoInvoke(ClsErrorProjectorInfo errorInfo);

		/// <summary>
		/// プッシュ通知デリゲートです。
		/// </summary>
		/// <param name="bflag"></param>
		private delegate void PushNoticeDelegate(bool bflag);

		/// <summary>
		/// DataGridViewのプロパティを設定するデリゲートです。
		/// </summary>
		/// <param name="dataGridView"></param>
		private delegate void SetAutoSizeColumnsModeDelegate(DataGridView dataGridView);

		/// <summary>
		/// プロパティ詳細の警告状態の列挙です。
		/// </summary>
		public enum DetailWarningInfo
		{
			/// <summary>
			/// 詳細タブでエラーが起こっていない状態です
			/// </summary>
			NORMAL = 0,
			/// <summary>
			/// 詳細タブで警告状態です
			/// </summary>
			WARNING = 1,
			/// <summary>
			/// 詳細タブでエラー状態です
			/// </summary>
			ERROR = 2
		}

		/// <summary>
		/// プロパティウィンドウを開いた時に選択するページです。
		/// </summary>
		public enum StartPage
		{
			/// <summary>
			/// プロパティページを表示します.
			/// </summary>
			PROPERTY = 0,
			/// <summary>
			/// 詳細ページを表示します.
			/// </summary>
			DETAIL = 1
		}
	}
}
