/*
 * Pulls the geometry adjustment state from PJAWServiceSender and turns it into a status line in
 * one language. It also lets the user set the service password, and keeps command-list schedules
 * in step with the scheduler service. GetCUKProjectState copies the service result into a
 * CUKWebState, creating every message holder whenever a result comes back, so
 * CreateCUKResultMessage reads Notification and DefocusPJInfo without null checks.
 * CreateCommandListSchedule rebuilds the shared fields _lstCommandListScheduleInfo and
 * _lstToRMIAScheduleListInfo and hands them to SetCommandListScheduleToEws, which converts and
 * sends them. EditCommandListSchedule applies one schedule change and then calls
 * CreateCommandListSchedule.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN.Window;
using BRIROREN.Resource;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using BRIROREN.Data;
using Microsoft.Win32;
using TALTEREL.Gui.Window;
using Privatra.Crypt;
using System.Collections.Concurrent;
using System.Threading;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        /// <summary>
        /// Asks the service for the latest adjustment result and copies it field by field into a
        /// new CUKWebState, wrapped in a reply whose result is always "0", even when no result came
        /// back. Each localized text group gets its own CUKMessageResource, created even when the
        /// source group is null, so a caller finds the resource present with null texts rather than
        /// a null resource.
        /// </summary>
        private CUKWebStateResponse GetCUKProjectState(CUKWebProjectInfo info)
        {
            CUKWebStateResponse reply = new CUKWebStateResponse();

            TALTEREL.RemoteInterface.Data.GeoCukAdjustResult result =
                new TALTEREL.RemoteInterface.Data.GeoCukAdjustResult();

            // The out parameter replaces the object created just above, and the null check below
            // covers the case where the call gives back null instead of a filled result.
            PJAWServiceSender.GetGeoCukAdjustResult(out result);

            CUKWebState ws = new CUKWebState();

            // With a null result ws keeps the defaults of a new CUKWebState, so ResultMessagees
            // stays unset and the reply still reports "0".
            if (result != null)
            {
                ws.projectname = result.ProjectName;
                // Progress and Status are turned into text with ToString, so the web state carries
                // them as strings, while Status2 is copied unchanged at the end.
                ws.progress = result.Progress.ToString();
                ws.lastResult = result.Status.ToString();
                ws.errorCode = result.ErrorCode;
                // The resource is created before the null check, so it is never null once a result
                // exists; its three texts stay null when the service sent no result messages.
                ws.ResultMessagees = new CUKMessageResource();
                if (result.ResultMessages != null)
                {
                    ws.ResultMessagees.JP_Message = result.ResultMessages.jaJP;
                    ws.ResultMessagees.EN_Message = result.ResultMessages.enUS;
                    ws.ResultMessagees.CH_Message = result.ResultMessages.zhCHS;
                }
                ws.ErrorEquipmentMessages = new CUKMessageResource();
                if (result.ErrorEquipmentMessages != null)
                {
                    ws.ErrorEquipmentMessages.JP_Message =
                        result.ErrorEquipmentMessages.jaJP;
                    ws.ErrorEquipmentMessages.EN_Message =
                        result.ErrorEquipmentMessages.enUS;
                    ws.ErrorEquipmentMessages.CH_Message =
                        result.ErrorEquipmentMessages.zhCHS;
                }
                // Notification and its Details, each with a message resource, are always built
                // here because CreateCUKResultMessage reads Notification.Messages and
                // Notification.Details.Messages without checking Notification or Details first.
                ws.Notification = new LimitNotification();
                ws.Notification.Messages = new CUKMessageResource();
                if (result.Notification != null
                    && result.Notification.Messages != null)
                {
                    ws.Notification.Messages.JP_Message =
                        result.Notification.Messages.jaJP;
                    ws.Notification.Messages.EN_Message =
                        result.Notification.Messages.enUS;
                    ws.Notification.Messages.CH_Message =
                        result.Notification.Messages.zhCHS;
                }
                ws.Notification.Details = new LimitNotificationDetails();
                ws.Notification.Details.Messages = new CUKMessageResource();
                // The chain is tested link by link, so a missing Notification, Details or
                // Details.Messages leaves the empty resource in place instead of throwing.
                if (result.Notification != null
                    && result.Notification.Details != null
                    && result.Notification.Details.Messages != null)
                {
                    ws.Notification.Details.Messages.JP_Message =
                        result.Notification.Details.Messages.jaJP;
                    ws.Notification.Details.Messages.EN_Message =
                        result.Notification.Details.Messages.enUS;
                    ws.Notification.Details.Messages.CH_Message =
                        result.Notification.Details.Messages.zhCHS;
                }

                // Camera offsets are copied into this program's Misalignment type, mapping
                // lower-case x and y to X and Y; a null source list gives an empty list, not null.
                List<Misalignment> cmis = new List<Misalignment>();
                if (result.CameraMisalignmentInfo != null)
                {
                    foreach (TALTEREL.RemoteInterface.Data.Misalignment mis in
                             result.CameraMisalignmentInfo)
                    {
                        Misalignment outmis = new Misalignment();
                        outmis.Equipment = mis.Equipment;
                        outmis.X = mis.x;
                        outmis.Y = mis.y;
                        cmis.Add(outmis);
                    }
                }
                ws.CameraMisalignmentInfo = cmis;

                // Same copy as the camera list, kept in its own list so the message can show
                // camera and projector offsets under separate labels.
                List<Misalignment> pmis = new List<Misalignment>();
                if (result.ProjectorMisalignmentInfo != null)
                {
                    foreach (TALTEREL.RemoteInterface.Data.Misalignment mis in
                             result.ProjectorMisalignmentInfo)
                    {
                        Misalignment outmis = new Misalignment();
                        outmis.Equipment = mis.Equipment;
                        outmis.X = mis.x;
                        outmis.Y = mis.y;
                        pmis.Add(outmis);
                    }
                }
                ws.ProjectorMisalignmentInfo = pmis;

                // The three shift groups follow one rule: the resource always exists, and its
                // texts are filled only when the service sent that group.
                ws.ColorShiftMessages = new CUKMessageResource();
                if (result.ColorShift != null)
                {
                    ws.ColorShiftMessages.JP_Message =
                        result.ColorShift.jaJP;
                    ws.ColorShiftMessages.EN_Message =
                        result.ColorShift.enUS;
                    ws.ColorShiftMessages.CH_Message =
                        result.ColorShift.zhCHS;
                }
                ws.BlackLevelShiftMessages = new CUKMessageResource();
                if (result.BlackLevelShift != null)
                {
                    ws.BlackLevelShiftMessages.JP_Message =
                        result.BlackLevelShift.jaJP;
                    ws.BlackLevelShiftMessages.EN_Message =
                        result.BlackLevelShift.enUS;
                    ws.BlackLevelShiftMessages.CH_Message =
                        result.BlackLevelShift.zhCHS;
                }
                ws.WhiteBalanceShiftMessages = new CUKMessageResource();
                if (result.WhiteBalanceShift != null)
                {
                    ws.WhiteBalanceShiftMessages.JP_Message =
                        result.WhiteBalanceShift.jaJP;
                    ws.WhiteBalanceShiftMessages.EN_Message =
                        result.WhiteBalanceShift.enUS;
                    ws.WhiteBalanceShiftMessages.CH_Message =
                        result.WhiteBalanceShift.zhCHS;
                }

                // Defocus entries are copied one by one into a fresh list, so DefocusPJInfo is an
                // empty list rather than null whenever a result exists, which the unchecked Count
                // test in CreateCUKResultMessage depends on.
                List<String> dpinfo = new List<string>();
                if (result.DefocusPJ != null)
                {
                    foreach (String dpj in
                             result.DefocusPJ)
                    {
                        dpinfo.Add(dpj);
                    }
                }
                ws.DefocusPJInfo = dpinfo;
                ws.lastResult2 = result.Status2;
            }
            // The reply is filled the same way whether or not the service gave back a result.
            reply.info = ws;
            reply.result = "0";
            return reply;
        }

        /// <summary>
        /// Builds one status line in the UI language by appending parts in a fixed order: result
        /// text, error code, equipment error, notification and its detail, camera and projector
        /// offsets, colour, black level and white balance shift texts, then the defocus list. The
        /// three language branches differ only in reading JP_Message, CH_Message or EN_Message.
        /// stateRes.info must not be null.
        /// </summary>
        private String CreateCUKResultMessage(
            CUKWebStateResponse stateRes)
        {
            String message = string.Empty;

            // GetLanguageCode picks the branch: "ja" reads the JP texts, "zh" the CH texts, and
            // every other code falls back to the EN texts.
            String language =
                ClsZendaRa.GetLanguageCode();
            if (language == "ja")
            {
                // When ResultMessagees is null the message stays empty. When its JP text is null,
                // it is treated as empty.
                if (stateRes.info.ResultMessagees != null)
                {
                    message = stateRes.info.ResultMessagees.JP_Message ?? string.Empty;
                    // Only a text containing "Error ID" gets errorCode appended, directly after it
                    // with no separator added.
                    if (message.IndexOf("Error ID") >= 0)
                    {
                        message += stateRes.info.errorCode;
                    }
                    // The tests compare against string.Empty only, so a null text passes and is
                    // appended, which adds nothing because string concatenation treats null as
                    // empty.
                    if (stateRes.info.ErrorEquipmentMessages != null
                        && stateRes.info.ErrorEquipmentMessages.JP_Message != string.Empty)
                    {
                        message +=
                            stateRes.info.ErrorEquipmentMessages.JP_Message;
                    }
                    // Notification.Messages is read without checking Notification, which holds
                    // because GetCUKProjectState builds Notification and Details whenever it
                    // builds ResultMessagees. The detail text is added only inside this block, so
                    // it is dropped when the main notification text is empty.
                    if (stateRes.info.Notification.Messages != null
                        && stateRes.info.Notification.Messages.JP_Message != string.Empty)
                    {
                        message +=
                            stateRes.info.Notification.Messages.JP_Message;
                        if (stateRes.info.Notification.Details.Messages != null
                            && stateRes.info.Notification.Details.Messages.JP_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.Notification.Details.Messages.JP_Message;
                        }
                    }
                    // Each non-empty equipment name adds a space and the name, then its position
                    // when neither coordinate is 9999. Example: Equipment "C1", X 1.5, Y -2 gives
                    // " :Camera[ C1 [x(1.5), y(-2)] ]", the numbers formatted by the current
                    // culture. Entries with empty names are skipped but the brackets are still
                    // written, so a list holding only such entries gives " :Camera[ ]".
                    if (stateRes.info.CameraMisalignmentInfo != null
                        && stateRes.info.CameraMisalignmentInfo.Count > 0)
                    {
                        message += @" :Camera[";
                        for (int i = 0;
                             i < stateRes.info.CameraMisalignmentInfo.Count;
                             i++)
                        {
                            if (stateRes.info.CameraMisalignmentInfo[i].Equipment != string.Empty)
                            {
                                message += @" ";
                                message +=
                                    stateRes.info.CameraMisalignmentInfo[i].
                                    Equipment;
                                // 9999 in either X or Y drops the position for that entry, while
                                // the equipment name is still written.
                                if (stateRes.info.CameraMisalignmentInfo[i].X
                                    != 9999d
                                    && stateRes.info.CameraMisalignmentInfo[i].
                                    Y
                                    != 9999d)
                                {
                                    String posInfo =
                                        String.Format(
                                        "[x({0}), y({1})]",
                                        stateRes.info.CameraMisalignmentInfo[i].
                                        X.ToString(),
                                        stateRes.info.CameraMisalignmentInfo[i].
                                        Y.ToString());
                                    message += @" ";
                                    message += posInfo;
                                }
                            }
                        }
                        message += @" ]";
                    }
                    // Same layout as the camera block under the " :Projctor[" label; for example a
                    // projector "P2" at 0 and 3 adds " P2 [x(0), y(3)]".
                    if (stateRes.info.ProjectorMisalignmentInfo != null
                        && stateRes.info.ProjectorMisalignmentInfo.Count > 0)
                    {
                        message += @" :Projctor[";
                        for (int i = 0;
                             i < stateRes.info.ProjectorMisalignmentInfo.Count;
                             i++)
                        {
                            if (stateRes.info.ProjectorMisalignmentInfo[i].Equipment != string.Empty)
                            {
                                message += @" ";
                                message +=
                                    stateRes.info.ProjectorMisalignmentInfo[i].
                                    Equipment;
                                if (stateRes.info.ProjectorMisalignmentInfo[i].
                                    X
                                    != 9999d
                                    && stateRes.info.ProjectorMisalignmentInfo[
                                        i].Y
                                    != 9999d)
                                {
                                    String posInfo =
                                        String.Format(
                                        "[x({0}), y({1})]",
                                        stateRes.info.ProjectorMisalignmentInfo[
                                            i].X.ToString(),
                                        stateRes.info.ProjectorMisalignmentInfo[
                                            i].Y.ToString());
                                    message += @" ";
                                    message += posInfo;
                                }
                            }
                        }
                        message += @" ]";
                    }
                    // The three shift texts are appended back to back, with no separator before or
                    // between them.
                    if (stateRes.info.ColorShiftMessages != null
                        && stateRes.info.ColorShiftMessages.JP_Message != string.Empty)
                    {
                        message +=
                            stateRes.info.ColorShiftMessages.JP_Message;
                    }
                    if (stateRes.info.BlackLevelShiftMessages != null
                        && stateRes.info.BlackLevelShiftMessages.JP_Message != string.Empty)
                    {
                        message +=
                            stateRes.info.BlackLevelShiftMessages.JP_Message;
                    }
                    if (stateRes.info.WhiteBalanceShiftMessages != null
                        && stateRes.info.WhiteBalanceShiftMessages.JP_Message != string.Empty)
                    {
                        message +=
                            stateRes.info.WhiteBalanceShiftMessages.JP_Message;
                    }
                    // DefocusPJInfo.Count is read without a null test because GetCUKProjectState
                    // sets that list whenever it sets ResultMessagees. Each entry gets a leading
                    // space, so two entries A and B give " :DefocusPJ[ A B ]".
                    if (stateRes.info.DefocusPJInfo.Count > 0)
                    {
                        message += @" :DefocusPJ[";
                        for (int i = 0;
                             i < stateRes.info.DefocusPJInfo.Count;
                             i++)
                        {
                            message += @" ";
                            message += stateRes.info.DefocusPJInfo[i];
                        }
                        message += @" ]";
                    }
                }
            }
            else
            {
                // The Chinese branch repeats the Japanese steps in the same order, reading
                // CH_Message from every resource.
                if (language == "zh")
                {
                    if (stateRes.info.ResultMessagees != null)
                    {
                        // A null CH result text starts the message empty, and the remaining parts
                        // are still appended after it.
                        message = stateRes.info.ResultMessagees.CH_Message ?? string.Empty;
                        if (message.IndexOf("Error ID") >= 0)
                        {
                            message += stateRes.info.errorCode;
                        }
                        if (stateRes.info.ErrorEquipmentMessages != null
                            && stateRes.info.ErrorEquipmentMessages.CH_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.ErrorEquipmentMessages.CH_Message;
                        }
                        if (stateRes.info.Notification.Messages != null
                            && stateRes.info.Notification.Messages.CH_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.Notification.Messages.CH_Message;
                            if (stateRes.info.Notification.Details.Messages != null
                                && stateRes.info.Notification.Details.Messages.CH_Message != string.Empty)
                            {
                                message +=
                                    stateRes.info.Notification.Details.Messages.
                                    CH_Message;
                            }
                        }
                        // The camera and projector blocks use the same layout and the same 9999
                        // test as the Japanese branch; their labels stay in English in every
                        // language.
                        if (stateRes.info.CameraMisalignmentInfo != null
                            && stateRes.info.CameraMisalignmentInfo.Count > 0)
                        {
                            message += @" :Camera[";
                            for (int i = 0;
                                 i
                                 < stateRes.info.CameraMisalignmentInfo.Count;
                                 i++)
                            {
                                if (stateRes.info.CameraMisalignmentInfo[i].Equipment != string.Empty)
                                {
                                    message += @" ";
                                    message +=
                                        stateRes.info.CameraMisalignmentInfo[i].
                                        Equipment;
                                    if (stateRes.info.CameraMisalignmentInfo[i].X
                                        != 9999d
                                        && stateRes.info.CameraMisalignmentInfo[
                                            i].Y
                                        != 9999d)
                                    {
                                        String posInfo =
                                            String.Format(
                                            "[x({0}), y({1})]",
                                            stateRes.info.
                                            CameraMisalignmentInfo[i].X.
                                            ToString(),
                                            stateRes.info.
                                            CameraMisalignmentInfo[i].Y.
                                            ToString());
                                        message += @" ";
                                        message += posInfo;
                                    }
                                }
                            }
                            message += @" ]";
                        }
                        if (stateRes.info.ProjectorMisalignmentInfo != null
                            && stateRes.info.ProjectorMisalignmentInfo.Count
                            > 0)
                        {
                            message += @" :Projctor[";
                            for (int i = 0;
                                 i
                                 < stateRes.info.ProjectorMisalignmentInfo.
                                 Count;
                                 i++)
                            {
                                if (stateRes.info.ProjectorMisalignmentInfo[i].Equipment != string.Empty)
                                {
                                    message += @" ";
                                    message +=
                                        stateRes.info.ProjectorMisalignmentInfo[
                                            i].Equipment;
                                    if (stateRes.info.ProjectorMisalignmentInfo
                                        [i].X
                                        != 9999d
                                        && stateRes.info.
                                        ProjectorMisalignmentInfo[i].Y
                                        != 9999d)
                                    {
                                        String posInfo =
                                            String.Format(
                                            "[x({0}), y({1})]",
                                            stateRes.info.
                                            ProjectorMisalignmentInfo[i].X.
                                            ToString(),
                                            stateRes.info.
                                            ProjectorMisalignmentInfo[i].Y.
                                            ToString());
                                        message += @" ";
                                        message += posInfo;
                                    }
                                }
                            }
                            message += @" ]";
                        }
                        if (stateRes.info.ColorShiftMessages != null
                            && stateRes.info.ColorShiftMessages.CH_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.ColorShiftMessages.CH_Message;
                        }
                        if (stateRes.info.BlackLevelShiftMessages != null
                            && stateRes.info.BlackLevelShiftMessages.CH_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.BlackLevelShiftMessages.
                                CH_Message;
                        }
                        if (stateRes.info.WhiteBalanceShiftMessages != null
                            && stateRes.info.WhiteBalanceShiftMessages.CH_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.WhiteBalanceShiftMessages.
                                CH_Message;
                        }
                        if (stateRes.info.DefocusPJInfo.Count > 0)
                        {
                            message += @" :DefocusPJ[";
                            for (int i = 0;
                                 i < stateRes.info.DefocusPJInfo.Count;
                                 i++)
                            {
                                message += @" ";
                                message += stateRes.info.DefocusPJInfo[i];
                            }
                            message += @" ]";
                        }
                    }
                }
                else
                {
                    // Every language code other than "ja" and "zh" lands here and reads
                    // EN_Message, so an unknown or empty code still yields English text.
                    if (stateRes.info.ResultMessagees != null)
                    {
                        // As in the other branches, a null EN result text gives an empty start,
                        // and errorCode is added only when that text contains "Error ID".
                        message = stateRes.info.ResultMessagees.EN_Message ?? string.Empty;
                        if (message.IndexOf("Error ID") >= 0)
                        {
                            message += stateRes.info.errorCode;
                        }
                        if (stateRes.info.ErrorEquipmentMessages != null
                            && stateRes.info.ErrorEquipmentMessages.
                            EN_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.ErrorEquipmentMessages.EN_Message;
                        }
                        if (stateRes.info.Notification.Messages != null
                            && stateRes.info.Notification.Messages.EN_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.Notification.Messages.EN_Message;
                            if (stateRes.info.Notification.Details.Messages != null
                                && stateRes.info.Notification.Details.
                                Messages.EN_Message != string.Empty)
                            {
                                message +=
                                    stateRes.info.Notification.Details.Messages.
                                    EN_Message;
                            }
                        }
                        // Offsets are formatted exactly as in the other two branches, including
                        // the skip of empty equipment names.
                        if (stateRes.info.CameraMisalignmentInfo != null
                            && stateRes.info.CameraMisalignmentInfo.Count > 0)
                        {
                            message += @" :Camera[";
                            for (int i = 0;
                                 i
                                 < stateRes.info.CameraMisalignmentInfo.Count;
                                 i++)
                            {
                                if (stateRes.info.CameraMisalignmentInfo[i].Equipment != string.Empty)
                                {
                                    message += @" ";
                                    message +=
                                        stateRes.info.CameraMisalignmentInfo[i].
                                        Equipment;
                                    if (stateRes.info.CameraMisalignmentInfo[i].X
                                        != 9999d
                                        && stateRes.info.CameraMisalignmentInfo[
                                            i].Y
                                        != 9999d)
                                    {
                                        String posInfo =
                                            String.Format(
                                            "[x({0}), y({1})]",
                                            stateRes.info.
                                            CameraMisalignmentInfo[i].X.
                                            ToString(),
                                            stateRes.info.
                                            CameraMisalignmentInfo[i].Y.
                                            ToString());
                                        message += @" ";
                                        message += posInfo;
                                    }
                                }
                            }
                            message += @" ]";
                        }
                        if (stateRes.info.ProjectorMisalignmentInfo != null
                            && stateRes.info.ProjectorMisalignmentInfo.Count
                            > 0)
                        {
                            message += @" :Projctor[";
                            for (int i = 0;
                                 i
                                 < stateRes.info.ProjectorMisalignmentInfo.
                                 Count;
                                 i++)
                            {
                                if (stateRes.info.ProjectorMisalignmentInfo[i].Equipment != string.Empty)
                                {
                                    message += @" ";
                                    message +=
                                        stateRes.info.ProjectorMisalignmentInfo[
                                            i].Equipment;
                                    if (stateRes.info.ProjectorMisalignmentInfo
                                        [i].X
                                        != 9999d
                                        && stateRes.info.
                                        ProjectorMisalignmentInfo[i].Y
                                        != 9999d)
                                    {
                                        String posInfo =
                                            String.Format(
                                            "[x({0}), y({1})]",
                                            stateRes.info.
                                            ProjectorMisalignmentInfo[i].X.
                                            ToString(),
                                            stateRes.info.
                                            ProjectorMisalignmentInfo[i].Y.
                                            ToString());
                                        message += @" ";
                                        message += posInfo;
                                    }
                                }
                            }
                            message += @" ]";
                        }
                        if (stateRes.info.ColorShiftMessages != null
                            && stateRes.info.ColorShiftMessages.EN_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.ColorShiftMessages.EN_Message;
                        }
                        if (stateRes.info.BlackLevelShiftMessages != null
                            && stateRes.info.BlackLevelShiftMessages.EN_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.BlackLevelShiftMessages.EN_Message;
                        }
                        if (stateRes.info.WhiteBalanceShiftMessages != null
                            && stateRes.info.WhiteBalanceShiftMessages.EN_Message != string.Empty)
                        {
                            message +=
                                stateRes.info.WhiteBalanceShiftMessages.
                                EN_Message;
                        }
                        if (stateRes.info.DefocusPJInfo.Count > 0)
                        {
                            message += @" :DefocusPJ[";
                            for (int i = 0;
                                 i < stateRes.info.DefocusPJInfo.Count;
                                 i++)
                            {
                                message += @" ";
                                message += stateRes.info.DefocusPJInfo[i];
                            }
                            message += @" ]";
                        }
                    }
                }
            }
            // The string is returned as built, with no trimming, so it starts with a space when
            // the result text is empty and a bracketed part follows.
            return message;
        }

        private void tbxCUKPassword_TextChanged(
            object sender,
            EventArgs e)
        {
        }

        /// <summary>
        /// Entering the password box clears it and enables the setting button with a black
        /// background and white text. Clearing also removes the stored hash that a successful save
        /// writes back into the box.
        /// </summary>
        private void tbxCUKPassword_Enter(object sender, EventArgs e)
        {
            btnCUKPasswordSetting.Enabled = true;
            btnCUKPasswordSetting.BackColor = Color.Black;
            btnCUKPasswordSetting.ForeColor = Color.White;
            tbxCUKPassword.Text = string.Empty;
        }

        /// <summary>
        /// Checks the typed password and hashes it. After GetCUKStartData accepts the user and
        /// hash, it pushes the pair to the service and the projector data. Each failure shows a
        /// message and returns without sending anything.
        /// </summary>
        private void btnCUKPasswordSetting_Click(object sender, EventArgs e)
        {
            // An empty box stops here with an error and changes nothing.
            if (string.IsNullOrEmpty(tbxCUKPassword.Text))
            {
                IxritecMessageBox.Show(
                    ClsZendaRa.GetString(
                    @"Msg.FrmBRIRORENMain.InsufficientLengthGeometryManagerProPassword"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // After a save the box holds the stored hash, so clicking again without typing matches
            // Pass here. That path waits two seconds and reports success without hashing, checking
            // or sending anything.
            if (tbxCUKPassword.Text == _geometryManagerProServiceInfo.Pass)
            {
                System.Threading.Thread.Sleep(2000);
                IxritecMessageBox.Show(
                    ClsZendaRa.GetString(
                    @"Msg.FrmBRIRORENMain.SuccessPasswordUpdate"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // The service info is changed before the check below, so on every failure path it
            // keeps the new address, user and hash even though nothing reaches the service.
            _geometryManagerProServiceInfo.IPAddress = @"localhost";
            _geometryManagerProServiceInfo.User = tbxCUKAdminUser.Text;
            // The password is hashed with SHA256.Encrypt from Privatra.Crypt and lower-cased; this
            // hash, not the typed text, is what GetCUKStartData, the service and the box receive.
            _geometryManagerProServiceInfo.Pass =
                SHA256.Encrypt(tbxCUKPassword.Text).ToLower();

            CUKWebAccountResponse reply = GetCUKStartData(
                _geometryManagerProServiceInfo.User,
                _geometryManagerProServiceInfo.Pass);

            // A result of "0" whose sessionID equals Guid.Empty as text shows the failed-update
            // warning; "0" with any other sessionID goes on to the save below.
            if (reply.result == "0")
            {
                if (reply.info.sessionID ==
                    Guid.Empty.ToString())
                {
                    IxritecMessageBox.Show(
                        ClsZendaRa.GetString(
                        @"Msg.FrmBRIRORENMain.FailedPasswordUpdate"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                // The path is the common application data folder, then GEOCUK_FOLDERNAME, then
                // web_account.json; only its existence decides which warning appears, and its
                // contents are not read.
                String filePath =
                    Path.Combine(
                    Path.Combine(
                    Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData),
                    GEOCUK_FOLDERNAME), @"web_account.json");
                // ファイルが存在していたら、異常が発生していると判断する。
                if (File.Exists(filePath))
                {
                    IxritecMessageBox.Show(
                        ClsZendaRa.GetString(
                        @"Msg.FrmBRIRORENMain.FailedPasswordUpdate"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // 初期設定未設定なので、GeometryManagerProのアカウント作成を促すメッセージを表示する。
                    IxritecMessageBox.Show(
                        ClsZendaRa.GetString(
                        @"Msg.FrmBRIRORENMain.NotSetupGeometryManagerProAccount"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }

            // Only a "0" reply with a sessionID other than Guid.Empty gets here. The user and hash
            // go to the service first, then into ProjectorInfo, both as the GMPServiceInfo field
            // and through CreateGMPServiceInfo.
            PJAWServiceSender.SetGeoCukConfiguration(
                _geometryManagerProServiceInfo.User,
                _geometryManagerProServiceInfo.Pass);
            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GMPServiceInfo =
                _geometryManagerProServiceInfo;
            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.CreateGMPServiceInfo(
                _geometryManagerProServiceInfo);
            IxritecMessageBox.Show(
                ClsZendaRa.GetString(
                @"Msg.FrmBRIRORENMain.SuccessPasswordUpdate"),
                ApplicationInfo.GetAppName(),
                MessageBoxButtons.OK,
                 MessageBoxIcon.Information);
            // The box then shows the hash, which is what lets the equality check near the top
            // recognise an unchanged password on the next click.
            tbxCUKPassword.Text = _geometryManagerProServiceInfo.Pass;
        }

        /// <summary>
        /// Rebuilds both command-list schedule fields from the current schedule data, then rebuilds
        /// the schedule list outside remote maintenance and always sends the lists through
        /// SetCommandListScheduleToEws. Both fields receive the same entry objects, so a change to
        /// an entry made through one list is seen through the other.
        /// </summary>
        private void CreateCommandListSchedule()
        {
            List<ScheduleInfo> infos =
                _BRIRORENMainControl.BRIRORENDataControl.Schedule.GetScheduleInfo();

            // Both lists are cleared first, so repeated calls never keep entries from an earlier
            // build.
            _lstCommandListScheduleInfo.Clear();
            _lstToRMIAScheduleListInfo.Clear();

            // コマンド列スケジュールのリストを作成
            for (int i = 0; i < infos.Count; i++)
            {
                // A schedule holding several command-list command infos adds one entry for each
                // match, and each of those entries is built from its own matching command info.
                for (int j = 0; j < infos[i].CommandInfos.Length; j++)
                {
                    // CmdStr holds the command number as text, so it is compared with the decimal
                    // string of CMD_COMMAND_LIST.
                    if (infos[i].CommandInfos[j].CmdStr
                        == ((int)EWSManager.MSG_CMD.CMD_COMMAND_LIST).
                        ToString())
                    {
                        CommandListScheduleInfo commandListScheduleInfo =
                            new CommandListScheduleInfo();
                        List<CommandData> lstCommandList =
                            new List<CommandData>();

                        // スケジュールIndex（コマンド列スケジュール時はコマンド列登録IDに設定）
                        commandListScheduleInfo.ScheduleIndex =
                            int.Parse(infos[i].ScheduleIndex);

                        // SettingIndexで判別する。
                        int index = int.Parse(infos[i].SettingIndex);
                        // int.Parse above throws FormatException for a non-numeric ScheduleIndex
                        // or SettingIndex. Indexes outside 20000 to 29999 add no entry. For
                        // example, 20000 uses the fixed GUID, 20005 looks up its group, and 30000
                        // is skipped.
                        if (index >= 20000
                            && index < 30000)
                        {
                            // DeviceID（コマンド列実行機器）
                            if (infos[i].SettingIndex
                                == "20000")
                            {
                                // The fixed GUID becomes DeviceID only when SettingIndex is
                                // exactly the text "20000"; a value like "020000" parses to 20000
                                // but goes to the group lookup instead.
                                Guid allPJguid = new Guid(
                                    "c481a02c-47bf-4581-8e29-60167a1a9d65");
                                commandListScheduleInfo.DeviceID =
                                    allPJguid.ToString();
                            }
                            else
                            {
                                // グループIndexから、グループ情報を取得
                                ClsGroupInfo groupInfo =
                                    _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.
                                    GetGroupInfo(infos[i].SettingIndex);
                                // When no group matches, continue moves on to the next command
                                // info of the same schedule, so this one adds no entry to either
                                // list.
                                if (groupInfo == null)
                                {
                                    continue;
                                }

                                commandListScheduleInfo.DeviceID =
                                    groupInfo.EwsGroupId;
                            }

                            // Repeat
                            commandListScheduleInfo.RepeatIndex =
                                int.Parse(infos[i].RepeatIndex);

                            // ActionDate
                            if (
                                commandListScheduleInfo.RepeatIndex
                                == (int)EWSManager.REPEAT_KIND.RPT_EVERYDAY
                                || commandListScheduleInfo.RepeatIndex
                                == (int)EWSManager.REPEAT_KIND.RPT_WEEK)
                            {
                                // Daily and weekly repeats carry no date. Other repeat kinds parse
                                // DateString with DateTime.Parse, which throws on text it cannot
                                // read in the current culture, and rewrite it with a
                                // year/month/day pattern. In that pattern the slash becomes the
                                // culture's date separator.
                                commandListScheduleInfo.ActionDate =
                                    string.Empty;
                            }
                            else
                            {
                                DateTime dt = DateTime.Parse(
                                    infos[i].DateString);
                                string strDt = dt.ToString(@"yyyy/MM/dd");
                                commandListScheduleInfo.ActionDate = strDt;
                            }

                            // ActionWeek
                            if (infos[i].Week == null)
                            {
                                // A null Week becomes an empty string so the entry never carries
                                // null here; otherwise the day string is passed through unchanged.
                                commandListScheduleInfo.ActionWeek =
                                    string.Empty;
                            }
                            else
                            {
                                commandListScheduleInfo.ActionWeek =
                                    infos[i].Week;
                            }
                            // ActionTime
                            commandListScheduleInfo.ActionTime =
                                infos[i].Time.ToString(@"HH:mm");

                            // コマンド列リスト取得
                            CommandListSetting commandData =
                                infos[i].CommandInfos[j].
                                Data as CommandListSetting;

                            // The command list is read from the matching command info at j.
                            // If that entry's Data is not a
                            // CommandListSetting, the "as" cast gives null and SettingList throws
                            // here.
                            for (int k = 0;
                                 k < commandData.SettingList.Count;
                                 k++)
                            {
                                // Every InputCommand of every setting is flattened into one list
                                // in order, keeping only Command and Interval. lstCommandList is
                                // assigned after each setting, so an empty SettingList leaves the
                                // entry's list unassigned; if that leaves it null,
                                // SetCommandListScheduleToEws sends an empty command list.
                                for (int l = 0;
                                     l
                                     < commandData.SettingList[k].InputCommand.
                                     Count;
                                     l++)
                                {
                                    CommandData data = new CommandData();
                                    data.Command =
                                        commandData.SettingList[k].
                                        InputCommand[l].Command;
                                    data.Interval =
                                        commandData.SettingList[k].
                                        InputCommand[l].Interval;

                                    lstCommandList.Add(data);
                                }

                                commandListScheduleInfo.lstCommandList =
                                    lstCommandList;
                            }
                            // The entry is added to both lists at the same point, so the two lists
                            // always end with the same count and order.
                            _lstCommandListScheduleInfo.Add(
                                commandListScheduleInfo);
                            _lstToRMIAScheduleListInfo.Add(
                                commandListScheduleInfo);
                        }
                    }
                }
            }
            // In remote maintenance mode the schedule list is not rebuilt here, but the
            // command-list schedules are still sent.
            if (!_BRIRORENMainControl.BRIRORENDataControl.IsRemoteMaintenance)
            {
                _BRIRORENMainControl.BRIRORENDataControl.Schedule.MakeScheduleList();
            }

            SetCommandListScheduleToEws();
        }

        /// <summary>
        /// Turns a day string whose characters 0 to 6 stand for Sunday through Saturday into the OR
        /// of the matching WEEK_BIT flags; only the character "1" sets a day. For example,
        /// "1000001" gives the Sunday and Saturday bits together and "0000000" gives 0. A string
        /// shorter than seven characters makes Substring throw ArgumentOutOfRangeException, and
        /// characters after the seventh are ignored.
        /// </summary>
        private int ConvertBitToInt(string week)
        {
            int ret = 0;

            if (week.Substring(0, 1) == "1")
            {
                ret |= (int)EWSManager.WEEK_BIT.WEEK_SUNDAY_BIT;
            }
            if (week.Substring(1, 1) == "1")
            {
                ret |= (int)EWSManager.WEEK_BIT.WEEK_MONDAY_BIT;
            }
            if (week.Substring(2, 1) == "1")
            {
                ret |= (int)EWSManager.WEEK_BIT.WEEK_TUESDAY_BIT;
            }
            if (week.Substring(3, 1) == "1")
            {
                ret |= (int)EWSManager.WEEK_BIT.WEEK_WEDNSDAY_BIT;
            }
            if (week.Substring(4, 1) == "1")
            {
                ret |= (int)EWSManager.WEEK_BIT.WEEK_THURSDAY_BIT;
            }
            if (week.Substring(5, 1) == "1")
            {
                ret |= (int)EWSManager.WEEK_BIT.WEEK_FRIDAY_BIT;
            }
            if (week.Substring(6, 1) == "1")
            {
                ret |= (int)EWSManager.WEEK_BIT.WEEK_SATURDAY_BIT;
            }

            return ret;
        }

        /// <summary>
        /// Works the other way from ConvertBitToInt: always returns seven characters, Sunday first,
        /// with "1" where the matching WEEK_BIT flag is fully set in week and "0" otherwise. Bits
        /// outside the seven flags are ignored; week 0 gives "0000000".
        /// </summary>
        private string ConvertBitToString(int week)
        {
            string ret = string.Empty;

            if ((week & (int)EWSManager.WEEK_BIT.WEEK_SUNDAY_BIT)
                == (int)EWSManager.WEEK_BIT.WEEK_SUNDAY_BIT)
            {
                ret += "1";
            }
            else
            {
                ret += "0";
            }
            if ((week & (int)EWSManager.WEEK_BIT.WEEK_MONDAY_BIT)
                == (int)EWSManager.WEEK_BIT.WEEK_MONDAY_BIT)
            {
                ret += "1";
            }
            else
            {
                ret += "0";
            }
            if ((week & (int)EWSManager.WEEK_BIT.WEEK_TUESDAY_BIT)
                == (int)EWSManager.WEEK_BIT.WEEK_TUESDAY_BIT)
            {
                ret += "1";
            }
            else
            {
                ret += "0";
            }
            if ((week & (int)EWSManager.WEEK_BIT.WEEK_WEDNSDAY_BIT)
                == (int)EWSManager.WEEK_BIT.WEEK_WEDNSDAY_BIT)
            {
                ret += "1";
            }
            else
            {
                ret += "0";
            }
            if ((week & (int)EWSManager.WEEK_BIT.WEEK_THURSDAY_BIT)
                == (int)EWSManager.WEEK_BIT.WEEK_THURSDAY_BIT)
            {
                ret += "1";
            }
            else
            {
                ret += "0";
            }
            if ((week & (int)EWSManager.WEEK_BIT.WEEK_FRIDAY_BIT)
                == (int)EWSManager.WEEK_BIT.WEEK_FRIDAY_BIT)
            {
                ret += "1";
            }
            else
            {
                ret += "0";
            }
            if ((week & (int)EWSManager.WEEK_BIT.WEEK_SATURDAY_BIT)
                == (int)EWSManager.WEEK_BIT.WEEK_SATURDAY_BIT)
            {
                ret += "1";
            }
            else
            {
                ret += "0";
            }

            return ret;
        }

        /// <summary>
        /// Applies one added, changed or deleted schedule to the schedule data and builds a single
        /// edited entry into _lstEditCommandListScheduleInfo. It then rebuilds through
        /// MakeScheduleList and CreateCommandListSchedule. With bDelete true, a schedule with a
        /// matching ScheduleIndex is removed and nothing is added back; with false it is replaced
        /// or appended.
        /// </summary>
        private void EditCommandListSchedule(ScheduleInfo schedule,
                                             bool bDelete)
        {
            List<ScheduleInfo> infos =
                _BRIRORENMainControl.BRIRORENDataControl.Schedule.GetScheduleInfo();

            // コマンド列リストの更新
            for (int i = 0; i < schedule.CommandInfos.Length; i++)
            {
                // The list edit runs once per command-list command info. With two such infos, the
                // second pass finds the entry just re-added at the end and replaces it again, so
                // the outcome matches a single pass. A schedule with none leaves infos untouched.
                if (schedule.CommandInfos[i].CmdStr
                    == ((int)EWSManager.MSG_CMD.CMD_COMMAND_LIST).ToString())
                {
                    bool bFind = false;
                    int findIndex = 0;
                    for (int j = 0; j < infos.Count; j++)
                    {
                        // ScheduleIndex strings are compared exactly and the search stops at the
                        // first hit, so only the first of several matching entries is removed.
                        if (schedule.ScheduleIndex == infos[j].ScheduleIndex)
                        {
                            bFind = true;
                            findIndex = j;
                            break;
                        }
                    }

                    if (bFind)
                    {
                        // 既存のリストを削除
                        infos.RemoveAt(findIndex);

                        // スケジュールの更新がファイルを削除の場合は、ここまで来たので削除済みです。
                        if (!bDelete)
                        {
                            // 修正を加えた情報でリストを更新
                            infos.Add(schedule);
                        }
                    }
                    else
                    {
                        if (!bDelete)
                        {
                            // 追加
                            infos.Add(schedule);
                        }
                    }
                }
            }

            // The edit list is cleared and then receives at most one entry, built from this
            // schedule only.
            _lstEditCommandListScheduleInfo.Clear();
            // 修正したコマンド列リストを、PJMLに設定する。
            CommandListScheduleInfo commandListScheduleInfo =
                    new CommandListScheduleInfo();
            List<CommandData> lstCommandList = new List<CommandData>();

            // スケジュールIndex（コマンド列スケジュール時はコマンド列登録IDに設定）
            commandListScheduleInfo.ScheduleIndex =
                int.Parse(schedule.ScheduleIndex);

            // SettingIndexで判別する。
            int index = int.Parse(schedule.SettingIndex);
            // Outside 20000 to 29999 the scheduler is notified and the method returns, skipping
            // MakeScheduleList and CreateCommandListSchedule, after the loop above has already
            // run.
            if (index < 20000
                || index >= 30000)
            {
                PJAWServiceSender.NotifySetCommandScheduleToIxritecScheduler();
                return;
            }

            // DeviceID（コマンド列実行機器）
            if (schedule.SettingIndex
                == "20000")
            {
                Guid allPJguid = new Guid(
                    "c481a02c-47bf-4581-8e29-60167a1a9d65");
                commandListScheduleInfo.DeviceID = allPJguid.ToString();
            }
            else
            {
                // グループIndexから、グループ情報を取得
                ClsGroupInfo groupInfo =
                    _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(
                    schedule.SettingIndex);
                // Unlike CreateCommandListSchedule, a missing group does not skip the entry here;
                // DeviceID keeps whatever value a new CommandListScheduleInfo starts with.
                if (groupInfo != null)
                {
                    commandListScheduleInfo.DeviceID = groupInfo.EwsGroupId;
                }
            }

            // Repeat
            commandListScheduleInfo.RepeatIndex =
                int.Parse(schedule.RepeatIndex);

            // ActionDate
            commandListScheduleInfo.ActionDate = schedule.DateString;

            // ActionWeek
            if (schedule.Week == null)
            {
                // ActionDate above is taken from DateString unchanged for every repeat kind,
                // unlike the year/month/day rewrite in CreateCommandListSchedule, while a null
                // Week becomes an empty string.
                commandListScheduleInfo.ActionWeek = string.Empty;
            }
            else
            {
                commandListScheduleInfo.ActionWeek = schedule.Week;
            }
            // ActionTime
            commandListScheduleInfo.ActionTime =
                schedule.Time.ToString(@"HH:mm");

            // コマンド列リスト取得
            CommandListSetting commandData =
                schedule.CommandInfos[0].Data as CommandListSetting;

            // The command list comes from the first command info only, whichever one matched in
            // the loop above. When its Data is not a CommandListSetting, no entry is added to the
            // edit list, but the rebuild below still runs.
            if (commandData != null)
            {
                for (int l = 0; l < commandData.SettingList.Count; l++)
                {
                    for (int m = 0;
                         m < commandData.SettingList[l].InputCommand.Count;
                         m++)
                    {
                        CommandData data = new CommandData();
                        data.Command =
                            commandData.SettingList[l].InputCommand[m].Command;
                        data.Interval =
                            commandData.SettingList[l].InputCommand[m].Interval;

                        lstCommandList.Add(data);
                    }

                    commandListScheduleInfo.lstCommandList = lstCommandList;
                }
                _lstEditCommandListScheduleInfo.Add(commandListScheduleInfo);
            }


            // The schedule list is rebuilt here regardless of IsRemoteMaintenance, and
            // CreateCommandListSchedule rebuilds it again outside remote maintenance before
            // sending the refreshed lists.
            _BRIRORENMainControl.BRIRORENDataControl.Schedule.MakeScheduleList();

            // スケジュールリスト更新
            CreateCommandListSchedule();
        }

        /// <summary>
        /// Converts both internal lists into the TALTEREL.RemoteInterface.Data types, sends the
        /// command schedule list and then the ToRMIA list, and finally notifies the scheduler.
        /// DeviceID strings become Guid values, so a null or malformed DeviceID throws before
        /// anything is sent.
        /// </summary>
        private void SetCommandListScheduleToEws()
        {
            List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo>
                lstCommandListScheduleInfo =
                    new List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo>();
            for (int i = 0; i < _lstCommandListScheduleInfo.Count; i++)
            {
                TALTEREL.RemoteInterface.Data.CommandListScheduleInfo info =
                    new TALTEREL.RemoteInterface.Data.CommandListScheduleInfo();
                info.ScheduleIndex =
                    _lstCommandListScheduleInfo[i].ScheduleIndex;
                info.DeviceID =
                    new Guid(_lstCommandListScheduleInfo[i].DeviceID);
                info.RepeatSetting =
                    _lstCommandListScheduleInfo[i].RepeatIndex;
                info.ActionDate =
                    _lstCommandListScheduleInfo[i].ActionDate;
                info.ActionWeek =
                    _lstCommandListScheduleInfo[i].ActionWeek;
                info.ActionTime =
                    _lstCommandListScheduleInfo[i].ActionTime;
                // Interval maps to Time, and a null command list becomes an empty list, so every
                // sent entry has a non-null CommandList.
                var cmds = _lstCommandListScheduleInfo[i].lstCommandList;
                var lcmds =
                    new List<TALTEREL.RemoteInterface.Data.CommandListInfo>();
                if (cmds != null)
                {
                    for (int j = 0; j < cmds.Count; j++)
                    {
                        TALTEREL.RemoteInterface.Data.CommandListInfo linfo =
                            new TALTEREL.RemoteInterface.Data.CommandListInfo();
                        linfo.Command = cmds[j].Command;
                        linfo.Time = cmds[j].Interval;
                        lcmds.Add(linfo);
                    }
                }
                info.CommandList = lcmds;
                lstCommandListScheduleInfo.Add(info);
            }
            // The second list is converted exactly like the first; when both were last filled by
            // CreateCommandListSchedule they hold the same entries, so the two sent lists match.
            List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo>
                lstToRMIAScheduleListInfo =
                    new List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo>();
            for (int i = 0; i < _lstToRMIAScheduleListInfo.Count; i++)
            {
                TALTEREL.RemoteInterface.Data.CommandListScheduleInfo info =
                    new TALTEREL.RemoteInterface.Data.CommandListScheduleInfo();
                info.ScheduleIndex =
                    _lstToRMIAScheduleListInfo[i].ScheduleIndex;
                info.DeviceID =
                    new Guid(_lstToRMIAScheduleListInfo[i].DeviceID);
                info.RepeatSetting =
                    _lstToRMIAScheduleListInfo[i].RepeatIndex;
                info.ActionDate =
                    _lstToRMIAScheduleListInfo[i].ActionDate;
                info.ActionWeek =
                    _lstToRMIAScheduleListInfo[i].ActionWeek;
                info.ActionTime =
                    _lstToRMIAScheduleListInfo[i].ActionTime;
                var cmds = _lstToRMIAScheduleListInfo[i].lstCommandList;
                var lcmds =
                    new List<TALTEREL.RemoteInterface.Data.CommandListInfo>();
                if (cmds != null)
                {
                    for (int j = 0; j < cmds.Count; j++)
                    {
                        TALTEREL.RemoteInterface.Data.CommandListInfo linfo =
                            new TALTEREL.RemoteInterface.Data.CommandListInfo();
                        linfo.Command = cmds[j].Command;
                        linfo.Time = cmds[j].Interval;
                        lcmds.Add(linfo);
                    }
                }
                info.CommandList = lcmds;
                lstToRMIAScheduleListInfo.Add(info);
            }
            PJAWServiceSender.SetIxritecCommandScheduleInfo(
                lstCommandListScheduleInfo);
            PJAWServiceSender.SetIxritecToRMIAScheduleListInfo(
                lstToRMIAScheduleListInfo);
            // The notify call comes last, so the scheduler is told only after both lists have been
            // handed over.
            PJAWServiceSender.NotifySetCommandScheduleToIxritecScheduler();
        }
    }
}
