/*
 * Session request with no post fields of its own; it sends only the credentials and session
 * cookies to the projector info interface script.
 */
using System;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// 案内ディスプレイ情報
    /// </summary>
    class GetFlatContentProjectorInfo : FlatContentSessionCommBase
    {
        #region プロパティ

        protected override String InterfaceName
        {
            get { return "GetProjecterInfoIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public GetFlatContentProjectorInfo(FlatContentSessionCommParam param)
            : base(param)
        {
        }

        #endregion
    }
}
