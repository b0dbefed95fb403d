// Logged-data jobs of the client (read, sort, clear, export to CSV and Excel) against the RTU stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using GalroRa.Modbus;
using GalroRa.Wipom;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Stubs;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Helpers;
using OfficeOpenXml;
using Xunit;

public class LoggedDataTests : ClientTest
{

    /// <summary>Logging tags on the device, the logger run for a while, then the client connected (it reads the tags).</summary>
    private void OnlineWithRecords(int tags = 1)
    {
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
        {
            // Sets DO 1 to 1; the tags below log DO address 1, which is why exports expect a raw
            // value of 1.
            dev.WriteDO(1, 1);
            for (int i = 0; i < tags; i++)
                dev.WriteTag(new TagConfig { Id = 5 + i, Name = "Pump", Type = (byte)TagType.WRTU_TAG_TYPE_DO, Addr = 1, LogPeriod = 1 });
        }
        // Gives the logger time to write several records before the client reads them.
        LogAWhile(3500);
        // Connects only now, so the client reads the tags that are already on the device.
        Online();
    }

    private void LogAWhile(int milliseconds)
    {
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
        {
            dev.StartLogger();
            Thread.Sleep(milliseconds);
            // The logger is stopped before returning, so the device's record set stays fixed while
            // a test compares against it.
            dev.StopLogger();
        }
    }

    private List<uint> DeviceRecordIds()
    {
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
        {
            uint start, next, count;
            DateTime? first, last;
            // GetLogInfo gives the first record id and the count; the ids are taken as consecutive
            // from there.
            dev.GetLogInfo(out start, out next, out count, out first, out last);
            // Builds start … start+count-1; for example, start 10 and count 4 give 10, 11, 12, 13,
            // and count 0 gives an empty list, as after Clear.
            return Enumerable.Range((int)start, (int)count).Select(i => (uint)i).ToList();
        }
    }

    /// <summary>Read Logged Data with the options dialog answered by the given choice.</summary>
    private void Read(Action<Form> choose)
    {
        // The callback answers the options dialog: it applies the caller's choice, runs the
        // dialog's OK handler, then closes it with OK.
        using (ClientKit.Answer(new Action<Form>(f =>
        {
            choose(f);
            ClientKit.Call(f, "OK_OnClick", f, EventArgs.Empty);
            f.DialogResult = DialogResult.OK;
        }), DialogResult.OK))
        {
            // Calls the menu handler by reflection, as a click would, while the answers are
            // queued.
            ClientKit.Call(_Form, "OnReadLoggedDataClick", _Form, EventArgs.Empty);
        }
    }

    private List<uint> ListedIds()
    {
        // Each virtual list item carries its record id in Tag; the list order is kept, so the
        // assertions check order as well.
        return ClientKit.Get<List<ListViewItem>>(_Form, "_vlistDataRecords").Select(i => Convert.ToUInt32(i.Tag)).ToList();
    }

    [Fact]
    public void ReadAllFillsTheListsWithTheDeviceRecords()
    {
        OnlineWithRecords();
        List<uint> ids = DeviceRecordIds();
        Read(f => { });

        ListView list = ClientKit.Get<ListView>(_Form, "_ctrlDataRecords");
        Assert.Equal(ids, ListedIds());
        Assert.Equal(ids.Count, list.VirtualListSize);
        Assert.Equal("Pump", list.Items[0].SubItems[2].Text);
        // Only data records were logged, so the alarm and event lists must stay empty.
        Assert.Empty(ClientKit.Get<List<ListViewItem>>(_Form, "_vlistAlarmRecords"));
        Assert.Empty(ClientKit.Get<List<ListViewItem>>(_Form, "_vlistEventRecords"));
        Assert.True(ClientKit.Get<Button>(_Form, "_btnExportToCsv").Enabled);

        // Offline the button stays enabled: Read only asks to connect, and the records read stay listed.
        _Form.Disconnect();
        // Offline, Read must show exactly one dialog, log the missing device client and leave the
        // listed records as they were.
        using (var dialogs = ClientKit.Answer(DialogResult.OK))
        {
            ClientKit.Call(_Form, "OnReadLoggedDataClick", _Form, EventArgs.Empty);
            Assert.Single(dialogs.Dialogs);
        }
        Assert.Contains(Log(), l => l.Contains("Device Client is not created"));
        Assert.Equal(ids, ListedIds());
    }

    [Fact]
    public void ReadNewAppendsOnlyTheRecordsLoggedSinceTheLastRead()
    {
        OnlineWithRecords();
        Read(f => { });
        int before = ListedIds().Count;
        LogAWhile(2500);

        // Selecting _rbtNew in the options dialog asks for records logged since the last read.
        Read(f => ClientKit.Get<RadioButton>(f, "_rbtNew").Checked = true);

        Assert.Equal(DeviceRecordIds(), ListedIds());
        Assert.True(ListedIds().Count > before);
        // The first column is a running number from 1 to n, so appended rows must carry on the
        // numbering with no gap.
        Assert.Equal(Enumerable.Range(1, ListedIds().Count).Select(n => n.ToString()),
                     ClientKit.Get<List<ListViewItem>>(_Form, "_vlistDataRecords").Select(i => i.Text));
    }

    [Fact]
    public void ReadNewAfterSortingReadsOnlyTheRecordsNotListed()
    {
        OnlineWithRecords();
        Read(f => { });
        var e = new ColumnClickEventArgs(0);
        ClientKit.Call(_Form, "DataRecords_OnColumnClick", _Form, e);
        // The second click on column 0 flips the sort order to descending.
        ClientKit.Call(_Form, "DataRecords_OnColumnClick", _Form, e);     // descending: the oldest record last
        LogAWhile(2500);

        Read(f => ClientKit.Get<RadioButton>(f, "_rbtNew").Checked = true);

        // The list is sorted before comparing, since the display order is descending; what matters
        // is that each device record appears once.
        Assert.Equal(DeviceRecordIds(), ListedIds().OrderBy(i => i));
    }

    /// <summary>The device connection, failing once at the given call of one device command.</summary>
    private sealed class FailingOnce : RealProxy
    {
        /// <summary>
        /// The real client, which every call except the chosen failure reaches through reflection.
        /// </summary>
        private readonly IModbusClient _Inner;
        private readonly byte _Command;
        private readonly int _FailingCall;
        /// <summary>
        /// Counts only the calls that carry _Command; it is never reset, so exactly one call fails.
        /// </summary>
        private int _Calls;

        public FailingOnce(IModbusClient inner, byte command, int failingCall) : base(typeof(IModbusClient))
        {
            _Inner = inner;
            _Command = command;
            _FailingCall = failingCall;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            // Matches ExecuteCommand calls whose frame starts with the chosen command byte; the
            // _FailingCall-th such call returns an IOException without reaching the device.
            if (call.MethodName == "ExecuteCommand" && ((byte[])args[0])[0] == _Command && ++_Calls == _FailingCall)
                return new ReturnMessage(new IOException("The reply was lost."), call);
            try
            {
                object result = call.MethodBase.Invoke(_Inner, args);
                // Returns the args array so out and ref values of the real call reach the caller.
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so the caller sees the exception the real client
                // threw.
                return new ReturnMessage(ex.InnerException, call);
            }
        }
    }

    [Fact]
    public void AReadThatFailsAndResumesListsEachRecordOnce()
    {
        OnlineWithRecords(9);       // more records than one reply of the device holds
        var device = ClientKit.Get<WipomDevice>(_Form, "_DeviceClient");
        // Replaces the device's private Modbus client with the proxy, so the second 0x0A command
        // fails once partway through the read.
        ClientKit.Set(device, "_ModbusClient", (IModbusClient)new FailingOnce(device.ModbusClient, 0x0A, 2).GetTransparentProxy());
        device._ConnectionType = ConnectionType.ModbusRtu;     // the read resumes after 5 s (60 s on TCP)

        Read(f => { });

        // The resumed read must list the device's records exactly: no gap where the reply was lost
        // and no duplicates.
        Assert.Equal(DeviceRecordIds(), ListedIds());
    }

    [Fact]
    public void ReadLastNReadsTheNewestRecordsOnly()
    {
        OnlineWithRecords();
        List<uint> ids = DeviceRecordIds();
        Read(f =>
        {
            ClientKit.Get<RadioButton>(f, "_rbtRange").Checked = true;
            // Range with 2 picks the newest two records.
            ClientKit.Get<ComboBox>(f, "_ctrlRecordsNumber").Text = "2";
        });

        // Skips all but the last two; with five records, ids at positions 4 and 5 remain.
        Assert.Equal(ids.Skip(ids.Count - 2), ListedIds());
    }

    [Fact]
    public void ColumnClickSortsTheDataListAndFlipsTheOrder()
    {
        OnlineWithRecords();
        Read(f => { });
        var e = new ColumnClickEventArgs(0);

        ClientKit.Call(_Form, "DataRecords_OnColumnClick", _Form, e);
        ClientKit.Call(_Form, "DataRecords_OnColumnClick", _Form, e);

        List<uint> ids = ListedIds();
        // After two clicks on column 0, the ids must be in descending order.
        Assert.Equal(ids.OrderByDescending(i => i), ids);
        // Checks that the first row the ListView shows agrees with the sorted list behind it.
        Assert.Equal(ids[0].ToString(), ClientKit.Get<ListView>(_Form, "_ctrlDataRecords").Items[0].Text);
    }

    [Fact]
    public void ClearEmptiesTheDeviceLogAndTheLists()
    {
        OnlineWithRecords();
        Read(f => { });

        // Yes answers the confirmation that clearing asks for.
        using (ClientKit.Answer(DialogResult.Yes))
            ClientKit.Call(_Form, "OnClearLoggedDataClick", _Form, EventArgs.Empty);

        Assert.Empty(DeviceRecordIds());
        Assert.Empty(ListedIds());
    }

    /// <summary>Export through its dialog; the answers after it: by default No to opening the file.</summary>
    private ExportDataInfo Export(ExportFileFormat format, string ext, params object[] laterAnswers)
    {
        // The path is fixed per extension in the temp folder; the column list also sets the column
        // order in the file.
        var edi = new ExportDataInfo
        {
            FilePath = Path.Combine(Path.GetTempPath(), "logged-export" + ext),
            FileFormat = format,
            ExportAlarmsRecords = false,
            ExportEventsRecords = false,
            Columns = new List<ExportFileColumns> { ExportFileColumns.Number, ExportFileColumns.RecordId, ExportFileColumns.TagName, ExportFileColumns.RawValue },
        };
        // Deleting first means a file left from an earlier run cannot pass the test.
        File.Delete(edi.FilePath);
        // The export dialog starts from these settings because they are put in the form's private
        // field.
        ClientKit.Set(_Form, "_ExportDataInfo", edi);
        // The first answer clicks the dialog's export button; the rest answer the later dialogs,
        // by default No to opening the file.
        using (ClientKit.Answer(new object[] { ClientKit.Click("OnExportClick") }.Concat(laterAnswers.Length > 0 ? laterAnswers : new object[] { DialogResult.No }).ToArray()))
            ClientKit.Call(_Form, "OnExportClick", _Form, EventArgs.Empty);
        return edi;
    }

    [Fact]
    public void ExportToCsvWritesTheRecordsReadInTheChosenColumns()
    {
        OnlineWithRecords();
        Read(f => { });
        List<uint> ids = ListedIds();

        ExportDataInfo edi = Export(ExportFileFormat.CSV, ".csv");

        string[] lines = File.ReadAllLines(edi.FilePath);
        // The first line declares the separator, and the header line follows it.
        Assert.Equal("sep=,", lines[0]);
        Assert.Equal("#,Record Id,Tag Name,Raw Value", lines[1]);
        // Each record line is the running number, the record id, the tag name and raw value 1,
        // which comes from the DO set in OnlineWithRecords.
        Assert.Equal(ids.Select((id, n) => $"{n + 1},{id},Pump,1"), lines.Skip(2));

        // The tag name is looked up at export time, so the renamed tag appears in the next export.
        _Form.DeviceCfg.GetTagConfigByTagId(5).Name = "Pump, north";
        edi = Export(ExportFileFormat.CSV, ".csv");
        // A name containing a comma is written in double quotes so it stays one field.
        Assert.Equal($"1,{ids[0]},\"Pump, north\",1", File.ReadAllLines(edi.FilePath)[2]);
    }

    [Fact]
    public void ExportToExcelWritesTheRecordsReadInTheChosenColumns()
    {
        OnlineWithRecords();
        Read(f => { });
        List<uint> ids = ListedIds();

        ExportDataInfo edi = Export(ExportFileFormat.Excel, ".xlsx");

        using (var package = new ExcelPackage(new FileInfo(edi.FilePath)))
        {
            ExcelWorksheet ws = package.Workbook.Worksheets[1];
            // Column 5 is expected to be empty, so exactly the four chosen columns are written.
            Assert.Equal(new object[] { "#", "Record Id", "Tag Name", "Raw Value", null },
                         Enumerable.Range(1, 5).Select(c => ws.Cells[1, c].Value));
            // The used range ends at the header row plus one row per record.
            Assert.Equal(ids.Count + 1, ws.Dimension.End.Row);
            for (int n = 0; n < ids.Count; n++)
                Assert.Equal(new object[] { (double)(n + 1), (double)ids[n], "Pump", "1" },
                             Enumerable.Range(1, 4).Select(c => ws.Cells[n + 2, c].Value is IConvertible v && !(v is string) ? (object)Convert.ToDouble(v) : ws.Cells[n + 2, c].Value));
        }
    }

    [Fact]
    public void ACancelledExportIsNotReportedAsExported()
    {
        OnlineWithRecords();
        Read(f => { });
        var records = ClientKit.Get<List<LogRecord>>(_Form, "_Records");
        // 300000 copies of one record make the export run long enough for the cancel click to land
        // while it is still working.
        records.AddRange(Enumerable.Repeat(records[0], 300000));     // still exporting when cancelled
        // Taking FormLongOperation off the not-answered list lets the progress form receive the
        // queued Cancel click.
        ClientKit.NotAnswered.Remove("FormLongOperation");
        try
        {
            Export(ExportFileFormat.CSV, ".csv", ClientKit.Click("Cancel_OnClick"), DialogResult.No);
        }
        finally
        {
            // NotAnswered belongs to ClientKit, not to this test, so it is restored even when the
            // export throws.
            ClientKit.NotAnswered.Add("FormLongOperation");
        }
        // The cancelled export must be logged as a failure, not as a saved file.
        Assert.Contains("Save log records to file failed.", Log());
    }
}
