/*
 * Reports projector state to a configured SNMP host as enterprise traps. When SNMP is enabled,
 * Notify opens one client for the call and builds up to three traps (error, warning, information)
 * from the live ProjectorManager state and the recovered items in the list. It logs them, then
 * sends them one by one with a pause after each. TestNotify sends a single trap of a chosen type
 * to the host of a given configuration. Both build traps through createTrapMessage, which picks
 * the enterprise OID by object type; exceptions are traced and either swallowed or turned into an
 * error result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading;
using TALTEREL.Configuration;
using TALTEREL.ProjectorInformation;
using Privatra.Binary.Encoder;
using Privatra.Snmp;
using TALTEREL.Resource;

namespace TALTEREL.Controller.Notification.Snmp
{
    class SnmpNotify : INotification
    {
        /////////////////////////////////////////////////////////////////////////////////////////////////
        // 定数
        /////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>PJスタンダードMIBのENTERPRISE OID定義</summary>
        private static Dictionary<ObjectType, ObjectId> _enterpriseOid = new Dictionary<ObjectType, ObjectId>()
        {
            { ObjectType.PJError, new ObjectId( "1.3.6.1.4.1.258.1000.1.1" ) },
            { ObjectType.PJWarning, new ObjectId( "1.3.6.1.4.1.258.1000.1.2" ) },
            { ObjectType.PJInformation, new ObjectId( "1.3.6.1.4.1.258.1000.1.3" ) },
        };

        /// <summary>
        /// Pause after each sent trap, including the last one, so a round of three traps takes at
        /// least 300 ms plus send time.
        /// </summary>
        private const int DEFAULT_SEND_WAIT_MILLISECONDS = 100;

        /////////////////////////////////////////////////////////////////////////////////////////////////
        // 公開メソッド
        /////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// SNMP通知を行います
        /// </summary>
        public void Notify( NotificationItemList itemList )
        {
            var config = ConfigManager.Instance.AdvanceWarningConfig.Snmp;
            // With SNMP disabled, nothing is built, logged or sent.
            if ( !config.EnableSnmp )
            {
                return;
            }

            try
            {

                // The client is created for each call from the configured host and disposed after
                // the last send. Its local endpoint address becomes the agent address in every
                // trap of this round.
                using ( var client = new SnmpClient( config.HostAddress ) )
                {
                    var messages = createMessages( itemList, client.LocalEndPointAddress );
                    // The whole list is logged before any send, so the log shows the planned traps
                    // even if a send fails later.
                    NotificationLogger.WriteSnmpNotifyLog( messages );
                    foreach ( var msg in messages )
                    {
                        // The send result is not checked here. A failed send is traced inside
                        // sendMessage, and the loop continues with the next trap.
                        sendMessage( client, msg );
                        Thread.Sleep( DEFAULT_SEND_WAIT_MILLISECONDS );
                    }
                }
            }
            catch ( Exception ex )
            {
                // An exception from creating the client, building or logging the messages ends the
                // round without sending the remaining traps; it is traced, not rethrown.
                Logger.Instance.WriteTrace( ex );
            }
        }

        /// <summary>
        /// SNMPテスト送信を行います
        /// </summary>
        /// <param name="type">Trapタイプ</param>
        /// <param name="config">SNMP設定</param>
        /// <returns>0:成功 0以外:失敗</returns>
        public ErrorId TestNotify( SnmpTrapType type, SnmpConfig config )
        {
            try
            {
                // The EnableSnmp switch is not checked here, so a test trap goes out even when
                // SNMP notification is off. The host comes from the config argument, but the
                // community name is read from the stored configuration inside createTrapMessage.
                using ( var client = new SnmpClient( config.HostAddress ) )
                {
                    // Example: SnmpTrapType.WarningRecover becomes object type PJWarning with trap
                    // type ErrorRecover.
                    var msg = createTrapMessage( Converter.ToObjectType( type ), Converter.ToTrapType( type ), client.LocalEndPointAddress );
                    return sendMessage( client, msg );
                }
            }
            catch ( Exception ex )
            {
                Logger.Instance.WriteTrace( ex );
                // An unknown trap type makes Converter throw; that exception is caught here and
                // reported as NotifyProcessError.
                return ErrorId.NotifyProcessError;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////
        // 非公開メソッド
        /////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// SNMP送信を行います
        /// </summary>
        /// <param name="client">SNMPクライアント</param>
        /// <param name="msg">送信するTrapメッセージ</param>
        /// <returns>0:成功 0以外:失敗</returns>
        private ErrorId sendMessage( SnmpClient client, SnmpMessage msg )
        {
            try
            {
                // A return value of zero from SendMessage is treated as failure; any other value
                // counts as success.
                if ( client.SendMessage( msg ) == 0 )
                {
                    Logger.Instance.WriteTrace( EventLogEntryType.Error, ErrorId.NotifyProcessError
                        , String.Format( "Failed to send SNMP Trap ({0})", msg ) );
                    return ErrorId.NotifyProcessError;
                }
                return ErrorId.Success;
            }
            catch ( Exception ex )
            {
                // Exceptions during sending are traced and reported through the return value
                // instead of propagating, so Notify's loop keeps going.
                Logger.Instance.WriteTrace( ex );
                return ErrorId.NotifyProcessError;
            }
        }

        /// <summary>
        /// 通知を行うTrapメッセージのリストを作成します
        /// </summary>
        /// <param name="itemList">通知項目リスト</param>
        /// <param name="agentAddr">エージェントアドレス</param>
        /// <returns>Trapメッセージリスト</returns>
        private List<SnmpMessage> createMessages( NotificationItemList itemList, IPAddress agentAddr )
        {
            // Each of the three categories adds at most one trap, in the order error, warning,
            // information. An occur trap wins over a recover trap for the same category: while any
            // error still exists, a recovered error in the item list produces no recover trap.
            var messages = new List<SnmpMessage>();

            // エラー
            if ( ProjectorManager.Instance.IsExistError )
            {
                // 発生
                messages.Add( createTrapMessage( ObjectType.PJError, TrapType.ErrorOccur, agentAddr ) );
            }
            else if ( itemList.IsExistRecoveredError )
            {
                // 復帰
                messages.Add( createTrapMessage( ObjectType.PJError, TrapType.ErrorRecover, agentAddr ) );
            }

            // 警告
            if ( ProjectorManager.Instance.IsExistWarning )
            {
                messages.Add( createTrapMessage( ObjectType.PJWarning, TrapType.ErrorOccur, agentAddr ) );
            }
            else if ( itemList.IsExistRecoveredWarning )
            {
                messages.Add( createTrapMessage( ObjectType.PJWarning, TrapType.ErrorRecover, agentAddr ) );
            }

            // 情報
            if ( isExistNotifyRequiredInfo( itemList ) )
            {
                messages.Add( createTrapMessage( ObjectType.PJInformation, TrapType.ErrorOccur, agentAddr ) );
            }
            else if ( ( ProjectorManager.Instance.IsExistInformation == false ) && isExistNotifyRequiredRecoveredInfo( itemList ) )
            {
                // Information recover needs more than error or warning recover: no information at
                // all may remain on the projectors, and only recovered kinds whose SNMP switch is
                // on count.
                messages.Add( createTrapMessage( ObjectType.PJInformation, TrapType.ErrorRecover, agentAddr ) );
            }

            return messages;
        }

        /// <summary>
        /// SNMP通知が必要な情報メッセージが存在するか判定します
        /// </summary>
        /// <param name="itemList">通知項目リスト</param>
        /// <returns>判定結果</returns>
        private bool isExistNotifyRequiredInfo( NotificationItemList itemList )
        {
            NotificationConfig config = ConfigManager.Instance.AdvanceWarningConfig.Notification;
            // Unlike the alarm decision, there is no master switch here. Each kind has its own
            // SNMP switch, continuous-operation information is included, and unconditionally
            // notified information counts regardless of settings.
            if ( ( config.NotifySettingPartsReplacement.EnableNotifySnmp && ProjectorManager.Instance.IsExistReplaceInformation ) ||
                ( config.NotifySettingPartsCleaning.EnableNotifySnmp && ProjectorManager.Instance.IsExistCleaningInformation ) ||
                ( config.NotifySettingOverhaul.EnableNotifySnmp && ProjectorManager.Instance.IsExistOverhaulInformation ) ||
                ( config.ContinuousOperationConfig.EnableNotifyContinuousOperationInfomation && ProjectorManager.Instance.IsExistAddedContinuousOperationInfo ) ||
                ProjectorManager.Instance.IsExistUnconditionallyNotifyInfo ) 
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SNMP通知が必要な回復した情報メッセージが存在するか判定します
        /// </summary>
        /// <param name="itemList">通知項目リスト</param>
        /// <returns>判定結果</returns>
        private bool isExistNotifyRequiredRecoveredInfo( NotificationItemList itemList )
        {
            NotificationConfig config = ConfigManager.Instance.AdvanceWarningConfig.Notification;
            // Recovered kinds are read from the item list, while occurring kinds in
            // isExistNotifyRequiredInfo come from the live ProjectorManager state.
            if ( ( config.NotifySettingPartsReplacement.EnableNotifySnmp && itemList.IsExistRecoveredReplacementInfo ) ||
                 ( config.NotifySettingPartsCleaning.EnableNotifySnmp && itemList.IsExistRecoveredCleaningInfo ) ||
                 ( config.NotifySettingOverhaul.EnableNotifySnmp && itemList.IsExistRecoveredOverhaulInfo ) ||
                ( config.ContinuousOperationConfig.EnableNotifyContinuousOperationInfomation && itemList.IsIsExistRecoveredContinuousOperationInfo )||
                itemList.IsExistUnconditionallyNotifyRecoveredInfo ) 
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Trapメッセージを作成します
        /// </summary>
        /// <param name="objectType">OBJECT_TYPE</param>
        /// <param name="trapType">TRAP_TYPE</param>
        /// <param name="agentAddr">エージェントアドレス</param>
        /// <returns>Trapメッセージ</returns>
        private SnmpMessage createTrapMessage( ObjectType objectType, TrapType trapType, IPAddress agentAddr )
        {
            var msg = new SnmpMessage();
            try
            {
                var td = new TrapPdu();

                // The dictionary has entries only for the three object types; any other value
                // throws KeyNotFoundException, which is caught below.
                td.Enterprise = _enterpriseOid[objectType];
                td.AgentAddress = agentAddr;
                // With GenericTrap set to Enterprise, the event is identified by SpecificTrap,
                // which holds the numeric value of the TrapType.
                td.GenericTrap = GenericTrapType.Enterprise;
                td.SpecificTrap = ( int )trapType;
                td.TimeStamp = ApplicationInfo.GetUpTime();
                // Traps carry no variable bindings. Category and occur/recover are conveyed only
                // by the enterprise OID and the specific trap code.
                td.VariableBindings = new VarBindList();

                msg.Community = ConfigManager.Instance.AdvanceWarningConfig.Snmp.CommunityName;
                msg.Data = td;
            }
            catch ( Exception ex )
            {
                // The message is returned even when a step above threw, so any field after the
                // failing step stays unset.
                Logger.Instance.WriteTrace( ex );
            }
            return msg;
        }

    }
}
