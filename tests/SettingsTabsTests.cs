// The settings of the General, Communications and Peripherals tabs, through the client's
// own handlers: a change reaches the project and, applied, the RTU stand-in; a refused value is
// refused. The SMTP test mail goes to a local SMTP server from Debian's python3-aiosmtpd.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Stubs;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Forms.PeripheralTab;
using GalroRa.WipomClient.Helpers;
using Xunit;

/// <summary>
/// Each test drives the main window through its own event handlers, called by name. It then checks
/// the project held in _Form.DeviceCfg and, after Apply, what a probe reads back from the connected
/// device.
/// </summary>
public class SettingsTabsTests : ClientTest
{
    /// <summary>
    /// Finds a control of the main window by its name, so a test can reach any box, combo or check
    /// box the handlers read.
    /// </summary>
    private T Control<T>(string name) where T : Control
    {
        return ClientKit.Get<T>(_Form, name);
    }

    /// <summary>Types into a box and leaves it, as the user does.</summary>
    private void Enter(string textBox, string text, string leaveHandler, params object[] answers)
    {
        // Setting Text raises no Leave event, so the leave handler is called by hand to act as the
        // focus leaving the box. The answers are given to any dialog that handler opens, such as
        // the message for a value it cannot take.
        Control<TextBox>(textBox).Text = text;
        using (ClientKit.Answer(answers))
            ClientKit.Call(_Form, leaveHandler, _Form, EventArgs.Empty);
    }

    /// <summary>
    /// Runs a Validating handler with a fresh CancelEventArgs and reports whether the handler set
    /// Cancel, which is how WinForms validation refuses a value. OK answers the message a refusal
    /// may show.
    /// </summary>
    private bool Refused(string validatingHandler)
    {
        var e = new CancelEventArgs();
        using (ClientKit.Answer(DialogResult.OK))
            ClientKit.Call(_Form, validatingHandler, _Form, e);
        return e.Cancel;
    }

    /// <summary>The toolbar Apply of every tab: the queued changes go to the device (a reboot offer is declined).</summary>
    private void Apply()
    {
        using (ClientKit.Answer(DialogResult.No))
            ClientKit.Call(_Form, "ApplySynchronize", -1);
    }

    [Fact]
    public void GeneralSettingsReachTheDeviceOnApplyAndForbiddenNameCharactersAreRefused()
    {
        Online(DialogResult.No);
        // '#' is accepted in a name here, while '*' is refused below, so this pair shows which of
        // the two characters the validation lets through.
        Enter("_ctrlDeviceName", "Pump #7", "OnLeave_DeviceName");
        // The name reaches the project as soon as the box is left, before any Apply.
        Assert.Equal("Pump #7", _Form.DeviceCfg.DeviceInfo.Name);
        Control<CheckBox>("_ctrlLogTagsAtAlignedTime").Checked = true;
        // The period is picked by its shown text. The device holds it in seconds, so '5 min' reads
        // back as 300.
        Utilities_Select("_ctrlLogTagAlignedPeriod", "5 min");
        Apply();
        using (var probe = ClientKit.Probe(_Rtu))
        {
            var info = probe.ReadDeviceInfo();
            // Comparing one tuple checks all three fields in a single assertion and shows them
            // side by side when it fails.
            Assert.Equal(("Pump #7", true, 300), (info.Name, info.LogTagsAtAlignedTime, info.LogTagsPeriod));
        }

        // Only the validating handler runs for this text, so the test checks the refusal itself
        // and not what the project keeps.
        Control<TextBox>("_ctrlDeviceName").Text = "Pump*7";
        Assert.True(Refused("OnValidating_DeviceName"));

        byte rtuNumber = _Form.DeviceCfg.DeviceInfo.RtuNumber;
        // '7a' is not a number, so the leave handler shows a message, answered with OK, and the
        // project's RtuNumber stays the value read before.
        Enter("_ctrlRtuNumber", "7a", "OnLeave_RtuNumber", DialogResult.OK);
        Assert.Equal(rtuNumber, _Form.DeviceCfg.DeviceInfo.RtuNumber);
    }

    [Fact]
    public void Rs485PortSettingsReachTheDeviceOnApply()
    {
        Online(DialogResult.No);
        Utilities_Select("_ctrlRS485Baudrate", "9600");
        // Setting Value raises no Leave event, so the timeout's leave handler is called next to
        // store 700, which the device then reads back unchanged.
        Control<NumericUpDown>("_ctrlRS485ReadTimeout").Value = 700;
        ClientKit.Call(_Form, "RS485ReadTimeout_OnLeave", _Form, EventArgs.Empty);
        Apply();
        using (var probe = ClientKit.Probe(_Rtu))
        {
            var rs485 = probe.ReadRS485Config();
            Assert.Equal(9600, rs485.Baudrate);
            Assert.Equal(700, rs485.ReadTimeout);
        }
    }

    /// <summary>
    /// Selects the item whose text matches. IndexOf gives -1 for text that is not in the list, and
    /// SelectedIndex -1 clears the selection rather than throwing. DoEvents then lets any messages
    /// queued by the change be processed before the test goes on.
    /// </summary>
    private void Utilities_Select(string combo, string text)
    {
        var c = Control<ComboBox>(combo);
        c.SelectedIndex = c.Items.IndexOf(text);
        Application.DoEvents();
    }

    [Fact]
    public void ApnReachesTheDeviceOnApplyAndClearingCellCommunicationsClearsIt()
    {
        Online(DialogResult.No);
        // Cell communications are ticked before the APN boxes are filled and applied.
        Control<CheckBox>("_ctrlCellComm").Checked = true;
        Enter("_ctrlApnServer", "internet.example", "ApnServer_OnLeave");
        Enter("_ctrlApnUserName", "gprs", "OnLeave_ApnUser");
        Apply();
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(("internet.example", "gprs"), (probe.ReadApnConfig().Apn, probe.ReadApnConfig().UserName));

        // Only the check box changes here: with no APN box edited, unticking cell communications
        // and applying leaves an empty APN on the device.
        Control<CheckBox>("_ctrlCellComm").Checked = false;
        Apply();
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal("", probe.ReadApnConfig().Apn);
    }

    [Fact]
    public void SmtpSettingsReachTheDeviceOnApplyAndABadFromAddressIsRefused()
    {
        Online(DialogResult.No);
        Enter("_ctrlSmtpServerAddr", "mail.example.com", "OnLeave_SmtpServer");
        // The port is typed as text and read back from the device as the number 2525.
        Enter("_ctrlSmtpPort", "2525", "OnLeave_SmtpPort");
        Enter("_ctrlSmtpFromEmail", "rtu@example.com", "OnLeave_SmtpFromEmail");
        Apply();
        using (var probe = ClientKit.Probe(_Rtu))
        {
            var smtp = probe.ReadSmtpConfig();
            Assert.Equal(("mail.example.com", 2525, "rtu@example.com"), (smtp.Address, smtp.Port, smtp.FromEmail));
        }

        // An address with no '@' is refused by validation. The project keeps the last good address
        // even though the leave handler ran with the bad text.
        Enter("_ctrlSmtpFromEmail", "rtu.example.com", "OnLeave_SmtpFromEmail");
        Assert.True(Refused("OnValidating_SmtpFromEmail"));
        Assert.Equal("rtu@example.com", _Form.DeviceCfg.SmtpCfg.FromEmail);
    }

    [Fact]
    public void SmtpTestMailArrivesAtTheLocalSmtpServer()
    {
        // No device is connected in this test. The mail reaches the local server with only the
        // project's SMTP settings set.
        _Form = ClientKit.OpenMainWindow();
        // The port is chosen by the system for this run. The maildir name includes it, so runs on
        // different ports write to different folders.
        int port = FreePort();
        string maildir = Path.Combine(Path.GetTempPath(), "smtp-test-" + port);
        // Debian's python3-aiosmtpd; its Mailbox handler keeps each mail as a file under maildir/new.
        var smtpd = Process.Start(new ProcessStartInfo(File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3",
            $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox {maildir}") { UseShellExecute = false });
        try
        {
            // WaitFor repeats the check until the server accepts a TCP connection. If it never
            // does, the message tells how to get the package.
            Assert.True(ClientKit.WaitFor(() => CanConnect(port)), "python3 -m aiosmtpd did not start (apt-get install -y python3-aiosmtpd)");
            // The settings are written straight into the project rather than typed into the boxes,
            // because this test is about sending the mail.
            _Form.DeviceCfg.SmtpCfg.Address = "127.0.0.1";
            _Form.DeviceCfg.SmtpCfg.Port = port;
            _Form.DeviceCfg.SmtpCfg.FromEmail = "rtu@example.com";
            string log = null;
            // The answer drives the test dialog while it is open: it fills the address, runs the
            // check, reads the log and then sets OK to close the dialog.
            using (ClientKit.Answer((Action<Form>)(f =>
            {
                ClientKit.Get<TextBox>(f, "_ctrlMailTo").Text = "ops@example.com";
                ClientKit.Call(f, "Check_OnClick", f, EventArgs.Empty);
                log = ClientKit.Get<TextBox>(f, "_ctrlCheckLog").Text;
                f.DialogResult = DialogResult.OK;
            })))
                ClientKit.Call(_Form, "SmtpTest_OnClick", _Form, EventArgs.Empty);

            // The exact match also fails when the log holds any text besides the success line.
            Assert.Equal("Test message sent successfully.", log);
            // Delivery is shown by the file the Mailbox handler writes under new. It is waited for
            // because the server may write it after the client's send has returned.
            Assert.True(ClientKit.WaitFor(() => Directory.Exists(Path.Combine(maildir, "new")) && Directory.GetFiles(Path.Combine(maildir, "new")).Length > 0));
            // Single also requires exactly one mail in the folder.
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
            Assert.Contains("Subject: Test message from WipomClient.", mail);
            Assert.Contains("ops@example.com", mail);
        }
        finally
        {
            // The server is ended in finally, whether or not the asserts passed.
            smtpd.Kill();
        }
    }

    /// <summary>
    /// Binding port 0 lets the system pick an unused loopback port. The listener is stopped at
    /// once, so the SMTP server can bind the same number.
    /// </summary>
    private static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// A refused connection throws SocketException and counts as the server not being up yet. A
    /// successful client is disposed straight away.
    /// </summary>
    private static bool CanConnect(int port)
    {
        try
        {
            using (new TcpClient("127.0.0.1", port))
                return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    [Fact]
    public void DataPushingFieldsMakeTheUrlThatReachesTheDeviceAndABadAddressIsRefused()
    {
        Online(DialogResult.No);
        Utilities_Select("_ctrlDataPushingProtocol", "HTTPS");
        // The port box gets no leave call; its text is taken up when the address is left.
        Control<TextBox>("_ctrlDataPushingPort").Text = "8443";
        Enter("_ctrlDataPushingAddress", "push.example.com/data", "OnLeave_DataPushingAddress");
        Enter("_ctrlDataPushingOffset", "15", "OnLeave_DataPushingOffset");
        Assert.Equal("https://push.example.com:8443/data", _Form.DeviceCfg.DataPushingCfg.Url1);
        Apply();
        using (var probe = ClientKit.Probe(_Rtu))
        {
            var dp = probe.ReadDataPushingConfig();
            Assert.Equal(("https://push.example.com:8443/data", 15), (dp.Url1, dp.Offset));
        }

        // An address that already holds a scheme is refused, and Url1 keeps the URL built before.
        Enter("_ctrlDataPushingAddress", "http://push.example.com", "OnLeave_DataPushingAddress");
        Assert.True(Refused("OnValidating_DataPushAddress"));
        Assert.Equal("https://push.example.com:8443/data", _Form.DeviceCfg.DataPushingCfg.Url1);
    }

    [Fact]
    public void APushPeriodUnderAMinuteClearsTheOffsetShownAndStored()
    {
        // Only the window is opened. The boundary control created below changes the project of
        // this window, so no device is needed.
        _Form = ClientKit.OpenMainWindow();
        var dp = _Form.DeviceCfg.DataPushingCfg;
        // The test starts from a five-minute period with a 30 s offset. Choosing 30 sec, which is
        // under a minute, must clear the offset.
        dp.IsEnabled = true; dp.Period = 300; dp.Offset = 30;
        using (var ui = new GalroRa.WipomClient.Forms.DataPushing.NewBoundaryUserControl())
        {
            ClientKit.Get<ComboBox>(ui, "_ctrlDataPushingPeriod").SelectedItem = "30 sec";
            // The box shows '0', and the project holds Period 30 and Offset 0.
            Assert.Equal(("0", 30, 0), (ClientKit.Get<TextBox>(ui, "_ctrlDataPushingOffset").Text, dp.Period, dp.Offset));
        }
    }

    [Fact]
    public void DoRebootBehaviourAndDoByTagReachTheDeviceOnApply()
    {
        Online(DialogResult.No);
        var do1 = Control<ComboBox>("_ctrlDO1RebootBehavior");
        // The index comes from the form's own mapping of the value to a list position, so the test
        // does not depend on the order of the list.
        do1.SelectedIndex = _Form.DOBehaviorOnRebootValueToListItemIndex(DOBehaviorOnReboot.ON);
        Control<CheckBox>("_ctrlControlDOByTag").Checked = true;
        Control<NumericUpDown>("_ctrlControlDOBeforeDelay").Value = 7;
        // Setting Value raises no Leave event, so the delay's leave handler is called to store the
        // 7.
        ClientKit.Call(_Form, "ControlDOBeforeDelay_OnLeave", _Form, EventArgs.Empty);
        Apply();
        using (var probe = ClientKit.Probe(_Rtu))
        {
            // Index 0 of DOBehaviorOnReboot is DO1.
            Assert.Equal(DOBehaviorOnReboot.ON, probe.ReadDOStateConfig().DOBehaviorOnReboot[0]);
            var byTag = probe.ReadDOControlByTag();
            Assert.Equal((true, 7), (byTag.IsEnabled, byTag.DelayBefore));
        }
    }

    [Fact]
    public void NanoWiPomPanelIsHostedForItsHardwareAndItsChangesReachTheDevice()
    {
        // A device with the MCAM_M3 hardware id is started for this test alone, and the test
        // connects to it instead of _Rtu.
        var rtu = ClientKit.StartDevice(HardwareId.MCAM_M3);
        try
        {
            _Form = ClientKit.OpenMainWindow();
            ClientKit.Connect(_Form, rtu, DialogResult.No);
            // IsType checks the exact panel type. Assert.Same then shows that the main window's
            // DO1 combo is the panel's own combo.
            var nano = Assert.IsType<NanoWiPOM>(ClientKit.Get<UserControl>(_Form, "_PeripheralPanel"));
            Assert.Same(nano.ctrlDO1RebootBehavior, Control<ComboBox>("_ctrlDO1RebootBehavior"));

            // Setting LcdScreens on the panel writes the flags into the project at once, with no
            // handler call.
            nano.LcdScreens = LcdConfig.Screens.Info | LcdConfig.Screens.Tags;
            Assert.Equal(LcdConfig.Screens.Info | LcdConfig.Screens.Tags, _Form.DeviceCfg.LcdCfg.LcdScreens);
            nano.ctrlLcdScreensDelay.Text = "9";
            // The delay's leave handler belongs to the panel, so it is called on nano rather than
            // on the main window.
            ClientKit.Call(nano, "OnLeave_LcdScreensDelay", nano, EventArgs.Empty);
            nano.ctrlDO1RebootBehavior.SelectedIndex = _Form.DOBehaviorOnRebootValueToListItemIndex(DOBehaviorOnReboot.LastState);
            Apply();
            using (var probe = ClientKit.Probe(rtu))
            {
                Assert.Equal(9, probe.ReadLcdConfig().LcdSwitchDelay);
                Assert.Equal(DOBehaviorOnReboot.LastState, probe.ReadDOStateConfig().DOBehaviorOnReboot[0]);
            }
        }
        finally
        {
            // The extra device is stopped in finally, so it does not outlive a failing test.
            rtu.Stop();
        }
    }
    [Fact]
    public void ARefusedDeviceNameIsNeitherStoredNorSentToTheDevice()
    {
        Online(DialogResult.No);
        string name = _Form.DeviceCfg.DeviceInfo.Name;
        // An empty name is refused like one with a forbidden character. After Apply, neither the
        // project nor the device holds it.
        Enter("_ctrlDeviceName", "", "OnLeave_DeviceName");
        Assert.True(Refused("OnValidating_DeviceName"));
        Apply();

        Assert.Equal(name, _Form.DeviceCfg.DeviceInfo.Name);
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(name, probe.ReadDeviceInfo().Name);
    }

    [Fact]
    public void DoByTagNotUsedReadsBackAsNotUsed()
    {
        // TagId -1 is written to the device before the client connects, so the client reads it
        // while connecting.
        using (var probe = ClientKit.Probe(_Rtu))
            probe.WriteDOControlByTag(new DigitalOutputControlByTag { IsEnabled = true, TagId = -1 });
        Online(DialogResult.No);

        // -1 is kept as it is in the project, and the tag combo shows it as its 'Not Used' item.
        Assert.Equal(-1, _Form.DeviceCfg.DOControlByTag.TagId);
        Assert.Equal("Not Used", ((TagListItem)Control<ComboBox>("_ctrlControlDOTag").SelectedItem).Name);
    }
}
