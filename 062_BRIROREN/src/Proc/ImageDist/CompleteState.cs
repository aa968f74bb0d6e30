/*
 * Final success state of image distribution. Its constructor sets progress to 100 and marks the
 * shared data successful, and Execute returns the same instance.
 */
namespace BRIROREN.Proc.ImageDist
{
    internal class CompleteState : ImageDistExecuteState
    {
        public CompleteState(ImageDistExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 100;
            data.IsSuccess = true;
        }

        public override bool IsEnd
        {
            get
            {
                return true;
            }
        }

        public override ImageDistExecuteState Execute()
        {
            return this;
        }
    }
}
