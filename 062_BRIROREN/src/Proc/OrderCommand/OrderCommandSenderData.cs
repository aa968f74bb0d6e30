/*
 * Carries one projector's data for an order-command send. The projector info and setting are fixed
 * by the constructor and exposed read-only; only the success flag can change, and it starts false.
 */
namespace BRIROREN.Proc.OrderCommand
{
    /// <summary>
    /// 発注機送信クラス
    /// </summary>
    public class OrderCommandSenderData
    {
        #region メンバ
        private ClsProjectorInfo _projInfo;
        private BRIROREN.Data.OrderCommandSetting _setting;
        private bool _isSuccess;
        #endregion
        #region コンストラクタ
        public OrderCommandSenderData(ClsProjectorInfo projInfo, BRIROREN.Data.OrderCommandSetting setting)
        {
        
            _projInfo = projInfo;
            _setting = setting;
            // Stays false until a caller assigns IsSuccess; nothing in this class sets it to true.
            _isSuccess = false;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 実行結果情報
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return _isSuccess;
            }
            set
            {
                _isSuccess = value;
            }
        }

        /// <summary>プロジェクタ情報を取得します。</summary>
        public ClsProjectorInfo ProjInfo { get { return _projInfo; } }

        /// <summary>発注機送信設定を取得します。</summary>
        public BRIROREN.Data.OrderCommandSetting Setting { get { return _setting; } }
        #endregion
    }
}
