namespace BRIROREN.Data
{
    /// <summary>
    /// 画面共通の定義
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// メインタブの並び(TabControl_Main のタブ番号)
        /// </summary>
        public enum MainTabCount
        {
            /// <summary>0.機器一覧</summary>
            Main = 0,
            /// <summary>1.地図</summary>
            Map = 1,
            /// <summary>2.カメラ監視</summary>
            CameraImage = 2,
            /// <summary>3.LANプレビュー</summary>
            LANPreview = 3,
            /// <summary>4.異常機器</summary>
            ErrorProjector = 4,
            /// <summary>5.EWS</summary>
            EarlyWarning = 5,
        }

        /// <summary>
        /// 地図に置く機器の種類(ClsProjectorInfo.CategoryStatus の値。EnuCategoryStatus と同じ番号)
        /// </summary>
        public enum ProjectionStatus
        {
            /// <summary>0.プロジェクタ</summary>
            CATEGORY_LAMP = EnuCategoryStatus.Projector,
            /// <summary>1.フラットパネルディスプレイ</summary>
            CATEGORY_FILTER = EnuCategoryStatus.FlatPanel,
            /// <summary>2.インフォメーション</summary>
            CATEGORY_FREEZE = EnuCategoryStatus.InfoLite,
            /// <summary>3.グループ</summary>
            CATEGORY_GROUP = EnuCategoryStatus.Group,
            /// <summary>99.その他</summary>
            CATEGORY_UNKNOWN = EnuCategoryStatus.Other,
        }
    }
}
