/*
 * Runs one actor data's actor list as a chain of states: InitState, then PrepareStartState, then
 * one or more RunningStates, ending in CompleteState, ErrorState or CancelState. Each Execute call
 * returns the next state, and the worker loop keeps calling it until a state reports IsEnd.
 * Constructors set ProgressStep to 20, 40, 60 or 100, which feeds the progress total. Cancellation
 * works through the inherited _abort flag: a state that sees it waits on _cancelRequestEnd before
 * returning CancelState.
 */
using Dorvitro.Net.Http;
using FlatContentCommunicator;
using FlatContentsDataManager;
using FlatContentXml;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Proc.FlatContentProcess.Data;
using System;
using System.Collections.Generic;
using ResultCode = FlatContentCommunicator.comm.ResultCode;

namespace BRIROREN.Proc.FlatContentProcess
{
    /// <summary>中止状態クラス</summary>
    public class CancelState : FlatContentExecuteStateBase
    {
        /// <summary>コンストラクタ</summary>
        public CancelState(FlatContentExecuteActorDataBase exeActorData) : base(exeActorData)
        {
        }

        /// <summary>FlatContent実行状態終了状態か否かを取得する</summary>
        public override bool IsEnd => true;

        /// <summary>FlatContent実行処理</summary>
        public override FlatContentExecuteStateBase Execute()
        {
            // A terminal state returns itself, so calling Execute again changes nothing.
            return this;
        }
    }

    /// <summary>正常完了状態クラス</summary>
    public class CompleteState : FlatContentExecuteStateBase
    {
        /// <summary>コンストラクタ</summary>
        public CompleteState(FlatContentExecuteActorDataBase exeActorData) : base(exeActorData)
        {
            // Marks the actor data fully done, so it counts as 100 of its 100 steps in progress.
            exeActorData.ProgressStep = 100;
        }

        /// <summary>FlatContent実行状態終了状態か否かを取得する</summary>
        public override bool IsEnd => true;

        /// <summary>FlatContent実行処理</summary>
        public override FlatContentExecuteStateBase Execute()
        {
            return this;
        }
    }

    /// <summary>初期化完了状態クラス</summary>
    public class InitState : FlatContentExecuteStateBase
    {
        /// <summary>コンストラクタ</summary>
        public InitState(FlatContentExecuteActorDataBase exeActorData) : base(exeActorData)
        {
            // iCount numbers actor calls for the status label, and this is where it is zeroed
            // before the first Init.
            exeActorData.ProgressStep = 20;
            iCount = 0;
        }

        /// <summary>FlatContent実行処理</summary>
        public override FlatContentExecuteStateBase Execute()
        {
           // Clears the main-control abort flag at the start of each chain so an earlier request
           // does not stop this run. RunningState checks the flag after every actor.
           _brirorenMainControl.AbortFlag = false;

            foreach (FlatContentExecuteActorBase actor in _exeActorData.ActorList)
            {
                string message = String.Empty;

                iCount++;
                SetFlatContentsToStatusLabel(iCount, _exeActorData.ActorList.Count, message);

                // Init runs on each actor in order, and the first failure stops the chain. With
                // abort requested, the state waits for cancellation to finish and ends as
                // CancelState. Otherwise the communication result and error code are recorded for
                // the worker's result mapping, and the chain ends as ErrorState.
                if (actor.Init() == false)
                {
                    if (_abort)
                    {
                        _cancelRequestEnd.WaitOne();
                        return new CancelState(_exeActorData);
                    }

                    _exeActorData.FlatContentCommResult = actor.Response.CommResult;
                    _exeActorData.FlatContentErrorDetail = actor.Response.ErrorCode;

                    return new ErrorState(_exeActorData);
                }
            }

            return new PrepareStartState(_exeActorData);
        }
    }

    /// <summary>PJ起動準備完了状態クラス</summary>
    public class PrepareStartState : FlatContentExecuteStateBase
    {
        /// <summary>コンストラクタ</summary>
        public PrepareStartState(FlatContentExecuteActorDataBase exeActorData) : base(exeActorData)
        {
            exeActorData.ProgressStep = 40;
        }

        /// <summary>FlatContent実行処理</summary>
        public override FlatContentExecuteStateBase Execute()
        {
            foreach (FlatContentExecuteActorBase actor in _exeActorData.ActorList)
            {
                string message = String.Empty;

                iCount++;
                SetFlatContentsToStatusLabel(iCount, _exeActorData.ActorList.Count, message);

                string errorDetail = String.Empty;
                // PrepareStart receives the actor data by ref and may change it. On failure, its
                // error text is shown on the status label.
                if (actor.PrepareStart(ref _exeActorData, out errorDetail) == false)
                {
                    message = errorDetail;
                    SetFlatContentsToStatusLabel(iCount, _exeActorData.ActorList.Count, message);
                   // Cancellation is recognised either from the abort flag or from a Canceled
                   // communication result.
                   if (_abort)
                    {
                        _cancelRequestEnd.WaitOne();
                        return new CancelState(_exeActorData);
                    }

                    if (actor.Response.CommResult == ResultCode.Canceled)
                    {
                        _cancelRequestEnd.WaitOne();
                        return new CancelState(_exeActorData);
                    }

                    _exeActorData.FlatContentCommResult = actor.Response.CommResult;
                    _exeActorData.FlatContentErrorDetail = actor.Response.ErrorCode;

                    //モデル、シリアルをid:1で取得した時はlogoutActorのみ動作させる。
                    if (actor.Response.Command == "get status")
                    {
                        _exeActorData.ErrorActorList.Add(new FlatContentLogoutActor());
                    }

                    if (_exeActorData.ErrorActorList.Count != 0)
                    {
                        return new RunningState(_exeActorData);
                    }

                    return new ErrorState(_exeActorData);
                }
            }

            return new RunningState(_exeActorData);
        }

        //-----------配信ファイル削除処理-----------
        private void DeleteContentsFile(FlatContentDeliveryInfoList list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].FileSepNo == 0)
                {
                    // スケジュールファイルは削除しない
                    continue;
                }

                System.IO.File.Delete(list[i].FileSeparatePath);
            }
        }
    }

    /// <summary>実行状態クラス</summary>
    public class RunningState : FlatContentExecuteStateBase
    {
        /// <summary>コンストラクタ</summary>
        public RunningState(FlatContentExecuteActorDataBase exeActorData) : base(exeActorData)
        {
            exeActorData.ProgressStep = 60;
        }

        /// <summary>FlatContent実行処理</summary>
        public override FlatContentExecuteStateBase Execute()
        {
            List<FlatContentExecuteActorBase> actorList = new List<FlatContentExecuteActorBase>();
            // A non-empty ErrorActorList means PrepareStart failed, so only the recovery actors
            // run here instead of the normal list.
            if (_exeActorData.ErrorActorList.Count != 0)
            {
                actorList = _exeActorData.ErrorActorList;
            }
            else
            {
                actorList = _exeActorData.ActorList;
            }

            foreach (FlatContentExecuteActorBase actor in actorList)
            {
                string message = String.Empty;

                iCount++;
                SetFlatContentsToStatusLabel(iCount, actorList.Count, message);

                HttpResponse resp = new HttpResponse();
                if (resp.SessionID != null)
                {
                    _exeActorData.SessionId = resp.SessionID;
                }

                string errorDetail = String.Empty;

                // When an actor fails under abort or a Canceled result, the stopped actor list is
                // restored and the chain ends as CancelState.
                if (actor.Run(ref _exeActorData, out errorDetail) == false)
                 {
                    if (_abort)
                    {
                        _cancelRequestEnd.WaitOne();
                        _exeActorData.restoreStopedActorList();
                        return new CancelState(_exeActorData);
                    }

                    if (actor.Response.CommResult == ResultCode.Canceled)
                    {
                        _cancelRequestEnd.WaitOne();
                        _exeActorData.restoreStopedActorList();
                        return new CancelState(_exeActorData);
                    }

                    _exeActorData.FlatContentCommResult = actor.Response.CommResult;
                    _exeActorData.FlatContentErrorDetail = actor.Response.ErrorCode;

                    //Actor実行に失敗した場合は、ぶら下がっているValidateなどを実行しエラー処理をする
                    if (_exeActorData.ErrorActorList.Count != 0)
                    {
                        _exeActorData.ErrorActorList.Clear();
                    }
                    // actorList refers to ActorList or ErrorActorList itself, so Clear empties
                    // that list too. The method returns before the outer loop resumes.
                    actorList.Clear();

                    //ログアウト処理
                    if (actor.Response.Command == "contents lock" || actor.Response.Command == "contents unlock")
                    {
                        _exeActorData.ErrorActorList.Add(new FlatContentLogoutActor());
                        actorList.Add(new FlatContentLogoutActor());
                    }
                    //Validate処理
                    else if (actor.Response.Command == "file list" || actor.Response.Command == "file upload" ||
                             actor.Response.Command == "contents check")
                    {
                        _exeActorData.ErrorActorList.Add(new FlatContentMemoryUnlockActor());
                        _exeActorData.ErrorActorList.Add(new FlatContentLogoutActor());
                        actorList.Add(new FlatContentMemoryUnlockActor());
                        actorList.Add(new FlatContentLogoutActor());
                    }

                    // Cleanup actors run in order and stop at the first failure. Their outcome
                    // does not change the result, which is always ErrorState.
                    foreach (FlatContentExecuteActorBase errorActor in actorList)
                    {
                        if (errorActor.Run(ref _exeActorData, out errorDetail) == false)
                        {
                            break;
                        }
                    }

                    //NoComment NextActorの戻し処理
                    _exeActorData.restoreStopedActorList();

                    return new ErrorState(_exeActorData);
                }

                // An abort seen after a successful actor runs the same cleanup and ends in
                // ErrorState rather than CancelState. The worker therefore does not map it to
                // Aborted.
                if (_abort || _brirorenMainControl.AbortFlag)
                {
                    _abort = true;

                    //ぶら下がっているValidateなどを実行
                    actorList.Clear();

                    //ログアウト処理
                    if (actor.Response.Command == "contents lock" || actor.Response.Command == "contents unlock")
                    {
                        _exeActorData.ErrorActorList.Add(new FlatContentLogoutActor());
                        actorList.Add(new FlatContentLogoutActor());
                    }
                    //Validate処理
                    else if (actor.Response.Command == "file list" || actor.Response.Command == "file upload" ||
                             actor.Response.Command == "contents check")
                    {
                        _exeActorData.ErrorActorList.Add(new FlatContentMemoryUnlockActor());
                        _exeActorData.ErrorActorList.Add(new FlatContentLogoutActor());
                        actorList.Add(new FlatContentMemoryUnlockActor());
                        actorList.Add(new FlatContentLogoutActor());
                    }

                    foreach (FlatContentExecuteActorBase errorActor in actorList)
                    {
                        if (errorActor.Run(ref _exeActorData, out errorDetail) == false)
                        {
                            break;
                        }
                    }

                    //NoComment NextActorの戻し処理
                    _exeActorData.restoreStopedActorList();

                    return new ErrorState(_exeActorData);
                }
            }

            //NoComment NextActorの戻し処理
            _exeActorData.backupCompletedActorList();

            // With more actors pending, the next batch becomes current and a new RunningState runs
            // it, resetting ProgressStep to 60. Otherwise the completed list is restored and the
            // chain ends in CompleteState.
            if(0 < _exeActorData.NextActorList.Count)
            {
                _exeActorData.setNextActorList();
                return new RunningState(_exeActorData);
            }

            //NoComment 完了前の戻し
            _exeActorData.restoreCompletedActorList();

            return new CompleteState(_exeActorData);
        }
    }
}
