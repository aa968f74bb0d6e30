using System;
using System.Data;

namespace BRIROREN.Data
{
    /// <summary>
    /// 消費電力ログのデータセット: General（保存したアプリケーションの情報）と、
    /// プロジェクタごとに1表の ElectricPowerLog（表名はプロジェクタの Index、1日1行）。
    /// </summary>
    public class ElectricPowerLogDataSet : DataSet
    {
        private DataTable _general = new DataTable("General");

        public ElectricPowerLogDataSet()
        {
            this.DataSetName = "ElectricPowerLogDataSet";
            _general.Columns.Add("Version", typeof(string));
            _general.Columns.Add("ApplicationName", typeof(string));
            _general.Columns.Add("ApplicationVersion", typeof(string));
            this.Tables.Add(_general);
        }

        /// <summary>アプリケーション情報（版、名称、版の表示文字列）</summary>
        public DataTable General
        {
            get { return _general; }
        }

        /// <summary>1台分の日ごとの ECO 値と使用時間（主キーは Date）</summary>
        public class ElectricPowerLogDataTable : DataTable
        {
            public ElectricPowerLogDataTable()
            {
                this.TableName = "ElectricPowerLog";
                this.Columns.Add("IsValid", typeof(bool));
                this.Columns.Add("IsFixed", typeof(bool));
                DataColumn date = this.Columns.Add("Date", typeof(DateTime));
                this.Columns.Add("EcoLevel", typeof(int));
                this.Columns.Add("UsedTime", typeof(int));
                this.PrimaryKey = new DataColumn[] { date };
            }

            public ElectricPowerLogRow FindByDate(DateTime date)
            {
                return (ElectricPowerLogRow)this.Rows.Find(date);
            }

            protected override DataTable CreateInstance()
            {
                return new ElectricPowerLogDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElectricPowerLogRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElectricPowerLogRow);
            }
        }

        /// <summary>1日分のログ</summary>
        public class ElectricPowerLogRow : DataRow
        {
            internal ElectricPowerLogRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public bool IsValid
            {
                get { return (bool)this["IsValid"]; }
                set { this["IsValid"] = value; }
            }

            public bool IsFixed
            {
                get { return (bool)this["IsFixed"]; }
                set { this["IsFixed"] = value; }
            }

            public DateTime Date
            {
                get { return (DateTime)this["Date"]; }
                set { this["Date"] = value; }
            }

            public int EcoLevel
            {
                get { return (int)this["EcoLevel"]; }
                set { this["EcoLevel"] = value; }
            }

            public int UsedTime
            {
                get { return (int)this["UsedTime"]; }
                set { this["UsedTime"] = value; }
            }
        }
    }
}
