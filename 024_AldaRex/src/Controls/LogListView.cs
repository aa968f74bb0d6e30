/*
 * Shows log lines in a dark details view with one headerless column, one item per line, and a text
 * color picked from each line's log type. AddLogView only appends and colors an item. The column
 * width and scroll position change only in ClearView or AdjustView, so a new line may stay cut off
 * or out of view until AdjustView runs. The focus-loss override does nothing when focus leaves the
 * view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace AldaRex.Controls
{
    internal class LogListView : ListView
    {
        #region Const, Enum
        public enum LOG_TYPE
        {
            Info = 0,
            Warn,
            Error
        }
        #endregion


        public LogListView()
        {
            // 背景色
            this.BackColor = Color.FromArgb(26, 26, 26);
            // 表示スタイル
            this.View = View.Details;
            // ヘッダー非表示
            this.HeaderStyle = ColumnHeaderStyle.None;
            // カラム追加
            this.Columns.Add("");
        }


        /// <summary>
        /// ログ表示
        /// </summary>
        /// <param name="logText"></param>
        /// <param name="type"></param>
        public void AddLogView(string logText, LOG_TYPE type = LOG_TYPE.Info)
        {
            // Invoke runs the block on the thread that owns the control and waits for it to
            // finish, so other threads can log through this method.
            Invoke(new MethodInvoker(() =>
            {
                Items.Add(logText);

                Color txtColor = Color.White;
                switch (type)
                {
                    case LOG_TYPE.Info:
                        txtColor = Color.White;
                        break;
                    case LOG_TYPE.Warn:
                        txtColor = Color.Yellow;
                        break;
                    case LOG_TYPE.Error:
                        txtColor = Color.Yellow;
                        break;
                    default:
                        break;
                }
                // The item just added is the last one, because adding it and coloring it run in
                // the same delegate on the UI thread.
                this.Items[this.Items.Count - 1].ForeColor = txtColor;
            }));
        }

        /// <summary>
        /// View Clear
        /// </summary>
        public void ClearView()
        {
            Items.Clear();
            AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.Refresh();
        }

        /// <summary>
        /// View更新
        /// </summary>
        public void AdjustView()
        {
            AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            // 選択中の状態はスクロールしない
            if (0 < Items.Count && SelectedItems.Count == 0)
            {
                // With no items nothing scrolls; otherwise EnsureVisible with the last index
                // brings the newest line into view.
                EnsureVisible(Items.Count - 1);
            }
            this.Focus();
        }


        #region Override
        /// <summary>
        /// ロストフォーカス
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            // ロストフォーカスは何もしない
            // 選択状態にしない対策
        }
        #endregion
    }
}
