/*
 * Rebuilds the map tab control from the group and projector lists held by the data control. Each
 * category group gets its own tab and a trash icon, and a MapImageView icon is built for every
 * positioned projector and group. The device grid is filled with projectors from the selected tab
 * and from the groups below it, and the icons for the selected tab are placed on its page over the
 * background image loaded from the group's file. The method then syncs the active icon with the
 * grid row, sets the button states, and removes tabs whose group has gone. The method shares
 * lstMapSetting, iMapSetting, iSelectTabPage and bMapNormalFlag with the rest of the form, and
 * createThumbnail is a separate fit-and-center image helper.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BRIROREN.Properties;
using TALTEREL.Gui.Window;
using TALTEREL.Gui.Control;
using BRIROREN.View;
using System.Linq;

#endregion

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        /// <summary>
        /// Recomputes the whole map view from scratch on each call. It clears page contents, the
        /// icon list and the grid first, so calling it again rebuilds everything rather than adding
        /// to what is already there.
        /// </summary>
        private void MakeTabViewMap()
        {
            // Any exception in the steps below, such as a failed int.Parse on a stored coordinate
            // or tab tag, stops the rebuild at that point and is discarded by the catch at the
            // end. Tabs, icons and grid rows stay as far as they got.
            try
            {
                // 配置図対象選択(タブ切り替え)
                #region 配置図切り替え

                lstMapSetting.Clear();
                // iMapSetting is reset together with lstMapSetting and is increased each time an
                // icon is added to that list, so the two stay equal through this method.
                iMapSetting = 0;

                for (int i = 0; i < this.TabControl_Map.TabPages.Count; i++)
                {
                    // Removes every control from every page, including icons and trash icons from
                    // the previous build. Later steps add icons back only to the selected page.
                    this.TabControl_Map.TabPages[i].Controls.Clear();
                }

                // Holds the Index of every category group that ends up with a tab in the loop
                // below. The cleanup steps at the end remove any tagged tab whose group ID is not
                // in this list.
                List<string> lstGroupID = new List<string>();

                // 選択している配置図タブのタブ位置を保存する（タブの位置を再配置する前に保存しないと、正確に選択した配置図のタブにならないため）
                iSelectTabPage = TabControl_Map.SelectedIndex;

                // Counts the category groups handled so far. After its increment it is used as the
                // page position that receives the trash icon. For example, the first qualifying
                // group gives 1, so its trash goes on TabPages[1].
                int iCreateTab = 0;
                // Walks the group list in order, matching each category group to an existing tab
                // by the group ID stored in the tab's Tag, or creating a tab for it.
                foreach (var LoopVar in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
                {
                    // Only groups whose category is Projector, Camera or RMIA_Camera get a tab,
                    // and the group with Index "20000" never gets one. Every other group takes the
                    // else branch, which adds a trash icon to the first page instead.
                    if (LoopVar.Index != "20000" && (LoopVar.CategoryStatus == (int)EnuCategoryStatus.Projector || LoopVar.CategoryStatus == (int)EnuCategoryStatus.Camera || LoopVar.CategoryStatus == (int)EnuCategoryStatus.RMIA_Camera))//カテゴリ
                    {
                        String tabName = LoopVar.Name;
                        Boolean bAddTabFlag = false;
                        for (int iOldTabCount = 0; iOldTabCount < this.TabControl_Map.TabPages.Count; iOldTabCount++)//現在のTabPage分ループ
                        {
                            // A page whose Tag is null or empty is treated as having the group ID
                            // "20000", so it can never match a group that passes the check above.
                            string sTabGroupID = "20000";
                            if (this.TabControl_Map.TabPages[iOldTabCount].Tag != null)
                            {
                                if ((string)this.TabControl_Map.TabPages[iOldTabCount].Tag != String.Empty)
                                {
                                    sTabGroupID = (string)this.TabControl_Map.TabPages[iOldTabCount].Tag;
                                }
                            }
                            // The first page whose Tag equals the group Index is reused. The group
                            // is recorded in lstGroupID and the tab caption is updated if the
                            // group was renamed.
                            if (LoopVar.Index == sTabGroupID)
                            {
                                bAddTabFlag = true;
                                lstGroupID.Add(LoopVar.Index);

                                //タブを更新
                                if (LoopVar.Name != this.TabControl_Map.TabPages[iOldTabCount].Text)
                                {
                                    this.TabControl_Map.TabPages[iOldTabCount].Text = LoopVar.Name;
                                }

                                iCreateTab = iCreateTab + 1;
                                break;
                            }
                        }
                        //配置図情報になければTab作成
                        if (!bAddTabFlag)
                        {
                            // No existing page carries this group ID, so a new page is appended
                            // with the group Index in its Tag. Later lookups find the page by this
                            // Tag, so changing how Tag is set breaks tab matching, icon placement
                            // and tab cleanup.
                            var newPage = new TabPage(tabName);
                            // Copies the location of the page that was selected before this
                            // rebuild. iSelectTabPage was saved before any page was added, so it
                            // still points at that page.
                            newPage.Location = new Point(this.TabControl_Map.TabPages[iSelectTabPage].Location.X, this.TabControl_Map.TabPages[iSelectTabPage].Location.Y);
                            newPage.TabIndex = TabControl_Map.TabCount + 1;
                            newPage.Tag = LoopVar.Index;
                            newPage.BackgroundImageLayout = ImageLayout.Zoom;
                            newPage.BorderStyle = BorderStyle.Fixed3D;
                            newPage.Padding = new Padding(3);
                            newPage.UseVisualStyleBackColor = true;
                            // New pages get the same mouse handlers as the designer-made map
                            // pages, so clicks and drags on the page background behave the same on
                            // every tab.
                            newPage.MouseDown += new MouseEventHandler(TabPage_Map_MouseDown);
                            newPage.MouseEnter += new EventHandler(TabPage_Map_MouseEnter);
                            newPage.MouseHover += new EventHandler(TabPage_Map_MouseHover);
                            newPage.MouseMove += new MouseEventHandler(TabPage_Map_MouseMove);
                            newPage.MouseUp += new MouseEventHandler(TabPage_Map_MouseUp);

                            this.TabControl_Map.TabPages.Add(newPage);

                            lstGroupID.Add(LoopVar.Index);
                            iCreateTab = iCreateTab + 1;
                        }

                        //ごみ箱作成
                        PictureBox trash = new PictureBox();
                        // Anchored bottom-left and placed 84 pixels above the page bottom with an
                        // 84-pixel height, so the trash icon sits flush in the lower-left corner
                        // and stays there when the page is resized.
                        trash.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
                        // The target page is chosen by iCreateTab, not by the page found or
                        // created for this group. The two only coincide when pages sit in
                        // group-list order after one leading page.
                        trash.Location = new Point(0, this.TabControl_Map.TabPages[iCreateTab].Height - 84);
                        trash.Size = new Size(52, 84);
                        trash.BackColor = System.Drawing.Color.Transparent;
                        trash.BorderStyle = BorderStyle.None;
                        trash.BackgroundImage = global::BRIROREN.Properties.Resources.garbage;
                        trash.BackgroundImageLayout = ImageLayout.Stretch;
                        this.TabControl_Map.TabPages[iCreateTab].Controls.Add(trash);
                    }
                    else
                    {
                        //ごみ箱作成
                        PictureBox trash = new PictureBox();
                        trash.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
                        // Non-category groups put their trash icon on the first page, positioned
                        // from that page's height.
                        trash.Location = new Point(0, this.TabControl_Map.TabPages[0].Height - 84);
                        trash.Size = new Size(52, 84);
                        trash.BackColor = System.Drawing.Color.Transparent;
                        trash.BorderStyle = BorderStyle.None;
                        trash.BackgroundImage = global::BRIROREN.Properties.Resources.garbage;
                        trash.BackgroundImageLayout = ImageLayout.Stretch;
                        this.TabControl_Map.TabPages[0].Controls.Add(trash);
                    }
                }

                #endregion
                // 配置図プロジェクタ個別設定
                List<ClsProjectorInfo> list = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList;
                //配置図Viewレイアウト

                this.dataGridView_MapDeviceInfo.Rows.Clear();
                // Row index for the next grid row written by this method. It is increased only
                // when a row is actually added, and the grid was just emptied, so it starts at the
                // first row.
                int iMapDeviceInfoRow = 0;

                // Builds an icon for every projector that has a map group and a stored base height
                // and whose group has a tab. Icons from all tabs are collected, but only the
                // selected tab's icons are placed later.
                foreach (var LoopVar2 in list)
                {
                    // グループ非割り当ては配置しない
                    if (LoopVar2.MapGroupID != string.Empty)
                    {
                        Boolean bExistTab = false;
                        int iTabIndex = 0;
                        // Finds the page whose Tag equals the projector's MapGroupID. iTabIndex
                        // keeps that page position so that grid rows are added only for the
                        // selected tab.
                        for (int i2 = 0; i2 < this.TabControl_Map.TabPages.Count; i2++)//現在のTabPage分ループ
                        {
                            string sTabGroupID = "20000";
                            if (this.TabControl_Map.TabPages[i2].Tag != null)//選択したTabにTagがあるか存在チェック
                            {
                                if ((string)this.TabControl_Map.TabPages[i2].Tag != String.Empty)
                                {
                                    sTabGroupID = (string)this.TabControl_Map.TabPages[i2].Tag;
                                }
                            }
                            if (LoopVar2.MapGroupID == sTabGroupID)
                            {
                                bExistTab = true;
                                iTabIndex = i2;
                                break;
                            }
                        }

                        // A projector whose MapGroupBaseH is empty is skipped. Otherwise
                        // MapGroupBaseW, MapGroupBaseH, MapPositionX and MapPositionY must all
                        // parse as integers, or the rebuild ends in the catch.
                        if (bExistTab && LoopVar2.MapGroupBaseH != string.Empty)
                        {
                            BRIROREN.View.MapImageView projector = new BRIROREN.View.MapImageView();
                            // The handler is attached before SetMapImageView runs, so anything the
                            // view raises while being set up already reaches _CheckMapImageInvoke.
                            projector.CheckMapImage += _CheckMapImageInvoke;
                            Point pot = new Point();

                            // The stored position is passed together with its base size, the
                            // selected page's size and the icon's current size. The returned point
                            // is then clamped so the icon stays inside the page.
                            Point e = MapIconPositionChange(
                               int.Parse(LoopVar2.MapGroupBaseW),
                               int.Parse(LoopVar2.MapGroupBaseH),
                               int.Parse(LoopVar2.MapPositionX),
                               int.Parse(LoopVar2.MapPositionY),
                               this.TabControl_Map.TabPages[iSelectTabPage].Size.Width,
                               this.TabControl_Map.TabPages[iSelectTabPage].Size.Height,
                               projector.Width,
                               projector.Height);

                            pot.X = e.X;
                            pot.Y = e.Y;

                            // 画面に表示されている場所の最小値より少なかったら、最小値を設定　プロジェクター大きさのみでOK
                            if (pot.X < 0)//画面の表示が左上
                            {
                                pot.X = 0;
                            }
                            // The upper bound is applied after the zero check. If the page is
                            // narrower than the icon, the bound is negative and the final X is
                            // negative too.
                            if (pot.X > this.TabControl_Map.TabPages[iSelectTabPage].Size.Width - projector.Width)
                            {
                                pot.X = this.TabControl_Map.TabPages[iSelectTabPage].Size.Width - projector.Width;
                            }
                            if (pot.Y < 0)
                            {
                                pot.Y = 0;
                            }
                            if (pot.Y > this.TabControl_Map.TabPages[iSelectTabPage].Size.Height - projector.Height)//画面の表示が右下
                            {
                                pot.Y = this.TabControl_Map.TabPages[iSelectTabPage].Size.Height - projector.Height;
                            }

                            // プロジェクタの配置図情報
                            projector.SetMapImageView(LoopVar2, _BRIRORENMainControl.BRIRORENDataControl, this.bMapNormalFlag);
                            //プロジェクターポジション用位置設定

                            projector.Location = new Point(pot.X, pot.Y);
                            //プロジェクタポジション用Tag設定
                            //プロジェクタポジションボタンtagはプロジェクタ要素クラスを保持しておく
                            projector.Tag = LoopVar2;
                            //プロジェクタポジション用ボタンカテゴリ設定
                            projector.CategoryStatus = LoopVar2.CategoryStatus;
                            //プロジェクタポジション用サイズ設定
                            projector.Size = new Size(100, 50);
                            //プロジェクタポジションマウスイベント設定
                            projector.MouseDown += new System.Windows.Forms.MouseEventHandler(deviceIcon_MouseDown);
                            projector.MouseMove += new System.Windows.Forms.MouseEventHandler(deviceIcon_MouseMove);
                            projector.MouseUp += new System.Windows.Forms.MouseEventHandler(deviceIcon_MouseUp);
                            projector.MouseHover += new System.EventHandler(deviceIcon_MouseHover);
                            //プロジェクタポジション用ラベルを一次配列に設定
                            lstMapSetting.Add(projector);
                            //カウントアップ　＋１
                            iMapSetting++;

                            //凡例、レジェンドは除く
                            if (projector.CategoryStatus != (int)EnuCategoryStatus.Group)
                            {
                                // 選択されているGridViewコンテキストIndex取得
                                List<ClsProjectorInfo> pj = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(LoopVar2.Index);

                                // 選択されているタブに登録されているGridの情報をデータテーブルに表示
                                if (iSelectTabPage == iTabIndex)
                                {
                                    bool bExistsGridProjector = false;
                                    // Skips a projector that already has a row. The scan stops at
                                    // the first row whose Tag is null, treating the rows before it
                                    // as the filled part of the grid.
                                    for (int iDeviceInfo = 0; iDeviceInfo < this.dataGridView_MapDeviceInfo.Rows.Count; iDeviceInfo++)
                                    {
                                        ClsProjectorInfo existsProjector = (ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, iDeviceInfo].Tag;
                                        if (existsProjector == null)
                                        {
                                            break;
                                        }
                                        if (existsProjector.Index == pj[0].Index)
                                        {
                                            bExistsGridProjector = true;
                                            break;
                                        }
                                    }
                                    if (!bExistsGridProjector)
                                    {
                                        // Writes the five columns in this order: selection flag,
                                        // name, status image, address text and model name. The
                                        // projector object is kept in column 0's Tag, where the
                                        // duplicate checks and the row-to-icon sync read it back.
                                        this.dataGridView_MapDeviceInfo.Rows.Add();
                                        this.dataGridView_MapDeviceInfo[0, iMapDeviceInfoRow].Value = pj[0].MapDeviceSelect;
                                        this.dataGridView_MapDeviceInfo[1, iMapDeviceInfoRow].Value = pj[0].Name;
                                        //Status
                                        this.dataGridView_MapDeviceInfo[2, iMapDeviceInfoRow].Value = this.GetProjectorStatusImage(pj[0]);
                                        this.dataGridView_MapDeviceInfo[3, iMapDeviceInfoRow].Value = pj[0].IPAddressStr;
                                        this.dataGridView_MapDeviceInfo[4, iMapDeviceInfoRow].Value = pj[0].ModelName;
                                        //GridViewのindex情報を登録しておく
                                        this.dataGridView_MapDeviceInfo[0, iMapDeviceInfoRow].Tag = pj[0];

                                        iMapDeviceInfoRow++;
                                    }
                                }

                            }

                        }
                    }
                }

                #region グループ


                //ここからグループ追加。グループ内の全てのプロジェクターが選択されたら、チェック状態を持つ機構で作成
                // 上の機構だと放置されたグループが存在した場合にエラーになるため、通常エラーにならない書き方に変更
                foreach (var LoopVar2 in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
                {
                    // グループ非割り当ては配置しない
                    if (LoopVar2.MapGroupID != string.Empty)
                    {
                        Boolean bExistTab = false;
                        for (int i2 = 0; i2 < this.TabControl_Map.TabPages.Count; i2++)//現在のTabPage分ループ
                        {
                            string sTabGroupID = "20000";
                            if (this.TabControl_Map.TabPages[i2].Tag != null)//選択したTabにTagがあるか存在チェック
                            {
                                if ((string)this.TabControl_Map.TabPages[i2].Tag != String.Empty)
                                {
                                    sTabGroupID = (string)this.TabControl_Map.TabPages[i2].Tag;
                                }
                            }
                            if (LoopVar2.MapGroupID == sTabGroupID)
                            {
                                bExistTab = true;
                                break;
                            }
                        }

                        if (bExistTab && LoopVar2.MapGroupBaseH != string.Empty)
                        {
                            // Uses the same MapImageView class as projector icons.
                            // SetMapGroupImageView and the forced Group category make it behave as
                            // a group icon.
                            BRIROREN.View.MapImageView group = new BRIROREN.View.MapImageView();
                            group.CheckMapImage += _CheckMapImageInvoke;
                            // 画面に表示されている場所の位置を取得
                            Point pot;
                            pot = new Point();

                            Point e = MapIconPositionChange(
                           int.Parse(LoopVar2.MapGroupBaseW),
                           int.Parse(LoopVar2.MapGroupBaseH),
                           int.Parse(LoopVar2.MapPositionX),
                           int.Parse(LoopVar2.MapPositionY),
                           this.TabControl_Map.TabPages[iSelectTabPage].Size.Width,
                           this.TabControl_Map.TabPages[iSelectTabPage].Size.Height,
                           group.Width,
                           group.Height);

                            pot.X = e.X;
                            pot.Y = e.Y;

                            // 画面に表示されている場所の最小値より少なかったら、最小値を設定　プロジェクター大きさのみでOK
                            if (pot.X < 0)//画面の表示が左上
                            {
                                pot.X = 0;
                            }
                            if (pot.X > this.TabControl_Map.TabPages[iSelectTabPage].Size.Width - group.Width)
                            {
                                pot.X = this.TabControl_Map.TabPages[iSelectTabPage].Size.Width - group.Width;
                            }
                            if (pot.Y < 0)
                            {
                                pot.Y = 0;
                            }
                            if (pot.Y > this.TabControl_Map.TabPages[iSelectTabPage].Size.Height - group.Height)//画面の表示が右下
                            {
                                pot.Y = this.TabControl_Map.TabPages[iSelectTabPage].Size.Height - group.Height;
                            }

                            // グループのImageをセット
                            group.SetMapGroupImageView(LoopVar2, _BRIRORENMainControl.BRIRORENDataControl, bMapNormalFlag);
                            //プロジェクターポジション用位置設定
                            group.Location = new Point(pot.X, pot.Y);
                            //プロジェクタポジション用Tag設定
                            //プロジェクタポジションボタンtagはプロジェクタ要素クラスを保持しておく
                            group.Tag = LoopVar2;
                            //グループ用ボタンカテゴリ設定
                            group.CategoryStatus = (int)EnuCategoryStatus.Group;
                            //プロジェクタポジション用サイズ設定
                            group.Size = new Size(100, 50);
                            //プロジェクタポジションマウスイベント設定
                            group.MouseDown += new System.Windows.Forms.MouseEventHandler(deviceIcon_MouseDown);
                            group.MouseMove += new System.Windows.Forms.MouseEventHandler(deviceIcon_MouseMove);
                            group.MouseUp += new System.Windows.Forms.MouseEventHandler(deviceIcon_MouseUp);
                            group.MouseHover += new System.EventHandler(deviceIcon_MouseHover);
                            //プロジェクタポジション用ラベルを一次配列に設定
                            lstMapSetting.Add(group);
                            //カウントアップ　＋１
                            iMapSetting++;

                            //選択状態チェック
                            if (group.CategoryStatus == (int)EnuCategoryStatus.Group)
                            {
                                // 選択されているGridViewコンテキストIndex取得
                                ClsGroupInfo glp = (ClsGroupInfo)group.Tag;
                                // A group with an empty Index is left without a check icon state.
                                if (!String.IsNullOrEmpty(glp.Index))
                                {
                                    List<ClsProjectorInfo> pj = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(glp.Index);
                                    int iCountNumber = 0;
                                    int iGetMapDevice = 0;
                                    // Counts the group's member projectors that have a MapGroupID,
                                    // and how many of those are selected in the map.
                                    foreach (ClsProjectorInfo LoopVar3 in pj)
                                    {
                                        if (LoopVar3.MapGroupID != string.Empty)
                                        {
                                            iCountNumber++;
                                            if (LoopVar3.MapDeviceSelect)
                                            {
                                                iGetMapDevice++;
                                            }
                                            bool bExistsGridProjector = false;

                                            for (int iDeviceInfo = 0; iDeviceInfo < this.dataGridView_MapDeviceInfo.Rows.Count; iDeviceInfo++)
                                            {
                                                if (((ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, iDeviceInfo].Tag).Index == LoopVar3.Index)
                                                {
                                                    bExistsGridProjector = true;
                                                    break;
                                                }
                                            }
                                            if (!bExistsGridProjector)
                                            {
                                                // プロジェクターと連動、MapGroupIDがあるならMapGroupID、ないならParentGroupIndex
                                                if (LoopVar3.MapGroupID != string.Empty)
                                                {
                                                    int iGetGroupid = int.Parse(LoopVar3.MapGroupID);
                                                }
                                                else
                                                {
                                                    int iGetGroupid = int.Parse(LoopVar3.ParentGroupIndex);
                                                }
                                            }
                                        }
                                    }
                                    // Picks the tri-state check icon: 2 when every counted member
                                    // is selected, 1 when some but not all are, and 0 otherwise,
                                    // including when no member was counted. For example, 3 counted
                                    // with 2 selected gives 1, and 3 with 3 gives 2.
                                    if (iCountNumber > 0 && iCountNumber == iGetMapDevice)
                                    {
                                        group.CheckImageIcon(2);
                                    }
                                    else if (iCountNumber > 0 && iGetMapDevice > 0 && iCountNumber > iGetMapDevice)
                                    {
                                        group.CheckImageIcon(1);
                                    }
                                    else
                                    {
                                        group.CheckImageIcon(0);
                                    }
                                }
                            }

                        }
                    }
                }


                // Collects the group icons whose Tag holds a ClsGroupInfo, so later steps can cast
                // Tag without checking it again.
                var vgl = new List<MapImageView>();
                foreach (MapImageView LstCgl in lstMapSetting)
                {
                    if (LstCgl.CategoryStatus == (int)EnuCategoryStatus.Group && LstCgl.Tag is ClsGroupInfo)
                    {
                        vgl.Add(LstCgl);
                    }
                }

                //現在の階層のグループと、下の階層のグループを記録
                var vlGroupIndex = new List<string>();
                // The selected tab's group ID seeds the list of groups whose projectors feed the
                // grid. An untagged tab yields "20000", as in the tab-matching loops.
                string sGroupid = "20000";
                if (this.TabControl_Map.TabPages[iSelectTabPage].Tag != null)//選択したTabにTagがあるか存在チェック
                {
                    if ((string)this.TabControl_Map.TabPages[iSelectTabPage].Tag != String.Empty)
                    {
                        sGroupid = (string)this.TabControl_Map.TabPages[iSelectTabPage].Tag;
                    }
                }
                vlGroupIndex.Add(sGroupid);

                //存在するグループをリストに記録
                foreach (MapImageView mapg in vgl)
                {
                    //まずはループしてリストに登録
                    for (int i1 = 0; i1 < vlGroupIndex.Count; i1++)
                    {
                        foreach (MapImageView mapis in vgl)
                        {
                            //描写予定の配置図グループを抜き出し
                            ClsGroupInfo crt = (ClsGroupInfo)mapis.Tag;

                            //描写予定の配置図グループがあれば、同一のグループを子グループが親グループを持つようにして下層階層のグループを取得
                            if (vlGroupIndex[i1] == crt.ParentGroupIndex)
                            {
                                // Prevents a group ID from being listed twice, which keeps the
                                // expansion finite even if parent links form a loop.
                                bool bExistsGridProjector = false;
                                foreach (string LoopVara in vlGroupIndex)
                                {
                                    if (LoopVara == crt.Index)
                                    {
                                        bExistsGridProjector = true;
                                        break;
                                    }
                                }

                                if (!bExistsGridProjector)
                                {
                                    vlGroupIndex.Add(crt.Index);
                                }
                            }
                        }
                    }
                }

                //現在の階層のグループと、下の階層のグループが記録されていれば情報を記録。
                if (vlGroupIndex.Count > 0)
                    {
                    // For each listed group except the selected tab's own group, adds grid rows
                    // for its projectors that have a MapGroupID. A projector already in the grid
                    // is not added twice.
                    foreach (string LoopVarlstmg in vlGroupIndex)
                    {
                        string sCurrentGroupid = "20000";
                        if (this.TabControl_Map.TabPages[iSelectTabPage].Tag != null)//選択したTabにTagがあるか存在チェック
                        {
                            if ((string)this.TabControl_Map.TabPages[iSelectTabPage].Tag != String.Empty)
                            {
                                sCurrentGroupid = (string)this.TabControl_Map.TabPages[iSelectTabPage].Tag;
                            }
                        }
                        //現在の階層は除外
                        if (LoopVarlstmg != sCurrentGroupid)
                        {
                            // プロジェクターと連動、MapGroupIDがあるならMapGroupID、ないならParentGroupIndex
                            foreach (ClsProjectorInfo LoopVarpji2 in _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(LoopVarlstmg))
                            {
                                if (LoopVarpji2.MapGroupID != string.Empty)
                                {
                                    bool bExistsGridProjector = false;

                                    // The same duplicate scan as in the projector pass: it stops
                                    // at a row whose Tag is null and otherwise matches by
                                    // projector Index.
                                    for (int iDeviceInfo = 0; iDeviceInfo < this.dataGridView_MapDeviceInfo.RowCount; iDeviceInfo++)
                                    {
                                        ClsProjectorInfo existsProjector = (ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, iDeviceInfo].Tag;
                                        if (existsProjector == null)
                                        {
                                            break;
                                        }
                                        if (existsProjector.Index == LoopVarpji2.Index)
                                        {
                                            bExistsGridProjector = true;
                                            break;
                                        }
                                    }
                                    if (!bExistsGridProjector)
                                    {
                                        // Uses the same column layout and Tag convention as the
                                        // projector pass, so all grid rows can be read the same
                                        // way.
                                        this.dataGridView_MapDeviceInfo.Rows.Add();
                                        this.dataGridView_MapDeviceInfo[0, iMapDeviceInfoRow].Value = LoopVarpji2.MapDeviceSelect;
                                        this.dataGridView_MapDeviceInfo[1, iMapDeviceInfoRow].Value = LoopVarpji2.Name;
                                        //Status
                                        this.dataGridView_MapDeviceInfo[2, iMapDeviceInfoRow].Value = this.GetProjectorStatusImage(LoopVarpji2);
                                        this.dataGridView_MapDeviceInfo[3, iMapDeviceInfoRow].Value = LoopVarpji2.IPAddressStr;
                                        this.dataGridView_MapDeviceInfo[4, iMapDeviceInfoRow].Value = LoopVarpji2.ModelName;
                                        //GridViewのindex情報を登録しておく
                                        this.dataGridView_MapDeviceInfo[0, iMapDeviceInfoRow].Tag = LoopVarpji2;

                                        // As in the device pass, the counter moves only when a row is really added.
                                        iMapDeviceInfoRow++;

                                    }
                                }
                            }

                            for (int i2 = 0; i2 < vgl.Count; i2++)
                            {
                                ClsGroupInfo glp = (ClsGroupInfo)vgl[i2].Tag;
                                List<ClsProjectorInfo> pj = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(glp.Index);
                                int iCountNumber = 0;
                                int iGetMapDevice = 0;
                                foreach (ClsProjectorInfo LoopVarpj in pj)
                                {
                                    foreach (string LoopVarlstmga in vlGroupIndex)
                                    {
                                        // プロジェクターと連動、MapGroupIDがあるならMapGroupID
                                        if (LoopVarpj.ParentGroupIndex == LoopVarlstmga)
                                        {
                                            if (LoopVarpj.MapGroupID != string.Empty)
                                            {
                                                iCountNumber++;
                                                if (LoopVarpj.MapDeviceSelect)
                                                {
                                                    iGetMapDevice++;
                                                }
                                            }

                                        }
                                    }


                                }
                            }
                        }
                    }
                }

                #endregion
                //初期のタブページの拡張情報を取得
                int idTab = 20000;
                // 選択している配置図タブ(配置が切り替わっているので、再度取得しないと正常に機能しないため変更)
                if (this.TabControl_Map.SelectedTab.Tag != null)
                {
                    if (this.TabControl_Map.SelectedTab.Tag.ToString() != String.Empty)
                    {
                        idTab = int.Parse((string)this.TabControl_Map.SelectedTab.Tag);
                    }
                }

                // Finds the group that owns the selected tab. Background loading and icon
                // placement happen only inside this match, so if no group matches, the selected
                // page gets no icons.
                foreach (ClsGroupInfo LoopVarl in this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
                {
                    if (LoopVarl.Index == idTab.ToString())
                    {
                        // The background is replaced only when the path is set and the file
                        // exists. Otherwise the page keeps whatever image it already had.
                        if (LoopVarl.MapGroupImagePath != string.Empty && LoopVarl.MapGroupImagePath != null)
                        {
                            if (System.IO.File.Exists(LoopVarl.MapGroupImagePath))
                            {

                                // Disposes the previous background before replacing it, so its
                                // memory is released right away instead of waiting for collection.
                                if (this.TabControl_Map.TabPages[iSelectTabPage].BackgroundImage != null)
                                {

                                    this.TabControl_Map.TabPages[iSelectTabPage].BackgroundImage.Dispose();
                                    this.TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = null;//GCにCollectメソッドを発行させるのではなく、nullを強制代入

                                }



                                //ロック回避
                                using (System.IO.Stream readresource = new System.IO.FileStream(LoopVarl.MapGroupImagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                {
                                    System.Drawing.Image img = null;
                                    using (System.Drawing.Image srcImg = System.Drawing.Image.FromStream(readresource)) img = new System.Drawing.Bitmap(srcImg);

                                    this.TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = img;

                                    //画像位置調整
                                    this.TabControl_Map.TabPages[iSelectTabPage].BackgroundImageLayout = ImageLayout.Zoom;
                                }
                            }
                        }

                        // Places on the selected page only the icons whose MapGroupID equals that
                        // page's group ID. Icons for other tabs stay only in lstMapSetting until a
                        // later rebuild with that tab selected.
                        foreach (BRIROREN.View.MapImageView LoopVarlmsl in lstMapSetting)
                        {
                            //プロジェクターの設置
                            if (LoopVarlmsl.Tag is ClsProjectorInfo)
                            {
                                // The Tag type decides which setup call is used. Anything not
                                // holding a ClsProjectorInfo is cast to ClsGroupInfo.
                                ClsProjectorInfo cntpj = (ClsProjectorInfo)LoopVarlmsl.Tag;
                                // 選択している配置図タブ
                                string sGroupid1 = "20000";
                                if (this.TabControl_Map.TabPages[iSelectTabPage].Tag != null)
                                {
                                    if ((string)this.TabControl_Map.TabPages[iSelectTabPage].Tag != String.Empty)
                                    {
                                        sGroupid1 = (string)this.TabControl_Map.TabPages[iSelectTabPage].Tag;
                                    }
                                }
                                if (sGroupid1 == cntpj.MapGroupID)
                                {
                                    // Refreshes the icon's look just before it is added, using the
                                    // same arguments as when it was built.
                                    LoopVarlmsl.SetMapImageView(cntpj, _BRIRORENMainControl.BRIRORENDataControl, this.bMapNormalFlag);
                                    this.TabControl_Map.TabPages[iSelectTabPage].Controls.Add(LoopVarlmsl);
                                }
                            }
                            else
                            {
                                //グループの設置
                                ClsGroupInfo cntpj = (ClsGroupInfo)LoopVarlmsl.Tag;
                                // 選択している配置図タブ
                                string sGroupid1 = "20000";
                                if (this.TabControl_Map.TabPages[iSelectTabPage].Tag != null)
                                {
                                    if ((string)this.TabControl_Map.TabPages[iSelectTabPage].Tag != String.Empty)
                                    {
                                        sGroupid1 = (string)this.TabControl_Map.TabPages[iSelectTabPage].Tag;
                                    }
                                }

                                if (sGroupid1 == cntpj.MapGroupID)//選択したTabにTagがあるか存在チェック
                                {
                                    LoopVarlmsl.SetMapGroupImageView(cntpj, _BRIRORENMainControl.BRIRORENDataControl, this.bMapNormalFlag);
                                    this.TabControl_Map.TabPages[iSelectTabPage].Controls.Add(LoopVarlmsl);
                                }
                            }
                        }

                        // Stops after the first group whose Index matches, so a duplicate Index
                        // would not place icons twice.
                        break;
                    }

                }

                //アクティブを全て解除(アクティブコントロールフラグは全て解除する)
                foreach (MapImageView lstm in lstMapSetting)
                {
                    lstm.ActiveSelect(false);
                }

                //プロジェクターチェックボックスがオフならボタン凍結
                if (dataGridView_MapDeviceInfo.Rows.Count == 0)//Gridがなければボタン凍結
                {
                    this.btnMapSelectDeviceControl.Enabled = false;
                    this.btnMapSelectDeviceControl.BackColor = SystemColors.Control;
                    this.btnMapSelectDeviceControl.ForeColor = Color.DimGray;

                    this.btnMapSelectDeviceSchedule.Enabled = false;
                    this.btnMapSelectDeviceSchedule.BackColor = SystemColors.Control;
                    this.btnMapSelectDeviceSchedule.ForeColor = Color.DimGray;

                    // Delete is disabled when the selected page holds a single control, such as
                    // only its trash icon, and enabled when icons are on the page.
                    if (this.TabControl_Map.TabPages[iSelectTabPage].Controls.Count == 1)
                    {
                        this.btnMapSelectDiviceDelete.Enabled = false;
                        this.btnMapSelectDiviceDelete.BackColor = SystemColors.Control;
                        this.btnMapSelectDiviceDelete.ForeColor = Color.DimGray;
                    }
                    else
                    {
                        this.btnMapSelectDiviceDelete.Enabled = true;
                        this.btnMapSelectDiviceDelete.BackColor = Color.Black;
                        this.btnMapSelectDiviceDelete.ForeColor = Color.White;
                    }

                    //Gridがなければ配置全消去して飛ぶ
                    List<string> delpage = new List<string>();
                    for (int iOldTabCount = 0; iOldTabCount < this.TabControl_Map.TabPages.Count; iOldTabCount++)
                    {
                        if (this.TabControl_Map.TabPages[iOldTabCount].Tag != null)
                        {
                            if ((string)this.TabControl_Map.TabPages[iOldTabCount].Tag != String.Empty)
                            {
                                Boolean abtlgn = false;
                                // ロジック変更対応:登録されているタブをループする
                                foreach (string loopbest in lstGroupID)
                                {
                                    // ロジック変更対応:登録されているタブであれば削除しない
                                    if (loopbest == (String)this.TabControl_Map.TabPages[iOldTabCount].Tag)
                                    {
                                        abtlgn = true;
                                        break;
                                    }
                                }

                                // ロジック変更対応:登録されているタブに存在しなければタブの中身を削除
                                if (abtlgn == false)
                                {
                                    // Clears the map devices of that tab through
                                    // MapDeviceAllDelete. The Count check afterwards guards
                                    // against that call having changed the tab list.
                                    MapDeviceAllDelete(iOldTabCount);
                                    // タブ位置が変更になる可能性を考慮
                                    if (this.TabControl_Map.TabPages.Count > iOldTabCount)
                                    {
                                        delpage.Add((String)this.TabControl_Map.TabPages[iOldTabCount].Tag);
                                    }
                                }
                            }
                        }
                    }

                    foreach (var loopxsdl in delpage)
                    {
                        for (int i2 = 0; i2 < this.TabControl_Map.TabPages.Count; i2++)
                        {
                            TabPage loop = TabControl_Map.TabPages[i2];
                            if (loop.Tag != null)
                            {
                                if ((string)loop.Tag != string.Empty)
                                {
                                    if (loopxsdl == (string)loop.Tag)
                                    {
                                        TabControl_Map.TabPages.RemoveAt(i2);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    //プロジェクター選択がひとつ以上あるなら＝チェックボックスはオンを用いて配置図対象選択(Grid連動)

                    this.btnMapSelectDiviceDelete.Enabled = true;
                    this.btnMapSelectDiviceDelete.BackColor = Color.Black;
                    this.btnMapSelectDiviceDelete.ForeColor = Color.White;

                    {
                        int iGrid = 0;
                        
                        // Counts the rows whose check cell is true. Column 0 holds
                        // MapDeviceSelect, so the cast to bool relies on every row having been
                        // written by this method.
                        for (int iDevice = 0; iDevice < dataGridView_MapDeviceInfo.Rows.Count; iDevice++)
                        {
                            if ((bool)dataGridView_MapDeviceInfo[0, iDevice].Value)
                            {
                                iGrid = iGrid + 1;
                            }
                        }
                        // Control and Schedule are enabled only when at least one grid row is
                        // checked.
                        if (iGrid == 0)
                        {
                            this.btnMapSelectDeviceControl.Enabled = false;
                            this.btnMapSelectDeviceControl.BackColor = SystemColors.Control;
                            this.btnMapSelectDeviceControl.ForeColor = Color.DimGray;

                            this.btnMapSelectDeviceSchedule.Enabled = false;
                            this.btnMapSelectDeviceSchedule.BackColor = SystemColors.Control;
                            this.btnMapSelectDeviceSchedule.ForeColor = Color.DimGray;
                        }
                        else
                        {
                            this.btnMapSelectDeviceControl.Enabled = true;
                            this.btnMapSelectDeviceControl.BackColor = Color.Black;
                            this.btnMapSelectDeviceControl.ForeColor = Color.White;

                            this.btnMapSelectDeviceSchedule.Enabled = true;
                            this.btnMapSelectDeviceSchedule.BackColor = Color.Black;
                            this.btnMapSelectDeviceSchedule.ForeColor = Color.White;
                        }

                        // Syncs the map with the grid's current row, falling back to the first row
                        // when none is current. The grid has at least one row in this branch, so
                        // row 0 exists.
                        int drIndex = 0;
                        //アクティブなら
                        if (dataGridView_MapDeviceInfo.CurrentRow != null)//選択行番号　選択行が空じゃない場合、値を取得
                        {
                            drIndex = dataGridView_MapDeviceInfo.CurrentRow.Index;
                        }

                        ClsProjectorInfo cntpj = (ClsProjectorInfo)dataGridView_MapDeviceInfo[0, drIndex].Tag;

                        // Activates the first icon that stands for the current row's projector,
                        // either its own icon or the first group icon whose members include it,
                        // then stops. This leaves at most one icon active.
                        foreach (MapImageView lstm in lstMapSetting)
                        {
                            //プロジェクターとグループが存在

                            //プロジェクターだったら
                            if (lstm.Tag is ClsProjectorInfo)
                            {
                                if (((ClsProjectorInfo)lstm.Tag).Index == cntpj.Index)
                                {
                                    lstm.ActiveSelect(true);
                                    break;
                                }
                            }
                            else
                            {
                                //グループを取得
                                ClsGroupInfo crt = (ClsGroupInfo)lstm.Tag;

                                //選択されているグループ。
                                List<ClsProjectorInfo> pj = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(crt.Index);
                                Boolean bExistsGridProjector = false;
                                foreach (var LoopVarCnt in pj)
                                {
                                    //選択された値がグループ以下に存在したら
                                    if (cntpj.Index == LoopVarCnt.Index)
                                    {
                                        lstm.ActiveSelect(true);
                                        bExistsGridProjector = true;
                                        break;
                                    }
                                }
                                if (bExistsGridProjector)
                                {
                                    break;
                                }
                            }

                        }

                    }
                    //配置図とGridView選択アイテムの同期が完了したら、配置図タブにプロジェクターが何も配置されていないものを全て非表示。
                    //初期化用一時リスト
                    List<string> PageList = new List<string>();
                    // The same two-pass tab cleanup as in the empty-grid branch, run after the
                    // grid and map selection have been synced.
                    for (int iOldTabCount = 0; iOldTabCount < this.TabControl_Map.TabPages.Count; iOldTabCount++)
                    {
                        if (this.TabControl_Map.TabPages[iOldTabCount].Tag != null)
                        {
                            if ((string)this.TabControl_Map.TabPages[iOldTabCount].Tag != String.Empty)
                            {
                                Boolean bExistsmap = false;
                                foreach (string sel in lstGroupID)
                                {
                                    if (sel == (String)this.TabControl_Map.TabPages[iOldTabCount].Tag)
                                    {
                                        bExistsmap = true;
                                        break;
                                    }
                                }

                                // ロジック変更対応:登録されているタブに存在しなければタブの中身を削除
                                if (bExistsmap == false)
                                {
                                    MapDeviceAllDelete(iOldTabCount);
                                    // tab位置が変更になる可能性考慮
                                    if (this.TabControl_Map.TabPages.Count > iOldTabCount)
                                    {
                                        PageList.Add((String)this.TabControl_Map.TabPages[iOldTabCount].Tag);
                                    }
                                    //リスト後に削除
                                }
                            }
                        }

                    }

                    foreach (var loopxsdl in PageList)
                    {
                        for (int iOldTabCount = 0; iOldTabCount < this.TabControl_Map.TabPages.Count; iOldTabCount++)
                        {
                            TabPage cntPage = this.TabControl_Map.TabPages[iOldTabCount];
                            if (cntPage.Tag != null)
                            {
                                if ((string)cntPage.Tag != string.Empty)
                                {
                                    if (loopxsdl == (String)cntPage.Tag)
                                    {
                                        this.TabControl_Map.TabPages.RemoveAt(iOldTabCount);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns a new w×h bitmap with a white background and the source image scaled uniformly
        /// to fit and centered. The caller owns the returned image and the source is left
        /// unchanged.
        /// </summary>
        private Image createThumbnail(Image image, int w, int h)
        {
            Bitmap dest = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(dest);
            //白で塗りつぶす
            g.FillRectangle(new SolidBrush(Color.White), 0, 0, w, h);

            //縦横比を変更せずに中央へ描画
            float fw = (float)w / (float)image.Width;
            // Uses the smaller of the two scale factors so the whole image fits. For example, a
            // 200×100 image in a 100×100 box gives factors 0.5 and 1, so it uses 0.5, draws at
            // 100×50 and is offset 25 pixels down.
            float fh = (float)h / (float)image.Height;
            float f = Math.Min(fw, fh);
            fw = image.Width * f;
            fh = image.Height * f;
            g.DrawImage(image, (w - fw) / 2, (h - fh) / 2, fw, fh);

            g.Dispose();
            return dest;
        }
    }
}
