using FlatContentsDataManager;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// After the file data is sent, asks the device in "check mode" of the file-list command
    /// whether every delivered file is there and complete.
    /// </summary>
    public class FlatContentContentCheckActor : FlatContentSendFilelistActor
    {
        public FlatContentContentCheckActor(FlatContentDeliveryInfoList list)
            : base(list, 1)
        {
        }
    }
}
