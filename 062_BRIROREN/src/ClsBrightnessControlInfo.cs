namespace BRIROREN
{
    /// <summary>
    /// 一括輝度調整(明るさ制御パターン)情報: インデックス、名前、メモ
    /// </summary>
    public class ClsBrightnessControlInfo
    {
        private string _Index = string.Empty;
        private string _Name = string.Empty;
        private string _Memo = string.Empty;

        public string Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
        }
    }
}
