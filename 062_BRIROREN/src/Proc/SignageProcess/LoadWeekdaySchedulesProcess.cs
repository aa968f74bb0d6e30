/*
 * Reads the weekday schedules stored on each projector and reports them per projector as a
 * ScheduleInfoList. It follows the same pattern as the date-schedule loader, except that no date
 * range is needed. CreateExecuteData ignores its parameter object and builds a fixed five-actor
 * chain. OnOneScheduleDone turns the schedules and days gathered by that chain into a list through
 * the shared data control before raising OneScheduleDone.
 */
using System;
using System.Collections.Generic;
using SignageDataManager;
using BRIROREN.Proc.SignageProcess.Actor;
using BRIROREN.Proc.SignageProcess.Data;
using SignageXml.Info;


namespace BRIROREN.Proc.SignageProcess
{
    /// <summary>
    /// 曜日スケジュール読み込み
    /// </summary>
    public class LoadWeekdaySchedulesProcess : SignageProcessBase
    {
        #region Event

        /// <summary>
        /// 1台の投影機の処理が終了した時に発生
        /// </summary>
        public event EventHandler<LoadWeekdayScheduleEventArgs> OneScheduleDone = ( o, e ) => { };

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoadWeekdaySchedulesProcess()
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
            // The obj argument is never read, so any value, including null, is accepted.
            var result = new SignageExecuteData(pjInfo);
            result.ExeActorDataList = createExecuteActorData( result.IpAddress, result.UserId, result.Password );
            return result;
        }

        /// <summary>
        /// 処理
        /// </summary>
        /// <param name="pjInfo">投影機の情報</param>
        /// <param name="actorData">処理に必要なデータ</param>
        protected override void OnOneScheduleDone( ClsProjectorInfo pjInfo, ExecuteActorDataBase actorData )
        {
            // The event starts as an empty delegate, so it can be raised with no subscribers.
            var args = new LoadWeekdayScheduleEventArgs( pjInfo );
            args.ExecuteResult = actorData.OneScheduleResult;
            args.SignageCommResult = ((ExecuteLoadWeekdaySchedulesActorData)actorData).SignageCommResult;
            args.SignageErrorDetail = ((ExecuteLoadWeekdaySchedulesActorData)actorData).SignageErrorDetail;
            // The list is built for every outcome, not only Completed; subscribers read
            // ExecuteResult to decide whether to use it.
            args.List = createWeekdayScheduleList( pjInfo, (ExecuteLoadWeekdaySchedulesActorData)actorData );
            OneScheduleDone( this, args );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 曜日スケジュール一覧を読み込む実行対象データを作成
        /// </summary>
        /// <param name="ip">IPアドレス</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <returns>曜日スケジュール一覧を読み込む実行対象データ</returns>
        private List<ExecuteActorDataBase> createExecuteActorData( string ip, string userName, string password )
        {
            // Exactly one actor data per projector is returned.
            var list = new List<ExecuteActorDataBase>();
            ExecuteActorDataBase data;

            data = new ExecuteLoadWeekdaySchedulesActorData( ip, userName, password );
            // Order: projector info, weekday list, weekday XML, day list, day XML. The two weekday
            // steps take the place of the date-range schedule list and schedule XML steps used for
            // date schedules.
            data.ActorList.Add( new SignageGetProjectorInfoActor() );
            data.ActorList.Add( new SignageGetWeekdayListActor() );
            data.ActorList.Add( new SignageReadWeekdayXmlActor() );
            data.ActorList.Add( new SignageGetDayListActor( string.Empty ) );
            data.ActorList.Add( new SignageReadDayXmlActor() );

            list.Add( data );

            return list;
        }

        /// <summary>
        /// 現在の曜日スケジュール一覧を作成
        /// </summary>
        /// <param name="pjInfo">投影機の情報</param>
        /// <param name="actorData">処理に必要なデータ</param>
        private ScheduleInfoList createWeekdayScheduleList( ClsProjectorInfo pjInfo, ExecuteLoadWeekdaySchedulesActorData actorData )
        {
            // WeekdayInfoXml as the type argument and CreateWeekdayScheduleList as the builder
            // select weekday handling; Schedules and Days come straight from the actor data.
            var args = new CreateScheduleListArgs<WeekdayInfoXml>();
            args.ProjectorIndex = pjInfo.Index;
            args.ProjectorName = pjInfo.Name;
            args.Schedules = actorData.Schedules;
            args.Days = actorData.Days;
            return _dataControl.Signage.CreateWeekdayScheduleList( args );
        }

        #endregion


        #region EventArgs Class

        /// <summary>
        /// 曜日スケジュール読み込みのイベントのデータクラス
        /// </summary>
        /// <remarks>１件ずつの制御で利用する</remarks>
        public class LoadWeekdayScheduleEventArgs : OneScheduleEventArgsBase
        {
            /// <summary>
            /// 曜日スケジュール一覧
            /// </summary>
            private ScheduleInfoList _list;

            /// <summary>
            /// 曜日スケジュール一覧を設定または取得
            /// </summary>
            public ScheduleInfoList List
            {
                get { return this._list; }
                set { this._list = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public LoadWeekdayScheduleEventArgs( ClsProjectorInfo pjInfo )
                : base( pjInfo )
            { }
        }

        #endregion
    }
}
