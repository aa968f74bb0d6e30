using System.Collections.Generic;
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using BRIROREN.Window;

namespace BRIROREN
{
  public partial class FrmPropertyProj : TALTEREL.Gui.Window.AdvanceWarningBaseForm
  {
    /// <summary>
    /// Formats the value with the ja-JP culture. If the text then splits on commas into exactly two
    /// pieces, they are rejoined with a period, so "12,5" becomes "12.5". Text with no comma, or
    /// with two or more commas, is returned as formatted.
    /// </summary>
    private string ConvertDoubleToString(double data)
    {
      string result = string.Empty;
      result = data.ToString(new System.Globalization.CultureInfo("ja-JP"));
      if (result.IndexOf(",") >= 0)
      {
        string[] parts = result.Split(',');
        if (parts.Length == 2)
          result = string.Format("{0}.{1}", parts[0], parts[1]);
      }
      return result;
    }

    /// <summary>
    /// Maps a percentage to a level from 0 to 10, or to -1 when out of range. 0 and 100 pass
    /// through as 0 and 10. 1–10 clamps to 10, giving 1, and 90–99 clamps to 90, giving 9. 11–89 is
    /// rounded to the nearest ten, so 45 gives 5 and 44 gives 4. Any other value becomes -10, and
    /// integer division turns that into -1.
    /// </summary>
    private int ConvertEcoLevel(int ecolevel)
    {
      int level = ecolevel;
      if (level != 0 && 100 != level)
      {
        if (1 <= level && level <= 10)
          level = 10;
        else if (90 <= level && level <= 99)
          level = 90;
        else if (11 <= level && level <= 89)
          level = this.getRoundOffValue((double) level);
        else
          level = -10;
      }
      // Only 0 and 100 reach this line unchanged, and every other path leaves a multiple of ten,
      // so the division is exact.
      return level / 10;
    }

    /// <summary>
    /// Adds 5, divides by 10, truncates with the int cast and multiplies back by 10, so halves
    /// round up. For example 45 gives 5.0 and then 50, while 44 gives 4.9 and then 40.
    /// </summary>
    private int getRoundOffValue(double val)
    {
      return (int) ((val + 5.0) / 10.0) * 10;
    }

    /// <summary>
    /// Closing is refused outright while _thread is set. When unsaved edits exist, the user is
    /// asked first. After that, any running info thread is aborted and the status label is hidden
    /// before the form goes away.
    /// </summary>
    private void FrmPropertyProj_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (this._thread != null)
      {
        e.Cancel = true;
      }
      else
      {
        if (this.Button_ReUpdateProperty.Enabled)
        {
          DialogResult result = this._PropertyMode != EnuPropertyMode.CREATE ? ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_UpdateSettings", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) : ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_NewRegistSettings", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
          // An OK answer keeps the form open. Any other answer lets the close continue.
          if (result == DialogResult.OK)
          {
            e.Cancel = true;
            return;
          }
        }
        // With no info thread there is nothing to stop, so the status label is left as it is.
        if (this._GetInfoThread == null)
          return;
        this._GetInfoThread.Abort();
        this._GetInfoThread = null;
        // Collect, wait for finalizers, then collect again: objects whose finalizers ran during
        // the wait are reclaimed by the second pass.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        this.VisibleStatusLabel(false);
      }
    }

    /// <summary>
    /// Reloads _ModelInfo from the model name as a side effect, so later calls in this form see the
    /// refreshed entry. Returns true only when a model entry exists and its BrightnessControl is
    /// non-zero.
    /// </summary>
    private bool checkBrightnessControlProj()
    {
      bool isSupported = false;
      this._ModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(this._ProjInfo.ModelName);
      if (this._ModelInfo != null && this._ModelInfo.BrightnessControl != 0)
        isSupported = true;
      return isSupported;
    }

    /// <summary>
    /// Fills DataGridView_DetailInfo with name/value rows. Rows are ordered by DisplayIndex; a
    /// fixed set of sensor items expands into one row per sensor instance reported by the model.
    /// </summary>
    private void setProjectorDetailInfomation()
    {
      this._DispList.Clear();
      string fanStatus = "Fan Status";
      string fanRegular = "Fan Regular [rpm]";
      string boardTemp = "Board Temperature";
      string exhaustTemp = "Exhaust Temperature";
      string intakeTemp = "Intake Temperature";
      string panelTemp = "Panel Temperature";
      this._ModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(this._ProjInfo.ModelName);
      foreach (ClsProjInfoDisplay displayInfo in FrmPropertyProj._DataControl.ProjDetailDispList)
      {
        // Only items numbered below 1000 and not zero count as visible rows. Items at 1000 and
        // above still take a position in the layout but get no row.
        if (displayInfo.DisplayIndex < 1000 && displayInfo.DisplayIndex != 0)
          this._DispList.Add(displayInfo);
      }
      // Nothing is shown when no item is visible, and the grid is left untouched.
      if (this._DispList.Count <= 0)
        return;
      int extraRowCount = 0;
      int sensorItemCount = 0;
      // The inner scan is identical on every pass, so both counters end up multiplied by the list
      // count. The division after the loop brings them back to single-scan totals.
      for (int pass = 0; pass < FrmPropertyProj._DataControl.ProjDetailDispList.Count; ++pass)
      {
        foreach (ClsProjInfoDisplay displayInfo in FrmPropertyProj._DataControl.ProjDetailDispList)
        {
          if (displayInfo.DisplayIndex < 1000 && (string.Compare(displayInfo.DisplayString, fanStatus) == 0 || string.Compare(displayInfo.DisplayString, fanRegular) == 0 || string.Compare(displayInfo.DisplayString, boardTemp) == 0 || string.Compare(displayInfo.DisplayString, exhaustTemp) == 0 || string.Compare(displayInfo.DisplayString, intakeTemp) == 0 || string.Compare(displayInfo.DisplayString, panelTemp) == 0))
          {
            ++sensorItemCount;
            if (this._ModelInfo != null)
            {
              // Each sensor item contributes at least one row even when the model reports zero
              // instances, because of Math.Max(…, 1).
              if (string.Compare(displayInfo.DisplayString, fanStatus) == 0)
                extraRowCount += Math.Max(this._ModelInfo.FanTargetNum, 1);
              else if (string.Compare(displayInfo.DisplayString, fanRegular) == 0)
                extraRowCount += Math.Max(this._ModelInfo.FanRegularNum, 1);
              else if (string.Compare(displayInfo.DisplayString, boardTemp) == 0)
                extraRowCount += Math.Max(this._ModelInfo.BoardTempNum, 1);
              else if (string.Compare(displayInfo.DisplayString, exhaustTemp) == 0)
                extraRowCount += Math.Max(this._ModelInfo.ExhaustTempNum, 1);
              else if (string.Compare(displayInfo.DisplayString, intakeTemp) == 0)
                extraRowCount += Math.Max(this._ModelInfo.IntakeTempNum, 1);
              else if (string.Compare(displayInfo.DisplayString, panelTemp) == 0)
                extraRowCount += Math.Max(this._ModelInfo.PanelTempNum, 1);
            }
          }
        }
      }
      if (FrmPropertyProj._DataControl.ProjDetailDispList.Count != 0)
      {
        sensorItemCount /= FrmPropertyProj._DataControl.ProjDetailDispList.Count;
        extraRowCount /= FrmPropertyProj._DataControl.ProjDetailDispList.Count;
      }
      // Extra rows equal total sensor instances minus sensor items, floored at zero. For example,
      // Fan Status with 3 fans plus Board Temperature with 0 boards gives extraRowCount 3 + 1 = 4
      // and sensorItemCount 2, so 2 rows are added beyond the visible count.
      int difference = extraRowCount - sensorItemCount;
      int additionalRows = difference >= 0 ? difference : 0;
      this.DataGridView_DetailInfo.Rows.Add(this._DispList.Count + additionalRows);
      // Row index = position - rowOffset + rowInstanceCount. rowOffset counts positions held by
      // hidden items, and rowInstanceCount counts extra rows already used by multi-instance
      // sensors.
      int rowOffset = 0;
      int rowInstanceCount = 0;
      int fanStatusIndex = 0;
      int fanRegularIndex = 0;
      int boardTempIndex = 0;
      int exhaustTempIndex = 0;
      int intakeTempIndex = 0;
      int panelTempIndex = 0;
      for (int position = 0; position < FrmPropertyProj._DataControl.ProjDetailDispList.Count; ++position)
      {
        foreach (ClsProjInfoDisplay displayInfo in FrmPropertyProj._DataControl.ProjDetailDispList)
        {
          // Each position is filled by the first item in the list whose DisplayIndex is position +
          // 1.
          if (position + 1 == displayInfo.DisplayIndex)
          {
            FrmPropertyProj.DetailWarningInfo warninginfo = FrmPropertyProj.DetailWarningInfo.NORMAL;
            string itemName = string.Empty;
            if (string.Compare(displayInfo.DisplayString, fanStatus) == 0 || string.Compare(displayInfo.DisplayString, fanRegular) == 0 || string.Compare(displayInfo.DisplayString, boardTemp) == 0 || (string.Compare(displayInfo.DisplayString, exhaustTemp) == 0 || string.Compare(displayInfo.DisplayString, intakeTemp) == 0) || string.Compare(displayInfo.DisplayString, panelTemp) == 0)
            {
              // Each sensor branch follows the same pattern. With a known non-zero instance count,
              // it writes one row per instance and numbers the name after its first word.
              // Otherwise it writes one row with the plain name and sensor index 0.
              if (string.Compare(displayInfo.DisplayString, fanStatus) == 0)
              {
                if (this._ModelInfo != null && this._ModelInfo.FanTargetNum != 0)
                {
                  for (int sensorIndex = 0; sensorIndex < this._ModelInfo.FanTargetNum; ++sensorIndex)
                  {
                    // Inserting at index 3 places the number after "Fan", giving "Fan1 Status",
                    // "Fan2 Status" and so on.
                    itemName = displayInfo.DisplayString.Insert(3, (sensorIndex + 1).ToString());
                    fanStatusIndex = sensorIndex;
                    // This sums the latest instance index of every sensor type. Because each type
                    // keeps its last index, the following items shift down by the rows this sensor
                    // used. For example, 3 fans fill rows 0–2 and the next item at position 1
                    // lands in row 1 - 0 + 2 = 3.
                    rowInstanceCount = fanStatusIndex + fanRegularIndex + boardTempIndex + exhaustTempIndex + intakeTempIndex + panelTempIndex;
                    this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = itemName;
                    this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, sensorIndex);
                  }
                }
                else
                {
                  itemName = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, 0);
                }
              }
              else if (string.Compare(displayInfo.DisplayString, fanRegular) == 0)
              {
                if (this._ModelInfo != null && this._ModelInfo.FanRegularNum != 0)
                {
                  for (int sensorIndex = 0; sensorIndex < this._ModelInfo.FanRegularNum; ++sensorIndex)
                  {
                    itemName = displayInfo.DisplayString.Insert(3, (sensorIndex + 1).ToString());
                    fanRegularIndex = sensorIndex;
                    rowInstanceCount = fanStatusIndex + fanRegularIndex + boardTempIndex + exhaustTempIndex + intakeTempIndex + panelTempIndex;
                    this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = itemName;
                    this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, sensorIndex);
                  }
                }
                else
                {
                  itemName = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, 0);
                }
              }
              else if (string.Compare(displayInfo.DisplayString, boardTemp) == 0)
              {
                if (this._ModelInfo != null && this._ModelInfo.BoardTempNum != 0)
                {
                  for (int sensorIndex = 0; sensorIndex < this._ModelInfo.BoardTempNum; ++sensorIndex)
                  {
                    // Index 5 is the end of "Board", so the names become "Board1 Temperature" and
                    // onward.
                    itemName = displayInfo.DisplayString.Insert(5, (sensorIndex + 1).ToString());
                    boardTempIndex = sensorIndex;
                    rowInstanceCount = fanStatusIndex + fanRegularIndex + boardTempIndex + exhaustTempIndex + intakeTempIndex + panelTempIndex;
                    this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = itemName;
                    this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, sensorIndex);
                  }
                }
                else
                {
                  itemName = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, 0);
                }
              }
              else if (string.Compare(displayInfo.DisplayString, exhaustTemp) == 0)
              {
                if (this._ModelInfo != null && this._ModelInfo.ExhaustTempNum != 0)
                {
                  for (int sensorIndex = 0; sensorIndex < this._ModelInfo.ExhaustTempNum; ++sensorIndex)
                  {
                    // Index 7 is the end of "Exhaust".
                    itemName = displayInfo.DisplayString.Insert(7, (sensorIndex + 1).ToString());
                    exhaustTempIndex = sensorIndex;
                    rowInstanceCount = fanStatusIndex + fanRegularIndex + boardTempIndex + exhaustTempIndex + intakeTempIndex + panelTempIndex;
                    this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = itemName;
                    this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, sensorIndex);
                  }
                }
                else
                {
                  itemName = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, 0);
                }
              }
              else if (string.Compare(displayInfo.DisplayString, intakeTemp) == 0)
              {
                if (this._ModelInfo != null && this._ModelInfo.IntakeTempNum != 0)
                {
                  for (int sensorIndex = 0; sensorIndex < this._ModelInfo.IntakeTempNum; ++sensorIndex)
                  {
                    // Index 6 is the end of "Intake".
                    itemName = displayInfo.DisplayString.Insert(6, (sensorIndex + 1).ToString());
                    intakeTempIndex = sensorIndex;
                    rowInstanceCount = fanStatusIndex + fanRegularIndex + boardTempIndex + exhaustTempIndex + intakeTempIndex + panelTempIndex;
                    this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = itemName;
                    this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, sensorIndex);
                  }
                }
                else
                {
                  itemName = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, 0);
                }
              }
              else if (string.Compare(displayInfo.DisplayString, panelTemp) == 0)
              {
                if (this._ModelInfo != null && this._ModelInfo.PanelTempNum != 0)
                {
                  for (int sensorIndex = 0; sensorIndex < this._ModelInfo.PanelTempNum; ++sensorIndex)
                  {
                    // Index 5 is the end of "Panel".
                    itemName = displayInfo.DisplayString.Insert(5, (sensorIndex + 1).ToString());
                    panelTempIndex = sensorIndex;
                    rowInstanceCount = fanStatusIndex + fanRegularIndex + boardTempIndex + exhaustTempIndex + intakeTempIndex + panelTempIndex;
                    this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = itemName;
                    this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, sensorIndex);
                  }
                }
                else
                {
                  itemName = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = displayInfo.DisplayString;
                  this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, 0);
                }
              }
            }
            else
            {
              // Non-sensor items always take exactly one row and query sensor index 0.
              itemName = displayInfo.DisplayString;
              this.DataGridView_DetailInfo[0, position - rowOffset + rowInstanceCount].Value = displayInfo.DisplayString;
              this.DataGridView_DetailInfo[1, position - rowOffset + rowInstanceCount].Value = this.GetProjValue(displayInfo.ResourceString, ref warninginfo, 0);
            }
            // Stops the scan so a position holds at most one item. Hidden items later in the list
            // are not counted for this position.
            break;
          }
          // A hidden item numbered 1000 above this position holds the slot without a row, so later
          // rows move up by one. For example, indices 1, 1002, 3 put item 3 in row 1. This is
          // counted only when the item is reached before the scan breaks on a match.
          if (position + 1001 == displayInfo.DisplayIndex)
            ++rowOffset;
        }
      }
    }

    /// <summary>
    /// With unsaved edits, any answer except Cancel keeps the form open. On Cancel the update
    /// button is disabled before Close, so FormClosing sees no pending edits and does not ask a
    /// second time.
    /// </summary>
    private void Button_Close_Click(object sender, EventArgs e)
    {
      if (this.Button_ReUpdateProperty.Enabled)
      {
        DialogResult result = this._PropertyMode != EnuPropertyMode.CREATE ? ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_UpdateSettings", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) : ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_NewRegistSettings", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        if (result != DialogResult.Cancel)
          return;
        this.Button_ReUpdateProperty.Enabled = false;
        this.Close();
      }
      else
        this.Close();
    }

    /// <summary>
    /// Captures the name and error text before the PJLink query so that, on a 0 result, only the
    /// fields that changed are written back. An error entry is added only when the state is not
    /// Normal and the error text changed, so an unchanged error is not added again. Non-zero
    /// results are returned with nothing persisted.
    /// </summary>
    private int GetPJLinkInfo(ClsProjectorInfo projInfo)
    {
      string name = projInfo.Name;
      string errorInfo = projInfo.ErrorInfo;
      int result = FrmPropertyProj._BRIRORENCommand.GetPJLinkInfo(projInfo, true);
      if (result == 0)
      {
        if (name != projInfo.Name)
          FrmPropertyProj._DataControl.ProjectorInfo.UpdateProjectorName(projInfo);
        if (errorInfo != projInfo.ErrorInfo)
          FrmPropertyProj._DataControl.ProjectorInfo.UpdateProjectorErrorInfo(projInfo);
        if (projInfo.ErrorState != EnuErrorStates.Normal && errorInfo != projInfo.ErrorInfo)
          this.AddErrorProjInfo(projInfo);
      }
      return result;
    }

    /// <summary>
    /// Looks up _ModelInfo lazily if it has not been loaded. Returns an empty string when no model
    /// entry exists or the HTTP request returns non-zero; otherwise returns the SelfDiagnosis text
    /// the command stored in projInfo.
    /// </summary>
    private string GetSelfDiagnoses(ClsProjectorInfo projInfo)
    {
      string selfDiagnosis = string.Empty;
      if (this._ModelInfo == null)
        this._ModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
      if (this._ModelInfo == null)
        return selfDiagnosis;
      if (FrmPropertyProj._BRIRORENCommand.GetHttpSelfDiagnoses(projInfo, this._ModelInfo) == 0)
        selfDiagnosis = projInfo.SelfDiagnosis;
      return selfDiagnosis;
    }

    /// <summary>
    /// Returns -11 when no model entry is found. Otherwise it copies the model's category into
    /// projInfo and returns the result code of the matching query: FlatPanel models use the
    /// NTControl query and all others use the HTTP query.
    /// </summary>
    private int GetHttpInfo(ClsProjectorInfo projInfo)
    {
      if (this._ModelInfo == null)
        this._ModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
      if (this._ModelInfo == null)
        return -11;
      projInfo.CategoryStatus = (int) this._ModelInfo.CategoryStatus;
      if (this._ModelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
        return FrmPropertyProj._BRIRORENCommand.GetHttpProjInfo(projInfo, this._ModelInfo);
      else
        return FrmPropertyProj._BRIRORENCommand.GetNTControlInfo(projInfo, this._ModelInfo, true);
    }

    /// <summary>
    /// Refreshes the projector's remote status and then rebuilds the detail view. Controls are
    /// locked and the status label is shown for the whole run, and they are always restored at the
    /// end even when no matching remote entry is found.
    /// </summary>
    private void GetInfoThread()
    {
      this.setBeforeControl();
      this.VisibleStatusLabel(true);
      List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projectorList;
      TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projectorList);
      if (projectorList != null)
      {
        foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo projectorListInfo in projectorList)
        {
          // The remote list is matched to this projector by IP address string, and only the first
          // match is used.
          if (projectorListInfo.IpAddress == this._ProjInfo.IPAddressStr)
          {
            TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(projectorListInfo.DeviceId, out remoteProjectorInfo);
            // Without a remote record or existing error text, the search stops and the warning
            // status is left unchanged.
            if (remoteProjectorInfo == null || this._ProjInfo.ErrorInfo == null)
              break;
            this._ProjInfo.NetworkCameraTargetID = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
            this._ProjInfo.DigitalLinkBoxTargetID = remoteProjectorInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.TargetId;
            this._ProjInfo.EWSRigistSupport = true;
            this.GetProjInfoToUpdateEWSInfo(remoteProjectorInfo);
            EnuEarlyWarningStatus earlyWarningStatus;
            // Flags take precedence in the order error, warning, information. The character at
            // index 5 of ErrorInfo records the level: '2' for error, '1' for warning and '3' for
            // information. A stronger stored level is never downgraded. Substring(0, 5) + one
            // character replaces index 5 and drops anything after it, so ErrorInfo needs at least
            // six characters; for example "000000" with a warning becomes "000001".
            if (projectorListInfo.IsExistError)
            {
              earlyWarningStatus = EnuEarlyWarningStatus.Error;
              if (this._ProjInfo.ErrorInfo[5] != '2')
                this._ProjInfo.ErrorInfo = this._ProjInfo.ErrorInfo.Substring(0, 5) + "2";
            }
            else if (projectorListInfo.IsExistWarning)
            {
              earlyWarningStatus = EnuEarlyWarningStatus.Warning;
              if (this._ProjInfo.ErrorInfo[5] != '2' && this._ProjInfo.ErrorInfo[5] != '1')
                this._ProjInfo.ErrorInfo = this._ProjInfo.ErrorInfo.Substring(0, 5) + "1";
            }
            else if (projectorListInfo.IsExistInformation)
            {
              earlyWarningStatus = EnuEarlyWarningStatus.Information;
              if (this._ProjInfo.ErrorInfo[5] != '2' && this._ProjInfo.ErrorInfo[5] != '1')
                this._ProjInfo.ErrorInfo = this._ProjInfo.ErrorInfo.Substring(0, 5) + "3";
            }
            else
              earlyWarningStatus = EnuEarlyWarningStatus.Normal;
            this._ProjInfo.EalyWarningStatus = earlyWarningStatus;
            break;
          }
        }
      }
      // Runs whether or not a remote match was found, so the detail grid is always rebuilt from
      // the current _ProjInfo.
      this.Updated(this._ProjInfo);
      this._AddProjDetailInfoInvoke();
      this._SetAutoSizeColumnsModeInvoke(this.DataGridView_DetailInfo);
      this.setAfterControl();
      this.VisibleStatusLabel(false);
    }

    /// <summary>
    /// Returns -2 when IsHopedModelInfo rejects the projector. It returns -1 when neither user nor
    /// password is set or the profile request fails. Otherwise it returns 0, or -1 if the version
    /// check threw. httpRes always carries the HTTP result of the profile request, and is 0 when no
    /// request was made.
    /// </summary>
    private int loadModelInfo(ClsProjectorInfo projector, bool verCheck, out int httpRes)
    {
      int result = 0;
      int httpResult = 0;
      if (!FrmPropertyProj._DataControl.IsHopedModelInfo(projector))
      {
        httpRes = httpResult;
        return -2;
      }
      else
      {
        ClsProjectorProfile profile = null;
        string[] svgFont = new string[4];
        // The profile request is skipped entirely unless at least one credential is non-empty.
        if ((projector.User != string.Empty || projector.Password != string.Empty) && FrmPropertyProj._BRIRORENCommand.GetProjectorProfile(projector, out profile, out svgFont, out httpResult))
        {
          try
          {
            if (verCheck)
            {
              string findString = "In_DeviceProfileLibrary_Ver";
              string[] appVersion = ClsBRIRORENMisc.GetDefinidtionFileVersionString().Split('.');
              // Scans up to four entries and stops at the first null. Only the first entry
              // containing the marker is checked, because of the break below.
              for (int index = 0; index < 4; ++index)
              {
                if (svgFont[index] == null)
                  break;
                if (svgFont[index].IndexOf(findString) >= 0)
                {
                  // Takes three characters starting at the marker's length, so the marker is
                  // expected at the start of the entry. For example,
                  // "In_DeviceProfileLibrary_Ver1.5" yields "1.5", which splits into 1 and 5.
                  string[] profileVersion = svgFont[index].Substring(findString.Length, 3).Split('.');
                  if (appVersion.Length > 2 && profileVersion.Length >= 2)
                  {
                    // Prompts for an application update when the profile is newer. With equal
                    // majors, a higher profile minor prompts (app 1.3 against profile 1.5). A
                    // higher profile major also prompts, while app 2.0 against profile 1.9 does
                    // not.
                    if (int.Parse(appVersion[0]) == int.Parse(profileVersion[0]))
                    {
                      if (int.Parse(appVersion[1]) < int.Parse(profileVersion[1]))
                        IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyProj.NewApplicationUpdate"), BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (int.Parse(appVersion[0]) < int.Parse(profileVersion[0]))
                      IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyProj.NewApplicationUpdate"), BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  }
                  break;
                }
              }
            }
          }
          catch
          {
            // Parse or substring failures only change the return code: the profile below is still
            // added, saved and reloaded.
            result = -1;
          }
          FrmPropertyProj._DataControl.ModelInfo.AddProjectorProfile(profile);
          FrmPropertyProj._DataControl.ModelInfo.SaveXml();
          // Reloads _ModelInfo so later lookups see the newly added profile.
          this._ModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(projector.ModelName);
          httpRes = httpResult;
          return result;
        }
        else
        {
          httpRes = httpResult;
          return -1;
        }
      }
    }

    /// <summary>
    /// Checks the address only when all four boxes are filled. The address is rejected when it
    /// equals an entry in adrList. A last octet of 0 or 255 asks for confirmation: OK proceeds to
    /// the test, Cancel rejects the address. Rejection clears the fourth box and skips the test.
    /// Parse failures are swallowed, so the test still runs, as it does when any box is empty.
    /// </summary>
    private void Button_Test_Click(object sender, EventArgs e)
    {
      IPAddress address = null;
      try
      {
        if (this.TextBox_IP1.Text != "" && this.TextBox_IP2.Text != "" && (this.TextBox_IP3.Text != "" && this.TextBox_IP4.Text != ""))
        {
          int octet1 = int.Parse(this.TextBox_IP1.Text);
          int octet2 = int.Parse(this.TextBox_IP2.Text);
          int octet3 = int.Parse(this.TextBox_IP3.Text);
          int octet4 = int.Parse(this.TextBox_IP4.Text);
          address = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", octet1, octet2, octet3, octet4));
          foreach (IPAddress ipAddress in this.adrList)
          {
            string localAddress = ipAddress.ToString();
            string enteredAddress = address.ToString();
            // The 0/255 check sits inside this loop, so with an empty adrList no confirmation is
            // asked and the test runs directly.
            if (localAddress == enteredAddress || this.TextBox_IP4.Text == "0" || this.TextBox_IP4.Text == "255")
            {
              if (this.TextBox_IP4.Text == "0" || this.TextBox_IP4.Text == "255")
              {
                if (this._ShowMessageInvoke("Msg.FrmPropertyProj.Check_Subnetmask", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.Cancel)
                  break;
                this._ShowMessageInvoke("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.TextBox_IP4.Text = "";
                return;
              }
              else
              {
                this._ShowMessageInvoke("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.TextBox_IP4.Text = "";
                return;
              }
            }
          }
        }
      }
      catch
      {
      }
      this.TestPJLink();
    }

    /// <summary>
    /// Does nothing while _thread is set. Empty boxes are rejected and the stored address is put
    /// back. After validation, the property mode decides whether the entry is created, renewed or
    /// updated. Exceptions during validation are swallowed and fall through to that step.
    /// </summary>
    private void Button_UpdateProperty_Click(object sender, EventArgs e)
    {
      if (this._thread != null)
        return;
      IPAddress ipAddress1 = null;
      try
      {
        if (this.TextBox_IP1.Text != "" && this.TextBox_IP2.Text != "" && (this.TextBox_IP3.Text != "" && this.TextBox_IP4.Text != ""))
        {
          // A last octet of 0 or 255 is confirmed here first. Cancel restores the stored address,
          // and only a stored address of four parts is split back into the boxes.
          if (this.TextBox_IP4.Text == "0" || this.TextBox_IP4.Text == "255")
          {
            if (this._ShowMessageInvoke("Msg.FrmPropertyProj.Check_Subnetmask", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
            {
              this._ShowMessageInvoke("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              this.TextBox_IP4.Text = "";
              string[] octets = this._ProjInfo.IPAddressStr.Split('.');
              if (octets.Length == 4)
              {
                this.TextBox_IP1.Text = octets[0];
                this.TextBox_IP2.Text = octets[1];
                this.TextBox_IP3.Text = octets[2];
                this.TextBox_IP4.Text = octets[3];
              }
              return;
            }
          }
          int octet1 = int.Parse(this.TextBox_IP1.Text);
          int octet2 = int.Parse(this.TextBox_IP2.Text);
          int octet3 = int.Parse(this.TextBox_IP3.Text);
          int octet4 = int.Parse(this.TextBox_IP4.Text);
          ipAddress1 = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", octet1, octet2, octet3, octet4));
          foreach (IPAddress ipAddress2 in this.adrList)
          {
            string localAddress = ipAddress2.ToString();
            string enteredAddress = ipAddress1.ToString();
            // For the first adrList entry, a 0/255 address is confirmed a second time. An exact
            // match with any adrList entry is rejected and clears only the fourth box.
            if (localAddress == enteredAddress || this.TextBox_IP4.Text == "0" || this.TextBox_IP4.Text == "255")
            {
              if (this.TextBox_IP4.Text == "0" || this.TextBox_IP4.Text == "255")
              {
                if (this._ShowMessageInvoke("Msg.FrmPropertyProj.Check_Subnetmask", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.Cancel)
                  break;
                this._ShowMessageInvoke("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.TextBox_IP4.Text = "";
                return;
              }
              else
              {
                this._ShowMessageInvoke("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.TextBox_IP4.Text = "";
                return;
              }
            }
          }
        }
        else
        {
          // Reached when any box is empty: the input is discarded and the stored address is shown
          // again.
          this._ShowMessageInvoke("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          this.TextBox_IP4.Text = "";
          string[] octets = this._ProjInfo.IPAddressStr.Split('.');
          if (octets.Length == 4)
          {
            this.TextBox_IP1.Text = octets[0];
            this.TextBox_IP2.Text = octets[1];
            this.TextBox_IP3.Text = octets[2];
            this.TextBox_IP4.Text = octets[3];
          }
          return;
        }
      }
      catch
      {
      }
      // CREATE and RENEW are checked explicitly, and every other mode goes to the update path.
      if (this._PropertyMode == EnuPropertyMode.CREATE)
        this.CreateProjInfo();
      else if (EnuPropertyMode.RENEW == this._PropertyMode)
        this.RenewProjInfo();
      else
        this.UpdateProjInfo();
    }

    /// <summary>
    /// Marks the tab as changed, then filters input. A non-numeric entry loses its last character,
    /// which assumes the bad character was typed last. Typing "." after digits removes it and moves
    /// focus to the next box, so "19." becomes "19". Reaching three characters, as in "192", also
    /// moves on. A lone "." that survives the numeric check is removed without moving focus.
    /// Setting Text here raises this handler again with the shortened value.
    /// </summary>
    private void TextBox_IP1_TextChanged(object sender, EventArgs e)
    {
      this.TabPagePropertyInfoChanged();
      if (this.TextBox_IP1.Text != string.Empty && !this.NumericCheck(this.TextBox_IP1.Text))
      {
        int length = this.TextBox_IP1.Text.Length;
        string trimmed = this.TextBox_IP1.Text.Substring(0, length - 1);
        this.TextBox_IP1.Text = trimmed;
      }
      if (this.TextBox_IP1.Text.IndexOf(".") >= 0 && this.TextBox_IP1.Text.Length > 1)
      {
        int length = this.TextBox_IP1.Text.Length;
        string trimmed = this.TextBox_IP1.Text.Substring(0, length - 1);
        this.TextBox_IP1.Text = trimmed;
        this.TextBox_IP2.Focus();
      }
      else if (this.TextBox_IP1.Text.Length >= 3)
      {
        this.TextBox_IP2.Focus();
      }
      else
      {
        if (this.TextBox_IP1.Text.IndexOf(".") < 0)
          return;
        int length = this.TextBox_IP1.Text.Length;
        string trimmed = this.TextBox_IP1.Text.Substring(0, length - 1);
        this.TextBox_IP1.Text = trimmed;
      }
    }

    /// <summary>
    /// Same filtering as the first octet box, moving focus on to the third box.
    /// </summary>
    private void TextBox_IP2_TextChanged(object sender, EventArgs e)
    {
      this.TabPagePropertyInfoChanged();
      if (this.TextBox_IP2.Text != string.Empty && !this.NumericCheck(this.TextBox_IP2.Text))
      {
        int length = this.TextBox_IP2.Text.Length;
        string trimmed = this.TextBox_IP2.Text.Substring(0, length - 1);
        this.TextBox_IP2.Text = trimmed;
      }
      if (this.TextBox_IP2.Text.IndexOf(".") >= 0 && this.TextBox_IP2.Text.Length > 1)
      {
        int length = this.TextBox_IP2.Text.Length;
        string trimmed = this.TextBox_IP2.Text.Substring(0, length - 1);
        this.TextBox_IP2.Text = trimmed;
        this.TextBox_IP3.Focus();
      }
      else if (this.TextBox_IP2.Text.Length >= 3)
      {
        this.TextBox_IP3.Focus();
      }
      else
      {
        if (this.TextBox_IP2.Text.IndexOf(".") < 0)
          return;
        int length = this.TextBox_IP2.Text.Length;
        string trimmed = this.TextBox_IP2.Text.Substring(0, length - 1);
        this.TextBox_IP2.Text = trimmed;
      }
    }

    /// <summary>
    /// Same filtering as the first octet box, moving focus on to the fourth box.
    /// </summary>
    private void TextBox_IP3_TextChanged(object sender, EventArgs e)
    {
      this.TabPagePropertyInfoChanged();
      if (this.TextBox_IP3.Text != string.Empty && !this.NumericCheck(this.TextBox_IP3.Text))
      {
        int length = this.TextBox_IP3.Text.Length;
        string trimmed = this.TextBox_IP3.Text.Substring(0, length - 1);
        this.TextBox_IP3.Text = trimmed;
      }
      if (this.TextBox_IP3.Text.IndexOf(".") >= 0 && this.TextBox_IP3.Text.Length > 1)
      {
        int length = this.TextBox_IP3.Text.Length;
        string trimmed = this.TextBox_IP3.Text.Substring(0, length - 1);
        this.TextBox_IP3.Text = trimmed;
        this.TextBox_IP4.Focus();
      }
      else if (this.TextBox_IP3.Text.Length >= 3)
      {
        this.TextBox_IP4.Focus();
      }
      else
      {
        if (this.TextBox_IP3.Text.IndexOf(".") < 0)
          return;
        int length = this.TextBox_IP3.Text.Length;
        string trimmed = this.TextBox_IP3.Text.Substring(0, length - 1);
        this.TextBox_IP3.Text = trimmed;
      }
    }
  }
}
