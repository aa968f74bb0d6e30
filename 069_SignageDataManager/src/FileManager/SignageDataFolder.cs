/*
 * Describes the fixed folder layout for signage data as a tree of folder entries under a root
 * path. It uses that tree to create or delete the folders on disk and to find the folder for a
 * given kind of file. A table of named entries holds each folder's name, the XML info types stored
 * there and its content kind. The constructor wires those same entry objects into a Tree, so
 * lookups by entry rely on object identity rather than on folder names. A search picks an entry
 * from the table by type and kind, finds that entry's node in the tree, then walks parent links
 * back up to build the full path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using BRIROREN.Common;
using SignageXml;
using SignageXml.Info;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager.FileManager
{
    /// <summary>
    /// Signage用データフォルダの情報を取得・設定するclass
    /// </summary>
    public class SignageDataFolder
    {
        #region Private fields

        /// <summary>
        /// 探索ツリー
        /// </summary>
        private Tree<SignageDataFolderValue> _root;

        /// <summary>
        /// フォルダ情報テーブル
        /// </summary>
        private readonly Dictionary<string, SignageDataFolderValue> _tbl = new Dictionary<string, SignageDataFolderValue>
        {
            //-------------------------------------------
            // 情報ファイル格納先フォルダ情報
            //-------------------------------------------
            {
                "info",
                new SignageDataFolderValue("info")
            },
            {
                "contents_info",
                new SignageDataFolderValue("contents")
            },
            {
                "contents_info_still",
                new SignageDataFolderValue("still",
                                            new List<Type>() {typeof(ContentInfoXml)},
                                            ItemTypeAttribute.still)
            },
            {
                "contents_info_video",
                new SignageDataFolderValue("video",
                                            new List<Type>() {typeof(ContentInfoXml)},
                                            ItemTypeAttribute.video)
            },
            {
                "contents_info_audio",
                new SignageDataFolderValue("audio",
                                            new List<Type>() {typeof(ContentInfoXml)},
                                            ItemTypeAttribute.audio)
            },
            {
                "contents_info_brightness",
                new SignageDataFolderValue("brightness",
                                            new List<Type>() {typeof(ContentInfoXml)},
                                            ItemTypeAttribute.brightness)
            },
            {
                "contents_info_power",
                new SignageDataFolderValue("power",
                                            new List<Type>() {typeof(ContentInfoXml)},
                                            ItemTypeAttribute.power)
            },
            {
                "contents_info_live",
                new SignageDataFolderValue("live",
                                            new List<Type>() {typeof(ContentInfoXml)},
                                            ItemTypeAttribute.live)
            },
            {
                "playlist",
                new SignageDataFolderValue("playlist",
                                            new List<Type>() {typeof(PlayListInfoXml)})
            },
            {
                "day",
                new SignageDataFolderValue("day",
                                            new List<Type>() {typeof(DayInfoXml)})
            },
            {
                "schedule",
                new SignageDataFolderValue("schedule",
                                            new List<Type>() {typeof(ScheduleInfoXml),typeof(WeekdayInfoXml)})
            },
            {
                "ir",
                new SignageDataFolderValue("ir",
                                            new List<Type>() {typeof(InterruptInfoXml)})
            },
            {
                "slideshow",
                new SignageDataFolderValue("slideshow")
            },
            //-------------------------------------------
            // 実コンテンツ格納先フォルダ情報
            //-------------------------------------------
            {
                "contents",
                new SignageDataFolderValue("contents")
            },
            {
                "contents_still",
                new SignageDataFolderValue("still",
                                            ItemTypeAttribute.still)
            },
            {
                "contents_video",
                new SignageDataFolderValue("video",
                                            ItemTypeAttribute.video)
            },
            {
                "contents_audio",
                new SignageDataFolderValue("audio",
                                            ItemTypeAttribute.audio)
            },
            //-------------------------------------------
            // サムネイル格納先フォルダ情報
            //-------------------------------------------
            {
                "thumbnail",
                new SignageDataFolderValue("thumbnail")
            },
            {
                "thumbnail_still",
                new SignageDataFolderValue("still",
                                            ItemTypeAttribute.still)
            },
            {
                "thumbnail_video",
                new SignageDataFolderValue("video",
                                            ItemTypeAttribute.video)
            },
            {
                "thumbnail_audio",
                new SignageDataFolderValue("audio",
                                            ItemTypeAttribute.audio)
            },
            {
                "thumbnail_brightness",
                new SignageDataFolderValue("brightness",
                                            ItemTypeAttribute.brightness)
            },
            {
                "thumbnail_power",
                new SignageDataFolderValue("power",
                                            ItemTypeAttribute.power)
            },
            {
                "thumbnail_live",
                new SignageDataFolderValue("live",
                                            ItemTypeAttribute.live)
            },
            //-------------------------------------------
            // プレーヤ設定情報格納先フォルダ情報
            //-------------------------------------------
            {
                "setup",
                new SignageDataFolderValue("setup")
            }
        };

        #endregion Private fields

        #region Properties

        /// <summary>
        /// Root folder path given to the constructor, or an empty string when no tree exists.
        /// </summary>
        public string RootPath
        {
            get
            {
                if (_root == null)
                {
                    return "";
                }

                return _root.Value.Name;
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Builds the tree from the entries in the table. Several entries share a name, such as
        /// "contents" for both the info subfolder and the top-level content folder, or "still"
        /// under three parents, so each step finds its parent by the table entry object, not by
        /// name. A parent must be added before its children: Find only looks at the direct children
        /// of the node it is called on and returns null when nothing matches, so a reordered line
        /// would fail with a null reference.
        /// </summary>
        public SignageDataFolder(string root_path)
        {
            _root = new Tree<SignageDataFolderValue>();
            // The root node's name is the whole root path, so every path built later by getPath
            // starts with it.
            _root.Value = new SignageDataFolderValue(root_path);

            //-------------------------------------------
            // 情報ファイル格納先フォルダ情報を作成
            //-------------------------------------------
            // \info
            _root.Add(_tbl["info"]);

            // \info\contents
            _root.Find(_tbl["info"]).Add(_tbl["contents_info"]);

            // \info\contents\still
            _root.Find(_tbl["info"]).Find(_tbl["contents_info"]).Add(_tbl["contents_info_still"]);

            // \info\contents\video
            _root.Find(_tbl["info"]).Find(_tbl["contents_info"]).Add(_tbl["contents_info_video"]);

            // \info\contents\audio
            _root.Find(_tbl["info"]).Find(_tbl["contents_info"]).Add(_tbl["contents_info_audio"]);

            // \info\contents\brightness
            _root.Find(_tbl["info"]).Find(_tbl["contents_info"]).Add(_tbl["contents_info_brightness"]);

            // \info\contents\power
            _root.Find(_tbl["info"]).Find(_tbl["contents_info"]).Add(_tbl["contents_info_power"]);

            // \info\contents\live
            _root.Find(_tbl["info"]).Find(_tbl["contents_info"]).Add(_tbl["contents_info_live"]);

            // \info\playlist
            _root.Find(_tbl["info"]).Add(_tbl["playlist"]);

            // \info\day
            _root.Find(_tbl["info"]).Add(_tbl["day"]);

            // \info\schedule
            _root.Find(_tbl["info"]).Add(_tbl["schedule"]);

            // \info\ir
            _root.Find(_tbl["info"]).Add(_tbl["ir"]);

            // \info\slideshow
            _root.Find(_tbl["info"]).Add(_tbl["slideshow"]);

            //-------------------------------------------
            // 実コンテンツ格納先フォルダ情報を作成
            //-------------------------------------------
            // \contents
            _root.Add(_tbl["contents"]);

            // \contents\still
            _root.Find(_tbl["contents"]).Add(_tbl["contents_still"]);

            // \contents\video
            _root.Find(_tbl["contents"]).Add(_tbl["contents_video"]);

            // \contents\audio
            _root.Find(_tbl["contents"]).Add(_tbl["contents_audio"]);

            //-------------------------------------------
            // サムネイル格納先フォルダ情報を作成
            //-------------------------------------------
            // \thumbnail
            _root.Add(_tbl["thumbnail"]);

            // \thumbnail\still
            _root.Find(_tbl["thumbnail"]).Add(_tbl["thumbnail_still"]);

            // \thumbnail\video
            _root.Find(_tbl["thumbnail"]).Add(_tbl["thumbnail_video"]);

            // \thumbnail\audio
            _root.Find(_tbl["thumbnail"]).Add(_tbl["thumbnail_audio"]);

            // \thumbnail\brightness
            _root.Find(_tbl["thumbnail"]).Add(_tbl["thumbnail_brightness"]);

            // \thumbnail\power
            _root.Find(_tbl["thumbnail"]).Add(_tbl["thumbnail_power"]);

            // \thumbnail\live
            _root.Find(_tbl["thumbnail"]).Add(_tbl["thumbnail_live"]);

            //-------------------------------------------
            // プレーヤ設定情報格納先フォルダ情報を作成
            //-------------------------------------------
            // \setup
            _root.Add(_tbl["setup"]);
        }

        /// <summary>
        /// Signage用データフォルダ構成を作成する
        /// </summary>
        /// <returns></returns>
        public bool CreateAll()
        {
            // createFolder skips over the root node and only handles its descendants, so the root
            // folder itself is not created by this call.
            return createFolder(_root.Value.Name, _root);
        }

        /// <summary>
        /// Signage用データフォルダ構成をすべて削除する
        /// </summary>
        /// <returns></returns>
        public bool DeleteAll()
        {
            // Each top-level child path (root joined with info, contents, thumbnail, setup, in the
            // order added) goes to Utility.DeleteFolder. The loop stops at the first false,
            // leaving later folders in place and returning false. With no children the result is
            // true.
            bool result = true;

            // rootの直下を削除するので、root自身は削除しない
            foreach (Tree<SignageDataFolderValue> child in _root.Children)
            {
                result = Utility.DeleteFolder(Path.Combine(_root.Value.Name, child.Value.Name));

                // 削除できなかった場合は中断する
                if (!result)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Signage用データフォルダ のルートフォルダの存在を確認
        /// </summary>
        /// <returns></returns>
        public bool isExistRootFolder()
        {
            // Checks only the root path on disk; the subfolders are not looked at.
            return Directory.Exists(_root.Value.Name);
        }

        /// <summary>
        /// 対象ファイルの種別に合ったフォルダパスを取得する
        /// </summary>
        /// <param name="object_type"></param>
        /// <param name="item_type"></param>
        /// <returns></returns>
        public string SearchFolder(Type object_type, ItemTypeAttribute item_type)
        {
            // Every table entry is a candidate, whether it is an info, content or thumbnail
            // folder. When two entries match the same pair, the one that comes first in this list
            // wins; for example, a null type with still matches both the contents still and the
            // thumbnail still entries.
            List<SignageDataFolderValue> _folder_values = _tbl.Values.ToList<SignageDataFolderValue>();

            return searchFolderPath(_folder_values, object_type, item_type);
        }

        /// <summary>
        /// Works like SearchFolder but only considers thumbnail entries. None of these carry XML
        /// types, so only a null object_type can match. SearchThumbnailFolder(null, video) picks
        /// the thumbnail video entry and returns the root combined with thumbnail and video, while
        /// any non-null object_type gives an empty string.
        /// </summary>
        public string SearchThumbnailFolder(Type object_type, ItemTypeAttribute item_type)
        {
            List<SignageDataFolderValue> _folder_values = new List<SignageDataFolderValue>();
            List<string> _keys = _tbl.Keys.ToList<string>();

            // サムネイル格納先フォルダのみのリストを作成する
            foreach (string key in _keys)
            {
                // The filter uses the table key, not the folder name, because the thumbnail
                // subfolders themselves are named still, video and so on.
                if (key.Contains("thumbnail"))
                {
                    _folder_values.Add(_tbl[key]);
                }
            }

            return searchFolderPath(_folder_values, object_type, item_type);
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// フォルダ登録ツリーの情報に従い、フォルダを作成する
        /// </summary>
        /// <param name="root_path">ルートフォルダ</param>
        /// <param name="root">登録ツリー</param>
        /// <returns></returns>
        private bool createFolder(string root_path, Tree<SignageDataFolderValue> root)
        {
            bool result = true;

            // Depth-first: each child directory is created and then its whole subtree, before the
            // next sibling is tried.
            foreach (Tree<SignageDataFolderValue> child in root.Children)
            {
                string full_path = Path.Combine(root_path, child.Value.Name);
                // full_path grows by one name per level, e.g. root, then root\info, then
                // root\info\contents.
                result = Utility.CreateDirectory(full_path);

                if (result)
                {
                    // 再帰呼出し
                    result = createFolder(full_path, child);
                }

                // どこかでFalseだったら終了する
                if (!result)
                {
                    // The first failure ends this loop and returns false through every recursion
                    // level; folders already created stay on disk.
                    break;
                }
            }

            // A node with no children returns true.
            return result;
        }

        /// <summary>
        /// Chooses one table entry by object_type and item_type, then turns it into a full path. A
        /// null object_type selects entries with no XML types and the given kind. An unknown
        /// item_type selects the first entry whose type list contains object_type, whatever its
        /// kind. Otherwise both must match. For example, (ContentInfoXml, video) matches only the
        /// contents info video entry and yields root\info\contents\video, and (WeekdayInfoXml,
        /// unknown) yields root\info\schedule because that entry lists both schedule and weekday
        /// types.
        /// </summary>
        private string searchFolderPath(List<SignageDataFolderValue> list, Type object_type,ItemTypeAttribute item_type)
        {
            SignageDataFolderValue folder = null;

            // 親レベルでObject Typeが無い場合は、直下にのみコンテンツ種別フォルダがある場合
            if (null == object_type)
            {
                // Object Typeが無い場合のコンテンツ種別フォルダ名を取得
                folder = list.Find(delegate(SignageDataFolderValue item) { return ((item.XmlTypes == null) && (item_type == item.ItemType)); });
            }
            // コンテンツ種別が無い場合は、その直下にのみObject Typeフォルダがある場合
            else if (ItemTypeAttribute.unknown == item_type)
            {
                // 種別が無い場合のObject Typeフォルダ名を取得
                folder = list.Find(delegate(SignageDataFolderValue item) { return ((item.XmlTypes != null) && (item.XmlTypes.Contains(object_type))); });
            }
            else
            {
                // object typeとitem typeの指定からフォルダ名を取得
                folder = list.Find(delegate(SignageDataFolderValue item) { return ((item.XmlTypes != null) && (item.XmlTypes.Contains(object_type)) && (item_type == item.ItemType)); });
            }

            // No matching entry gives an empty string rather than null, the same value getPath
            // returns for a missing node.
            if (null == folder)
            {
                return string.Empty;
            }

            // The tree is searched for the very object picked from the table, so the match is by
            // reference and same-named folders are not confused.
            Tree<SignageDataFolderValue> search_folder = searchFolder(_root, folder);

            return getPath(search_folder);
        }

        /// <summary>
        /// ツリーから検索する
        /// </summary>
        /// <param name="root"></param>
        /// <param name="folder"></param>
        /// <returns></returns>
        private Tree<SignageDataFolderValue> searchFolder(Tree<SignageDataFolderValue> root, SignageDataFolderValue folder)
        {
            // Pre-order, depth-first search from the given node that returns the first node whose
            // value equals folder, or null if none does.
            Tree<SignageDataFolderValue> ret = null;

            // ルートだったら戻る
            if (root.Value.Equals(folder))
            {
                return root;
            }

            foreach (Tree<SignageDataFolderValue> child in root.Children)
            {
                // 再帰呼出し
                ret = searchFolder(child, folder);

                // A hit in one subtree ends the loop, so sibling subtrees are not searched.
                if (null != ret)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 現在のフォルダ(ツリー)から上層に向かってフォルダパスを作成して返す
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        private string getPath(Tree<SignageDataFolderValue> folder)
        {
            // Builds the path from the node upward; a null node gives an empty string.
            string path_name = string.Empty;

            if (null != folder)
            {
                path_name = folder.Value.Name;

                // Each parent's name is put in front of the path so far. The root node has no
                // parent, so the loop ends once its name, the root path, has been prepended. For
                // the audio content entry the steps are: audio, then contents\audio, then
                // root\contents\audio.
                while (folder.Parent != null)
                {
                    // 親へ戻る
                    folder = folder.Parent;

                    path_name = Path.Combine(folder.Value.Name, path_name);
                }
            }

            return path_name;
        }

        #endregion Private methods
    }

    /// <summary>
    /// Signige用データフォルダ格納情報
    /// </summary>
    internal class SignageDataFolderValue
    {
        #region Private fields

        private string _name;
        /// <summary>
        /// Types of XML info file kept in this folder, or null for entries that list none;
        /// searchFolderPath uses null versus non-null to choose between its branches.
        /// </summary>
        private List<Type> _xml_types;
        /// <summary>
        /// Content kind of the folder, or unknown when the folder is not tied to one kind.
        /// </summary>
        private ItemTypeAttribute _item_type;

        #endregion Private fields

        #region Properties

        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        public List<Type> XmlTypes
        {
            set { _xml_types = value; }
            get { return _xml_types; }
        }

        public ItemTypeAttribute ItemType
        {
            set { _item_type = value; }
            get { return _item_type; }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// The shorter constructors all end in the three-argument one, with XmlTypes defaulting to
        /// null and ItemType to unknown.
        /// </summary>
        public SignageDataFolderValue(string name)
            : this(name, null)
        {
        }

        public SignageDataFolderValue(string name, List<Type> xml_types)
            : this(name, xml_types, ItemTypeAttribute.unknown)
        {
        }

        public SignageDataFolderValue(string name, ItemTypeAttribute item_type)
            : this(name, null, item_type)
        {
        }

        public SignageDataFolderValue(string name, List<Type> xml_types, ItemTypeAttribute item_type)
        {
            _name = name;
            _xml_types = xml_types;
            _item_type = item_type;
        }

        #endregion
    }

    /// <summary>
    /// Minimal tree in which each node holds a value, a parent link and a list of children; Add and
    /// Find work only on direct children.
    /// </summary>
    internal class Tree<T>
    {
        #region Private fields

        /// <summary>
        /// Starts as an empty list so Add works without any setter call.
        /// </summary>
        private List<Tree<T>> _children = new List<Tree<T>>();
        private T _value;
        private Tree<T> _parent;

        #endregion Private fields

        #region Properties

        public T Value
        {
            set { _value = value; }
            get { return _value; }
        }

        /// <summary>
        /// Set by Add on each new child. It is null on a node never added through Add, such as the
        /// root, and getPath uses that to stop.
        /// </summary>
        public Tree<T> Parent
        {
            set { _parent = value; }
            get { return _parent; }
        }

        public List<Tree<T>> Children
        {
            set { _children = value; }
            // A null list, possible only through the setter, reads as a fresh empty list, so
            // anything added to the returned list is not kept.
            get { return (null != _children) ? _children : new List<Tree<T>>(); }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Wraps the value in a new node, links it back to this node and appends it. Duplicates are
        /// not checked, so adding the same value twice makes two nodes and Find returns the first.
        /// </summary>
        public void Add(T value)
        {
            Tree<T> child = new Tree<T>();

            // 要素に値を渡す
            child.Value = value;
            // 親情報を渡す
            child.Parent = this;

            _children.Add(child);
        }

        public Tree<T> Find(T value)
        {
            // Uses Equals, which for SignageDataFolderValue is reference equality because that
            // class does not override it; returns null when no direct child matches.
            return _children.Find(delegate(Tree<T> item) { return (item.Value.Equals(value)); });
        }

        #endregion Public methods
    }

}
