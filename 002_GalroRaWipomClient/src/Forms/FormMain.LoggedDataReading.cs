/*
 * Reads log records from a connected device in a retry loop, shows them in three virtual list
 * views (data, alarms, events), and exports the gathered records to CSV or Excel.
 * ReadLoggedDataFromDevice runs the loop. It reconnects after a wait when the link drops and pulls
 * batches until the device reports the last one. After every pass its finally block hands the new
 * records to AppendRecordsToTable, which moves onto the UI thread, formats each record by type and
 * grows the lists' virtual sizes. Records also collect in the shared _Records list, which
 * OnExportClick checks and ExportTask writes out from a long-operation dialog. Column widths go
 * both ways between the list views and _Cfg: UpdateColumnsInTable builds the columns from them,
 * and the width-changed handler writes them back and saves the config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using GalroRa.Modbus;
using GalroRa.Wipom;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Helpers;
using GalroRa.WipomClient.Helpers;
using GalroRa.WinMLib;
using static GalroRa.WipomClient.Helpers.ExportDataInfo;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormMain : Form
    {
        #region Реализация

        #region Read Logged Data

        /// <summary>
        /// Loops until the device reports the final batch or the user cancels _ReadDataDlg. Each
        /// outer pass counts a try and forces a disconnect past five tries. If the link is down it
        /// reconnects and initialises log reading, then honours any pending wait and drains
        /// batches. Waits poll in 100 ms sleeps and loop again rather than blocking for the whole
        /// wait, so a cancel is noticed between steps. When the client is already connected on
        /// entry, no InitLogReading call is made here and batches are read at once.
        /// </summary>
        void ReadLoggedDataFromDevice(ReadLoggedDataOptions options)
        {
            // Holds only the records read by this call, and drives the progress display and the
            // resume point. _Records also keeps everything read earlier and is what export works
            // from.
            List<LogRecord> Records = new List<LogRecord>();
            // Increments on every outer pass, wait passes included. Nothing in this method lowers
            // it.
            int tries = 0;
            // Common start point for both wait timers. Every failure path sets it to now together
            // with the wait length it chooses.
            DateTime lastReadTime = DateTime.Now;
            bool bDone = false;
            TimeSpan ts;
            // Wait lengths in seconds, with 0 meaning no wait. After a wait runs out the value
            // stays, but the elapsed time since lastReadTime keeps growing, so the check passes
            // until the next failure resets lastReadTime.
            int waitBeforeReconnect = 0;
            int waitBeforeReadData = 0;

            // Defaults to record 0 when the options name no start. Only the old-firmware path
            // shows it, and the finally block moves it forward.
            int startRecordId = 0;

            if (options.StartRecordId.HasValue)
            {
                startRecordId = options.StartRecordId.Value;
            }

            // Starts at -1 so the first finally always appends, even with no records: a count of 0
            // is greater than -1, so the table refresh and its log lines still run once.
            int nLastRecordCount = -1;

            while (bDone == false && _ReadDataDlg.IsCanceled == false)
            {
                try
                {
                    tries++;

                    // Dropping the link here makes the reconnect block below run on this same
                    // pass. Any exception from Disconnect is swallowed so the reconnect still gets
                    // its turn.
                    if (tries > 5)
                    {
                        try
                        {
                            Program.Log.Message($"Disconnect device.");
                            UpdateTitleTextOnReadLoggedDataDialog($"Too many fails. Disconnect device.");
                            _DeviceClient.Disconnect();
                        }
                        catch
                        {
                        }
                    }

                    #region Reconnect if need.

                    if (_DeviceClient.Connected == false)
                    {
                        ts = DateTime.Now - lastReadTime;

                        // Worked case: with a 5 s wait and 2.3 s elapsed, delay is (int)2.7 = 2,
                        // so "Please wait 2 seconds" is shown and the pass ends after a 100 ms
                        // sleep.
                        if (ts.TotalSeconds < waitBeforeReconnect)
                        {
                            int delay = (int)(waitBeforeReconnect - ts.TotalSeconds);
                            UpdateTitleTextOnReadLoggedDataDialog($"Please wait {delay} seconds ...");
                            Thread.Sleep(100);
                            continue;
                        }

                        try
                        {
                            UpdateTitleTextOnReadLoggedDataDialog($"Re-connect device ...");
                            Program.Log.Message($"Re-connect device ...");
                            // Serial (RTU) links go through Reconnect with the
                            // board reset flag and delay. Every other transport reconnects without
                            // them.
                            if ((_DeviceClient.ModbusClient is ModbusRtuClient) == true)
                            {
                                _DeviceClient.Reconnect(_ResetBoard, _ResetDelay);
                            }
                            else
                            {
                                _DeviceClient.Reconnect(false, null);
                            }
                            UpdateTitleTextOnReadLoggedDataDialog($"Device connected.");
                            Program.Log.Message($"Device connected.");

                            bool err;

                            // Firmware below 320 resumes only by record id. Version 320 and above
                            // receives the whole options object, date range included, through
                            // InitLogReading2. The err and b outputs are not checked on either
                            // path.
                            if (_DeviceClient.FirmwareVersionNumber < 320)
                            {
                                UpdateTitleTextOnReadLoggedDataDialog("Start read records from #" + startRecordId);
                                // options.StartRecordId follows startRecordId once records have
                                // arrived, so a reconnect resumes after the last record read.
                                Program.Log.Message("Read records from #" + options.StartRecordId);
                                bool b;
                                // A null value makes the cast throw InvalidOperationException, which
                                // the catch below treats as a failed reconnect.
                                _DeviceClient.InitLogReading((uint)options.StartRecordId, out err, out b);
                            }
                            else
                            {
                                // The date range is only shown and logged here. Filtering by it is
                                // left to InitLogReading2.
                                if (options.StartDateRange != null)
                                {
                                    UpdateTitleTextOnReadLoggedDataDialog("Read records from date: " + options.StartDateRange.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                    Program.Log.Message("Read records from date: " + options.StartDateRange.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                if (options.EndDateRange != null)
                                {
                                    UpdateTitleTextOnReadLoggedDataDialog("Read records to date: " + options.EndDateRange.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                    Program.Log.Message("Read records to date: " + options.EndDateRange.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                _DeviceClient.InitLogReading2(options, out err);
                            }
                        }
                        catch
                        {
                            // A failed reconnect or init sets a reconnect wait: 60 s for Modbus
                            // TCP and 5 s for every other connection type. Continue still runs the
                            // finally block before the next pass.
                            if (_DeviceClient.ConnectionType == ConnectionType.ModbusTcp)
                            {
                                Program.Log.Error("Couldn't re-connect to device. Wait 1 min and try again ...");
                                UpdateErrorTextOnReadLoggedDataDialog("Couldn't re-connect to device. Wait 1 min and try again ...");
                                UpdateTitleTextOnReadLoggedDataDialog($"Please wait 60 seconds ...");
                                lastReadTime = DateTime.Now;
                                waitBeforeReconnect = 60;
                                continue;
                            }
                            else
                            {
                                Program.Log.Error("Couldn't re-connect to device. Wait 5 seconds and try again ...");
                                UpdateErrorTextOnReadLoggedDataDialog("Couldn't re-connect to device. Wait 5 seconds and try again ...");
                                UpdateTitleTextOnReadLoggedDataDialog($"Please wait 5 seconds ...");
                                lastReadTime = DateTime.Now;
                                waitBeforeReconnect = 5;
                                continue;
                            }
                        }
                    }

                    #endregion

                    #region Read records

                    // waitBeforeReadData is only set by a read that failed while the link stayed
                    // up, so this wait delays reading without reconnecting or re-initialising.
                    ts = DateTime.Now - lastReadTime;

                    if (ts.TotalSeconds < waitBeforeReadData)
                    {
                        int delay = (int)(waitBeforeReadData - ts.TotalSeconds);
                        UpdateTitleTextOnReadLoggedDataDialog($"Please wait {delay} seconds ...");
                        Thread.Sleep(100);
                        continue;
                    }

                    // A null message clears any error text left from an earlier failure once
                    // reading resumes.
                    UpdateErrorTextOnReadLoggedDataDialog(null);
                    UpdateTitleTextOnReadLoggedDataDialog("Reading data. Please wait ...");

                    // Drains batches until the device sets bDone. An exception here leaves for the
                    // outer catch, and the records already gathered stay in both lists, so the
                    // finally block can still show them and move the resume point.
                    while (bDone == false && _ReadDataDlg.IsCanceled == false)
                    {
                        // A fresh list per batch means vRecords holds only this batch, which is
                        // what gets appended to the two running lists.
                        List<LogRecord> vRecords = new List<LogRecord>();

                        _DeviceClient.ReadLogRecords(vRecords, out bDone);

                        _Records.AddRange(vRecords);

                        Records.AddRange(vRecords);

                        UpdateErrorTextOnReadLoggedDataDialog(null);

                        if (!bDone)
                        {
                            // Mid-read updates show progress only. The final batch also passes the
                            // closing count, so the dialog's TotalRecords becomes the number of
                            // records read in this call.
                            UpdateReadLoggedDataDialog(Records);
                        }
                        else
                        {
                            UpdateReadLoggedDataDialog(Records, Records.Count);
                        }
                    }

                    // Goes back to the outer condition, which ends the loop after bDone or a
                    // cancel. The finally block runs first and pushes the last batch to the grid.
                    continue;
                    #endregion
                }
                catch
                {
                    #region "Process not-device specific connection errors."

                    // Failures are sorted into three cases. A lost link sets a reconnect wait: 60
                    // s for TCP, 5 s otherwise. A connected RTU link sets a 5 s read wait. Any
                    // other connected link sets a 60 s read wait. Read waits keep the connection,
                    // so reading resumes where the device left off, without a new init call.
                    if (_DeviceClient.Connected == false)
                    {
                        if (_DeviceClient.ConnectionType == ConnectionType.ModbusTcp)
                        {
                            Program.Log.Error("Lost connection to device. Wait 1 min and try again ...");
                            UpdateErrorTextOnReadLoggedDataDialog("Lost connection to device. Wait 1 min and try again ...");
                            UpdateTitleTextOnReadLoggedDataDialog($"Please wait 60 seconds ...");
                            lastReadTime = DateTime.Now;
                            waitBeforeReconnect = 60;
                        }
                        else
                        {
                            Program.Log.Error("Lost connection to device. Wait 5 seconds and try again ...");
                            UpdateErrorTextOnReadLoggedDataDialog("Lost connection to device. Wait 5 seconds and try again ...");
                            UpdateTitleTextOnReadLoggedDataDialog($"Please wait 5 seconds ...");
                            lastReadTime = DateTime.Now;
                            waitBeforeReconnect = 5;
                        }
                    }
                    else if (_DeviceClient.ConnectionType == ConnectionType.ModbusRtu)
                    {
                        Program.Log.Error("Failed read data records from device. Retry after 5 second ...");
                        UpdateErrorTextOnReadLoggedDataDialog("Failed read data records from device. Retry after 5 second ...");
                        UpdateTitleTextOnReadLoggedDataDialog($"Please wait 5 seconds ...");
                        lastReadTime = DateTime.Now;
                        waitBeforeReadData = 5;
                    }
                    else
                    {
                        Program.Log.Error("Failed read data records from device. Retry after 60 second ...");
                        UpdateErrorTextOnReadLoggedDataDialog("Failed read data records from device. Retry after 60 second ...");
                        UpdateTitleTextOnReadLoggedDataDialog($"Please wait 60 seconds ...");
                        lastReadTime = DateTime.Now;
                        waitBeforeReadData = 60;
                    }
                    #endregion

                    continue;
                }
                finally
                {
                    // Runs after every outer pass, including passes that only waited or failed, so
                    // the grid and resume point keep up with whatever arrived before an error.
                    // Passes that added nothing are skipped by the count check.
                    if (Records.Count > nLastRecordCount)
                    {
                        // Only the records not shown yet are appended (Skip(-1) skips none).
                        AppendRecordsToTable(Records.Skip(nLastRecordCount).ToList());
                        nLastRecordCount = Records.Count;
                        if (Records.Count > 0)
                        {
                            // Next id is the last id plus one. For example, if the last record is
                            // 1499, reading resumes at 1500 after a reconnect.
                            startRecordId = Records.Last().Id + 1;
                            // Writing the next id back into options makes a later InitLogReading
                            // or InitLogReading2 call in this loop start after the last record
                            // read.
                            options.StartRecordId = startRecordId;
                        }
                    }
                }
            }
        }

        #endregion

        #region UpdateControlsContent

        /// <summary>
        /// Null-guarded because these helpers may be called when no read dialog exists.
        /// </summary>
        void UpdateErrorTextOnReadLoggedDataDialog(string msg)
        {
            if (_ReadDataDlg != null)
            {
                _ReadDataDlg.UpdateErrorText(msg);
            }
        }

        void UpdateTitleTextOnReadLoggedDataDialog(string msg)
        {
            if (_ReadDataDlg != null)
            {
                _ReadDataDlg.UpdateTitleText(msg);
            }
        }

        /// <summary>
        /// Passes -1, which the overload below treats as "leave TotalRecords as it is".
        /// </summary>
        void UpdateReadLoggedDataDialog(List<LogRecord> Records)
        {
            UpdateReadLoggedDataDialog(Records, -1);
        }

        /// <summary>
        /// Shows the record count and the time of the newest record. An empty list returns at once,
        /// so a read that ends with no records never sets TotalRecords.
        /// </summary>
        void UpdateReadLoggedDataDialog(List<LogRecord> Records, int newTotalRecords)
        {
            if (Records.Count <= 0)
            {
                return;
            }
            LogRecord r = Records.Last();

            // Copies the last record's time field by field into the DateTimeSimple the dialog's
            // UpdateData takes.
            DateTimeSimple ts = new DateTimeSimple(r.Time.Year, r.Time.Month, r.Time.Day, r.Time.Hour, r.Time.Minute, r.Time.Second);

            if (_ReadDataDlg != null)
            {
                if (newTotalRecords >= 0)
                {
                    _ReadDataDlg.TotalRecords = newTotalRecords;
                }

                _ReadDataDlg.UpdateData(Records.Count, ts);
            }
        }

        #endregion

        #region DisplayRecordsInGrid
        /// <summary>
        /// Clears and rebuilds the columns of all three tables from saved widths. A table whose
        /// saved width list is shorter than its header count (6 for data, 5 for alarms and events)
        /// is left with no columns at all. Width positions map to headers by index, and the
        /// width-changed handler saves them in the same column order.
        /// </summary>
        void UpdateColumnsInTable()
        {
            _ctrlDataRecords.Columns.Clear();
            _ctrlAlarmRecords.Columns.Clear();
            _ctrlEventRecords.Columns.Clear();

            if (_Cfg.DataTableColumnsWidth.Count >= 6)
            {
                _ctrlDataRecords.Columns.Add("#", _Cfg.DataTableColumnsWidth[0]);
                _ctrlDataRecords.Columns.Add("Time", _Cfg.DataTableColumnsWidth[1]);
                _ctrlDataRecords.Columns.Add("Tag Name", _Cfg.DataTableColumnsWidth[2]);
                _ctrlDataRecords.Columns.Add("Raw Value", _Cfg.DataTableColumnsWidth[3]);
                _ctrlDataRecords.Columns.Add("Calculated Value", _Cfg.DataTableColumnsWidth[4]);
                _ctrlDataRecords.Columns.Add("Units", _Cfg.DataTableColumnsWidth[5]);
            }

            if (_Cfg.AlarmsTableColumnsWidth.Count >= 5)
            {
                _ctrlAlarmRecords.Columns.Add("#", _Cfg.AlarmsTableColumnsWidth[0]);
                _ctrlAlarmRecords.Columns.Add("Time", _Cfg.AlarmsTableColumnsWidth[1]);
                _ctrlAlarmRecords.Columns.Add("Tag Name", _Cfg.AlarmsTableColumnsWidth[2]);
                _ctrlAlarmRecords.Columns.Add("Alarm Type", _Cfg.AlarmsTableColumnsWidth[3]);
                _ctrlAlarmRecords.Columns.Add("Value", _Cfg.AlarmsTableColumnsWidth[4]);
            }

            if (_Cfg.EventsTableColumnsWidth.Count >= 5)
            {
                _ctrlEventRecords.Columns.Add("#", _Cfg.EventsTableColumnsWidth[0]);
                _ctrlEventRecords.Columns.Add("Time", _Cfg.EventsTableColumnsWidth[1]);
                _ctrlEventRecords.Columns.Add("Event Type", _Cfg.EventsTableColumnsWidth[2]);
                _ctrlEventRecords.Columns.Add("Event Description", _Cfg.EventsTableColumnsWidth[3]);
                _ctrlEventRecords.Columns.Add("Data", _Cfg.EventsTableColumnsWidth[4]);
            }
        }
        /// <summary>
        /// Appends items to the backing lists _vlistDataRecords, _vlistAlarmRecords and
        /// _vlistEventRecords, then resizes the virtual list views. When called off the UI thread,
        /// Invoke blocks until the same call has run on the UI thread. The running counters
        /// _DataRecordNumber, _AlarmRecordNumber and _EventRecordNumber persist across calls, so
        /// row numbers carry on from batch to batch.
        /// </summary>
        void AppendRecordsToTable(List<LogRecord> Records)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    AppendRecordsToTable(Records);
                }));
                return;
            }

            // Records here is only the slice passed in, so the count logged is the batch size.
            Program.Log.Message($"Totally Read {Records.Count} log records");

            if (Records.Count > 0)
            {
                Program.Log.Message($"Last record #{Records.Last().Id}");
                Program.Log.Message($"Last record type : {Records.Last().Type}");
            }

            // These locals persist across loop iterations. tagType is not reset per record, so if
            // a tag's Type cast fails, the previous record's type (or UNKNOWN) is used.
            ListViewItem it;
            string rawValueText = "";
            string calcValueText = "";
            string tagName = "";
            TagConfig tag = null;
            TagType tagType = TagType.WRTU_TAG_TYPE_UNKNOWN;
            bool bDeletedTag = false;
            string unitsText = "";

            // Each record goes to exactly one table by its Type. A type matching none of the three
            // cases adds no row.
            foreach (LogRecord r in Records)
            {
                bDeletedTag = false;
                switch (r.Type)
                {
                    case RecordTypes.Alarm:
                        string alarmTypeText = WipomDevice.GetAlarmConditionText(r.AlarmCondition);
                        tag = _DevCfg.GetTagConfigByTagId((int)r.TagId);

                        // For an unknown tag id, the value is shown with three decimals in the
                        // invariant culture, so 12.3456 appears as "12.346", and the row is named
                        // by the id.
                        if (tag == null)
                        {
                            calcValueText = string.Format(CultureInfo.InvariantCulture, "{0:0.000}", r.CalcValue);

                            tagName = $"<Deleted Tag, ID={r.TagId}>";
                            bDeletedTag = true;
                        }
                        else
                        {
                            tagName = tag.Name;
                            try
                            {
                                tagType = (TagType)tag.Type;
                            }
                            catch
                            {
                            }

                            // Two-state tag types show only whether CalcValue is exactly zero
                            // ("0") or not ("1"). Other types are formatted by tag id, with the
                            // third argument true, the same as alarm values in export.
                            if (tagType == TagType.WRTU_TAG_TYPE_DI || tagType == TagType.SetPoint || tagType == TagType.ON_OFF || tagType == TagType.QuoVadisLED)
                            {
                                calcValueText = "";
                                if (r.CalcValue == 0)
                                {
                                    calcValueText = "0";

                                }
                                else
                                {
                                    calcValueText = "1";
                                }
                            }
                            else
                            {
                                // Built the same way for data rows and export fields, so the grid
                                // and exported files format values alike.
                                TagValueInfo tvi = new TagValueInfo()
                                {
                                    State = 2,
                                    CalcValueAsFloat = r.CalcValue,
                                    RawValueAsFloat = r.RawValueAsFloat,
                                    RawValueAsInt = r.RawValueAsInt,
                                    RawValueAsUInt = r.RawValueAsUInt
                                };

                                calcValueText = GetFormattedTagCalcValue(r.TagId, tvi, true, false);
                            }
                        }

                        // The first column shows the running alarm row number, not the device
                        // record id. The id is kept in Tag.
                        it = new ListViewItem(_AlarmRecordNumber.ToString());
                        // Time is shown as month/day/year and hour:minute:second, with two-digit
                        // fields except the year.
                        it.SubItems.Add(string.Format("{0:00}/{1:00}/{2} {3:00}:{4:00}:{5:00}", r.Time.Month, r.Time.Day, r.Time.Year, r.Time.Hour, r.Time.Minute, r.Time.Second));
                        it.SubItems.Add(tagName);
                        it.SubItems.Add(alarmTypeText);
                        it.SubItems.Add(calcValueText);
                        it.Tag = r.Id;
                        it.BackColor = Color.White;

                        // Rows with a year before Config.FirstValidYear are tinted salmon to mark
                        // unusable timestamps.
                        if (r.Time.Year < Config.FirstValidYear)
                        {
                            it.BackColor = Color.LightSalmon;
                        }
                        _vlistAlarmRecords.Add(it);
                        _AlarmRecordNumber++;

                        break;
                    case RecordTypes.Event:
                        string eventTypeText = Enum.GetName(typeof(EventType), r.EventType);

                        // Event text depends on HardwareId as well as the event id and error code,
                        // so the same event can read differently on different hardware.
                        string eventText = WipomDevice.GetEventText(HardwareId, r.EventId, r.ErrorCode);

                        it = new ListViewItem(_EventRecordNumber.ToString());
                        it.SubItems.Add(string.Format("{0:00}/{1:00}/{2} {3:00}:{4:00}:{5:00}", r.Time.Month, r.Time.Day, r.Time.Year, r.Time.Hour, r.Time.Minute, r.Time.Second));
                        it.SubItems.Add(eventTypeText);
                        it.SubItems.Add(eventText);
                        it.SubItems.Add(r.ErrorCode.ToString());
                        it.Tag = r.Id;
                        it.BackColor = Color.White;

                        // Colour precedence: a bad year first, then event ids 1 and 79 in green,
                        // then a colour by event type. Information events with a nonzero error
                        // code switch from blue to plum.
                        if (r.Time.Year < Config.FirstValidYear)
                        {
                            it.BackColor = Color.LightSalmon;
                        }
                        else if (r.EventId == 1 || r.EventId == 79)
                        {
                            it.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            if (r.EventType == EventType.Warning)
                            {
                                it.BackColor = Color.Wheat;
                            }
                            if (r.EventType == EventType.Error)
                            {
                                it.BackColor = Color.LightCoral;
                            }
                            if (r.EventType == EventType.Information)
                            {
                                it.BackColor = Color.PowderBlue;

                                if (r.ErrorCode != 0)
                                {
                                    it.BackColor = Color.Plum;
                                }
                            }
                        }

                        _vlistEventRecords.Add(it);
                        _EventRecordNumber++;

                        break;
                    case RecordTypes.Data:
                        // Reset on every data record because only the numeric-tag branch fills
                        // units. Two-state rows put their label in the calculated column instead.
                        unitsText = "";

                        tag = _DevCfg.GetTagConfigByTagId((int)r.TagId);

                        // For a deleted tag, raw is shown as the plain integer and calculated with
                        // three decimals. The row is tinted Wheat further down.
                        if (tag == null)
                        {
                            rawValueText = string.Format(CultureInfo.InvariantCulture, "{0}", r.RawValueAsInt);
                            calcValueText = string.Format(CultureInfo.InvariantCulture, "{0:0.000}", r.CalcValue);

                            tagName = $"<Deleted Tag, ID={r.TagId}>";

                            bDeletedTag = true;
                        }
                        else
                        {
                            tagName = tag.Name;
                            try
                            {
                                tagType = (TagType)tag.Type;
                            }
                            catch
                            {
                            }
                            // QuoVadisLED, DI and SetPoint map raw 0 to "0" labelled with Units1
                            // and nonzero to "1" labelled with Units2. An empty unit string leaves
                            // the calculated column blank.
                            if (tagType == TagType.QuoVadisLED)
                            {
                                rawValueText = "";
                                calcValueText = "";

                                if (r.RawValueAsInt == 0)
                                {
                                    rawValueText = "0";
                                    if (tag.Units1.Length > 0)
                                    {
                                        calcValueText = tag.Units1;
                                    }

                                }
                                else
                                {
                                    rawValueText = "1";
                                    if (tag.Units2.Length > 0)
                                    {
                                        calcValueText = tag.Units2;
                                    }
                                }
                            }
                            else if (tagType == TagType.ON_OFF)
                            {
                                // ON_OFF pairs the labels the other way round: raw 0 shows Units2
                                // and nonzero shows Units1.
                                rawValueText = "";
                                calcValueText = "";

                                if (r.RawValueAsInt == 0)
                                {
                                    rawValueText = "0";
                                    if (tag.Units2.Length > 0)
                                    {
                                        calcValueText = tag.Units2;
                                    }

                                }
                                else
                                {
                                    rawValueText = "1";
                                    if (tag.Units1.Length > 0)
                                    {
                                        calcValueText = tag.Units1;
                                    }
                                }
                            }

                            else if (tagType == TagType.WRTU_TAG_TYPE_DI || tagType == TagType.SetPoint)
                            {
                                rawValueText = "";
                                calcValueText = "";

                                if (r.RawValueAsInt == 0)
                                {
                                    rawValueText = "0";
                                    if (tag.Units1.Length > 0)
                                    {
                                        calcValueText = tag.Units1;
                                    }
                                }
                                else
                                {
                                    rawValueText = "1";
                                    if (tag.Units2.Length > 0)
                                    {
                                        calcValueText = tag.Units2;
                                    }
                                }
                            }
                            else
                            {
                                // Numeric tags take their unit from Units1, and both values are
                                // formatted by tag id through the shared helpers.
                                unitsText = tag.Units1;

                                TagValueInfo tvi = new TagValueInfo()
                                {
                                    State = 2,
                                    CalcValueAsFloat = r.CalcValue,
                                    RawValueAsFloat = r.RawValueAsFloat,
                                    RawValueAsInt = r.RawValueAsInt,
                                    RawValueAsUInt = r.RawValueAsUInt
                                };

                                rawValueText = GetFormattedTagRawValue(r.TagId, tvi);
                                calcValueText = GetFormattedTagCalcValue(r.TagId, tvi, false, false);
                            }
                        }

                        it = new ListViewItem(_DataRecordNumber.ToString());
                        it.SubItems.Add(string.Format("{0:00}/{1:00}/{2} {3:00}:{4:00}:{5:00}", r.Time.Month, r.Time.Day, r.Time.Year, r.Time.Hour, r.Time.Minute, r.Time.Second));
                        it.SubItems.Add(tagName);
                        it.SubItems.Add(rawValueText);
                        it.SubItems.Add(calcValueText);
                        it.SubItems.Add(unitsText);
                        it.Tag = r.Id;
                        it.BackColor = Color.White;

                        if (r.Time.Year < Config.FirstValidYear)
                        {
                            it.BackColor = Color.LightSalmon;
                        }
                        // Checked after the year test, so the deleted-tag tint wins over the
                        // salmon tint when both apply.
                        if (bDeletedTag == true)
                        {
                            it.BackColor = Color.Wheat;
                        }

                        _vlistDataRecords.Add(it);
                        _DataRecordNumber++;

                        break;
                }
            }
            // Only the backing lists grew above. Setting VirtualListSize to their counts and
            // refreshing is what makes the new rows visible.
            _ctrlDataRecords.VirtualListSize = _vlistDataRecords.Count;
            _ctrlDataRecords.Refresh();
            _ctrlAlarmRecords.VirtualListSize = _vlistAlarmRecords.Count;
            _ctrlAlarmRecords.Refresh();
            _ctrlEventRecords.VirtualListSize = _vlistEventRecords.Count;
            _ctrlEventRecords.Refresh();
        }
        #endregion

        #region Export
        /// <summary>
        /// Needs a non-empty _Records. The export dialog starts from the current _ExportDataInfo,
        /// and its result replaces it only on OK. An existing file at the chosen path is deleted
        /// first, so the Excel package starts empty. A failed delete, or any exception from
        /// starting the long operation, shows the error and returns before the success question.
        /// </summary>
        void OnExportClick(object sender, EventArgs e)
        {
            if (_Records == null || _Records.Count <= 0)
            {
                MessageBox.Show("There is no read records to export. Please read logged records from device at first.",
                                _Cfg.Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            FormExportData dlg = new FormExportData(_ExportDataInfo);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _ExportDataInfo = dlg.ExportDataInfo;

            try
            {
                if (File.Exists(_ExportDataInfo.FilePath) == true)
                {
                    File.Delete(_ExportDataInfo.FilePath);
                }

                FormLongOperation log = new FormLongOperation("Generating data file can take time.\nPlease wait...", ExportTask);
                log.Start();
            }
            catch (Exception ex)
            {
                string errText = "Save log records to file failed.";
                string descText = "Error Description: " + ex.Message;
                Program.Log.Error(errText);
                Program.Log.Error(descText);
                MessageBox.Show(errText + "\n" + descText, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("data was exported successfully.\n\nDo you want to open created file?", _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            try
            {
                // Hands the file path to the shell, which opens it with the application set for
                // its extension.
                Process.Start(_ExportDataInfo.FilePath);
            }
            catch (Exception ex)
            {
                string errText = "Couldn't open exported file.";
                string descText = "Error Description: " + ex.Message;
                Program.Log.Error(errText);
                Program.Log.Error(descText);
                MessageBox.Show(errText + "\n" + descText, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Any format other than CSV goes to the Excel writer. Both writers take the token so they
        /// can stop early.
        /// </summary>
        void ExportTask(CancellationToken token)
        {
            if (_ExportDataInfo.FileFormat == ExportFileFormat.CSV)
            {
                ExportRecordsToCsv(_ExportDataInfo, token);
            }
            else
            {
                ExportRecordsToExcel(_ExportDataInfo, token);
            }
            // A cancelled export ends as a failed one, so OnExportClick does not report success.
            token.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Returns the text for one exported cell. Columns that don't apply to the record's type
        /// give an empty string. Number is the caller's running row number, while RecordId is the
        /// device id.
        /// </summary>
        string GetExportFileFieldText(ExportFileColumns Col, int RecordNumber, LogRecord r)
        {
            string s = "";

            switch (Col)
            {
                case ExportFileColumns.Number:
                    s = string.Format("{0}", RecordNumber);
                    break;
                case ExportFileColumns.RecordId:
                    s = string.Format("{0}", r.Id);
                    break;
                case ExportFileColumns.EventId:
                    if (r.Type == RecordTypes.Data || r.Type == RecordTypes.Alarm)
                    {
                        s = "";
                    }
                    else
                    {
                        s = string.Format("{0}", r.EventId);
                    }
                    break;
                case ExportFileColumns.DateTime:
                    // A year-first layout with zero-padded fields, so exported times sort
                    // correctly as plain text.
                    s = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}", r.Time.Year, r.Time.Month, r.Time.Day, r.Time.Hour, r.Time.Minute, r.Time.Second);
                    break;
                case ExportFileColumns.RecordType:
                    s = WipomDevice.GetRecordTypeText(r.Type);
                    break;
                case ExportFileColumns.TagName:
                    if (r.Type == RecordTypes.Data || r.Type == RecordTypes.Alarm)
                    {
                        // Unlike the grid, an unknown tag is exported under its bare numeric id
                        // rather than a deleted-tag label.
                        string tagName = r.TagId.ToString();

                        TagConfig tag = _DevCfg.GetTagConfigByTagId((int)r.TagId);

                        if (tag != null)
                        {
                            tagName = tag.Name;
                        }

                        s = tagName;
                    }
                    break;
                case ExportFileColumns.Units:
                    if (r.Type == RecordTypes.Data || r.Type == RecordTypes.Alarm)
                    {
                        s = "";
                        TagConfig tag = _DevCfg.GetTagConfigByTagId((int)r.TagId);

                        if (tag != null)
                        {
                            s = tag.Units1;
                        }
                    }
                    break;
                case ExportFileColumns.RawValue:
                    if (r.Type == RecordTypes.Data || r.Type == RecordTypes.Alarm)
                    {
                        TagValueInfo tvi = new TagValueInfo()
                        {
                            State = 2,
                            CalcValueAsFloat = r.CalcValue,
                            RawValueAsFloat = r.RawValueAsFloat,
                            RawValueAsInt = r.RawValueAsInt,
                            RawValueAsUInt = r.RawValueAsUInt
                        };

                        // Raw and calculated values are formatted by tag id for every data or
                        // alarm record, without the grid's two-state label mapping. The alarm flag
                        // matches the one the grid passes for alarm rows.
                        s = GetFormattedTagRawValue(r.TagId, tvi);
                    }
                    break;
                case ExportFileColumns.CalculatedValue:
                    if (r.Type == RecordTypes.Data || r.Type == RecordTypes.Alarm)
                    {
                        TagValueInfo tvi = new TagValueInfo()
                        {
                            State = 2,
                            CalcValueAsFloat = r.CalcValue,
                            RawValueAsFloat = r.RawValueAsFloat,
                            RawValueAsInt = r.RawValueAsInt,
                            RawValueAsUInt = r.RawValueAsUInt
                        };

                        s = GetFormattedTagCalcValue(r.TagId, tvi, r.Type == RecordTypes.Alarm, false);
                    }
                    break;
                case ExportFileColumns.AlarmType:
                    if (r.Type == RecordTypes.Alarm)
                    {
                        s = WipomDevice.GetAlarmConditionText(r.AlarmCondition);
                    }
                    break;
                case ExportFileColumns.EventType:
                    if (r.Type == RecordTypes.Event)
                    {
                        s = Enum.GetName(typeof(EventType), r.EventType);
                    }
                    break;
                case ExportFileColumns.EventDescription:
                    if (r.Type == RecordTypes.Event)
                    {
                        s = WipomDevice.GetEventText(HardwareId, r.EventId, r.ErrorCode);
                    }
                    break;
                case ExportFileColumns.EventData:
                    if (r.Type == RecordTypes.Event)
                    {
                        s = r.ErrorCode.ToString();
                    }
                    break;
            }

            return s;
        }

        #endregion

        #region LogRecordsTables_OnColumnWidthChanged
        /// <summary>
        /// Whichever table raised the event, all three width lists are rebuilt in column index
        /// order and the config is saved. Every single width change therefore writes the config.
        /// </summary>
        void LogRecordsTables_OnColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            #region Data Table

            List<int> l = new List<int>();

            for (int i = 0; i < _ctrlDataRecords.Columns.Count; i++)
            {
                ColumnHeader col = _ctrlDataRecords.Columns[i];
                l.Add(col.Width);
            }
            _Cfg.DataTableColumnsWidth = l;

            #endregion

            #region Event Table

            l = new List<int>();

            for (int i = 0; i < _ctrlEventRecords.Columns.Count; i++)
            {
                ColumnHeader col = _ctrlEventRecords.Columns[i];
                l.Add(col.Width);
            }
            _Cfg.EventsTableColumnsWidth = l;

            #endregion

            #region Alarm Table

            l = new List<int>();

            for (int i = 0; i < _ctrlAlarmRecords.Columns.Count; i++)
            {
                ColumnHeader col = _ctrlAlarmRecords.Columns[i];
                l.Add(col.Width);
            }
            _Cfg.AlarmsTableColumnsWidth = l;

            #endregion

            SaveClientConfig();
        }
        #endregion

        #region Save Records to Excel file
        /// <summary>
        /// Opens a package on the export path and removes any sheets it already has. It adds either
        /// one "Records" sheet or one sheet per selected type, in the order Data, Events, Alarms.
        /// With separate sheets and no type selected, the list stays empty. Headers, records and
        /// alignment then go onto these sheets before the single save at the end.
        /// </summary>
        void ExportRecordsToExcel(ExportDataInfo edi, CancellationToken token)
        {
            using (ExcelPackage package = new ExcelPackage(new FileInfo(edi.FilePath)))
            {
                List<ExcelWorksheet> worksheets = new List<ExcelWorksheet>();

                #region Remove existing worksheets
                if (package.Workbook.Worksheets.Count > 0)
                {
                    // Deletes from the highest index down so removing a sheet doesn't shift the
                    // positions of sheets still to be deleted.
                    for (int i = package.Workbook.Worksheets.Count; i > 0; i--)
                    {
                        package.Workbook.Worksheets.Delete(i);
                    }
                }

                #endregion

                if (edi.UseSeparateSheets == false)
                {
                    ExcelWorksheet ws = package.Workbook.Worksheets.Add("Records");
                    worksheets.Add(ws);
                }
                else
                {
                    ExcelWorksheet ws = null;

                    if (edi.ExportDataRecords)
                    {
                        ws = package.Workbook.Worksheets.Add("Data");
                        worksheets.Add(ws);
                    }
                    if (edi.ExportEventsRecords)
                    {
                        ws = package.Workbook.Worksheets.Add("Events");
                        worksheets.Add(ws);
                    }
                    if (edi.ExportAlarmsRecords)
                    {
                        ws = package.Workbook.Worksheets.Add("Alarms");
                        worksheets.Add(ws);
                    }
                }

                // Headers must be written before records. The records come from the shared
                // _Records list, not from the grid.
                AppendHeaderToExcelFile(worksheets, edi);

                AppendRecordsToExcelFile(worksheets, _Records, edi, token);

                #region Set column alignment
                SetColumnsAlignment(worksheets, edi);
                #endregion

                package.Save();
            }
        }
        #endregion

        #endregion
    }
}
