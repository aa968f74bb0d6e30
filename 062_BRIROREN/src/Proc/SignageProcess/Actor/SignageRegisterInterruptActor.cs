/*
 * Registers an interrupt from an interrupt info XML. Before sending, its single item is pointed at
 * the content path that an earlier content registration stored on the same actor data. The XML is
 * then serialised and sent. Run succeeds only on communication success with a true execute result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignageXml.Response;
using SignageXml.Info;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;
using BRIROREN.Proc.SignageProcess.Data;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    /// <summary>
    ///  割り込み情報登録
    /// </summary>
    public class SignageRegisterInterruptActor : SignageExecuteActorBase
    {
        #region mbr - 変数 -

        /// <summary>割り込み情報XML変数</summary>
        private InterruptInfoXml _interruptXml;
        #endregion

        public SignageRegisterInterruptActor(InterruptInfoXml xml)
        {
            _interruptXml = xml;
        }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            // Must run before serialisation so the XML sent carries the registered content path;
            // it throws rather than returning false.
            setContentInfoPath(exeActorData);
            
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.RegisterInterrupt(exeActorData.SessionId, getXmlString<InterruptInfoXml>(_interruptXml));
            _response = new SignageResponseData(new RegisterInterruptIFResponseXml(), res);

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 割り込み情報登録補助
        /// </summary>
        /// <param name="exeActorData"></param>
        private void setContentInfoPath(ExecuteActorDataBase exeActorData)
        {
            //IFNORMALHSM-31_No.11対応
            //ContentのExecuteActorから投げられて来ている場合      
            if (exeActorData is ExecuteSendContentActorData &&
                1 == _interruptXml.ItemList.List.Count)
            {
                // Changes the XML object held by this actor, so the new item info is still there
                // on a repeated Run.
                _interruptXml.ItemList.List[0].ItemInfo =
                    ((ExecuteSendContentActorData)exeActorData).RegisteredContentInfoPath;
            }
            else
            {
                // Reached for any other actor data type or any item count other than one, for
                // example zero or two items. The exception leaves Run before the client is called
                // and before _response is set.
                throw new ArgumentException();
            }
        }
    }
}
