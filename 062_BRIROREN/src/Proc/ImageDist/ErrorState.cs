/*
 * Final failure state of image distribution. It sets progress to 100 but leaves IsSuccess
 * untouched, and Execute returns the same instance.
 */
namespace BRIROREN.Proc.ImageDist
{
    internal class ErrorState : ImageDistExecuteState
    {
        public ErrorState(ImageDistExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 100;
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
