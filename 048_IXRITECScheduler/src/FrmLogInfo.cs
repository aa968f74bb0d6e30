/*
 * Shows the schedule execution log in a details-view list, one row per entry, with failed entries
 * in red. The constructor takes a plain object, and only a List<ClsLogDataInfo> puts the form into
 * execute-log mode. The Load handler then builds the columns and rows and scrolls to the last row.
 * Any other object leaves the mode Unknown, so the form opens with an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN;
using IXRITECScheduler.Properties;


namespace IXRITECScheduler
{
    public class FrmLogInfo : Form
    {
        //Constant
        private const string SCHEDULE_EXECUTE_LOG_FNAME = "ScheduleExecuteLog";
        private const string SYSTEM_LOG_FNAME = "SchedulerSystemLog";

        /// <summary>
        /// This is static, so every instance shares the list handed to the most recently
        /// constructed form. The reference is stored, not copied, and is read only when Load runs.
        /// </summary>
        static List<ClsLogDataInfo> _ScheduleLogList;
        InfomationType infoType = InfomationType.Unknown;

        public FrmLogInfo(object list)
        {
            InitializeComponent();
            // This accepts List<ClsLogDataInfo> and any subclass of it. Any other type keeps
            // infoType at Unknown, so Load adds no columns and no rows.
            if(typeof(List<ClsLogDataInfo>).IsAssignableFrom(list.GetType()))
            {
                _ScheduleLogList = (List<ClsLogDataInfo>)list;
                this.infoType = InfomationType.ScheduleExecuteLog;
                this.Text = SCHEDULE_EXECUTE_LOG_FNAME;
            }
        }

        private void FrmLogInfo_Load(object sender, EventArgs e)
        {
            switch(this.infoType)
            {
                case InfomationType.ScheduleExecuteLog:
                    CreateListView_ExecuteLog();
                    break;
                case InfomationType.SchedulerSystemLog:
                    break;
                case InfomationType.Unknown:
                    break;
            }

            // Scrolls to the last row. The guard means an empty list never asks for index -1.
            if (lstLogInfo.Items.Count > 0)
            {
                lstLogInfo.EnsureVisible(lstLogInfo.Items.Count - 1);
            }
        }

        private void CreateListView_ExecuteLog()
        {
            lstLogInfo.View = View.Details;
            lstLogInfo.Columns.Add("Number", 60);
            lstLogInfo.Columns.Add("CheckedTime", 120);
            lstLogInfo.Columns.Add("DeviceName", 100);
            lstLogInfo.Columns.Add("Command", 100);
            lstLogInfo.Columns.Add("Message", 190);
            lstLogInfo.Sorting = SortOrder.None;

            // Rows follow list order, and Sorting is None, so the last row shown is the last entry
            // in the list.
            foreach (ClsLogDataInfo info in _ScheduleLogList)
            {
                ListViewItem item = new ListViewItem();
                item.Text = info.Number;
                item.SubItems.Add(info.CheckedTime);
                item.SubItems.Add(info.DeviceName);
                item.SubItems.Add(info.Command);
                item.SubItems.Add(info.Message);
                item.ForeColor = Color.White;

                // Result is compared as case-sensitive text. Only the exact string "True" stays
                // white; "False", "true" or null turn red.
                if (info.Result != "True")
                {
                    item.ForeColor = Color.Red;
                }

                lstLogInfo.Items.Add(item);
            }
        }
        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Panel pnlBottomArea;
        private ListView lstLogInfo;
        private Button btnClose;
        /// <summary>
        /// The shown code only ever sets ScheduleExecuteLog, and the SchedulerSystemLog case in
        /// Load does nothing.
        /// </summary>
        private enum InfomationType
        {
            SchedulerSystemLog,
            ScheduleExecuteLog,
            Unknown = 99
        }

        private void InitializeComponent()
        {
            this.pnlBottomArea = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lstLogInfo = new System.Windows.Forms.ListView();
            this.pnlBottomArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottomArea
            // 
            this.pnlBottomArea.Controls.Add(this.btnClose);
            this.pnlBottomArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomArea.Location = new System.Drawing.Point(0, 381);
            this.pnlBottomArea.Name = "pnlBottomArea";
            this.pnlBottomArea.Size = new System.Drawing.Size(800, 69);
            this.pnlBottomArea.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.btnClose.BackgroundImage = Resources.btn120_28_b_n;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(646, 21);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // lstLogInfo
            // 
            this.lstLogInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.lstLogInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLogInfo.HideSelection = false;
            this.lstLogInfo.Location = new System.Drawing.Point(0, 0);
            this.lstLogInfo.Name = "lstLogInfo";
            this.lstLogInfo.Size = new System.Drawing.Size(800, 381);
            this.lstLogInfo.TabIndex = 1;
            this.lstLogInfo.UseCompatibleStateImageBehavior = false;
            // 
            // FrmLogInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.lstLogInfo);
            this.Controls.Add(this.pnlBottomArea);
            this.Name = "FrmLogInfo";
            this.Load += new System.EventHandler(this.FrmLogInfo_Load);
            this.pnlBottomArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion Windows Form Designer generated code
    }
}
