/*
 * Requests projector information with a session request that posts no fields.
 */
namespace TelopCommunicator.comm.TelopInterface {
    /// <summary>
    /// プロジェクター情報取得
    /// </summary>
    internal class GetTelopProjectorInfo : TelopSessionCommBase {
        protected override string InterfaceName {
            get { return ("GetProjecterInfoIF.php"); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param"></param>
        public GetTelopProjectorInfo(TelopSessionCommParam param) : base(param) {
        }
    }
}
