/*
 * Lists the kinds of notification a NotifyMessage can carry and its send type; value 0 of each is
 * the default.
 */
namespace TALTEREL.NotificationCommunicator.PipeCommon
{
    public enum Notify_DataType
    {
        NOTIFY_DATATYPE = 0,                    // 特になし
        NOTIFY_UPDATE_COMMAND_SCHEDULE = 1,     // コマンドスケジュール更新
        NOTIFY_ALL_PROJECTOR_UPDATEINFO_FINISHED = 2,
        NOTIFY_GEO_CUK_ADJUST_RESULT = 3
    }

    public enum Send_DataType
    {
        SEND_DATATYPE_NOTIFY = 0,
    }

}
