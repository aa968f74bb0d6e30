/*
 * Final error state for the flat-content send. Creating it pushes the shared progress to 100, it
 * always reports IsEnd, and Execute returns the same instance, so any further steps stay here.
 */
using BRIROREN.Data;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Proc.FlatContentProcess.Data;

namespace BRIROREN.Proc.FlatContentProcess
{
    public class ErrorState : FlatContentExecuteStateBase
    {
        public ErrorState(FlatContentExecuteActorDataBase exeActorData)
            : base(exeActorData)
        {
            exeActorData.ProgressStep = 100;
        }

        public override bool IsEnd
        {
            get
            {
                return true;
            }
        }

        public override FlatContentExecuteStateBase Execute()
        {
            return this;
        }
    }
}
