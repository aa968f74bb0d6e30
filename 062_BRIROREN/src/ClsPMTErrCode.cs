/*
 * Defines error-code tables per model type. A ClsPMTErrCode holds the SeriesID, PJType and
 * InfoVersion keys plus a list of ClsPMTBitErrInfo entries, each pairing a bit number with an
 * error text. The list starts empty and can be replaced through its setter. Nothing here keeps bit
 * numbers unique or within a range.
 */
using System.Collections.Generic;

namespace BRIROREN
{
    /// <summary>
    /// モデルタイプ単位エラーコード定義クラス
    /// モデルタイプ単位に以下項目を管理する
    /// ・エラーコード
    /// </summary>
    public class ClsPMTErrCode
    {
        private ulong _seriesID;
        private string _PJType;
        private int _infoVersion;
        private List<ClsPMTBitErrInfo> _BitInfoList = new List<ClsPMTBitErrInfo>();


        /// <summary>
        /// モデルシリーズID
        /// </summary>
        public ulong SeriesID
        {
            get { return _seriesID; }
            set { _seriesID = value; }
        }
        /// <summary>
        /// モデルタイプ
        /// </summary>
        public string PJType
        {
            get { return _PJType; }
            set { _PJType = value; }
        }


        /// <summary>
        /// Infoバージョン
        /// </summary>
        public int InfoVersion
        {
            get { return _infoVersion; }
            set { _infoVersion = value; }
        }


        /// <summary>
        /// ビットエラー定義クラスリスト
        /// </summary>
        public List<ClsPMTBitErrInfo> BitInfoList
        {
            get { return _BitInfoList; }
            // Replaces the list reference; if null is assigned, later readers get null instead of
            // an empty list.
            set { _BitInfoList = value; }
        }
    }

    /// <summary>
    /// ビットエラー定義クラス
    /// </summary>
    public class ClsPMTBitErrInfo
    {
        private int _BitNum;
        private string _ErrStr;
        /// <summary>
        /// ビット番号
        /// </summary>
        public int BitNum
        {
            get { return _BitNum; }
            set { _BitNum = value; }
        }

        /// <summary>
        /// エラー内容文字列
        /// </summary>
        public string ErrStr
        {
            get { return _ErrStr; }
            set { _ErrStr = value; }
        }
    }
}
