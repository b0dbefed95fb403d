// Device-session jobs of the client (start, connect, read/write configuration, apply, disconnect,
// polling, device buttons, TCP session limit) against the RTU stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GalroRa.Modbus;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Stubs;
using GalroRa.WipomClient;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Forms.ConnectionWizard;
using GalroRa.WipomClient.Helpers;
using Xunit;

public class SessionTests : ClientTest
{

    /// <summary>
    /// Queues the answers for the dialogs the handler opens, then calls the handler with the form
    /// as sender.
    /// </summary>
    private void Click(string handler, params object[] answers)
    {
        using (ClientKit.Answer(answers))
            ClientKit.Call(_Form, handler, _Form, EventArgs.Empty);
    }

    [Fact]
    public void StartOpensOfflineAndEveryTabCanBeSelected()
    {
        _Form = ClientKit.OpenMainWindow();
        var tabs = ClientKit.Get<TabControl>(_Form, "_ctrlTabs");
        for (int i = 0; i < tabs.TabCount; i++)
        {
            tabs.SelectedIndex = i;
            // DoEvents runs the pending window messages, so each tab's selection handlers actually
            // execute.
            Application.DoEvents();
        }
        Assert.Empty(ClientKit.UiErrors);
        Assert.Equal(ClientState.Offline, ClientKit.Get<ClientState>(_Form, "_ClientState"));
        Assert.Equal("OFFLINE", ClientKit.Get<Label>(_Form, "_ctrlClientState").Text);
        // After the loop the last tab is selected, and the flag must be true exactly when that tab
        // is tabTags.
        Assert.True(ClientKit.Get<bool>(_Form, "_IsTagsTabOpened") == (tabs.SelectedTab.Name == "tabTags"));
    }

    [Fact]
    public void StartOpensTheProjectGivenAsFirstArgument()
    {
        string path = Path.Combine(Path.GetTempPath(), "session-start.wproj");
        var project = new DeviceConfiguration();
        project.DeviceInfo.Name = "Pump7";
        // Saved with the client's own version, so it loads as a current project.
        project.SaveToFile(path, ClientKit.ClientVersion);
        // The project path is passed as the program's first argument.
        _Form = ClientKit.OpenMainWindow(path);
        Assert.Equal("Pump7", _Form.DeviceCfg.DeviceInfo.Name);
        Assert.Contains("session-start.wproj", _Form.Text);
    }

    [Fact]
    public void ConnectOverTcpReadsTheDeviceAndStartsPolling()
    {
        Online();
        Assert.Equal(HardwareId.MCAM_M7, _Form.HardwareId);
        Assert.Equal("4.57", ClientKit.Get<Label>(_Form, "_ctrlFirmwareVersion").Text);
        Assert.True(ClientKit.Get<Timer>(_Form, "_TcpSessionTimer").Enabled);
        // a polling pass fills the clock and the logger state
        Assert.True(ClientKit.WaitFor(() => ClientKit.Get<Label>(_Form, "_ctrlDeviceDateTime").Text != "UNKNOWN"));
        // Nothing has started the logger, so it reads STOPPED.
        Assert.Equal("STOPPED", ClientKit.Get<Label>(_Form, "_ctrlLoggerState").Text);
    }

    [Fact]
    public void TheWizardOffersTheConnectionTypeChosenLastTime()
    {
        Online();
        _Form.Disconnect();
        bool tcpOffered = false;
        using (ClientKit.Answer((Action<Form>)(f =>
        {
            tcpOffered = ClientKit.Get<RadioButton>(f, "radioTCP").Checked;
            // Cancel closes the wizard, so the test only inspects what it offers and no connection
            // is made.
            f.DialogResult = DialogResult.Cancel;
        })))
            ClientKit.Call(_Form, "Connect_OnClick", _Form, EventArgs.Empty);
        Assert.True(tcpOffered);
    }

    [Fact]
    public void ABackupPathTypedBeforePreviousIsKeptAndUsed()
    {
        _Form = ClientKit.OpenMainWindow();
        string backup = Path.Combine(Path.GetTempPath(), "session-previous.wproj");
        File.Delete(backup);
        // Answers in order: pick TCP, set a backup path on the next page and go back, pick TCP
        // again, then Start.
        using (ClientKit.Answer(ClientKit.SelectTcp(_Rtu.Port), (Action<Form>)(f =>
        {
            ClientKit.Get<CheckBox>(f, "_ctrlBackup").Checked = true;
            ClientKit.Get<TextBox>(f, "_ctrlBackupPath").Text = backup;
            ClientKit.Call(f, "Prev_OnClick", f, EventArgs.Empty);
        }), ClientKit.SelectTcp(_Rtu.Port), ClientKit.Click("Start_OnClick")))
            ClientKit.Call(_Form, "Connect_OnClick", _Form, EventArgs.Empty);
        // The file only exists if the path typed before going back was kept and used.
        Assert.True(File.Exists(backup));
    }

    [Fact]
    public void WizardWritesAProjectAndReadsTheSameBack()
    {
        ClientKit.StartProgram();
        var project = new DeviceConfiguration();
        project.DeviceInfo.Name = "Station 12";
        project.SmtpCfg.Address = "smtp.example.org";
        project.AddContact(new ContactInfo { Id = 1, FirstName = "Ann", LastName = "Lee", Title = "Eng", Phone1 = "5550101", Phone2 = "5550102", Email1 = "ann@example.org", Email2 = "lee@example.org" });
        string backup = Path.Combine(Path.GetTempPath(), "session-backup.wproj");
        File.Delete(backup);
        // Runs the connection wizard directly, without the main window, to write the project with
        // a backup.
        var write = NewWizard(project);
        write.DoWriteConfig = true;
        write.DoBackup = true;
        write.BackupFilePath = backup;
        Assert.Equal(DialogResult.OK, write.Execute());
        // Each wizard's device client is disposed before the next wizard connects.
        write.DeviceClient.Dispose();
        // The project never set TargetDevice, so the backup carries the value read from the
        // device.
        Assert.Contains("<TargetDevice>MCAM_M7</TargetDevice>", File.ReadAllText(backup));

        var read = NewWizard(new DeviceConfiguration());
        read.DoReadConfig = true;
        Assert.Equal(DialogResult.OK, read.Execute());
        read.DeviceClient.Dispose();

        Assert.Equal(HardwareId.MCAM_M7, read.DeviceConfig.TargetDevice);
        XElement sent = XElement.Parse(project.SaveToString(ClientKit.ClientVersion));
        XElement back = XElement.Parse(read.DeviceConfig.SaveToString(ClientKit.ClientVersion));
        // Compares whole XML sections; when a section is missing on both sides, ?. yields null for
        // both, so they still match.
        foreach (string part in new[] { "SMTP", "Contacts", "Messages", "Tags", "VMap", "DataPushing", "ApnConfig", "LcdConfig" })
            Assert.Equal(sent.Element(part)?.ToString(), back.Element(part)?.ToString());
        Assert.Equal("Station 12", read.DeviceConfig.DeviceInfo.Name);
    }

    [Fact]
    public void WizardRefusesFirmwareOlderThan217()
    {
        ClientKit.StartProgram();
        RtuStandIn old = ClientKit.StartDevice(HardwareId.MCAM_M7, 216);
        try
        {
            var wizard = NewWizard(new DeviceConfiguration());
            wizard.TcpPort = old.Port;
            wizard.DoReadConfig = true;
            Assert.Equal(DialogResult.Abort, wizard.Execute());
            Assert.Contains("older firmware", wizard.ErrorMessage);
            wizard.DeviceClient.Dispose();
        }
        finally
        {
            old.Stop();
        }
    }

    [Fact]
    public void LostDeviceTakesTheClientOffline()
    {
        Online();
        _Rtu.Stop();
        Assert.True(ClientKit.WaitFor(() => ClientKit.Get<ClientState>(_Form, "_ClientState") == ClientState.Offline, 30000));
    }

    private ConnectionWizardWindow NewWizard(DeviceConfiguration cfg)
    {
        return new ConnectionWizardWindow
        {
            Cfg = Config.Load(),
            ConnectionType = ConnectionWizardWindow.ConnType.TCP,
            IPAddress = "127.0.0.1",
            TcpPort = _Rtu.Port,
            DeviceConfig = cfg,
        };
    }

    [Fact]
    public void AppliedChangeReachesTheDevice()
    {
        Online();
        // Tab 2 holds the device name box.
        ClientKit.Get<TabControl>(_Form, "_ctrlTabs").SelectedIndex = 2;
        ClientKit.Get<TextBox>(_Form, "_ctrlDeviceName").Text = "Renamed";
        // Leaving the box is what records the change; Apply is enabled only after this.
        ClientKit.Call(_Form, "OnLeave_DeviceName", _Form, EventArgs.Empty);
        Assert.True(ClientKit.Get<ToolStripButton>(_Form, "applyToolStripButton").Enabled);
        Click("applyToolStripButton_Click");
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal("Renamed", probe.ReadDeviceInfo().Name);
        // The sync queue must be empty once the change has been applied.
        Assert.Empty(ClientKit.Get<List<SynchroTask>>(_Form, "_SynchroTasksQ"));
    }

    [Fact]
    public void AppliedPortChangeAsksForRebootAndRestartsOnYes()
    {
        Online();
        _Form.DeviceCfg.Rs485Cfg.Baudrate = 9600;
        // Queues the RS485 update by hand, as a settings change would.
        ClientKit.Call(_Form, "AppendSynchroTask", 1, WrtuCfgSyncActions.UpdateRS485Config);
        var answers = ClientKit.Answer(DialogResult.Yes);
        using (answers)
            ClientKit.Call(_Form, "Synchronize_OnClick", _Form, EventArgs.Empty);
        // Synchronize must ask exactly once (the reboot question); Yes clears IsRebootRequired and
        // restarts the device.
        Assert.Single(answers.Dialogs);
        Assert.False(_Form.DeviceCfg.IsRebootRequired);
        using (var probe = ClientKit.Probe(_Rtu))
        {
            Assert.Equal(9600, probe.ReadRS485Config().Baudrate);
            // The reboot source register reads 6 after the restart, against 1 when no restart
            // happened.
            Assert.Equal(6, RebootSource(probe));
        }
    }

    private static int RebootSource(WipomDevice probe)
    {
        // Reads the register straight through the probe's private Modbus client.
        return ClientKit.Get<IModbusClient>(probe, "_ModbusClient").ReadRegister(ModbusMap.WRTU_MB_REBOOT_SRC);
    }

    [Fact]
    public void DisconnectGoesOffline()
    {
        Online();
        Click("Disconnect_OnClick", DialogResult.Yes);
        Assert.Equal(ClientState.Offline, ClientKit.Get<ClientState>(_Form, "_ClientState"));
        Assert.Null(ClientKit.Get<WipomDevice>(_Form, "_DeviceClient"));
        // Disconnecting also stops the TCP session timer.
        Assert.False(ClientKit.Get<Timer>(_Form, "_TcpSessionTimer").Enabled);
    }

    [Fact]
    public void SyncTimeSetsTheDeviceClockToPcTime()
    {
        Online();
        using (var probe = ClientKit.Probe(_Rtu))
        {
            // Sets a clock far off, so the sync must move it.
            probe.WriteDateTime(new DateTime(2001, 1, 1));
            Click("SyncTime_OnClick");
            // The device clock is compared with PC time in UTC, within 5 seconds.
            Assert.True(Math.Abs((probe.ReadDateTime() - DateTime.UtcNow).TotalSeconds) < 5);
        }
    }

    [Fact]
    public void StartAndStopLoggerSwitchTheDeviceLogger()
    {
        Online();
        Click("StartLogger_OnClick");
        using (var probe = ClientKit.Probe(_Rtu))
        {
            Assert.True(probe.ReadLoggerState());
            Assert.Equal("STARTED", ClientKit.Get<Label>(_Form, "_ctrlLoggerState").Text);
            // the toolbar's Start/Stop Logger button stops a running logger
            ClientKit.Call(_Form, "StartLogger_OnClick", ClientKit.Get<ToolStripButton>(_Form, "loggerToolStripButton"), EventArgs.Empty);
            Assert.False(probe.ReadLoggerState());
        }
    }

    [Fact]
    public void RestartFirmwareRestartsTheDeviceOnlyWhenConfirmed()
    {
        Online();
        // No must leave the reboot source at 1; only Yes brings 6.
        Click("RestartFirmware_OnClick", DialogResult.No);
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(1, RebootSource(probe));
        Click("RestartFirmware_OnClick", DialogResult.Yes);
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(6, RebootSource(probe));
    }

    [Fact]
    public void PushNowStartsADataPushAndErrorInfoDescribesIt()
    {
        Online();
        Click("PushNow_OnClick");
        using (var probe = ClientKit.Probe(_Rtu))
        {
            DataPushInfo info = probe.ReadDataPushInfo();
            Assert.True(info.LastPushedTime > DateTime.UtcNow.AddMinutes(-1));
            // Hands the read push info to the form, so the error-info handler has something to
            // describe.
            ClientKit.Set(_Form, "_DataPushInfo", info);
        }
        var answers = ClientKit.Answer(DialogResult.OK);
        using (answers)
            ClientKit.Call(_Form, "MoreDPErrorInfo_OnClick", _Form, EventArgs.Empty);
        // Exactly one dialog shows the push details.
        Assert.Single(answers.Dialogs);
    }

    [Fact]
    public void TcpSessionLimitDisconnectsUnlessTheUserGoesOn()
    {
        Online();
        ClientKit.Get<Config>(_Form, "_Cfg").TCPSessionLimit = 600;
        // A start 590 seconds ago against a limit of 600 puts the session 10 seconds from the
        // limit, where the tick asks the user.
        ClientKit.Set(_Form, "_SessionStartTime", DateTime.UtcNow.AddSeconds(-590));
        // Yes keeps the session online and the timer running.
        Click("TcpSessionLimit_OnTick", DialogResult.Yes);
        Assert.Equal(ClientState.Online, ClientKit.Get<ClientState>(_Form, "_ClientState"));
        Assert.True(ClientKit.Get<Timer>(_Form, "_TcpSessionTimer").Enabled);

        // The start time is reset so that the second tick asks again; No then takes the client
        // offline.
        ClientKit.Set(_Form, "_SessionStartTime", DateTime.UtcNow.AddSeconds(-590));
        Click("TcpSessionLimit_OnTick", DialogResult.No);
        Assert.Equal(ClientState.Offline, ClientKit.Get<ClientState>(_Form, "_ClientState"));
    }
}
