/*
 * Holds a set of definitions loaded from an XML file: model information and three message lists,
 * with a version, language, id and file path. Merge takes another set only when its version is not
 * older, merges each list in turn, and clears IsSaved when anything changed. Each
 * MessageDefinitionList merge works per message id: unknown ids are added, and known ones are
 * replaced only by an entry with a higher BuildVersion, which SetVersion stamps from a Version's
 * build number. Version, Id, FilePath and IsSaved are not serialized; the version travels as the
 * VersionStr string.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL
{
    /// <summary>
    /// 入力定義情報
    /// </summary>
    [Serializable]
    public class DefinitionSet
    {
        /// <summary>
        /// 初期化される
        /// </summary>
        public DefinitionSet() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="file">定義XMLファイルパス</param>
        /// <param name="lang">定義XMLの言語区分</param>
        public DefinitionSet(string file, LanguageKind lang)
        {
            _filePath = file;
            _lang = lang;
        }

        /// <summary>
        /// 定義XMLのファイルパスを取得する
        /// ロードされたXMLのフルパスが格納される
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        /// <summary>
        /// 定義XMLのIDを取得する
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 定義XMLのバージョン情報
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Version Version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// 定義XMLのバージョン情報文字列(シリアライズ用)
        /// </summary>
        public string VersionStr
        {
            // Round-trips through Version's string form, for example "1.2.3"; the setter throws
            // for null or for a string that Version cannot parse, such as a single number without
            // a minor part.
            get { return _version.ToString(); }
            set { _version = new Version(value); }
        }
        /// <summary>
        /// 定義XMLが想定する言語区分
        /// </summary>
        public LanguageKind LangKind
        {
            get { return _lang; }
            set { _lang = value; }
        }
        /// <summary>
        /// 定義XMLが保存済みか？
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }
        /// <summary>
        /// 機種情報
        /// </summary>
        public ModelInformation.ModelInfoList ModelInfoList
        {
            // Each setter turns null into a new empty list and the fields start non-null, so these
            // getters normally return the stored object.
            get { return _modelInfoList??new TALTEREL.ModelInformation.ModelInfoList(); }
            set { _modelInfoList = value??new TALTEREL.ModelInformation.ModelInfoList(); }
        }
        /// <summary>
        /// 作業項目・手順メッセージ
        /// </summary>
        public MessageDefinitionList ProcedureMessageList
        {
            get { return _procedureMessageList??new MessageDefinitionList(); }
            set { _procedureMessageList = value??new MessageDefinitionList(); }
        }
        /// <summary>
        /// 詳細・確認項目メッセージ
        /// </summary>
        public MessageDefinitionList DetailMessageList
        {
            get { return _detailMessageList??new MessageDefinitionList(); }
            set { _detailMessageList = value??new MessageDefinitionList(); }
        }
        /// <summary>
        /// 機器予備品名称
        /// </summary>
        public MessageDefinitionList PartsNameList
        {
            get { return _partsNameList??new MessageDefinitionList(); }
            set { _partsNameList = value??new MessageDefinitionList(); }
        }

        /// <summary>
        /// 定義情報マージ
        /// 指定された情報がこの定義情報よりも新しい場合のみ取り込まれる。
        /// </summary>
        /// <param name="defSet">新しい定義情報</param>
        /// <returns>更新された場合はtrue</returns>
        public bool Merge(DefinitionSet defSet)
        {
            // Only a strictly older version is rejected: with this set at 1.2, an incoming 1.2 or
            // 1.3 is merged and 1.1 returns false. defSet must not be null.
            if(defSet.Version < _version)
            {
                return false;
            }

            bool isChanged = false;
            // All four list merges run under one lock on the current model list instance.
            lock (_modelInfoList)
            {
                // Uses |= rather than || so every list is merged even after an earlier one reports
                // a change.
                isChanged |= _modelInfoList.Merge(defSet.ModelInfoList);
                isChanged |= _procedureMessageList.Merge(defSet.ProcedureMessageList);
                isChanged |= _detailMessageList.Merge(defSet.DetailMessageList);
                isChanged |= _partsNameList.Merge(defSet.PartsNameList);
            }
            // A change clears the saved flag; no change leaves it as it was, so an unsaved set
            // does not become saved here.
            _isSaved &= !isChanged;
            return isChanged;
        }
        //----------------------------
        // private implements.
        private bool _isSaved = false;
        private string _id = string.Empty;
        private Version _version = new Version();
        private string _filePath = string.Empty;
        private LanguageKind _lang = LanguageKind.Undefined;
        private TALTEREL.ModelInformation.ModelInfoList _modelInfoList = new TALTEREL.ModelInformation.ModelInfoList();
        private MessageDefinitionList _procedureMessageList = new MessageDefinitionList();
        private MessageDefinitionList _detailMessageList = new MessageDefinitionList();
        private MessageDefinitionList _partsNameList = new MessageDefinitionList();
    }

    /// <summary>
    /// メッセージ情報
    /// </summary>
    [Serializable]
    public class MessageDefinition
    {
        /// <summary>
        /// 情報ID
        /// </summary>
        public string Id
        {
            get { return _id ?? string.Empty; }
            set { _id = value ?? string.Empty; }
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public string Message
        {
            get { return _message ?? string.Empty; }
            set { _message = value ?? string.Empty; }
        }

        int _version;
        /// <summary>
        /// 情報のビルドバージョン番号
        /// </summary>
        public int BuildVersion
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Both parsers only trim surrounding white space; a null argument throws.
        /// </summary>
        public static string ParseId(string data) { return data.Trim(); } 
        public static string ParseMessage(string data) { return data.Trim(); }

        string _id = string.Empty;
        string _message = string.Empty;
    }

    /// <summary>
    /// メッセージリスト
    /// </summary>
    [Serializable]
    public class MessageDefinitionList
    {
        /// <summary>
        /// リスト
        /// </summary>
        public List<MessageDefinition> List
        {
            get { return _list ?? new List<MessageDefinition>(); }
            set { _list = value ?? new List<MessageDefinition>(); }
        }

        /// <summary>
        /// ビルドバージョンを更新する
        /// </summary>
        /// <param name="ver">バージョン</param>
        public void SetVersion(Version ver)
        {
            // Uses only the build part: a Version made from major and minor alone has Build -1, so
            // every entry gets -1.
            _list.ForEach(item => item.BuildVersion = ver.Build);
        }

        /// <summary>
        /// メッセージID指定でメッセージ本文を取得する。
        /// 見つからなければエラーログを出力し、空文字列を返す。
        /// </summary>
        /// <param name="id">メッセージID</param>
        /// <returns>メッセージ</returns>
        public string GetMessage(string id)
        {
            // A null or empty id returns an empty string without logging.
            if (string.IsNullOrEmpty(id)) { return string.Empty; }

            // Matching is exact and case-sensitive, and the first entry with that id wins.
            var msgDef = _list.Find(item => item.Id.Equals(id));
            if (msgDef == null)
            {
                Logger.Instance.WriteErrorTrace(
                    string.Format("no message defined. (id = {0})", id), ErrorId.IF_062_NotExistsMessageDef);
                return string.Empty;
            }
            return msgDef.Message;
        }

        public bool Merge(MessageDefinitionList messageList)
        {
            if (messageList == null) { return false; }
            bool changed = false;
            messageList.List.ForEach(item => {
                // The lookup also sees items added earlier in this same merge. If the incoming
                // list repeats an id, the first copy is added and a later one replaces it only
                // with a higher build.
                var myInfo = _list.Find(myItem => myItem.Id.Equals(item.Id));
                if(myInfo == null) {
                    // The incoming object itself is added, so this list and the source share it.
                    _list.Add(item);
                    changed = true;
                    return;
                }

                // Only a strictly higher build replaces: with mine at 5, an incoming 7 replaces
                // it, while an incoming 5 or 3 leaves it as is.
                if (myInfo.BuildVersion < item.BuildVersion) {
                    // MessageDefinition shows no Equals override, so IndexOf finds this same
                    // myInfo object, and the replacement keeps its position in the list.
                    _list[_list.IndexOf(myInfo)] = item;
                    changed = true;
                }
            });

            return changed;
        }

        private List<MessageDefinition> _list = new List<MessageDefinition>();
    }
}
