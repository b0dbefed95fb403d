// Project files, options, admin mode and password, about, software log, software-update check and
// firmware upgrade of the client. The publishing server is an HttpListener on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GalroRa.Modbus;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Stubs;
using GalroRa.WipomClient;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Helpers;
using Xunit;

public class ProjectAdminUpdateTests : ClientTest
{
    /// <summary>
    /// Serves the update description set up by Publish. Closing it in Dispose also ends the serving
    /// thread.
    /// </summary>
    private HttpListener _Http;
    /// <summary>
    /// Where the stored client settings live, filled in only if StoredConfig was called.
    /// </summary>
    private string _ConfigPath;
    /// <summary>
    /// The settings text from before the test. Null means no file existed, so Dispose deletes
    /// whatever the test created.
    /// </summary>
    private string _ConfigText;

    /// <summary>
    /// Undoes changes made outside the process, the listener and the settings file, before the base
    /// cleanup runs.
    /// </summary>
    public override void Dispose()
    {
        if (_Http != null)
            _Http.Close();
        if (_ConfigPath != null)
        {
            if (_ConfigText == null)
                File.Delete(_ConfigPath);
            else
                File.WriteAllText(_ConfigPath, _ConfigText);
        }
        base.Dispose();
    }

    /// <summary>
    /// The window is kept in _Form, which Cfg and the tests read.
    /// </summary>
    private FormMain Open(string project = null)
    {
        _Form = ClientKit.OpenMainWindow(project);
        return _Form;
    }

    private Config Cfg
    {
        // The running window's own settings object. Changes made through it take effect without a
        // save.
        get { return ClientKit.Get<Config>(_Form, "_Cfg"); }
    }

    /// <summary>The stored client settings, put back when the test ends.</summary>
    private Config StoredConfig()
    {
        Config cfg = Config.Load();
        _ConfigPath = ClientKit.Get<string>(cfg, "_FilePath");
        // The snapshot is taken before the test saves anything, so Dispose can write back the
        // exact earlier text.
        _ConfigText = File.Exists(_ConfigPath) ? File.ReadAllText(_ConfigPath) : null;
        return cfg;
    }

    private static T Control<T>(Form f, string name) where T : Control
    {
        // Searches nested controls too. Single throws if the name is missing or appears twice.
        return (T)f.Controls.Find(name, true).Single();
    }

    [Fact]
    public void SaveThenLoadFromRecentProjectsGivesTheSameProject()
    {
        string path = Path.Combine(Path.GetTempPath(), "project-roundtrip.wproj");
        // Deleting first keeps a leftover file from an earlier run from making the reload pass by
        // accident.
        File.Delete(path);
        Open();
        _Form.DeviceCfg.DeviceInfo.Name = "Well 4";
        _Form.DeviceCfg.DataPushingCfg.Period = 900;
        _Form.DeviceCfg.AddTag(new TagConfig { Name = "Level", Units1 = "m", Units2 = "", Addr = 30001, VirtualRegisterOffset = 3, LogPeriod = 60 });
        // The serialized text captured before saving is the reference the reload must reproduce
        // exactly.
        string saved = _Form.DeviceCfg.SaveToString(ClientKit.ClientVersion);
        // Setting the opened path directly makes the save handler write to it without any file
        // dialog to answer.
        ClientKit.Set(_Form, "_OpenedProjectPath", path);
        ClientKit.Call(_Form, "SaveProject_OnClick", _Form, EventArgs.Empty);
        Assert.False(_Form.DeviceCfg.IsChanged);

        // Any dialog raised by the New command is answered Yes. Afterwards no project path is
        // open.
        using (ClientKit.Answer(DialogResult.Yes))
            ClientKit.Call(_Form, "NewProject_OnClick", _Form, EventArgs.Empty);
        Assert.Equal("", ClientKit.Get<string>(_Form, "_OpenedProjectPath"));
        // The saved path is first in the recent list, and clicking it reloads that project.
        ToolStripItem recent = ClientKit.Get<ToolStripMenuItem>(_Form, "recentProjectsToolStripMenuItem").DropDownItems[0];
        Assert.Equal(path, recent.Text);
        recent.PerformClick();

        Assert.Equal(saved, _Form.DeviceCfg.SaveToString(ClientKit.ClientVersion));
        Assert.Contains("project-roundtrip.wproj", _Form.Text);
    }

    [Fact]
    public void AProjectFromANewerVersionIsRefused()
    {
        string path = Path.Combine(Path.GetTempPath(), "project-newer.wproj");
        var project = new DeviceConfiguration();
        project.DeviceInfo.Name = "From the future";
        XElement xml = XElement.Parse(project.SaveToString(ClientKit.ClientVersion));
        // Only the Version element is raised; everything else is a valid saved project.
        xml.Element("Version").Value = "99.9.9";
        File.WriteAllText(path, xml.ToString());
        Open();
        string before = _Form.DeviceCfg.DeviceInfo.Name;

        using (var answers = ClientKit.Answer(DialogResult.OK))
        {
            ClientKit.Call(_Form, "LoadProject", path);
            // Exactly one dialog, the refusal, is expected and answered OK.
            Assert.Single(answers.Dialogs);
        }

        // After the refusal, the current project and the opened path are unchanged, and the log
        // names the newer version.
        Assert.Equal(before, _Form.DeviceCfg.DeviceInfo.Name);
        Assert.Equal("", ClientKit.Get<string>(_Form, "_OpenedProjectPath"));
        Assert.Contains(Log(), l => l.Contains("newer version (99.9.9)"));
    }

    [Fact]
    public void ResetProjectPutsTheDefaultsBack()
    {
        Open();
        _Form.DeviceCfg.DeviceInfo.Name = "Changed";
        _Form.DeviceCfg.AddTag(new TagConfig { Name = "Level" });

        using (ClientKit.Answer(DialogResult.Yes))
            ClientKit.Call(_Form, "ResetProject_OnClick", _Form, EventArgs.Empty);

        Assert.Equal(new DeviceConfiguration().DeviceInfo.Name, _Form.DeviceCfg.DeviceInfo.Name);
        Assert.Empty(_Form.DeviceCfg.Tags);
    }

    [Fact]
    public void ExitOffersToSaveAChangedProject()
    {
        string path = Path.Combine(Path.GetTempPath(), "project-exit.wproj");
        new DeviceConfiguration().SaveToFile(path, ClientKit.ClientVersion);
        Open(path);
        _Form.DeviceCfg.DeviceInfo.Name = "Saved on exit";
        // The project is marked changed so that closing offers to save. Yes writes it to the
        // opened path.
        _Form.DeviceCfg.IsChanged = true;

        using (ClientKit.Answer(DialogResult.Yes))
            _Form.Close();
        _Form = null;

        var loaded = new DeviceConfiguration();
        loaded.LoadFromFile(path, ClientKit.ClientVersion);
        Assert.Equal("Saved on exit", loaded.DeviceInfo.Name);
    }

    [Fact]
    public void OptionsAreKeptInTheConfigForTheNextRun()
    {
        Open();
        // The settings are snapshotted before the dialog saves them, so Dispose restores the
        // original.
        StoredConfig();
        using (ClientKit.Answer(new Action<Form>(f =>
        {
            Control<CheckBox>(f, "_ctrlFirmwareUpdateEnabled").Checked = true;
            Control<NumericUpDown>(f, "_ctrlMinutes").Value = 7;
            ClientKit.Call(f, "Save_OnClick", f, EventArgs.Empty);
        })))
        {
            ClientKit.Call(_Form, "Options_OnClick", _Form, EventArgs.Empty);
        }

        Config next = Config.Load();
        Assert.True(next.FirmwareUpdateEnabled);
        // The dialog's 7 minutes are stored as 420, that is 7 × 60, in TCPSessionLimit.
        Assert.Equal(420, next.TCPSessionLimit);
    }

    /// <summary>
    /// Fills the password box, closes the dialog with OK and runs the admin-mode command. The
    /// trailing OK answers any further dialog that the command shows.
    /// </summary>
    private void EnterPassword(string password)
    {
        using (ClientKit.Answer(new Action<Form>(f =>
        {
            Control<TextBox>(f, "_ctrlPassword").Text = password;
            f.DialogResult = DialogResult.OK;
        }), DialogResult.OK))
        {
            ClientKit.Call(_Form, "AdminMode_OnClick", _Form, EventArgs.Empty);
        }
    }

    [Fact]
    public void AWrongAdminPasswordIsRefusedAndTheRightOneUnlocks()
    {
        Open();
        // The stored password is the base64 form of GetStringHash with an empty second argument.
        // It is set in memory only.
        Cfg.AdminPassword = Convert.ToBase64String(Config.GetStringHash("s3cret", ""));

        EnterPassword("wrong");
        Assert.False(_Form.IsAdminMode);
        Assert.False(ClientKit.Get<Panel>(_Form, "_ctrlTagsPanel").Enabled);

        EnterPassword("s3cret");
        Assert.True(_Form.IsAdminMode);
        Assert.True(ClientKit.Get<Panel>(_Form, "_ctrlTagsPanel").Enabled);
        Assert.True(ClientKit.Get<Button>(_Form, "_btnUpdateFirmware").Enabled);
    }

    [Fact]
    public void ChangeAdminPasswordStoresTheNewHash()
    {
        Open();
        StoredConfig();
        Cfg.AdminPassword = Convert.ToBase64String(Config.GetStringHash("old1", ""));
        using (ClientKit.Answer(new Action<Form>(f =>
        {
            Control<TextBox>(f, "_ctrlCurrentPassword").Text = "old1";
            Control<TextBox>(f, "_ctrlNewPassword").Text = "new22";
            Control<TextBox>(f, "_ctrlConfirmPassword").Text = "new22";
            // The change handler is queued with BeginInvoke, so it runs on the dialog's message
            // loop once the dialog is showing.
            f.BeginInvoke((MethodInvoker)(() => ClientKit.Call(f, "ChangePassword_OnClick", f, EventArgs.Empty)));
        }), DialogResult.OK))
        {
            ClientKit.Call(_Form, "Change_Password_OnClick", _Form, EventArgs.Empty);
        }

        // The new hash reaches the stored settings file, and the in-memory config no longer
        // accepts the old password.
        Assert.True(Config.Load().IsAdminPasswordCorrect("new22"));
        Assert.False(Cfg.IsAdminPasswordCorrect("old1"));
    }

    [Fact]
    public void AboutShowsProductVersionAndCompany()
    {
        Open();
        string[] shown = null;
        using (ClientKit.Answer(new Action<Form>(f =>
        {
            // Only direct Label children are collected, in control order.
            shown = f.Controls.OfType<Label>().Select(l => l.Text).ToArray();
            f.DialogResult = DialogResult.OK;
        })))
        {
            ClientKit.Call(_Form, "OnAboutClick", _Form, EventArgs.Empty);
        }
        Assert.Equal(new[] { Cfg.Title, "Version " + typeof(FormMain).Assembly.GetName().Version, ((System.Resources.ResourceManager)typeof(FormMain).Assembly.GetType("GalroRa.WipomClient.Program").GetProperty("ResManager").GetValue(null)).GetString("Company") }, shown);
    }

    [Fact]
    public void SoftwareLogMenuCopiesAndClearsTheMessages()
    {
        Open();
        ClientKit.Call(_Form, "LoadProject", new object[] { null });
        ClientKit.Get<TabControl>(_Form, "_ctrlTabs").SelectedTab = ClientKit.Get<TabPage>(_Form, "tabSoftwareLog");
        Application.DoEvents();
        List<string> lines = Log().ToList();
        ClientKit.Call(_Form, "SoftwareLog_SelectAll", _Form, EventArgs.Empty);
        ClientKit.Call(_Form, "SoftwareLog_CopySelected", _Form, EventArgs.Empty);
        string copied = Clipboard.GetText();
        // Each copied line is tab-separated with the message as its second field. Blank lines are
        // dropped before comparing.
        Assert.Equal(lines, copied.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('\t')[1]));

        ClientKit.Call(_Form, "SoftwareLog_ClearMessages", _Form, EventArgs.Empty);
        Assert.Empty(Log());
    }

    /// <summary>Serves body at a free 127.0.0.1 port; returns its address.</summary>
    private string Publish(string body)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        // A TcpListener on port 0 finds a free port, which is released right away for the
        // HttpListener to bind.
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _Http = new HttpListener();
        _Http.Prefixes.Add($"http://127.0.0.1:{port}/");
        _Http.Start();
        HttpListener http = _Http;
        new Thread(() =>
        {
            try
            {
                // Every request gets the same body, whatever its path, until Close makes
                // GetContext throw and the thread ends.
                while (true)
                {
                    HttpListenerContext ctx = http.GetContext();
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) { }   // the listener was closed
        }) { IsBackground = true }.Start();
        return $"http://127.0.0.1:{port}/version.xml";
    }

    [Fact]
    public void CheckNewVersionReportsANewerVersionPublishedOn127001()
    {
        string url = Publish("<Update Version=\"99.1.0.0\" Url=\"http://127.0.0.1/WipomClientSetup.exe\" />");
        Open();
        Config cfg = StoredConfig();
        cfg.SoftwareUpdateUrl = url;
        cfg.SoftwareUpdateEnabled = false;
        // Automatic checking is off and the settings are saved before reopening, so the new window
        // starts with this URL and only the menu command checks.
        cfg.SaveConfig();
        _Form.Dispose();
        Open();
        var menu = ClientKit.Get<ToolStripMenuItem>(_Form, "_Menu_About_CheckNewVersion");

        using (var answers = ClientKit.Answer(DialogResult.No))
        {
            ClientKit.Call(_Form, "OnCheckNewVersion", _Form, EventArgs.Empty);
            // The check completes asynchronously. WaitFor polls until one dialog has been answered
            // No and the menu item is enabled.
            Assert.True(ClientKit.WaitFor(() => answers.Dialogs.Count == 1 && menu.Enabled));
        }
        Assert.Contains("New software version 99.1.0.0 is available.", Log());
    }

    [Fact]
    public void ConnectShowsANewerFirmwareWhenOptionsAskForIt()
    {
        string url = Publish("<Update Version=\"0.0.0.1\" Url=\"http://127.0.0.1/setup.exe\">" +
                             "<Firmware Hardware=\"MCAM_M7\" Version=\"4.58\" Url=\"http://127.0.0.1/m7.hex\" /></Update>");
        Open();
        Cfg.FirmwareUpdateEnabled = true;
        // The updater's URL is set directly on the running window instead of through stored
        // settings.
        ClientKit.Get<GalroRa.WinMLib.SoftwareUpdater.SoftwareUpdater>(_Form, "_SoftwareUpdater").UpdateUrl = url;

        ClientKit.Connect(_Form, _Rtu);

        Label status = ClientKit.Get<Label>(_Form, "_ctrlFirmwareUpdateStatus");
        // The status text is filled in asynchronously after connecting. Passing it as the message
        // shows the last text if the wait fails.
        Assert.True(ClientKit.WaitFor(() => status.Text == "New firmware 4.58 is available"), status.Text);
    }

    /// <summary>An Intel-HEX file with one extended linear address record and 16-byte data records per chunk.</summary>
    private static string HexFile(string name, bool badChecksum, params Tuple<int, byte[]>[] chunks)
    {
        var text = new StringBuilder();
        // Checksum rule: a record's bytes, checksum included, must sum to 0 mod 256. badChecksum
        // adds 1, so every record then fails. For example, 02 00 00 04 08 00 sums to 0x0E, giving
        // checksum 0xF2.
        Action<int, int, byte[]> record = (type, offset, data) =>
        {
            var rec = new List<byte> { (byte)data.Length, (byte)(offset >> 8), (byte)offset, (byte)type };
            rec.AddRange(data);
            rec.Add((byte)(-rec.Sum(b => b) + (badChecksum ? 1 : 0)));
            text.Append(':').AppendLine(string.Concat(rec.Select(b => b.ToString("X2"))));
        };
        foreach (var chunk in chunks)
        {
            // A type 4 record carries the upper 16 address bits. For 0x08004000 its data is 08 00,
            // and the data records then use offsets from 0x4000 upward in steps of 16.
            record(4, 0, new[] { (byte)(chunk.Item1 >> 24), (byte)(chunk.Item1 >> 16) });
            for (int i = 0; i < chunk.Item2.Length; i += 16)
                record(0, (chunk.Item1 + i) & 0xFFFF, chunk.Item2.Skip(i).Take(16).ToArray());
        }
        // A type 1 record with no data ends the file.
        record(1, 0, new byte[0]);
        string path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(path, text.ToString());
        return path;
    }

    private void Online()
    {
        Open();
        ClientKit.Connect(_Form, _Rtu);
    }

    [Fact]
    public void FirmwareUpgradeWritesTheHexImageAndItReadsBackWithAMatchingCrc()
    {
        byte[] code = Enumerable.Range(0, 600).Select(i => (byte)(i * 7)).ToArray();
        byte[] tail = Enumerable.Range(0, 100).Select(i => (byte)(255 - i)).ToArray();
        // 600 bytes end at 0x08004258, and the tail starts at 0x08004300, leaving a 168-byte gap
        // between the two chunks.
        string hex = HexFile("firmware.hex", false, Tuple.Create(0x08004000, code), Tuple.Create(0x08004300, tail));
        Online();

        using (ClientKit.Answer(new Action<Form>(f => { }), DialogResult.OK))
            ClientKit.Call(_Form, "UpdateFirmware", hex);

        // After a successful upgrade the client has gone offline.
        Assert.Equal(ClientState.Offline, ClientKit.Get<ClientState>(_Form, "_ClientState"));
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
        {
            // Sectors 0 and 1 together hold the header and the image. The device's CRC over those
            // two sectors must equal one computed here over the same bytes.
            byte[] df = dev.ReadDFSector(0).Concat(dev.ReadDFSector(1)).ToArray();
            Assert.Equal(ModbusFraming.Crc16(df, 0, df.Length), dev.ReadDFCrc16(0, 2));
            // The expected image fills the gap with 0xFF, 0x300 − 600 = 168 bytes, so it is 0x300
            // + 100 = 868 bytes long.
            byte[] image = code.Concat(Enumerable.Repeat((byte)0xFF, 0x300 - 600)).Concat(tail).ToArray();
            // Header layout as asserted: uint32 1 at offset 0, the image length at 4, the image
            // CRC-16 at 62, and the image from byte 64, followed by 0xFF to the end.
            Assert.Equal(1u, BitConverter.ToUInt32(df, 0));
            Assert.Equal((uint)image.Length, BitConverter.ToUInt32(df, 4));
            Assert.Equal(ModbusFraming.Crc16(image, 0, image.Length), BitConverter.ToUInt16(df, 62));
            Assert.Equal(image, df.Skip(64).Take(image.Length));
            Assert.All(df.Skip(64 + image.Length), b => Assert.Equal(0xFF, b));
        }
    }

    [Fact]
    public void AHexFileWithABadChecksumIsRefusedAndNothingIsWritten()
    {
        // One 32-byte chunk whose every record has a wrong checksum.
        string hex = HexFile("firmware-bad.hex", true, Tuple.Create(0x08004000, new byte[32]));
        Online();

        using (var answers = ClientKit.Answer(DialogResult.OK))
        {
            ClientKit.Call(_Form, "UpdateFirmware", hex);
            Assert.Single(answers.Dialogs);
        }

        // The client stays online and sector 0 is still all 0xFF, so nothing was written to the
        // device.
        Assert.Equal(ClientState.Online, ClientKit.Get<ClientState>(_Form, "_ClientState"));
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
            Assert.All(dev.ReadDFSector(0), b => Assert.Equal(0xFF, b));
    }
}
