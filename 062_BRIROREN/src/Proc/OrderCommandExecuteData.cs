/*
 * Pairs one control request setting with the projector infos it is sent to, as the input to an
 * execute process.
 */
using BRIROREN.Data;

//
//	プロジェクター制御要求の実行のデータを扱うクラス
//

namespace BRIROREN.Proc
{
    public class OrderCommandExecuteData
    {
        #region メンバ変数
        /// <summary>
        /// 制御要求設定
        /// </summary>
        private OrderCommandSetting _setting;
        private ClsProjectorInfo[] _projInfos;

        #endregion

        #region プロパティ
        /// <summary>
        /// 制御要求設定取得
        /// </summary>
        public OrderCommandSetting Setting
        {
            get { return _setting; }
        }

        /// <summary>
        /// ProjectorInfoのInfo配列
        /// </summary>
        public ClsProjectorInfo[] ProjInfos
        {
            get { return _projInfos; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 実行データ設定のコンストラクタ
        /// </summary>
        /// <param name="setting">制御要求設定</param>
        public OrderCommandExecuteData(OrderCommandSetting setting, ClsProjectorInfo[] projInfos)
        {
            _setting = setting;
            // Both references are stored as given, with no copy and no null check; a null
            // projInfos surfaces only when the execute process enumerates it.
            _projInfos = projInfos;
        }


        #endregion

    }
}
