/*
 * Downloads signage content to each projector. For each projector it finds that projector's
 * download list creator, builds one actor chain per schedule file, and reports each finished
 * schedule through OneScheduleDone. The callbacks overridden here are invoked by the base class.
 * The shared DownloadListCreator is the state that ties them together: a schedule is marked
 * complete on it when its chain ends in Completed, and DeleteFailedSchedule is called on it once
 * the projector's work is done.
 */
using System;
using System.Collections.Generic;
using BRIROREN.Proc.SignageProcess.Actor;
using BRIROREN.Proc.SignageProcess.Data;
using SignageDataManager;
using SignageDataManager.FileListCreator;
using SignageXml.Info;


namespace BRIROREN.Proc.SignageProcess
{
    using ScheduleInfo = SignageDataManager.ScheduleInfo;
    /// <summary>
    /// デジタルサイネージダウンロード
    /// </summary>
    /// <remarks>デジタルサイネージダウンロードを実行するクラス</remarks>
    public class DownloadContentsProcess : SignageProcessBase
    {
        #region Event

        /// <summary>
        /// 1台の投影機の処理が終了した時に発生
        /// </summary>
        public event EventHandler<DownloadEventArgs> OneScheduleDone = ( o, e ) => { };

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DownloadContentsProcess()
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// 投影機ごとの処理を指定するデータを作成
        /// </summary>
        /// <param name="pjInfo">投影機の情報</param>
        /// <param name="obj">投影機ごとの指定データ</param>
        /// <returns>投影機ごとのデータ</returns>
        protected override SignageExecuteData CreateExecuteData( ClsProjectorInfo pjInfo, object obj )
        {
            // The caller must pass a List<DownloadListCreator>; any other type throws
            // InvalidCastException here.
            var creators = (List<DownloadListCreator>)obj;

            var result = new SignageExecuteData( pjInfo );
            // Find returns null when no creator has this projector's index. createExecuteActorData
            // then yields an empty list, so the projector gets no schedule work.
            var creator = creators.Find( (item) => item.ProjectorIndex == pjInfo.Index );
            result.ExeActorDataList = createExecuteActorData( result.IpAddress, result.UserId, result.Password, creator );
            return result;
        }

        /// <summary>
        /// 処理実行前のチェック
        /// </summary>
        /// <param name="data">投影機ごとの指定データ</param>
        /// <returns>処理結果</returns>
        protected override ProcessResults CheckBeforeExecute( SignageExecuteData data )
        {
            // Capacity is checked before free space, so when both conditions hold the result is
            // Error_CapacityOver. Execution proceeds with Completed only when neither holds.
            if ( _dataControl.Signage.IsDownloadCapacityFull() )
                return ProcessResults.Error_CapacityOver;
            if ( _dataControl.Signage.IsNotEmptyDriveRemain() )
                return ProcessResults.Error_NoFreeSpace;
            return ProcessResults.Completed;
        }

        /// <summary>
        /// 処理
        /// </summary>
        /// <param name="pjInfo">投影機の情報</param>
        /// <param name="actorData">処理に必要なデータ</param>
        protected override void OnOneScheduleDone( ClsProjectorInfo pjInfo, ExecuteActorDataBase actorData )
        {
            // 正常終了した場合は、スケジュールの処理完了を記録する
            if ( actorData.OneScheduleResult == ProcessResults.Completed )
                ((ExecuteDownloadActorData)actorData).Creator.SetCompleteSchedule( ((ExecuteDownloadActorData)actorData).Info );

            // The event is raised for every schedule, failed or not. ExecuteResult carries the
            // outcome and Info the schedule that was processed, so subscribers must check the
            // result themselves.
            var args = new DownloadEventArgs( pjInfo );
            args.ExecuteResult = actorData.OneScheduleResult;
            args.SignageCommResult = ((ExecuteDownloadActorData)actorData).SignageCommResult;
            args.SignageErrorDetail = ((ExecuteDownloadActorData)actorData).SignageErrorDetail;
            args.Info = ((ExecuteDownloadActorData)actorData).Info;
            // OneScheduleDone starts as an empty delegate, so raising it with no subscribers does
            // not throw.
            OneScheduleDone( this, args );
        }

        /// <summary>
        /// 投影機１台の処理が終了した時に呼ばれるメソッド
        /// </summary>
        /// <param name="exeData">共通的な実行データ</param>
        protected override void OnOneProjectorDone( SignageExecuteData exeData )
        {
            // Every actor data built for one projector holds the same creator, so
            // DeleteFailedSchedule runs once per schedule entry, for example three times for three
            // schedule files. The type check skips actor data of any other type.
            foreach ( var data in exeData.ExeActorDataList )
                if ( data is ExecuteDownloadActorData )
                    ((ExecuteDownloadActorData)data).Creator.DeleteFailedSchedule();
            base.OnOneProjectorDone( exeData );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 実行対象データを作成
        /// </summary>
        /// <param name="ip">IPアドレス</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="creator">作成準備クラス</param>
        /// <returns>ダウンロード実行対象データ</returns>
        private List<ExecuteActorDataBase> createExecuteActorData( string ip, string userName, string password, DownloadListCreator creator )
        {
            var list = new List<ExecuteActorDataBase>();
            // A projector without a creator gets an empty list rather than null.
            if ( creator == null )
                return list;

            // Each schedule file gets its own actor data, whose actors run in the order they are
            // added below.
            foreach ( var schedule in creator.GetScheduleInfoFiles() )
            {
                var data = new ExecuteDownloadActorData( ip, userName, password );
                data.ActorList.Add( new SignageGetProjectorInfoActor() );
                // The save actor is picked by the schedule's XML type. A schedule whose Xml is
                // neither ScheduleInfoXml nor WeekdayInfoXml gets no save step, so its chain goes
                // straight from projector info to the list-creation actors.
                if ( schedule.Xml is ScheduleInfoXml )
                    data.ActorList.Add( new SignageSaveScheduleXmlActor( schedule.Url, schedule.Path ) );
                else if ( schedule.Xml is WeekdayInfoXml )
                    data.ActorList.Add( new SignageSaveWeekdayXmlActor( schedule.Url, schedule.Path ) );
                data.ActorList.Add( new SignageCreateDayXmlListActor() );
                data.ActorList.Add( new SignageCreatePlaylistXmlListActor() );
                // Creator is read back from this actor data by OnOneScheduleDone and
                // OnOneProjectorDone, so every entry must carry it.
                data.Schedule = schedule;
                data.Creator = creator;

                list.Add( data );
            }

            return list;
        }

        #endregion


        #region EventArgs Class

        /// <summary>
        /// ダウンロードのイベントのデータクラス
        /// </summary>
        /// <remarks>１件ずつの制御で利用する</remarks>
        public class DownloadEventArgs : OneScheduleEventArgsBase
        {
            /// <summary>
            /// 処理に利用したダウンロードスケジュール情報
            /// </summary>
            private ScheduleInfo _info;

            /// <summary>
            /// 処理に利用したダウンロードスケジュール情報を設定または取得します
            /// </summary>
            public ScheduleInfo Info
            {
                get { return this._info; }
                set { this._info = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public DownloadEventArgs( ClsProjectorInfo pjInfo )
                : base( pjInfo )
            { }
        }

        #endregion
    }
}
