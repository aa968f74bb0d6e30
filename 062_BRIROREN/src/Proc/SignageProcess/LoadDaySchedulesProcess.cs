/*
 * Reads the date-based schedules stored on each projector for a given date range and hands each
 * projector's result to subscribers as a ScheduleInfoList. CreateExecuteData takes the start and
 * end dates from the caller's parameter object and builds a single five-actor chain per projector.
 * When that chain finishes, OnOneScheduleDone turns the schedules and days the actors collected
 * into one list through the shared data control and raises OneScheduleDone.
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
    /// 日付スケジュール読み込み
    /// </summary>
    public class LoadDaySchedulesProcess : SignageProcessBase
    {
        #region Event

        /// <summary>
        /// 1台の投影機の処理が終了した時に発生
        /// </summary>
        public event EventHandler<LoadDayScheduleEventArgs> OneScheduleDone = ( o, e ) => { };

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoadDaySchedulesProcess()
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
            // The parameter object must be a ParamDate, or the cast throws; its StartDate and
            // EndDate strings go unchanged to the schedule list actor.
            var param = (SignageProcessManager.LoadDaySchedulesData.ParamDate)obj;

            var result = new SignageExecuteData(pjInfo);
            result.ExeActorDataList = createExecuteActorData( result.IpAddress, result.UserId, result.Password, param.StartDate, param.EndDate );
            return result;
        }

        /// <summary>
        /// 処理
        /// </summary>
        /// <param name="pjInfo">投影機の情報</param>
        /// <param name="actorData">処理に必要なデータ</param>
        protected override void OnOneScheduleDone( ClsProjectorInfo pjInfo, ExecuteActorDataBase actorData )
        {
            var args = new LoadDayScheduleEventArgs( pjInfo );
            args.ExecuteResult = actorData.OneScheduleResult;
            args.SignageCommResult = ((ExecuteLoadDaySchedulesActorData)actorData).SignageCommResult;
            args.SignageErrorDetail = ((ExecuteLoadDaySchedulesActorData)actorData).SignageErrorDetail;
            // The list is built from whatever the actor data holds, even when ExecuteResult is not
            // Completed, so subscribers should check the result before relying on the list.
            args.List = createDayScheduleList( pjInfo, (ExecuteLoadDaySchedulesActorData)actorData );
            OneScheduleDone( this, args );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 日付スケジュール一覧を読み込む実行対象データを作成
        /// </summary>
        /// <param name="ip">IPアドレス</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="startDate">開始年月日</param>
        /// <param name="endDate">終了年月日</param>
        /// <returns>日付スケジュール一覧を読み込む実行対象データ</returns>
        private List<ExecuteActorDataBase> createExecuteActorData( string ip, string userName, string password, string startDate, string endDate )
        {
            // The returned list always holds exactly one actor data for the projector.
            var list = new List<ExecuteActorDataBase>();
            ExecuteActorDataBase data;

            data = new ExecuteLoadDaySchedulesActorData( ip, userName, password );
            // The actors run in the order added: projector info, the schedule list for the date
            // range, the schedule XML, the day list, then the day XML.
            data.ActorList.Add( new SignageGetProjectorInfoActor() );
            data.ActorList.Add( new SignageGetScheduleListActor( startDate, endDate ) );
            data.ActorList.Add( new SignageReadScheduleXmlActor( string.Empty ) );
            data.ActorList.Add( new SignageGetDayListActor( string.Empty ) );
            data.ActorList.Add( new SignageReadDayXmlActor() );

            list.Add( data );

            return list;
        }

        /// <summary>
        /// 現在の日付スケジュール一覧を作成
        /// </summary>
        /// <param name="pjInfo">投影機の情報</param>
        /// <param name="actorData">処理に必要なデータ</param>
        private ScheduleInfoList createDayScheduleList( ClsProjectorInfo pjInfo, ExecuteLoadDaySchedulesActorData actorData )
        {
            // The type argument ScheduleInfoXml selects date schedules. The weekday loader builds
            // the same arguments with WeekdayInfoXml and calls CreateWeekdayScheduleList instead.
            var args = new CreateScheduleListArgs<ScheduleInfoXml>();
            args.ProjectorIndex = pjInfo.Index;
            args.ProjectorName = pjInfo.Name;
            args.Schedules = actorData.Schedules;
            args.Days = actorData.Days;
            // The projector index and name are passed along with the collected Schedules and Days,
            // so each list is tied to the projector it came from.
            return _dataControl.Signage.CreateDayScheduleList( args );
        }

        #endregion


        #region EventArgs Class

        /// <summary>
        /// 日付スケジュール読み込みのイベントのデータクラス
        /// </summary>
        /// <remarks>１件ずつの制御で利用する</remarks>
        public class LoadDayScheduleEventArgs : OneScheduleEventArgsBase
        {
            /// <summary>
            /// 日付スケジュール一覧
            /// </summary>
            private ScheduleInfoList _list;

            /// <summary>
            /// 日付スケジュール一覧を設定または取得
            /// </summary>
            public ScheduleInfoList List
            {
                get { return this._list; }
                set { this._list = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public LoadDayScheduleEventArgs( ClsProjectorInfo pjInfo )
                : base( pjInfo )
            { }
        }

        #endregion
    }
}
