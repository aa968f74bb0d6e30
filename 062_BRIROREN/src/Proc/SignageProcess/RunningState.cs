/*
 * One step of the per-schedule state machine: it runs the current actor list in order and picks
 * the next state. The first actor whose Run returns false ends the pass, leading to CancelState
 * after an abort request or to ErrorState with that actor's response codes; if all succeed, a
 * queued next actor list starts another RunningState, otherwise CompleteState.
 */
using Dorvitro.Comm.Projector;

namespace BRIROREN.Proc.SignageProcess
{
	public class RunningState : SignageExecuteStateBase
	{
		public RunningState(BRIROREN.Proc.SignageProcess.Data.ExecuteActorDataBase exeActorData)
			: base(exeActorData)
		{
			// Reported as 60 of this schedule's 100 progress points.
			exeActorData.ProgressStep = 60;
		}
		public override SignageExecuteStateBase Execute()
		{
			foreach (BRIROREN.Proc.SignageProcess.Actor.SignageExecuteActorBase actor in _exeActorData.ActorList)
			{
				if (false == actor.Run(ref _exeActorData))
				{
					if (_abort)
					{
						_cancelRequestEnd.WaitOne();
						_exeActorData.restoreStopedActorList();
						return new CancelState(_exeActorData);
					}
					_exeActorData.SignageCommResult = actor.Response.CommResult;
					_exeActorData.SignageErrorDetail = actor.Response.ErrorCode;
					_exeActorData.restoreStopedActorList();
					return new ErrorState(_exeActorData);
				}
			}
			_exeActorData.backupCompletedActorList();
			if (0 < _exeActorData.NextActorList.Count)
			{
				_exeActorData.setNextActorList();
				return new RunningState(_exeActorData);
			}
			_exeActorData.restoreCompletedActorList();
			return new CompleteState(_exeActorData);
		}
	}
}
