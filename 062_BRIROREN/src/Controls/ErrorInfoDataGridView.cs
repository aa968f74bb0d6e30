/*
 * Lists error projector entries newest first, capped at 2100 rows, and keeps them in step with an
 * ErrorProjInfoList by two paths. ListOperation events add, remove or clear single rows straight
 * away. ListChanged events restart a one-shot 250 ms timer whose callback rebuilds the whole grid,
 * so a burst of changes ends in one rebuild. A rebuild runs only while bMakeGrid is true.
 * SetErrProjInfoList and SetMakeGridList turn it on, and a completed rebuild turns it off, so
 * timer-driven rebuilds do nothing until it is set again. Work arriving on other threads is passed
 * to the UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// エラー一覧データグリッドビュー
    /// </summary>
    public class ErrorInfoDataGridView : LastMemoryDataGridView
    {
        #region FIELD

        // 描画間隔
        private const int UPDATE_INTERVAL = 250;

        // エラープロジェクタ情報リスト
        private BRIROREN.Data.ErrorProjInfoList _errorProjInfoList;

        // 更新用タイマ
        private System.Threading.Timer _updateTimer;

        // RCアクティベーション情報
        private TALTEREL.RemoteInterface.Data.RemoteActivationInfo _activationInfo;
        // アクティベーション無効LTエラー情報取得フラグ
        private bool _bInvalidActivation;
        // グリッドを作成するリスト
        private bool bMakeGrid = true;

        #endregion FIELD


        #region CONSTRUCTOR

        /// <summary>
        /// エラー一覧データグリッドビュー
        /// </summary>
        public ErrorInfoDataGridView()
        {
            _brirorenDataControl = BRIROREN.ClsBRIRORENDataControl.GetInstance();
            // With both due time and period set to Infinite, the timer is created stopped; it
            // fires only after Change is called in _errorProjInfoList_ListChanged.
            _updateTimer = new System.Threading.Timer(update, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }

        #endregion CONSTRUCTOR

        #region PUBLIC METHOD

        /// <summary>
        /// グリッドを作成するリストをセットする
        /// </summary>
        /// <param name="bFlag">フラグ</param>
        public void SetMakeGridList(bool bFlag)
        {
            this.bMakeGrid = bFlag;
        }

        /// <summary>
        /// RCアクティベーション情報をセットする
        /// </summary>
        /// <param name="activationInfo">RCアクティベーション情報</param>
        public void SetActivationInfo(TALTEREL.RemoteInterface.Data.RemoteActivationInfo activationInfo)
        {
            this._activationInfo = activationInfo;
            // activationInfo must not be null, because Status is read at once. Any status other
            // than Valid marks activation invalid, which makes SetRowData leave the detail column
            // empty.
            if (this._activationInfo.Status == TALTEREL.Activation.ActivateStatus.Valid)
            {
                this._bInvalidActivation = false;
            }
            else
            {
                this._bInvalidActivation = true;
            }
        }

        /// <summary>
        /// エラープロジェクタ情報リストをセットする
        /// </summary>
        /// <param name="errorProjInfoList">エラープロジェクタ情報リスト</param>
        public void SetErrProjInfoList(BRIROREN.Data.ErrorProjInfoList errorProjInfoList)
        {
            #region リスト変更イベントの削除と追加

            // Handlers are moved only when the reference changes, so passing the same list twice
            // does not attach them twice and double every add or remove.
            if (!object.ReferenceEquals(_errorProjInfoList, errorProjInfoList))
            {

                if (_errorProjInfoList != null)
                {
                    // Detaching from the old list keeps its later events from editing this grid.
                    _errorProjInfoList.ListChanged -= new EventHandler(_errorProjInfoList_ListChanged);
                    _errorProjInfoList.ListOperation -= new BRIROREN.Data.ErrGridEventHandler(_errorProjInfoList_ListOperation);
                }

                _errorProjInfoList = errorProjInfoList;

                if (_errorProjInfoList != null)
                {
                    _errorProjInfoList.ListChanged += new EventHandler(_errorProjInfoList_ListChanged);
                    _errorProjInfoList.ListOperation += new BRIROREN.Data.ErrGridEventHandler(_errorProjInfoList_ListOperation);
                }
            }
            #endregion
            // The flag is forced on and the grid rebuilt even when the same list is passed again.
            SetMakeGridList(true);
            renewDataGrid();
        }

        #endregion PUBLIC METHOD


        #region INNNER METHOD

        /// <summary>
        /// エラープロジェクタリスト　変更イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _errorProjInfoList_ListChanged(object sender, EventArgs e)
        {
            // Each call moves the due time 250 ms ahead with no repeat, so changes arriving 100 ms
            // apart keep postponing the single rebuild.
            _updateTimer.Change(UPDATE_INTERVAL, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// スレッド通知
        /// </summary>
        /// <param name="obj">データ</param>
        private void update(object obj)
        {
            // Runs on a thread-pool thread, which is why renewDataGrid checks InvokeRequired.
            renewDataGrid();
        }

        /// <summary>
        /// データグリッドビューの表示内容を作成しなおす。
        /// </summary>
        public void renewDataGrid()
        {

            if (this.InvokeRequired)
            {
                // BeginInvoke queues the rebuild on the UI thread and returns without waiting for
                // it.
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(renewDataGridCore));
                return;
            }

            renewDataGridCore();
        }

        /// <summary>
        /// データグリッドビューの表示内容を作成しなおす（コア）
        /// </summary>
        public void renewDataGridCore()
        {
            // Any exception ends the rebuild silently, keeping the rows added so far and leaving
            // the flag on.
            try
            {
                if (!this.bMakeGrid)
                    return;
                // Rows are cleared before the null check, so a null list leaves an empty grid and
                // the flag still on.
                this.Rows.Clear();

                if (null == this._errorProjInfoList) return;
                // ログ最大件数が2000件なので念のため2100件まで表示対象とする
                BRIROREN.ClsErrorProjectorInfo[] errorProjectorInfoArray = this._errorProjInfoList.ToArray();
                // Only the newest 2100 entries are shown. With 2500 entries, iCount is 2100, i = 0
                // reads index 2499 and i = 2099 reads index 400, so the 400 oldest are skipped.
                int iCount = (errorProjectorInfoArray.Length > 2100) ? 2100 : errorProjectorInfoArray.Length;

                if (0 < iCount)
                {

                    DataGridViewRow[] rows = new DataGridViewRow[iCount];
                    int nIndex = errorProjectorInfoArray.Length - 1;
                    for (int i = 0; i < iCount; i++)
                    {
                        // 新しい情報を上に表示させる
                        BRIROREN.ClsErrorProjectorInfo info = errorProjectorInfoArray[nIndex - i];
                        DataGridViewRow newRow = SetRowData(info);
                        rows[i] = newRow;

                        // 描画待ち
                        System.Windows.Forms.Application.DoEvents();
                        // DoEvents above processes pending messages between rows, so the grid
                        // repaints as it fills, and queued handlers, including ListOperation calls
                        // sent by BeginInvoke, can run in the middle of this loop.
                        Rows.AddRange(new DataGridViewRow[] { rows[i] });

                        // If a handler run during DoEvents turned the flag off, filling stops with
                        // the rows added so far.
                        if (!this.bMakeGrid)
                            break;
                    }
                }
                // Reached after a full fill, an early stop or an empty list.
                this.bMakeGrid = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// エラー／アラートプロジェクタ情報リストのデータが変更されたとき、新しくDataGridを作る
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="e"></param>
        public void _errorProjInfoList_ListOperation(BRIROREN.Data.EnuListOperation operation, BRIROREN.Data.ErrGridEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    // A null event argument gives a null info, which the add and remove paths
                    // ignore.
                    this.operationDataGrid(operation, e?.GetInfo);
                }));
                return;
            }

            this.operationDataGrid(operation, e?.GetInfo);
        }

        /// <summary>
        /// DataGridの表示を更新する（追加、削除、クリア）
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="info"></param>
        public void operationDataGrid(BRIROREN.Data.EnuListOperation operation, BRIROREN.ClsErrorProjectorInfo info)
        {
            switch (operation)
            {

                case BRIROREN.Data.EnuListOperation.Add:
                    this.addDataGridCore(info);
                    break;

                case BRIROREN.Data.EnuListOperation.Remove:
                    this.removeDataGridCore(info);
                    break;

                case BRIROREN.Data.EnuListOperation.Clear:
                    this.clearDataGridCore();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// DataGridの表示をクリア
        /// </summary>
        public void clearDataGridCore()
        {
            // Rows are cleared only when the list has no entries left; a clear event while entries
            // remain leaves the grid as it is.
            if (this._errorProjInfoList.Count == 0)
            {
                this.Rows.Clear();
            }
        }

        /// <summary>
        /// DataGridの表示を削除
        /// </summary>
        /// <param name="info"></param>
        private void removeDataGridCore(BRIROREN.ClsErrorProjectorInfo info)
        {
            if (info == null)
            {
                return;
            }

            // ToList copies the rows first, because removing from the collection while enumerating
            // it directly would throw.
            foreach (System.Windows.Forms.DataGridViewRow targetRow in this.Rows.Cast<System.Windows.Forms.DataGridViewRow>().ToList())
            {
                // Every row tagged with this projector index is removed, not only the one for this
                // entry.
                if ((string)targetRow.Tag == info.ProjIndex)
                {
                    this.Rows.Remove(targetRow);
                }
            }
        }

        /// <summary>
        /// DataGridの表示を追加
        /// </summary>
        /// <param name="info"></param>
        public void addDataGridCore(BRIROREN.ClsErrorProjectorInfo info)
        {
            try
            {
                if (info == null)
                {
                    return;
                }

                System.Windows.Forms.DataGridViewRow newRow = SetRowData(info);
                lock (this)
                {
                    // At 2100 rows the bottom row, the oldest, at index 2099 is dropped before
                    // inserting at the top, so the count stays at 2100.
                    if (2100 <= this.Rows.Count)
                        this.Rows.RemoveAt(2099);
                    this.Rows.Insert(0, newRow);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// ErrorInfoDataGridViewへの表示項目セット
        /// </summary>
        /// <param name="info">エラープロジェクタ情報</param>
        /// <returns>ErrorInfoDataGridView</returns>
        ///
        private System.Windows.Forms.DataGridViewRow SetRowData(BRIROREN.ClsErrorProjectorInfo info)
        {
            System.Windows.Forms.DataGridViewRow newRow = new System.Windows.Forms.DataGridViewRow();
            // CreateCells gives the row one cell per column of this grid, and SetValues fills them
            // in column order.
            newRow.CreateCells(this);

            if (!this._bInvalidActivation)
            {
                newRow.SetValues(
                    info.CheckedTime
                    , this._brirorenDataControl.ProjectorInfo.GetParentGroupName(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorName(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorIPAddress(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorModelName(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorSerialNumber(info)
                    , GetErrorStatusImage(info.ErrorStatus, null)
                    , info.DetailInfo);
            }
            else
            {
                // This passes one value fewer than above, so the last column, the detail
                // information, stays empty while activation is invalid.
                newRow.SetValues(
                    info.CheckedTime
                    , this._brirorenDataControl.ProjectorInfo.GetParentGroupName(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorName(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorIPAddress(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorModelName(info.ProjIndex)
                    , this._brirorenDataControl.ProjectorInfo.GetProjectorSerialNumber(info)
                    , GetErrorStatusImage(info.ErrorStatus, null));
            }
            // removeDataGridCore matches rows by this tag.
            newRow.Tag = info.ProjIndex;

            return newRow;
        }

        #endregion INNNER METHOD
    }
}
