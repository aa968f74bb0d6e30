/*
 * Holds the numbers behind one error: threshold, measured value, remaining hour and date
 * estimates, and the part's type and ID. Each constructor fills these from a different source.
 * UpperLimitPartsData supplies its double value as the measured value, PreWarningPartsData its use
 * since reset plus the remaining estimates, and ContinuousOperationPartsData its elapsed time. The
 * Int properties floor the doubles for integer use, such as the threshold-multiple check in
 * ErrorStatusContinuousOperation.
 */
using System;
using TALTEREL.ModelInformation;
using System.Runtime.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// エラー詳細（限界値あやしくなってきていたら値）
    /// </summary>
    [Serializable]
    public partial class ErrorStatusValue
    {
        //想定する限界値あやしくなってきてる値
        private double _upperThreshold;

        //エラー発生時の現在の実測値
        private double _projectorStatusValue;

        //リセット操作を促す推定値
        private double _remainingHour;
        private double _remainingDate;

        //エラーとなっているパーツの分類をPARTSTYPEクラスから取得
        private PartsType _errorPartsType;

        //エラーとなっているパーツのID
        private string _errorPartsId;

        /// <summary>詳細エラーごとのしきい値</summary>
        public double UpperThreshold
        {
            get { return _upperThreshold; }
            set { _upperThreshold = value; }
        }

        /// <summary>プロジェクタ内部ステータスの値（内部情報の値が入る）</summary>
        public double ProjectorStatusValue
        {
            get { return _projectorStatusValue; }
            set { _projectorStatusValue = value; }
        }


        /// <summary>
        /// 残推定時間
        /// </summary>
        public double RemainingHour
        {
            get { return _remainingHour; }
            set { _remainingHour = value; }
        }

        /// <summary>
        /// 残推定日
        /// </summary>
        public double RemainingDate
        {
            get { return _remainingDate; }
            set { _remainingDate = value; }
        }

        public PartsType ErrorPartsType
        {
            get { return _errorPartsType; }
            set { _errorPartsType = value; }
        }

        /// <summary>エラーとなっているパーツのＩＤ</summary>
        public string ErrorPartsId
        {
            get { return _errorPartsId; }
            set { _errorPartsId = value; }
        }

        /// <summary>パーツを一意に特定できるIDを返す</summary>
        public string ErrorPartsDefId
        {
            // Formats the part ID and the type's ToString text into one key; a null ID formats as
            // empty, giving "()_(" followed by the type text and ")".
            get { return string.Format("({0})_({1})", _errorPartsId, _errorPartsType); }
        }
        public int UpperThresholdInt
        {
            get
            {
                // Floor then cast: 12.7 gives 12 and -0.5 gives -1; any threshold below 1 gives 0.
                return (int)Math.Floor(_upperThreshold);
            }
        }
        public int ProjectorStatusValueInt
        {
            get
            {
                return (int)Math.Floor(_projectorStatusValue);
            }
        }
        public int RemainingHourInt
        {
            get
            {
                return (int)Math.Floor(_remainingHour);
            }
        }
        public int RemainingDateInt
        {
            get
            {
                return (int)Math.Floor(_remainingDate);
            }
        }

        /// <summary>
        /// Guid.Empty unless set through this property or the Guid constructor; with OptionalField,
        /// serialized data without the field deserializes to the Guid default, which is Guid.Empty.
        /// </summary>
        public Guid Id { get { return _id; } set { _id = value; } }
        [OptionalField(VersionAdded = 2)]
        private Guid _id = Guid.Empty;


        public ErrorStatusValue() { }

        /// <summary>
        /// Leaves the part ID null and Id empty.
        /// </summary>
        public ErrorStatusValue(double upperThreshold, double statusValue, double remainingHour, double remainingDate, PartsType partsType)
        {
            _upperThreshold = upperThreshold;
            _projectorStatusValue = statusValue;
            _remainingHour = remainingHour;
            _remainingDate = remainingDate;
            _errorPartsType = partsType;
        }

        public ErrorStatusValue(UpperLimitPartsData data)
        {
            // Remaining hour and date stay 0 for this source.
            _upperThreshold = data.Threshold;

            //Double型を使用する
            _projectorStatusValue = data.DoubleValue;

            //パーツ種別
            _errorPartsType = data.Type;

            //パーツIDも設定する
            _errorPartsId = data.PartsId;
        }

        public ErrorStatusValue(PreWarningPartsData data)
        {
            _upperThreshold = data.Threshold;
            // The measured value here is total use since reset, and the remaining estimates are
            // copied as well.
            _projectorStatusValue = data.ResetTotalUseHour;

            //パーツ種別
            _errorPartsType = data.Type;

            //パーツIDも設定する
            _errorPartsId = data.PartsId;

            //リセット特にに必要な情報
            _remainingHour = data.RemainingHour;
            _remainingDate = data.RemainingDate;
        }


        public ErrorStatusValue(ContinuousOperationPartsData data)
        {
            _upperThreshold = data.Threshold;
            // Elapsed time becomes the measured value that ErrorStatusContinuousOperation divides
            // by the threshold.
            _projectorStatusValue = data.ElapsedTime;

            //パーツ種別
            _errorPartsType = data.Type;

            //パーツIDも設定する
            _errorPartsId = data.PartsId;
        }

        public ErrorStatusValue(Guid id)
        {
            // Sets only Id; all numbers stay 0 and the part ID stays null.
            this._id = id;
        }
    }
}
