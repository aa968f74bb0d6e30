/*
 * Provides the common run logic for operations that send command batches to a DigitalLink
 * switcher. Start opens a new ProjectorCommunication from the switcher's address and credentials
 * and the configured NtControl port. It then calls the derived Execute, which builds commands,
 * sends them through SendCommand and records an ErrorId in _result. Any exception is traced and
 * turned into an error result, so Start returns a code instead of throwing.
 */
using System;
using System.Collections.Generic;
using Privatra.Comm.Projector;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.DigitalLinkCommunicate.Operation
{
    /// <summary>
    /// DigitalLinkへの通信を行う処理
    /// </summary>
    internal abstract class DigitalLinkSwitcherCommunicateOperationBase
    {
        #region データメンバ

        /// <summary>
        /// DigitalLink通信クラス
        /// </summary>
        protected ProjectorCommunication _digitalLinkCom = null;

        /// <summary>
        ///  DigitalLink情報
        /// </summary>
        protected DigitalLinkSwitcherInfo _digitalLink = null;

        /// <summary>
        /// 通信結果
        /// </summary>
        protected ErrorId _result;
        #endregion データメンバ

        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitalLink">DigitalLink</param>
        public DigitalLinkSwitcherCommunicateOperationBase(DigitalLinkSwitcherInfo digitalLink)
        {
            if (digitalLink == null)
            {
                throw new ArgumentNullException();
            }

            this._digitalLink = digitalLink;
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <returns>エラー情報</returns>
        public ErrorId Start()
        {
            try
            {
                // Guards against a derived class having cleared the protected field; the exception
                // is caught below and reported as an error.
                if (_digitalLink == null)
                {
                    throw new InvalidOperationException();
                }

                // A new connection object is created on every Start, so SendCommand can only be
                // used while Execute runs from here.
                _digitalLinkCom = new ProjectorCommunication(
                                                _digitalLink.IpAddress,
                                                _digitalLink.UserName,
                                                _digitalLink.Password,
                                                null,
                                                ConfigManager.Instance.AdvanceWarningConfig.General.NtControlPortNumber,
                                                string.Empty);

                Execute();
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);

                // An error code that Execute stored before throwing is kept; only a result still
                // equal to NoError is replaced by Fail, so a caught exception is never reported as
                // success.
                if (_result == ErrorId.NoError)
                {
                    _result = ErrorId.Fail;
                }
            }

            // With no exception, this is whatever Execute left in _result.
            return _result;
        }

        /// <summary>
        /// 動作処理
        /// </summary>
        protected abstract void Execute();

        /// <summary>
        ///  DigitalLinkへコマンドを送信する
        /// </summary>
        /// <param name="commands">送信コマンド</param>
        /// <returns>コマンド送信結果</returns>
        protected CommResult SendCommand(ref List<CommandBase> commands)
        {
            // Returns the library's CommResult unconverted; each derived operation maps it to an
            // ErrorId itself.
            return _digitalLinkCom.SendCommands(commands);
        }

        #endregion メソッド
    }
}
