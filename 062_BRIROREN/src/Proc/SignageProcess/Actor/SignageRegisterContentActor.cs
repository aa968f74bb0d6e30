/*
 * Registers one content file in two steps. PrepareStart asks whether content of this type, file
 * name and size can be registered. Run then sends the serialised content XML with the local file
 * path. After Run, a send-content actor data receives the item path from the reply, which the
 * interrupt-registration actor later writes into its single item. Both steps judge the reply with
 * getResult.
 */
using System;
using BRIROREN.Proc.SignageProcess.Data;
using FlatContentXml;
using SignageXml;
using SignageXml.Response;
using SignageXml.Info;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;
using Common = BRIROREN.Common;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageRegisterContentActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -

        /// <summary>å¾ñÑâ¾ò¸|å¯Ï²XMLä¯ÎÏ</summary>
        private ContentInfoXml _contentXml;
        #endregion

        public SignageRegisterContentActor(ContentInfoXml contentInfo)
        {
            _contentXml = contentInfo;
        }

        public override bool PrepareStart(ref ExecuteActorDataBase exeActorData)
        {
            // Only the file-name part of the path is sent as the name, and the size is read from
            // the local file, so the file must exist at that path before PrepareStart is called.
            var res = exeActorData.Client.CanRegisterContent(exeActorData.SessionId, Common.Utility.GetXmlEnumValue(_contentXml.Type), System.IO.Path.GetFileName(_contentXml.ExtendProperty.FilePath), Common.Utility.GetFileSize(_contentXml.ExtendProperty.FilePath));
            _response = new Data.SignageResponseData(new CanRegisterContentIFResponseXml(), res);

            return getResult();
        }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            var res = exeActorData.Client.RegisterContent(exeActorData.SessionId, getXmlString<ContentInfoXml>(_contentXml),
                _contentXml.ExtendProperty.FilePath);
            _response = new Data.SignageResponseData(new RegisterContentIFResponseXml(), res);

            //IFNORMALHSM-31_No.11対応
            //コンテンツ登録時応答を取得
            if (_response.Xml is RegisterContentIFResponseXml &&
                exeActorData is ExecuteSendContentActorData)
            {
                ExecuteSendContentActorData sendContentActorData = (ExecuteSendContentActorData)exeActorData;
                RegisterContentIFResponseXml responseXml = (RegisterContentIFResponseXml)_response.Xml;
                // Recorded even when the call failed, so a failed registration can leave this path
                // as whatever the reply parsed.
                sendContentActorData.RegisteredContentInfoPath = responseXml.ItemInfoPath;
            }

            return getResult();
        }

        /// <summary>
        /// Returns true when communication succeeded and the execute result is true, or when
        /// communication succeeded and the error code is AlreadyExistContent. So sending content
        /// the device already holds still counts as success. A communication failure is always
        /// false.
        /// </summary>
        protected virtual bool getResult()
        {
            if (ProjectCommDataBase.ResultCode.Success == _response.CommResult && _response.ExecuteResult)
            {
                return true;
            }
            else if (ProjectCommDataBase.ResultCode.Success == _response.CommResult
                && ErrorCode.AlreadyExistContent == _response.ErrorCode)
            {
                return true;
            }
            return false;
        }
    }
}
