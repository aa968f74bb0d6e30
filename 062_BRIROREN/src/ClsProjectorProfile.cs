/*
 * Groups a series' model entries and error-code tables into two lists created with the profile.
 * Both lists are get-only, so callers add entries in place, and nothing here links a model entry
 * to an error-code entry.
 */
using System.Collections.Generic;

namespace BRIROREN
{
    /// <summary>
    /// プロジェクタプロファイルクラス
    /// 機種単位（シリーズ）で変わる情報を管理する
    /// </summary>
    public class ClsProjectorProfile
    {
        /// <summary>
        /// プロジェクタ機種別情報クラスリスト
        /// </summary>
        public List<ClsBRIRORENModelInfo> ModelInfoList
        {
            get { return _modelInfoList; }
        }

        /// <summary>
        /// モデルタイプ単位エラーコード定義クラスリスト
        /// </summary>
        public List<ClsPMTErrCode> ErrCodeList
        {
            get { return _errCodeList; }
        }

        private List<ClsBRIRORENModelInfo> _modelInfoList = new List<ClsBRIRORENModelInfo>();
        private List<ClsPMTErrCode> _errCodeList = new List<ClsPMTErrCode>();
    }
}
