/*
 * Abstract base that holds one room's XML state: a data-control reference, a root folder, full
 * paths for a data XML and a backup XML, and one XmlDocument shared with subclasses. Subclasses
 * supply the relative file names through XmlFile and BackupXmlFile. SetBrirorenXmlFolderPath must
 * run before the path properties are read, since both start as empty strings. getNodeInnerText
 * reads a node's text relative to a starting node.
 */
using System.Xml;
using System.IO;
using BRIROREN.Data;
using System.Windows.Forms;

namespace BRIROREN.Data {
	/// <summary>
	/// ルームごとのデータを管理するクラスです。
	/// </summary>
	public abstract class BRIRORENDataManager {

		#region ------------------- field -------------------
		/// <summary>PCT用のデータ制御クラスのフィールド情報です。</summary>
		protected ClsBRIRORENDataControl _brirorenDataControl;

		/// <summary>データを保持するXML(ルートフォルダからのパスを含めたもの)です。</summary>
		public abstract string XmlFile { get; }
		/// <summary>ユーザーが行った設定を保持するXML(ルートフォルダからのパスを含めたもの)です。</summary>
		public abstract string BackupXmlFile { get; }

		/// <summary>PCTが管理するXMLを保存するフォルダのルートパスです。</summary>
		protected string _brirorenXmlFolderPath = string.Empty;

        /// <summary>制御用XMLファイルのフルパスを指定しています。</summary>
        protected string _xmlFilePath = string.Empty;
        /// <summary>
        /// 制御用XMLファイルのフルパスを指定します。
        /// </summary>
        public string XmlFilePath {
			get {
				// Stays empty until SetBrirorenXmlFolderPath has been called.
				return this._xmlFilePath;
			}
		}
		/// <summary>バックアップXMLファイルのフルパスを指定しています。</summary>
		protected string _backupXmlFilePath = string.Empty;
        /// <summary>
        /// バックアップXMLファイルのフルパスを指定します。
        /// </summary>
        public string BackupXmlFilePath {
			get {
				return this._backupXmlFilePath;
			}
		}


		/// <summary>XmlDocumentです。</summary>
		protected XmlDocument _xmlDocument = new XmlDocument();
        /// <summary>データを取得します。</summary>
        public XmlDocument XmlDocument {
            get {
                return this._xmlDocument;
            }
        }
        #endregion


        /// <summary>このクラスのインスタンスを初期化します。</summary>
        /// <param name="brirorenDataControl">PCT用のデータ制御クラスです。</param>
        public BRIRORENDataManager(ClsBRIRORENDataControl brirorenDataControl) {
			this._brirorenDataControl = brirorenDataControl;
			// Set at construction so documents loaded into this instance later keep their
			// whitespace nodes.
			this._xmlDocument.PreserveWhitespace = true;
        }


        /// <summary>PCTXML保存用フォルダのルートパスを設定します。</summary>
        public void SetBrirorenXmlFolderPath(string brirorenXmlFolderPath) {
			this._brirorenXmlFolderPath = brirorenXmlFolderPath;
            // Combines with the subclass's relative name, e.g. "C:\x" and "a\b.xml" give
            // "C:\x\a\b.xml"; an absolute XmlFile replaces the folder.
            _xmlFilePath = Path.Combine(_brirorenXmlFolderPath, XmlFile);
            _backupXmlFilePath = Path.Combine(_brirorenXmlFolderPath, BackupXmlFile);
		}

		/// <summary>
		/// ノード取得と、子XMLがない場合の値取得を兼ねたメソッドです。(共通化してもメソッド数と使い分けの複雑さは変わらないのでここに置いています。)
		/// </summary>
		/// <param name="node">検索の起点となるノードです。</param>
		/// <param name="xpath">取得するノードのパスです。ノードが見つからない場合は空文字を返します。</param>
		protected string getNodeInnerText(XmlNode node, string xpath) {
			XmlNode UseNode;
			string Text = string.Empty;

			// Takes the first match only; node must not be null, and a missing match leaves the
			// empty string.
			UseNode = node.SelectSingleNode(xpath);
			if (UseNode != null) {
				Text = UseNode.InnerText;
			}
			return Text;
		}
	}
}
