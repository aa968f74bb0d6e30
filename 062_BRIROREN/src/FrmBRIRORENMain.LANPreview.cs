using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN.View;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// LAN preview tab: paging, one page of previews, the previews' mouse handling and the timed
    /// image refresh, in the way the camera tab does the same for its images.
    /// </summary>
    public partial class FrmBRIRORENMain
    {
        /// <summary>
        /// Recomputes the page count from the previews that qualify and keeps the current page
        /// inside it.
        /// </summary>
        private void SetLANPreviewPage()
        {
            int perPageMax = _lanPreviewHorizonMaxNum * _lanPreviewVerticalMaxNum;
            if (perPageMax > 0)
            {
                _lanPreviewPageTotal = (int)Math.Ceiling((decimal)lstLANPreviewInfo.Count / perPageMax);
                if (_lanPreviewPageTotal == 0)
                {
                    _lanPreviewPageTotal = 1;
                }
            }
            else
            {
                _lanPreviewPageTotal = 1;
            }
            if (_lanPreviewPageNow > _lanPreviewPageTotal)
            {
                _lanPreviewPageNow = _lanPreviewPageTotal;
            }
            if (_lanPreviewPageNow < 1)
            {
                _lanPreviewPageNow = 1;
            }
        }

        /// <summary>
        /// Puts one page of previews on the panel, starting at startIndex of the qualifying
        /// projectors, and asks the thread for their images.
        /// </summary>
        private void SetLANPreviewImage(int startIndex)
        {
            DisposeLanPreview();
            _pnlLANPreview.Controls.Clear();

            int perPageMax = _lanPreviewHorizonMaxNum * _lanPreviewVerticalMaxNum;
            if (perPageMax == 0)
            {
                perPageMax = 1;
            }
            if (lstLANPreviewInfo.Count == 0)
            {
                lblNotRegistrationPreviewWarning.Visible = true;
                _pnlLANPreview.Controls.Add(lblNotRegistrationPreviewWarning);
                return;
            }
            lblNotRegistrationPreviewWarning.Visible = false;

            string findID = (TreeView_LANPreview.SelectedNode != null) ? (string)TreeView_LANPreview.SelectedNode.Tag : string.Empty;
            List<ClsProjectorInfo> targetProjList = new List<ClsProjectorInfo>();
            for (int i = startIndex; i < lstLANPreviewInfo.Count && i < startIndex + perPageMax; i++)
            {
                ClsProjectorInfo target = lstLANPreviewInfo[i];
                LANPreviewImageView lanPreview = MakeLANPreview(target, perPageMax);
                lstLANPreviewImage.Add(lanPreview);

                Point loc = lanPreview.Location;
                _pnlLANPreview.Controls.Add(lanPreview);
                lanPreview.Location = loc;
                lanPreview.SetLANPreviewImageView(target, _BRIRORENMainControl.BRIRORENDataControl, true);
                lanPreview.SelectLANPreviewIndex(findID);
                lanPreview.ActiveSelect(findID == target.Index);
                if (findID == target.Index)
                {
                    lanPreview.BringToFront();
                }
                targetProjList.Add(target);
            }

            _BRIRORENThread.SetLanPreviewTargetProjList(targetProjList);
            _BRIRORENThread.GetLANPreviewImage(null);
        }

        /// <summary>
        /// Takes the previews off the panel and frees them.
        /// </summary>
        private void DisposeLanPreview()
        {
            foreach (LANPreviewImageView lanPreview in lstLANPreviewImage)
            {
                _pnlLANPreview.Controls.Remove(lanPreview);
                lanPreview.Dispose();
            }
            lstLANPreviewImage.Clear();
        }

        /// <summary>
        /// Status image of one projector for the LAN preview information grid.
        /// </summary>
        private Bitmap GetLANPreviewProjectorStatusImage(ClsProjectorInfo projInfo)
        {
            return GetProjectorStatusImage(projInfo);
        }

        /// <summary>
        /// Runs on the preview timer: while the LAN preview tab shows, asks for the images of the
        /// previews on the current page, then re-arms the timer for one shot.
        /// </summary>
        private void UpdatePreviewImage()
        {
            if (TabControl_Main.SelectedIndex == (int)BRIROREN.Data.Define.MainTabCount.LANPreview && lstLANPreviewImage.Count > 0)
            {
                _BRIRORENThread.GetLANPreviewImage(null);
            }
            _previewImageDisplayTimer.Change(5000, -1);
        }

        /// <summary>
        /// A left click highlights the preview, selects its projector in the tree and shows its
        /// information row; the position is kept for dragging.
        /// </summary>
        private void lanPreviewIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            LANPreviewImageView lanPreview = (LANPreviewImageView)sender;
            ClsProjectorInfo target = (ClsProjectorInfo)lanPreview.Tag;
            lanPreview.BringToFront();
            diffPoint = e.Location;

            foreach (LANPreviewImageView view in lstLANPreviewImage)
            {
                view.ActiveSelect(view == lanPreview);
            }
            SetLANPreviewInfo(target);

            TreeNode selectNode = GetTreeNode(target.Index, TreeView_LANPreview.Nodes);
            if (selectNode != null)
            {
                TreeView_LANPreview.AfterSelect -= TreeView_LANPreview_AfterSelect;
                TreeView_LANPreview.SelectedNode = selectNode;
                TreeView_LANPreview.AfterSelect += TreeView_LANPreview_AfterSelect;
            }
        }

        /// <summary>Drags the preview inside the panel while the left button is down.</summary>
        private void lanPreviewIcon_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !diffPoint.HasValue)
            {
                return;
            }
            LANPreviewImageView lanPreview = (LANPreviewImageView)sender;
            int moveX = Math.Max(0, Math.Min(_pnlLANPreview.Width - lanPreview.Width, lanPreview.Left + e.X - diffPoint.Value.X));
            int moveY = Math.Max(0, Math.Min(_pnlLANPreview.Height - lanPreview.Height, lanPreview.Top + e.Y - diffPoint.Value.Y));
            lanPreview.Location = new Point(moveX, moveY);
        }

        /// <summary>Ends a drag.</summary>
        private void lanPreviewIcon_MouseUp(object sender, MouseEventArgs e)
        {
            diffPoint = null;
        }

        /// <summary>The wheel scrolls the preview panel.</summary>
        private void lanPreviewIcon_MouseWheel(object sender, MouseEventArgs e)
        {
            _pnlLANPreview.Focus();
        }

        /// <summary>Shows the projector's name over the preview.</summary>
        private void lanPreviewIcon_MouseHover(object sender, EventArgs e)
        {
            LANPreviewImageView lanPreview = (LANPreviewImageView)sender;
            ClsProjectorInfo target = lanPreview.Tag as ClsProjectorInfo;
            if (target != null)
            {
                new ToolTip().SetToolTip(lanPreview, target.Name);
            }
        }

        /// <summary>
        /// Push notification polling: the devices that notified are read again through the
        /// thread (the polling timer is armed only where push notification is in use).
        /// </summary>
        private void CheckPushNotify()
        {
            List<string> lstNotifyList = new List<string>();
            foreach (ClsProjectorInfo projInfo in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList)
            {
                if (projInfo.PushNotification)
                {
                    lstNotifyList.Add(projInfo.EWSDeviceID);
                }
            }
            if (lstNotifyList.Count > 0)
            {
                _BRIRORENThread.UpdateEWSPushNotifyDeviceInformation(lstNotifyList);
            }
        }

        /// <summary>Tells the user that the service could not be reached.</summary>
        private void PJAWCommErrorMessage(string message)
        {
            IxritecMessageBox.Show(message, TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
