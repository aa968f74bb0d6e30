/*
 * A drop-down list of every integer from Min to Max, shown with at least two digits; Value reads
 * and selects an item by its number. Setting Min or Max rebuilds the list and selects its first
 * item, so the earlier selection is lost. A new instance holds 00 to 23 with 00 selected, and Min
 * = 5 with Max = 7 gives "05", "06", "07".
 */
using System;
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// 整数用ComboBox.
    /// </summary>
    public class IntegerComboBox : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// Held in fields so that Min and Max can each rebuild using the other's current value.
        /// </summary>
        private int _min;
        private int _max;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 整数用ComboBoxで表示する最小値。
        /// </summary>
        public int Min
        {
            get { return _min; }
            set
            {
                _min = value;
                // Setting Min above the current Max empties the list until Max is raised: Min = 30
                // with Max 23 gives no items.
                setItem(_min, _max);
            }
        }
        /// <summary>
        /// 整数用ComboBoxで表示する最大値。
        /// </summary>
        public int Max
        {
            get { return _max; }
            set
            {
                _max = value;
                setItem(_min, _max);
            }
        }

        /// <summary>
        /// 選択された値。
        /// </summary>
        public int Value
        {
            get
            {
                // With no item selected, as after an empty range, SelectedItem is null and this
                // cast throws.
                return ((IntegerComboboxItem)SelectedItem).Value;
            }
            set
            {
                // A value that is not in the list leaves the current selection unchanged.
                selectedItem(value);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IntegerComboBox()
        {
            InitializeComponent();

            // DropDownList allows only picking listed items, with no typed text.
            DropDownStyle = ComboBoxStyle.DropDownList;
            _min = 0;
            _max = 23;

            setItem(_min, _max);
            // setItem already selected index 0, which holds _min, so this selects the same item.
            selectedItem(_min);

        }
        /// <summary>
        /// 引数で渡された値を選択状態にする。
        /// </summary>
        /// <param name="item"></param>
        private void selectedItem(int item)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // Linear search by value; items are consecutive and unique, so at most one
                // matches.
                if (((IntegerComboboxItem)Items[i]).Value == item)
                {
                    this.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 引数で渡された範囲の値をアイテムに入れる。
        /// </summary>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        private void setItem(int min, int max)
        {
            // Cleared first, so an invalid range leaves the list empty instead of showing the old
            // items.
            Items.Clear();
            int count = 0;
            // 不適切な値の場合は何もしない。
            if (max < min)
            {
                return;
            }
            for (int i = min; i <= max; i++)
            {
                Items.Add(new IntegerComboboxItem(i));
                ++count;
            }
            // At most 30 items show at once; longer ranges scroll.
            MaxDropDownItems = 30;  //最大表示数30
            // Only reached with at least one item, because min <= max means min itself was added.
            SelectedIndex = 0;
        }


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// コンボボックスのアイテム用クラス
        /// </summary>
        private class IntegerComboboxItem
        {
            private int _value;

            public int Value { get { return _value; } }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="value"></param>
            public IntegerComboboxItem(int value)
            {
                this._value = value;
            }
            /// <summary>
            /// 文字列情報を出力する
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // "00" pads to two digits: 5 gives "05", 123 gives "123", -3 gives "-03".
                return String.Format("{0:00}", _value);
            }
        }
    }
}
