/*
 * Wires the main form to its event sources and unwires it again. addEventHandler subscribes form
 * methods to three groups of sources: the schedule data manager reached through
 * _BRIRORENMainControl, the worker object from ClsBRIRORENThread.GetInstance() kept in
 * _BRIRORENThread, and the gateway receiver and push notification receiver singletons.
 * removeEventHandler undoes each subscription with a matching -=, which works because a newly
 * built delegate equals the subscribed one when its target and method match. The two are meant to
 * run as a pair, one add at setup and one removal at teardown, because every extra add attaches
 * each handler again while each removal detaches only one copy.
 */
using System;
using System.Windows.Forms;
using BRIROREN.Data;
using TALTEREL.Gui.Window;
using System.Security.Cryptography;
namespace BRIROREN
{
    /// <summary>
    /// PCTメインウィンドウクラス
    /// </summary>
    public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary>
        /// イベントハンドラー追加処理。
        /// </summary>
        private void addEventHandler()
        {
            // The three schedule handlers attach to whatever Schedule object is current now, and
            // removeEventHandler detaches from the object current when it runs. If
            // BRIRORENDataControl or Schedule is replaced between the two calls, the old object
            // keeps these handlers and the -= on the new one removes nothing.
            _BRIRORENMainControl.BRIRORENDataControl.Schedule.ScheduleListChanged += new EventHandler<ScheduleDataManager.ScheduleChangedEventArgs>(Schedule_ScheduleListChanged);
            _BRIRORENMainControl.BRIRORENDataControl.Schedule.ScheduleInfoChanged += new EventHandler<ScheduleDataManager.ScheduleInfoEventArgs>(Schedule_ScheduleInfoChanged);
            // ScheduleInfoChanged and ScheduleDeleteInfoChanged share the ScheduleInfoEventArgs
            // type but go to separate handlers, so a delete notice reaches its own handler and not
            // the general info handler.
            _BRIRORENMainControl.BRIRORENDataControl.Schedule.ScheduleDeleteInfoChanged += new EventHandler<ScheduleDataManager.ScheduleInfoEventArgs>(Schedule_ScheduleDeleteInfoChanged);

            // This assignment is what removeEventHandler's null check depends on: if setup stops
            // before this point, the field keeps its previous value, and the worker half of
            // cleanup is skipped when that value is null.
            _BRIRORENThread = ClsBRIRORENThread.GetInstance();

            // _BRIRORENThread has to be assigned before this point, since every subscription below goes
            // through the field.
            _BRIRORENThread.ScheduleCompleted += new EventHandler(_BRIRORENThread_ScheduleCompleted);
            // The completion events below use plain EventHandler, so their handlers receive only a
            // sender and an EventArgs with no typed payload.
            _BRIRORENThread.UpdateInfomationCompleted += new EventHandler(_BRIRORENThread_UpdateInfomationCompleted);
            _BRIRORENThread.UpdateFlatPanelInfomationCompleted += new EventHandler(_BRIRORENThread_UpdateFlatPanelInfomationCompleted);
            _BRIRORENThread.UpdateFlatPanelTelopInfomationCompleted += new EventHandler(_BRIRORENThread_UpdateFlatPanelTelopInfomationCompleted);
            _BRIRORENThread.UpdateGEODeviceInfomationCompleted += new EventHandler(_BRIRORENThread_UpdateGEODeviceInfomationCompleted);
            _BRIRORENThread.UpdateGEOCUKDeviceInfomationCompleted += new EventHandler(_BRIRORENThread_UpdateGEOCUKDeviceInfomationCompleted);
            _BRIRORENThread.ProcessStarted += new EventHandler(_BRIRORENThread_ProcessStarted);
            _BRIRORENThread.ProcessEnded += new EventHandler(_BRIRORENThread_ProcessEnded);

            // The status label has distinct handlers for its normal and ForPass events, unlike the
            // progress events that follow.
            _BRIRORENThread.SetStatusLabel += new ClsBRIRORENThread.SetStatusLabelInvoke(_SetStatusLabelInvoke);
            _BRIRORENThread.SetStatusLabelForPass += new ClsBRIRORENThread.SetStatusLabelInvoke(_SetStatusLabelForPassInvoke);
            _BRIRORENThread.SetStatusProgressEnable += new ClsBRIRORENThread.SetStatusProgressEnableInvoke(_SetStatusProgressEnableInvoke);
            // SetStatusProgressEnableForPass is bound to _SetStatusProgressEnableInvoke, the same
            // handler as the normal event, so raising either event has the same effect on the
            // form.
            _BRIRORENThread.SetStatusProgressEnableForPass += new ClsBRIRORENThread.SetStatusProgressEnableInvoke(_SetStatusProgressEnableInvoke);
            _BRIRORENThread.UpdateProgress += new ClsBRIRORENThread.UpdateProgressInvoke(_UpdateStatusProgressInvoke);
            // UpdateProgressForPass likewise shares _UpdateStatusProgressInvoke with
            // UpdateProgress, so both feed the same progress display.
            _BRIRORENThread.UpdateProgressForPass += new ClsBRIRORENThread.UpdateProgressInvoke(_UpdateStatusProgressInvoke);

            // These subscriptions use delegate types declared on ClsBRIRORENThread, and each
            // handler's signature must match its delegate exactly for the construction to compile.
            _BRIRORENThread.UpdateBRIRORENProjName += new ClsBRIRORENThread.UpdateBRIRORENProjNameInvoke(_UpdateBRIRORENViewProjNameInvoke);
            _BRIRORENThread.AddProjErrInfo += new ClsBRIRORENThread.AddProjErrInfoInvoke(_AddProjErrorInfoInvoke);
            _BRIRORENThread.AddPJLinkLog += new ClsBRIRORENThread.AddPJLinkLogInvoke(_AddBRIRORENLogInvoke);
            _BRIRORENThread.AddMessageLog += new ClsBRIRORENThread.AddMessageLogInvoke(_AddMessageLogInvoke);
            _BRIRORENThread.AddNoExecuteScheduleLog += new ClsBRIRORENThread.AddNoExecuteScheduleLogInvoke(_AddNoExecuteScheduleLogInvoke);
            _BRIRORENThread.UpdateTreeImage += new ClsBRIRORENThread.UpdateTreeImageInvoke(_UpdateTreeImageInvoke);
            _BRIRORENThread.UpdateTreeInfo += new ClsBRIRORENThread.UpdateTreeInfoInvoke(_UpdateTreeInfoInvoke);
            _BRIRORENThread.ChangeBrightnessControlIcon += new ClsBRIRORENThread.ChangeBrightnessControlIconInvoke(_ChangeBrightnessControlTreeIconInvoke);
            _BRIRORENThread.ShowMessageEvent += new ClsBRIRORENThread.ShowMessageEventHandler(showMessage);
            _BRIRORENThread.AddPJCommandLog += new ClsBRIRORENThread.AddPJCommandLogInvoke(_AddBRIRORENCommandLogInvoke);
            _BRIRORENThread.UpdateErrorProjector += new ClsBRIRORENThread.UpdateErrorProjectorInvoke(_UpdateErrorProjectorInvoke);
            // メイン画面を元に戻すイベントを登録
            _BRIRORENThread.VisibleMainFormEvent += new ClsBRIRORENThread.VisibleMainFormEventHandler(visibleMainForm);
            // ReloadProjectorInfomation and RefreshMainFormEvent have different delegate types but
            // are both bound to refreshMainForm. Its signature must therefore satisfy both types,
            // and either event leads to the same refresh.
            _BRIRORENThread.ReloadProjectorInfomation += new ClsBRIRORENThread.ReloadProjectorInfomationEventHandler(refreshMainForm);
            _BRIRORENThread.RefreshMainFormEvent += new ClsBRIRORENThread.RefreshMainFormEventHandler(refreshMainForm);
            //進捗状況変更
            _BRIRORENThread.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(brirorenThread_ProgressChanged);            
            // Signage schedule loading is reported in three parts: a start event, progress through
            // the SignageDataManager delegate type, and an end event, each with its own handler.
            _BRIRORENThread.LoadSignageScheduleStarted += new EventHandler(_BRIRORENThread_LoadSignageScheduleStarted);
            _BRIRORENThread.ProgressChangedGetDownloadedSchedule += new SignageDataManager.SignageDataManager.ProgressChangedEventHandler(_BRIRORENThread_ProgressChangedGetDownloadedSchedule);
            _BRIRORENThread.LoadSignageScheduleEnded += new EventHandler(_BRIRORENThread_LoadSignageScheduleEnded);
            // Camera and LAN preview each raise an information-completed event and an
            // image-completed event, and each of these four events has its own handler.
            _BRIRORENThread.CameraImageInfomationCompleted += new EventHandler(CameraImageInfomationCompleted);
            _BRIRORENThread.CameraImageCompleted += new EventHandler(CameraImageCompleted);
            _BRIRORENThread.LANPreviewImageInfomationCompleted += new EventHandler(LANPreviewImageInfomationCompleted);
            _BRIRORENThread.LANPreviewImageCompleted += new EventHandler(LANPreviewImageCompleted);

            
            // The gateway connection status and push notifications come from process-wide Instance
            // objects, not from the worker. Their subscriptions therefore hold a reference to this
            // form independently of _BRIRORENThread.
            AppCommunicator.AppCommReciever.Instance.OnRecieveGwConStatus += ChangeConnectionStatus;
            //AppCommPushNotificationReceiverからのプッシュ通知受信処理
            AppCommunicator.AppCommPushNotificationReceiver.Instance.AllProjectorUpdateCompleted += OnAllProjectorUpdateCompleted;
            // These use method group conversion instead of an explicit new, which yields an equal
            // delegate, so the matching -= in removeEventHandler still finds it.
            AppCommunicator.AppCommPushNotificationReceiver.Instance.ScheduleUpdated += OnScheduleUpdated;
            AppCommunicator.AppCommPushNotificationReceiver.Instance.LogDisplayRequested += OnLogDisplayRequested;
        }

        /// <summary>
        /// イベントハンドラー削除処理。
        /// </summary>
        private void removeEventHandler()
        {
            // This guard lets cleanup run when the main control or its data control was never
            // created, for example if the form closes during startup. Schedule is still
            // dereferenced without a check, so it must be non-null whenever BRIRORENDataControl is set.
            if (_BRIRORENMainControl != null && _BRIRORENMainControl.BRIRORENDataControl != null)
            {
                // Removing a handler that is not in an event's invocation list changes nothing, so
                // these lines are harmless if addEventHandler never attached them to this Schedule
                // object.
                _BRIRORENMainControl.BRIRORENDataControl.Schedule.ScheduleListChanged -= new EventHandler<ScheduleDataManager.ScheduleChangedEventArgs>(Schedule_ScheduleListChanged);
                _BRIRORENMainControl.BRIRORENDataControl.Schedule.ScheduleInfoChanged -= new EventHandler<ScheduleDataManager.ScheduleInfoEventArgs>(Schedule_ScheduleInfoChanged);
                _BRIRORENMainControl.BRIRORENDataControl.Schedule.ScheduleDeleteInfoChanged -= new EventHandler<ScheduleDataManager.ScheduleInfoEventArgs>(Schedule_ScheduleDeleteInfoChanged);
            }

            // The worker is checked separately from the main control, so a partly built form still
            // detaches whichever side exists.
            if (_BRIRORENThread != null)
            {
                // Each -= builds a new delegate. Removal finds the subscribed one by equal target
                // and method, and if the handler was added more than once, only its last copy is
                // removed.
                _BRIRORENThread.ScheduleCompleted -= new EventHandler(_BRIRORENThread_ScheduleCompleted);
                _BRIRORENThread.UpdateInfomationCompleted -= new EventHandler(_BRIRORENThread_UpdateInfomationCompleted);
                _BRIRORENThread.UpdateFlatPanelInfomationCompleted -= new EventHandler(_BRIRORENThread_UpdateFlatPanelInfomationCompleted);
                _BRIRORENThread.UpdateFlatPanelTelopInfomationCompleted -= new EventHandler(_BRIRORENThread_UpdateFlatPanelTelopInfomationCompleted);
                _BRIRORENThread.UpdateGEODeviceInfomationCompleted -= new EventHandler(_BRIRORENThread_UpdateGEODeviceInfomationCompleted);
                _BRIRORENThread.UpdateGEOCUKDeviceInfomationCompleted -= new EventHandler(_BRIRORENThread_UpdateGEOCUKDeviceInfomationCompleted);
                _BRIRORENThread.ProcessStarted -= new EventHandler(_BRIRORENThread_ProcessStarted);
                _BRIRORENThread.ProcessEnded -= new EventHandler(_BRIRORENThread_ProcessEnded);
                _BRIRORENThread.SetStatusLabel -= new ClsBRIRORENThread.SetStatusLabelInvoke(_SetStatusLabelInvoke);
                _BRIRORENThread.SetStatusLabelForPass -= new ClsBRIRORENThread.SetStatusLabelInvoke(_SetStatusLabelForPassInvoke);
                _BRIRORENThread.SetStatusProgressEnable -= new ClsBRIRORENThread.SetStatusProgressEnableInvoke(_SetStatusProgressEnableInvoke);
                // Each event keeps its own invocation list, so detaching the shared handler from
                // SetStatusProgressEnable leaves it on SetStatusProgressEnableForPass until this
                // line runs. The same holds for the progress pair below.
                _BRIRORENThread.SetStatusProgressEnableForPass -= new ClsBRIRORENThread.SetStatusProgressEnableInvoke(_SetStatusProgressEnableInvoke);
                _BRIRORENThread.UpdateProgress -= new ClsBRIRORENThread.UpdateProgressInvoke(_UpdateStatusProgressInvoke);
                _BRIRORENThread.UpdateProgressForPass -= new ClsBRIRORENThread.UpdateProgressInvoke(_UpdateStatusProgressInvoke);
                _BRIRORENThread.UpdateBRIRORENProjName -= new ClsBRIRORENThread.UpdateBRIRORENProjNameInvoke(_UpdateBRIRORENViewProjNameInvoke);
                _BRIRORENThread.AddProjErrInfo -= new ClsBRIRORENThread.AddProjErrInfoInvoke(_AddProjErrorInfoInvoke);
                _BRIRORENThread.AddPJLinkLog -= new ClsBRIRORENThread.AddPJLinkLogInvoke(_AddBRIRORENLogInvoke);
                _BRIRORENThread.AddMessageLog -= new ClsBRIRORENThread.AddMessageLogInvoke(_AddMessageLogInvoke);
                _BRIRORENThread.AddNoExecuteScheduleLog -= new ClsBRIRORENThread.AddNoExecuteScheduleLogInvoke(_AddNoExecuteScheduleLogInvoke);
                _BRIRORENThread.UpdateTreeImage -= new ClsBRIRORENThread.UpdateTreeImageInvoke(_UpdateTreeImageInvoke);
                _BRIRORENThread.UpdateTreeInfo -= new ClsBRIRORENThread.UpdateTreeInfoInvoke(_UpdateTreeInfoInvoke);
                _BRIRORENThread.ChangeBrightnessControlIcon -= new ClsBRIRORENThread.ChangeBrightnessControlIconInvoke(_ChangeBrightnessControlTreeIconInvoke);
                _BRIRORENThread.ShowMessageEvent -= new ClsBRIRORENThread.ShowMessageEventHandler(showMessage);
                _BRIRORENThread.AddPJCommandLog -= new ClsBRIRORENThread.AddPJCommandLogInvoke(_AddBRIRORENCommandLogInvoke);
                _BRIRORENThread.UpdateErrorProjector -= new ClsBRIRORENThread.UpdateErrorProjectorInvoke(_UpdateErrorProjectorInvoke);
                // メイン画面を元に戻すイベントを解除
                _BRIRORENThread.VisibleMainFormEvent -= new ClsBRIRORENThread.VisibleMainFormEventHandler(visibleMainForm);
                // Both refresh events are removed one by one even though they share
                // refreshMainForm, because removing it from one event does not affect the other.
                _BRIRORENThread.ReloadProjectorInfomation -= new ClsBRIRORENThread.ReloadProjectorInfomationEventHandler(refreshMainForm);
                _BRIRORENThread.RefreshMainFormEvent -= new ClsBRIRORENThread.RefreshMainFormEventHandler(refreshMainForm);
                //進捗状況変更
                _BRIRORENThread.ProgressChanged -= new EventHandler<ProgressChangedEventArgs>(brirorenThread_ProgressChanged);                
                _BRIRORENThread.LoadSignageScheduleStarted -= new EventHandler(_BRIRORENThread_LoadSignageScheduleStarted);
                _BRIRORENThread.ProgressChangedGetDownloadedSchedule -= new SignageDataManager.SignageDataManager.ProgressChangedEventHandler(_BRIRORENThread_ProgressChangedGetDownloadedSchedule);
                _BRIRORENThread.LoadSignageScheduleEnded -= new EventHandler(_BRIRORENThread_LoadSignageScheduleEnded);
                _BRIRORENThread.CameraImageInfomationCompleted -= new EventHandler(CameraImageInfomationCompleted);
                _BRIRORENThread.CameraImageCompleted -= new EventHandler(CameraImageCompleted);
                _BRIRORENThread.LANPreviewImageInfomationCompleted -= new EventHandler(LANPreviewImageInfomationCompleted);
                // The preview and camera handlers are the last worker subscriptions. After this
                // block, the worker holds no delegate that points at this form through the events
                // attached in addEventHandler.
                _BRIRORENThread.LANPreviewImageCompleted -= new EventHandler(LANPreviewImageCompleted);

                // The gateway status handler is detached only when _BRIRORENThread is non-null. It is
                // attached after _BRIRORENThread is assigned, so the two are paired in normal flow.
                AppCommunicator.AppCommReciever.Instance.OnRecieveGwConStatus -= ChangeConnectionStatus;

            }

            //AppCommPushNotificationReceiverからのプッシュ通知受信処理
            AppCommunicator.AppCommPushNotificationReceiver.Instance.AllProjectorUpdateCompleted -= OnAllProjectorUpdateCompleted;
            // These removals sit outside both null checks, so the push notification receiver's
            // Instance is read on every call, including when addEventHandler never ran. Removing a
            // handler that was never attached leaves the event unchanged.
            AppCommunicator.AppCommPushNotificationReceiver.Instance.ScheduleUpdated -= OnScheduleUpdated;
            AppCommunicator.AppCommPushNotificationReceiver.Instance.LogDisplayRequested -= OnLogDisplayRequested;
        }
    }
}
