/*
 * Front end of this library. It builds delivery information for a content file, passes last-sent
 * records to FileManager, and keeps two in-memory send lists, one for manual and one for scheduled
 * delivery. The current operation type, set through SetFlatOperationType, decides which list the
 * add and delete methods touch, so it has to be set before them; reading a list takes the type as
 * an argument instead. XmlFile pairs an info document with the path it is saved to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRIROREN.Common;
using FlatContentXml;
using FlatContentXml.Info;
using FlatContentsDataManager.FileManager;

namespace FlatContentsDataManager
{
    /// <summary>
    /// 作成したXMLを.infoファイルで保存するクラスです。
    /// </summary>
    /// <typeparam name="T">.infoファイルの種類</typeparam>
    public class XmlFile<T> where T : XmlBase, new()
    {
        /// <summary>
        /// 保存する.infoファイルのフルパス
        /// </summary>
        public string FilePath
        {
            get { return _file_path; }
            set { _file_path = value; }
        }
        /// <summary>
        /// ファイルに保存する.infoファイルの参照
        /// </summary>
        public T Info
        {
            // Starts as a new T from the parameterless constructor that the constraint requires,
            // so it is not null before being set.
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// 保存する.infoファイルのフルパス
        /// </summary>
        private string _file_path = string.Empty;
        /// <summary>
        /// ファイルに保存する.infoファイルの参照
        /// </summary>
        private T _info = new T();
    }

    /// <summary>
    /// FlatContentsDataManagerクラス
    /// </summary>
    public class FlatContentsDataManager
    {
        /// <summary>
        /// FlatContentsDataManagerのコンストラクタ
        /// </summary>
        /// <param name="working_path">作業ディレクトリのパス</param>
        public FlatContentsDataManager(string working_path)
        {
            // Only this constructor creates the FileManager. After the parameterless one, the
            // last-info methods fault inside their try blocks, so Set does nothing and Get returns
            // an empty entry.
            _file_manager = new FileManager.FileManager(working_path);
        }
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public FlatContentsDataManager()
        {

        }

        //--------------------------
        //内部変数
        //--------------------------
        /// <summary>
        /// コンテンツ送信リスト
        /// </summary>
        public class FPContentsDeliveryList : List<FlatContentsDeliveryInfo>
        { 
        }
        /// <summary>
        /// ファイル管理
        /// </summary>
        private FileManager.FileManager _file_manager;
        /// <summary>
        /// FlatPanel各操作の種類
        /// </summary>
        private FlatOperationType _flatOperationType;

        /// <summary>
        /// SetFlatOperationType keeps this entry's OpeType in step with the current type.
        /// </summary>
        private FlatContentsDeliveryInfo _flatContentDeliveryInfo = new FlatContentsDeliveryInfo();
        /// <summary>
        /// コンテンツ送信リスト-手動
        /// </summary>
        private FPContentsDeliveryList _flatContentDeliveryList_Manual = new FPContentsDeliveryList();
        /// <summary>
        /// コンテンツ送信リスト-スケジュール
        /// </summary>
        private FPContentsDeliveryList _flatContentDeliveryList_Schedule = new FPContentsDeliveryList();

        //--------------------------
        //外向けメソッド
        //--------------------------
        /// <summary>
        /// コンテンツ情報を作成する処理
        /// </summary>
        /// <param name="args">引数</param>
        /// <returns>作成結果なの情報</returns>
        public FlatContentsDeliveryInfo CreateContentDeliveryInformation(CreateFlatContentDeliveryInfoArgs args)
        {
            try
            {
                // Only the first file entry is used. An empty Info list throws
                // ArgumentOutOfRangeException, which the catch below turns into a null result.
                XmlCreator creator = new ContentInfoXmlCreator(args.Info[0].FilePath);
                FlatContentsDeliveryInfo contentInfo = new FlatContentsDeliveryInfo();

                // Create fails for extensions the base class does not recognise, and then null is
                // returned, the same as for exceptions.
                if (creator.Create() != FPErrorId.Success)
                {
                    return null;
                }
                contentInfo.FilePath = args.Info[0].FilePath;
                // This is the FlatContentInfoXml just built, holding the type, URL and creation
                // time.
                contentInfo.ContentInfo = creator.Info;

                return contentInfo;
            }

            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 最後に送信したコンテンツの情報を設定する処理
        /// </summary>
        /// <param name="args">送信したコンテンツの情報</param>
        public void SetLastFlatContentDeliveryInformation(FlatContentsDeliveryInfo args)
        {
            try
            {
                // Any exception from loading or saving ends the call without any report to the
                // caller.
                _file_manager.SetLastFlatContentDeliveryInfo(args);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 最後に送信したコンテンツの情報を取得する処理
        /// </summary>
        /// <returns>コンテンツ情報</returns>
        public FlatContentsDeliveryInfo GetLastFlatContentDeliveryInformation(FlatOperationType type)
        {
            try
            {
                // Returns null for types other than Manual and Schedule. An exception produces a
                // new empty entry instead.
                return _file_manager.GetLastFlatContentDeliveryInfo(type);
            }
            catch (Exception ex)
            {
                return new FlatContentsDeliveryInfo();
            }
        }


        /// <summary>
        /// 現在の送信方法を保存する処理
        /// </summary>
        public void SetFlatOperationType(FlatOperationType type)
        {
            // Both values are set so that the stored current type and the working entry agree.
            _flatOperationType = type;
            _flatContentDeliveryInfo.OpeType = type;
        }


        /// <summary>
        /// 現在の送信方法を取得する処理
        /// </summary>
        public FlatOperationType GetFlatOperationType()
        {
            return _flatOperationType;
        }

        /// <summary>
        /// コンテンツ送信リストを取得する処理
        /// </summary>
        public FPContentsDeliveryList GetFlatContentDeliveryList(FlatOperationType type)
        {
            FPContentsDeliveryList list;
            // Every type other than Manual selects the schedule list, including AllSelect and the
            // editor states. The stored list itself is returned, so changes the caller makes
            // affect it directly.
            if (type == FlatOperationType.Manual)
            {
                list = _flatContentDeliveryList_Manual;
            }
            else
            {
                list = _flatContentDeliveryList_Schedule;
            }

            return list;
        }

        /// <summary>
        /// コンテンツ送信リストを設定する処理
        /// </summary>
        public void SetFlatContentDeliveryInfo(FlatContentsDeliveryInfo deliveryInfo)
        {
            // Adds to the list of the current operation type, not according to the entry's own
            // OpeType. Duplicate entries are kept.
            if (_flatOperationType == FlatOperationType.Manual)
            {
                _flatContentDeliveryList_Manual.Add(deliveryInfo);
            }
            else
            {
                _flatContentDeliveryList_Schedule.Add(deliveryInfo);
            }
        }

        /// <summary>
        /// コンテンツ送信リストを削除する処理
        /// </summary>
        public void DeleteFlatContentDeliveryInfo()
        {
            // Empties only the list of the current type; the other list is untouched.
            if (_flatOperationType == FlatOperationType.Manual)
            {
                _flatContentDeliveryList_Manual.Clear();
            }
            else
            {
                _flatContentDeliveryList_Schedule.Clear();
            }
        }

        /// <summary>
        /// コンテンツ送信リストを削除する処理
        /// </summary>
        public void DeleteFlatContentDeliveryInfoInData(int index)
        {
            // Manual entries match on FileIndex, and scheduled ones on ScheduleListNo, which
            // shares its field with ListNo. Only the first match is removed, and when nothing
            // matches the list stays unchanged.
            if (_flatOperationType == FlatOperationType.Manual)
            {
                for (int i = 0; i < _flatContentDeliveryList_Manual.Count; i++)
                {
                    if (_flatContentDeliveryList_Manual[i].FileIndex == index)
                    {
                        _flatContentDeliveryList_Manual.RemoveAt(i);
                        return;
                    }
                }
            }
            else
            {
                for (int i = 0; i < _flatContentDeliveryList_Schedule.Count; i++)
                {
                    if (_flatContentDeliveryList_Schedule[i].ScheduleListNo == index)
                    {
                        _flatContentDeliveryList_Schedule.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// コンテンツ送信リストを削除する処理
        /// </summary>
        public void DeleteFlatContentDeliveryInfoGroupInData(string sendGroup)
        {
            // Removes just the first entry whose SendGroup is equal by ordinal string comparison.
            // Later entries in the same group stay.
            if (_flatOperationType == FlatOperationType.Manual)
            {
                for (int i = 0; i < _flatContentDeliveryList_Manual.Count; i++)
                {
                    if (_flatContentDeliveryList_Manual[i].SendGroup == sendGroup)
                    {
                        _flatContentDeliveryList_Manual.RemoveAt(i);
                        return;
                    }
                }
            }
            else
            {
                for (int i = 0; i < _flatContentDeliveryList_Schedule.Count; i++)
                {
                    if (_flatContentDeliveryList_Schedule[i].SendGroup == sendGroup)
                    {
                        _flatContentDeliveryList_Schedule.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// FlatPanelログインする処理
        /// </summary>
        public bool FlatContentLogin()
        {
            return false;
        }
    }
}
