// Logged-data jobs of the client (read, sort, clear, export to CSV and Excel) against the RTU stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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

    /// <summary>A logging tag on the device, the logger run for a while, then the client connected (it reads the tag).</summary>
    private void OnlineWithRecords()
    {
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
        {
            dev.WriteDO(1, 1);
            dev.WriteTag(new TagConfig { Id = 5, Name = "Pump", Type = (byte)TagType.WRTU_TAG_TYPE_DO, Addr = 1, LogPeriod = 1 });
            dev.StartLogger();
            Thread.Sleep(3500);
            dev.StopLogger();
        }
        Online();
    }

    private List<uint> DeviceRecordIds()
    {
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
        {
            uint start, next, count;
            DateTime? first, last;
            dev.GetLogInfo(out start, out next, out count, out first, out last);
            return Enumerable.Range((int)start, (int)count).Select(i => (uint)i).ToList();
        }
    }

    /// <summary>Read Logged Data with the options dialog answered by the given choice.</summary>
    private void Read(Action<Form> choose)
    {
        using (ClientKit.Answer(new Action<Form>(f =>
        {
            choose(f);
            ClientKit.Call(f, "OK_OnClick", f, EventArgs.Empty);
            f.DialogResult = DialogResult.OK;
        }), DialogResult.OK))
        {
            ClientKit.Call(_Form, "OnReadLoggedDataClick", _Form, EventArgs.Empty);
        }
    }

    private List<uint> ListedIds()
    {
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
        Assert.Empty(ClientKit.Get<List<ListViewItem>>(_Form, "_vlistAlarmRecords"));
        Assert.Empty(ClientKit.Get<List<ListViewItem>>(_Form, "_vlistEventRecords"));
        Assert.True(ClientKit.Get<Button>(_Form, "_btnExportToCsv").Enabled);
    }

    [Fact]
    public void ReadNewAppendsOnlyTheRecordsLoggedSinceTheLastRead()
    {
        OnlineWithRecords();
        Read(f => { });
        int before = ListedIds().Count;
        using (WipomDevice dev = ClientKit.Probe(_Rtu))
        {
            dev.StartLogger();
            Thread.Sleep(2500);
            dev.StopLogger();
        }

        Read(f => ClientKit.Get<RadioButton>(f, "_rbtNew").Checked = true);

        Assert.Equal(DeviceRecordIds(), ListedIds());
        Assert.True(ListedIds().Count > before);
        Assert.Equal(Enumerable.Range(1, ListedIds().Count).Select(n => n.ToString()),
                     ClientKit.Get<List<ListViewItem>>(_Form, "_vlistDataRecords").Select(i => i.Text));
    }

    [Fact]
    public void ReadLastNReadsTheNewestRecordsOnly()
    {
        OnlineWithRecords();
        List<uint> ids = DeviceRecordIds();
        Read(f =>
        {
            ClientKit.Get<RadioButton>(f, "_rbtRange").Checked = true;
            ClientKit.Get<ComboBox>(f, "_ctrlRecordsNumber").Text = "2";
        });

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
        Assert.Equal(ids.OrderByDescending(i => i), ids);
        Assert.Equal(ids[0].ToString(), ClientKit.Get<ListView>(_Form, "_ctrlDataRecords").Items[0].Text);
    }

    [Fact]
    public void ClearEmptiesTheDeviceLogAndTheLists()
    {
        OnlineWithRecords();
        Read(f => { });

        using (ClientKit.Answer(DialogResult.Yes))
            ClientKit.Call(_Form, "OnClearLoggedDataClick", _Form, EventArgs.Empty);

        Assert.Empty(DeviceRecordIds());
        Assert.Empty(ListedIds());
    }

    private ExportDataInfo Export(ExportFileFormat format, string ext)
    {
        var edi = new ExportDataInfo
        {
            FilePath = Path.Combine(Path.GetTempPath(), "logged-export" + ext),
            FileFormat = format,
            ExportAlarmsRecords = false,
            ExportEventsRecords = false,
            Columns = new List<ExportFileColumns> { ExportFileColumns.Number, ExportFileColumns.RecordId, ExportFileColumns.TagName, ExportFileColumns.RawValue },
        };
        File.Delete(edi.FilePath);
        ClientKit.Set(_Form, "_ExportDataInfo", edi);
        using (ClientKit.Answer(ClientKit.Click("OnExportClick"), DialogResult.No))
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
        Assert.Equal("sep=,", lines[0]);
        Assert.Equal("#,Record Id,Tag Name,Raw Value", lines[1]);
        Assert.Equal(ids.Select((id, n) => $"{n + 1},{id},Pump,1"), lines.Skip(2));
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
            Assert.Equal(new object[] { "#", "Record Id", "Tag Name", "Raw Value", null },
                         Enumerable.Range(1, 5).Select(c => ws.Cells[1, c].Value));
            Assert.Equal(ids.Count + 1, ws.Dimension.End.Row);
            for (int n = 0; n < ids.Count; n++)
                Assert.Equal(new object[] { (double)(n + 1), (double)ids[n], "Pump", "1" },
                             Enumerable.Range(1, 4).Select(c => ws.Cells[n + 2, c].Value is IConvertible v && !(v is string) ? (object)Convert.ToDouble(v) : ws.Cells[n + 2, c].Value));
        }
    }
}
