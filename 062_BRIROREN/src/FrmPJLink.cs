using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BRIROREN.Command;
using SyvaLin;

namespace BRIROREN
{
    /// <summary>
    /// PJLink control of the selected projectors: power, input, AV mute and the direct channel
    /// buttons are sent to each projector in turn; the grid shows each projector's result, and
    /// each send is written to the main window's log. The command-list and TV-tuner windows are
    /// opened from here and report their results into the same grid.
    /// </summary>
    public class FrmPJLink : Form
    {
        public delegate void AddPJLinkLogInvoke(string projName, string commandName, bool success, bool isSupport, string message);

        private const int COL_RESULT = 2;

        private readonly List<ClsProjectorInfo> _projList = new List<ClsProjectorInfo>();
        private readonly DataGridView _grid = new DataGridView();
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();
        private bool _isSubWndOpen;
        private bool _isSending;

        public AddPJLinkLogInvoke AddPJLinkLog;

        public FrmPJLink()
        {
            Text = ClsZendaRa.GetString("FrmPJLink.Label_PJLinkCommand");
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("Name", "Name");
            _grid.Columns.Add("IPAddress", "IP");
            _grid.Columns.Add("Result", ClsZendaRa.GetString("FrmPJLink.Column_Result"));

            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.Height = 96;
            addButton("POWER ON", EnuPJLinkCommand.POWER_ON, null);
            addButton("POWER OFF", EnuPJLinkCommand.POWER_OFF, null);
            addButton("INPUT 1", EnuPJLinkCommand.INPUT_CH1, null);
            addButton("INPUT 2", EnuPJLinkCommand.INPUT_CH2, null);
            addButton("INPUT 3", EnuPJLinkCommand.INPUT_CH3, null);
            addButton("INPUT 4", EnuPJLinkCommand.INPUT_CH4, null);
            addButton("INPUT 5", EnuPJLinkCommand.INPUT_CH5, null);
            addButton("AV MUTE ON", EnuPJLinkCommand.AVMUTE5_ON, null);
            addButton("AV MUTE OFF", EnuPJLinkCommand.AVMUTE1_OFF, null);

            Button commandList = new Button { Text = ClsZendaRa.GetString("CommandListSettingsWnd.CommandSendStart"), AutoSize = true };
            commandList.Click += (o, e) =>
            {
                using (CommandListSettingsWnd wnd = new CommandListSettingsWnd(this))
                {
                    wnd.SetProjectorList(new List<ClsProjectorInfo>(_projList));
                    wnd.ShowDialog(this);
                }
            };
            _buttonPanel.Controls.Add(commandList);

            Button tvTuner = new Button { Text = "TV", AutoSize = true };
            tvTuner.Click += (o, e) =>
            {
                using (TVTunerInputWnd wnd = new TVTunerInputWnd(this))
                {
                    wnd.SetProjectorList(new List<ClsProjectorInfo>(_projList));
                    wnd.ShowDialog(this);
                }
            };
            _buttonPanel.Controls.Add(tvTuner);

            Button close = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
            _buttonPanel.Controls.Add(close);
            AcceptButton = close;

            Controls.Add(_grid);
            Controls.Add(_buttonPanel);
        }

        private void addButton(string text, EnuPJLinkCommand command, string parameter)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (o, e) => sendCommand(command, null, parameter);
            _buttonPanel.Controls.Add(button);
        }

        /// <summary>
        /// The projectors the commands go to, one grid row each.
        /// </summary>
        public void SetProjectorList(List<ClsProjectorInfo> projList)
        {
            _projList.Clear();
            _grid.Rows.Clear();
            if (projList == null)
            {
                return;
            }
            foreach (ClsProjectorInfo projInfo in projList)
            {
                _projList.Add(projInfo);
                _grid.Rows.Add(projInfo.Name, projInfo.IPAddressStr, string.Empty);
            }
        }

        /// <summary>
        /// A channel button of the channel sub-window: its Tag holds the channel number.
        /// </summary>
        public void SetDirectChannelNo(object sender, EventArgs e)
        {
            Control button = sender as Control;
            if (button == null || button.Tag == null)
            {
                return;
            }
            sendCommand(EnuPJLinkCommand.DIRECT_BUTTONS, null, button.Tag.ToString());
        }

        /// <summary>
        /// While the channel sub-window is open the command buttons stay disabled.
        /// </summary>
        public void SetSubWndOpenClose(bool isOpen)
        {
            _isSubWndOpen = isOpen;
            updateButtons();
        }

        private void updateButtons()
        {
            foreach (Control control in _buttonPanel.Controls)
            {
                control.Enabled = !_isSubWndOpen && !_isSending;
            }
        }

        private void sendCommand(EnuPJLinkCommand command, string inputIndex, string parameter)
        {
            if (_isSending || _projList.Count == 0)
            {
                return;
            }
            _isSending = true;
            updateButtons();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                row.Cells[COL_RESULT].Value = string.Empty;
            }
            List<ClsProjectorInfo> targets = new List<ClsProjectorInfo>(_projList);
            Thread thread = new Thread(() =>
            {
                ClsBRIRORENCommand commander = ClsBRIRORENCommand.GetInstance();
                foreach (ClsProjectorInfo projInfo in targets)
                {
                    int result;
                    try
                    {
                        result = commander.SetPJLinkCommand(projInfo, command, inputIndex, parameter);
                    }
                    catch (Exception)
                    {
                        result = -11;
                    }
                    _UpdateResultInvoke(projInfo, result, true, string.Empty);
                    if (AddPJLinkLog != null)
                    {
                        AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(command, parameter), result == 0, true, string.Empty);
                    }
                }
                invokeOnForm(() =>
                {
                    _isSending = false;
                    updateButtons();
                });
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Shows a projector's result: 0 OK, -2 sent (with the reply), anything else NG; a
        /// command the projector does not support shows as unsupported.
        /// </summary>
        public void _UpdateResultInvoke(ClsProjectorInfo projInfo, int result, bool isSupport, string recvInfo)
        {
            invokeOnForm(() =>
            {
                string text;
                if (!isSupport)
                {
                    text = ClsZendaRa.GetString("FrmPJLink.Column_Status_Unsupported");
                }
                else if (result == 0)
                {
                    text = ClsZendaRa.GetString("FrmPJLink.Column_Result_OK");
                }
                else if (result == -2)
                {
                    text = ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK");
                    if (!string.IsNullOrEmpty(recvInfo))
                    {
                        text += " (" + ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + recvInfo + ")";
                    }
                }
                else
                {
                    text = ClsZendaRa.GetString("FrmPJLink.Column_Result_NG");
                }
                int index = _projList.IndexOf(projInfo);
                if (index < 0)
                {
                    index = _projList.FindIndex(p => p.IPAddressStr == projInfo.IPAddressStr);
                }
                if (0 <= index && index < _grid.Rows.Count)
                {
                    _grid.Rows[index].Cells[COL_RESULT].Value = text;
                }
            });
        }

        private void invokeOnForm(MethodInvoker action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(action);
                }
                catch (InvalidOperationException)
                {
                    // The window closed meanwhile.
                }
            }
            else
            {
                action();
            }
        }
    }
}
