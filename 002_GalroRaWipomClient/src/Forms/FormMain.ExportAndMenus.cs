/*
 * Writes the form's log records to Excel worksheets or to a CSV file, and handles the main form's
 * exit, help, options, admin-mode and connect commands. For Excel, the header, record and
 * alignment steps each take the list of sheets. When separate sheets are chosen, each step walks
 * Data, Events and Alarms in that fixed order and skips disabled types, so the caller must create
 * one sheet per enabled type in the same order. The three per-sheet methods apply identical
 * column-skip rules, which keeps captions, values and alignments in the same column numbers. Both
 * formats drop unchecked record types, and drop data or alarm records whose tag has no entry in
 * the device configuration.
 */
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.WipomClient.Helpers;
using GalroRa.WinMLib.SoftwareUpdater;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Constants = GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormMain : Form
    {
        #region * Private Methods to Export Data to file *
        /// <summary>
        /// Sends header writing to the right sheet. With one sheet the header uses
        /// RecordTypes.None, so every column in edi.Columns is written. With separate sheets the
        /// index advances only for enabled types. For example, with Data off and Events and Alarms
        /// on, Sheets[0] gets the Event header and Sheets[1] gets the Alarm header.
        /// </summary>
        private void AppendHeaderToExcelFile(List<ExcelWorksheet> Sheets, ExportDataInfo edi)
        {
            if (!edi.UseSeparateSheets)
            {
                AppendHeaderToExcelFileOneSheet(Sheets[0], edi, Constants.RecordTypes.None);
                return;
            }

            int index = 0;
            if (edi.ExportDataRecords)   AppendHeaderToExcelFileOneSheet(Sheets[index++], edi, Constants.RecordTypes.Data);
            if (edi.ExportEventsRecords) AppendHeaderToExcelFileOneSheet(Sheets[index++], edi, Constants.RecordTypes.Event);
            if (edi.ExportAlarmsRecords) AppendHeaderToExcelFileOneSheet(Sheets[index++], edi, Constants.RecordTypes.Alarm);
        }

        /// <summary>
        /// Writes bold, centred captions into row 1 and sets each column's width, starting at
        /// column 1. For a typed sheet the skip rules drop columns that do not apply to that type,
        /// and i advances only for columns that pass, so later columns shift left. These rules must
        /// match those in AppendRecordsToExcelFileOneSheet and SetColumnsAlignmentOneSheet, or
        /// values would land under the wrong caption.
        /// </summary>
        private void AppendHeaderToExcelFileOneSheet(ExcelWorksheet Worksheet, ExportDataInfo edi, Constants.RecordTypes rt)
        {
            int i = 1;
            // Width carries over between iterations, so a column that falls to the default case
            // reuses the previous column's width, or 12 if it comes first.
            double Width = 12;
            foreach (ExportFileColumns Column in edi.Columns)
            {
                // None means a combined sheet, where no column is skipped.
                if (rt != Constants.RecordTypes.None)
                {
                    // Header is 'Data' only
                    if ((rt == Constants.RecordTypes.Data) &&
                        ((Column == ExportFileColumns.AlarmType) ||
                         (Column == ExportFileColumns.EventData) ||
                         (Column == ExportFileColumns.EventType) ||
                         (Column == ExportFileColumns.EventDescription))) continue;

                    // Header is 'Alarms' only
                    if ((rt == Constants.RecordTypes.Alarm) &&
                        ((Column == ExportFileColumns.EventData) ||
                         (Column == ExportFileColumns.EventType) ||
                         (Column == ExportFileColumns.EventDescription))) continue;

                    // Header is 'Events' only
                    if ((rt == Constants.RecordTypes.Event) &&
                        ((Column == ExportFileColumns.TagName) ||
                         (Column == ExportFileColumns.RawValue) ||
                         (Column == ExportFileColumns.Units) ||
                         (Column == ExportFileColumns.CalculatedValue))) continue;
                }
                        
                // Process
                switch (Column)
                {
                    // A column value not listed here still takes a column position, with an empty
                    // bold caption, because i is incremented below regardless.
                    default: break;
                    case ExportFileColumns.Number:
                        Worksheet.Cells[1, i].Value = "#";
                        Width = 12;
                        break;
                    case ExportFileColumns.RecordId:
                        Worksheet.Cells[1, i].Value = "Record Id";
                        Width = 21;
                        break;
                    case ExportFileColumns.DateTime:
                        Worksheet.Cells[1, i].Value = "Date/Time";
                        Width = 21;
                        break;
                    case ExportFileColumns.RecordType:
                        Worksheet.Cells[1, i].Value = "Record Type";
                        Width = 13;
                        break;
                    case ExportFileColumns.TagName:
                        Worksheet.Cells[1, i].Value = "Tag Name";
                        Width = 25;
                        break;
                    case ExportFileColumns.RawValue:
                        Worksheet.Cells[1, i].Value = "Raw Value";
                        Width = 12;
                        break;
                    case ExportFileColumns.CalculatedValue:
                        Worksheet.Cells[1, i].Value = "Calc. Value";
                        Width = 12;
                        break;
                    case ExportFileColumns.Units:
                        Worksheet.Cells[1, i].Value = "Units";
                        Width = 12;
                        break;
                    case ExportFileColumns.AlarmType:
                        Worksheet.Cells[1, i].Value = "Alarm Type";
                        Width = 12;
                        break;
                    case ExportFileColumns.EventType:
                        Worksheet.Cells[1, i].Value = "Event Type";
                        Width = 15;
                        break;
                    case ExportFileColumns.EventDescription:
                        Worksheet.Cells[1, i].Value = "Event Description";
                        Width = 45;
                        break;
                    case ExportFileColumns.EventData:
                        Worksheet.Cells[1, i].Value = "Event Data";
                        Width = 12;
                        break;
                    case ExportFileColumns.EventId:
                        Worksheet.Cells[1, i].Value = "Event Id";
                        Width = 12;
                        break;
                }

                // Set Column Width
                Worksheet.Column(i).Width = Width;

                // Set Bold Header
                Worksheet.Cells[1, i].Style.Font.Bold = true;
                Worksheet.Cells[1, i].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                // i counts only the columns that passed the skip rules, matching the j counter
                // used when writing values.
                i++;
            }
        }

        /// <summary>
        /// Uses the same sheet dispatch as AppendHeaderToExcelFile. Each typed sheet receives the
        /// full record list and filters it itself, so the list is scanned once per enabled type.
        /// </summary>
        private void AppendRecordsToExcelFile(List<ExcelWorksheet> Sheets, List<LogRecord> _Records, ExportDataInfo edi, CancellationToken token)
        {
            if (!edi.UseSeparateSheets)
            {
                AppendRecordsToExcelFileOneSheet(Sheets[0], _Records, edi, Constants.RecordTypes.None, token);
                return;
            }

            int index = 0;
            if (edi.ExportDataRecords)   AppendRecordsToExcelFileOneSheet(Sheets[index++], _Records, edi, Constants.RecordTypes.Data, token);
            if (edi.ExportEventsRecords) AppendRecordsToExcelFileOneSheet(Sheets[index++], _Records, edi, Constants.RecordTypes.Event, token);
            if (edi.ExportAlarmsRecords) AppendRecordsToExcelFileOneSheet(Sheets[index++], _Records, edi, Constants.RecordTypes.Alarm, token);
        }

        /// <summary>
        /// Writes one row per accepted record, starting under the header. number is the value shown
        /// in the Number column and restarts at 1 on every sheet, because each call has its own
        /// counter. A cancellation request is checked before each record; on cancel the method
        /// returns and rows already written stay in the sheet.
        /// </summary>
        private void AppendRecordsToExcelFileOneSheet(ExcelWorksheet Worksheet, List<LogRecord> Records, ExportDataInfo edi, Constants.RecordTypes rt, CancellationToken token)
        {
            // Row 1 holds the header written by AppendHeaderToExcelFileOneSheet.
            int i = 2;
            int number = 1;
            foreach (LogRecord Record in Records)
            {
                // Checking that operation was cancelled from progress grid
                if (token.IsCancellationRequested) return;

                // Unchecked record types are dropped even on a combined sheet.
                if ((Record.Type == Constants.RecordTypes.Data) && (!edi.ExportDataRecords)) continue;
                if ((Record.Type == Constants.RecordTypes.Alarm) && (!edi.ExportAlarmsRecords)) continue;
                if ((Record.Type == Constants.RecordTypes.Event) && (!edi.ExportEventsRecords)) continue;

                // On a typed sheet only records of that type pass, while None lets every remaining
                // type through.
                if ((Record.Type != rt) && (rt != Constants.RecordTypes.None)) continue;

                // Data and alarm records need a known tag configuration, but events are written
                // even without one. A dropped record advances neither the row nor number, so rows
                // stay contiguous. For example, a Data record with a known tag, a Data record with
                // an unknown tag and then an Event give rows 2 and 3, numbered 1 and 2.
                TagConfig tc = _DevCfg.GetTagConfigByTagId(Record.TagId);
                if ((Record.Type == Constants.RecordTypes.Event) || (tc != null))
                {
                    // j follows the same skip rules as the header, so each value sits under its
                    // own caption.
                    int j = 1;
                    foreach (ExportFileColumns Column in edi.Columns)
                    {
                        // Skip column
                        if (rt != Constants.RecordTypes.None)
                        {
                            // Header is 'Data' only
                            if ((rt == Constants.RecordTypes.Data) &&
                                ((Column == ExportFileColumns.AlarmType) ||
                                 (Column == ExportFileColumns.EventData) ||
                                 (Column == ExportFileColumns.EventType) ||
                                 (Column == ExportFileColumns.EventDescription))) continue;

                            // Header is 'Alarms' only
                            if ((rt == Constants.RecordTypes.Alarm) &&
                                ((Column == ExportFileColumns.EventData) ||
                                 (Column == ExportFileColumns.EventType) ||
                                 (Column == ExportFileColumns.EventDescription))) continue;

                            // Header is 'Events' only
                            if ((rt == Constants.RecordTypes.Event) &&
                                ((Column == ExportFileColumns.TagName) ||
                                 (Column == ExportFileColumns.RawValue) ||
                                 (Column == ExportFileColumns.Units) ||
                                 (Column == ExportFileColumns.CalculatedValue))) continue;
                        }

                        // Number and RecordId are stored as the values themselves rather than as
                        // formatted text.
                        if (Column == ExportFileColumns.Number)
                        {
                            Worksheet.Cells[i, j].Value = number;
                        }
                        else if (Column == ExportFileColumns.RecordId)
                        {
                            Worksheet.Cells[i, j].Value = Record.Id;
                        }
                        else if (Column == ExportFileColumns.EventData)
                        {
                            // The Event Data column shows the record's ErrorCode.
                            Worksheet.Cells[i, j].Value = Record.ErrorCode;
                        }
                        else if (Column == ExportFileColumns.EventId)
                        {
                            Worksheet.Cells[i, j].Value = Record.EventId;
                        }
                        else if (Column == ExportFileColumns.RawValue)
                        {
                            // The formatter gets a TagValueInfo built from the values stored in
                            // the record rather than from a live reading. Both value columns fill
                            // it the same way.
                            TagValueInfo tvi_rv = new TagValueInfo
                            {
                                State = 2,
                                CalcValueAsFloat = Record.CalcValue,
                                RawValueAsFloat = Record.RawValueAsFloat,
                                RawValueAsInt = Record.RawValueAsInt,
                                RawValueAsUInt = Record.RawValueAsUInt,
                            };
                            // The text comes from GetFormattedTagRawValue, which is keyed by
                            // TagId. The "@" format below marks the cell as text, so Excel keeps
                            // the string as formatted instead of re-parsing it as a number.
                            String val_rv = GetFormattedTagRawValue(Record.TagId, tvi_rv);
                            Worksheet.Cells[i, j].Value = val_rv;
                            Worksheet.Cells[i, j].Style.Numberformat.Format = "@";
                        }
                        else if (Column == ExportFileColumns.CalculatedValue)
                        {
                            TagValueInfo tvi_cv = new TagValueInfo
                            {
                                State = 2,
                                CalcValueAsFloat = Record.CalcValue,
                                RawValueAsFloat = Record.RawValueAsFloat,
                                RawValueAsInt = Record.RawValueAsInt,
                                RawValueAsUInt = Record.RawValueAsUInt,
                            };
                            // The third argument tells the formatter whether this is an alarm
                            // record; the fourth is passed as false.
                            String val_cv = GetFormattedTagCalcValue(Record.TagId, tvi_cv, Record.Type == Constants.RecordTypes.Alarm, false);
                            Worksheet.Cells[i, j].Value = val_cv;
                            Worksheet.Cells[i, j].Style.Numberformat.Format = "@";
                        }
                        else
                        {
                            // The remaining columns, such as date/time, record type, tag name,
                            // units, alarm and event fields, are written as strings from
                            // GetExportFileFieldText.
                            String val = GetExportFileFieldText(Column, number, Record);
                            Worksheet.Cells[i, j].Value = val;
                        }

                        j++;
                    }

                    // colorize
                    if (Record.Type == Constants.RecordTypes.Event && edi.Colorize)
                    {
                        // Event rows get a beige fill. The font colour is chosen in order: an old
                        // timestamp first, then EventId 1 in green, then orange, red or dark slate
                        // blue by EventType. Any other event type keeps the default font colour.
                        Worksheet.Row(i).Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        Worksheet.Row(i).Style.Fill.BackgroundColor.SetColor(Color.Beige);
                        Worksheet.Row(i).Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.General;

                        // The year test runs first, so a record dated before Config.FirstValidYear
                        // is light salmon even when its EventId is 1 or its type is Error.
                        if (Record.Time.Year < Config.FirstValidYear)
                        {
                            Worksheet.Row(i).Style.Font.Color.SetColor(Color.LightSalmon);
                        }
                        else if (Record.EventId == 1)
                        {
                            Worksheet.Row(i).Style.Font.Color.SetColor(Color.Green);
                        }
                        else
                        {
                            if (Record.EventType == Constants.EventType.Warning)     Worksheet.Row(i).Style.Font.Color.SetColor(Color.Orange);
                            if (Record.EventType == Constants.EventType.Error)       Worksheet.Row(i).Style.Font.Color.SetColor(Color.Red);
                            if (Record.EventType == Constants.EventType.Information) Worksheet.Row(i).Style.Font.Color.SetColor(Color.DarkSlateBlue);
                        }
                    }

                    // Colorize
                    if (Record.Type == Constants.RecordTypes.Alarm && edi.Colorize)
                    {
                        // Alarm rows get a light salmon fill with no change of font colour; data
                        // rows are never coloured.
                        Worksheet.Row(i).Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        Worksheet.Row(i).Style.Fill.BackgroundColor.SetColor(Color.LightSalmon);
                        Worksheet.Row(i).Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.General;
                    }

                    // i and number advance only for records that were written.
                    i++;
                    number++;
                }
            }
        }

        /// <summary>
        /// Uses the same per-type sheet dispatch as the header and record methods.
        /// </summary>
        private void SetColumnsAlignment(List<ExcelWorksheet> Sheets, ExportDataInfo edi)
        {
            if (!edi.UseSeparateSheets)
            {
                SetColumnsAlignmentOneSheet(Sheets[0], edi, Constants.RecordTypes.None);
                return;
            }

            int index = 0;
            if (edi.ExportDataRecords)   SetColumnsAlignmentOneSheet(Sheets[index++], edi, Constants.RecordTypes.Data);
            if (edi.ExportEventsRecords) SetColumnsAlignmentOneSheet(Sheets[index++], edi, Constants.RecordTypes.Event);
            if (edi.ExportAlarmsRecords) SetColumnsAlignmentOneSheet(Sheets[index++], edi, Constants.RecordTypes.Alarm);
        }

        /// <summary>
        /// Sets horizontal alignment for whole columns, using the same skip rules and running
        /// column number as the header so each alignment matches its caption. Center is the
        /// starting choice. Date/time, tag name and event description are aligned left, and raw and
        /// calculated values are aligned right.
        /// </summary>
        private void SetColumnsAlignmentOneSheet(ExcelWorksheet Worksheet, ExportDataInfo edi, Constants.RecordTypes rt)
        {
            int i = 1;
            foreach (ExportFileColumns Column in edi.Columns)
            {
                if (rt != Constants.RecordTypes.None)
                {
                    // Header is 'Data' only
                    if ((rt == Constants.RecordTypes.Data) &&
                        ((Column == ExportFileColumns.AlarmType) ||
                         (Column == ExportFileColumns.EventData) ||
                         (Column == ExportFileColumns.EventType) ||
                         (Column == ExportFileColumns.EventDescription))) continue;

                    // Header is 'Alarms' only
                    if ((rt == Constants.RecordTypes.Alarm) &&
                        ((Column == ExportFileColumns.EventData) ||
                         (Column == ExportFileColumns.EventType) ||
                         (Column == ExportFileColumns.EventDescription))) continue;

                    // Header is 'Events' only
                    if ((rt == Constants.RecordTypes.Event) &&
                        ((Column == ExportFileColumns.TagName) ||
                         (Column == ExportFileColumns.RawValue) ||
                         (Column == ExportFileColumns.Units) ||
                         (Column == ExportFileColumns.CalculatedValue))) continue;
                }

                // Process
                OfficeOpenXml.Style.ExcelHorizontalAlignment HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                switch (Column)
                {
                    default: break;
                    case ExportFileColumns.DateTime: HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left; break;
                    case ExportFileColumns.TagName: HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left; break;
                    case ExportFileColumns.RawValue: HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Right; break;
                    case ExportFileColumns.CalculatedValue: HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Right; break;
                    case ExportFileColumns.EventDescription: HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left; break;
                }
                        
                // Set Column Alignment
                Worksheet.Column(i).Style.HorizontalAlignment = HorizontalAlignment;
                i++;
            }
        }

        /// <summary>
        /// Reads the form's _Records list rather than a parameter. Both writers are disposed when
        /// the block ends, including after a cancellation, so a cancelled export leaves a file
        /// holding the header and the rows written so far.
        /// </summary>
        private void ExportRecordsToCsv(ExportDataInfo edi, CancellationToken token)
        {
            // Deleting first and then opening in Append mode gives a fresh file each time; without
            // the delete, Append would place this export after the old file's contents.
            if (File.Exists(edi.FilePath)) File.Delete(edi.FilePath);
            using (FileStream fs = new FileStream(edi.FilePath, FileMode.Append, FileAccess.Write))
            {
                using (TextWriter tw = new StreamWriter(fs))
                {
                    AppendHeaderToCsvFile(tw, edi);
                    AppendRecordsToCsvFile(tw, _Records, edi, token);
                }
            }
        }

        /// <summary>
        /// Writes two lines. The first is "sep=,", the hint Excel reads to pick the field separator
        /// when it opens the file. The second holds the column captions joined by commas; captions
        /// are not passed through QuoteCsvField.
        /// </summary>
        private void AppendHeaderToCsvFile(TextWriter tw, ExportDataInfo edi)
        {
            String Row = "";

            // special separator character
            Row = "sep=,";
            tw.WriteLine(Row);
                    
            Row = "";
            foreach (ExportFileColumns Column in edi.Columns)
            {
                if (Row.Length > 0) Row += ",";
                switch (Column)
                {
                    default: break;
                    case ExportFileColumns.Number: Row += "#"; break;
                    case ExportFileColumns.RecordId: Row += "Record Id"; break;
                    case ExportFileColumns.DateTime: Row += "Date/Time"; break;
                    case ExportFileColumns.RecordType: Row += "Record Type"; break;
                    case ExportFileColumns.TagName: Row += "Tag Name"; break;
                    case ExportFileColumns.RawValue: Row += "Raw Value"; break;
                    // The CSV caption is the full "Calculated Value", while the Excel header uses
                    // "Calc. Value".
                    case ExportFileColumns.CalculatedValue: Row += "Calculated Value"; break;
                    case ExportFileColumns.Units: Row += "Units"; break;
                    case ExportFileColumns.AlarmType: Row += "Alarm Type"; break;
                    case ExportFileColumns.EventType: Row += "Event Type"; break;
                    case ExportFileColumns.EventDescription: Row += "Event Description"; break;
                    case ExportFileColumns.EventData: Row += "Event Data"; break;
                    case ExportFileColumns.EventId: Row += "Event Id"; break;
                }
            }
            tw.WriteLine(Row);
        }

        /// <summary>
        /// Applies the same filters as the Excel path: unchecked record types are skipped, and data
        /// and alarm records need a known tag. Field text containing a comma, quote or line break
        /// is quoted, so it stays in one field.
        /// </summary>
        private void AppendRecordsToCsvFile(TextWriter tw, List<LogRecord> Records, ExportDataInfo edi, CancellationToken token)
        {
            String Row = "";
            int number = 1;
            // Unlike the Excel path there is no split by record type: all accepted types go into
            // one file in list order. number counts written lines only, so skipped records leave
            // no gap.
            foreach (LogRecord Record in Records)
            {
                // Checking that operation was cancelled from progress grid
                if (token.IsCancellationRequested) return;

                if ((Record.Type == Constants.RecordTypes.Data) && (!edi.ExportDataRecords)) continue;
                if ((Record.Type == Constants.RecordTypes.Alarm) && (!edi.ExportAlarmsRecords)) continue;
                if ((Record.Type == Constants.RecordTypes.Event) && (!edi.ExportEventsRecords)) continue;

                TagConfig tc = _DevCfg.GetTagConfigByTagId(Record.TagId);
                if ((Record.Type == Constants.RecordTypes.Event) || (tc != null))
                {
                    Row = "";
                    bool firstField = true;
                    foreach (ExportFileColumns Column in edi.Columns)
                    {
                        // A comma goes before every field except the first, even if an earlier
                        // field was empty.
                        if (!firstField) Row += ",";
                        firstField = false;
                        // Every field, including the raw and calculated values, comes from
                        // GetExportFileFieldText here. The Excel path instead formats those two
                        // columns through the tag value formatters.
                        Row += QuoteCsvField(GetExportFileFieldText(Column, number, Record));
                    }
                    tw.WriteLine(Row);

                    // number advances only for written lines, as the Excel row counter does.
                    number++;
                }
            }
        }

        /// <summary>
        /// Null becomes an empty field. A value with no comma, quote, CR or LF is returned
        /// unchanged. Otherwise inner quotes are doubled and the whole value is wrapped in quotes.
        /// For example, 5,2 "ok" becomes "5,2 ""ok""".
        /// </summary>
        private static String QuoteCsvField(String value)
        {
            if (value == null) return "";
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        #endregion
        #region * Helper Methods *
        #region * Events *
        /// <summary>
        /// Runs the exit prompts. Nothing here sets e.Cancel, so the form closes whatever the user
        /// answers.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            OnAppExit();
        }

        private void OnFileExit(object sender, EventArgs e)
        {
            // Close raises the form's FormClosing event, so the exit prompts are not called
            // directly from this handler.
            Close();
        }

        /// <summary>
        /// Asks up to two questions, then saves the client configuration. The pending-sync question
        /// comes first, while the connection is still up, and the unsaved device configuration
        /// question comes second. SaveClientConfig runs on every path, even when both answers are
        /// No.
        /// </summary>
        private void OnAppExit()
        {
            if (_ClientState == ClientState.Online)
            {
                // The sync question is asked only while online, so queued sync tasks bring no
                // prompt when offline.
                if (_SynchroTasksQ.Count > 0)
                {
                    var questionResult = MessageBox.Show("There is still not synchronized settings. "
                        + "Do you want to sync changes now?",
                                    _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (questionResult == DialogResult.Yes)
                    {
                        ApplySynchronize(-1);
                    }
                }
            }

            if (_DevCfg.IsChanged)
            {
                DialogResult result = MessageBox.Show("Device Configuration was changed but not saved.\n" + "Do you want to save it before leaving " + Program.ResManager.GetString("Title") + "?",
                                _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    bool saveAs = false;
                    // If no project path is set yet (null or empty), the save goes through Save As
                    // so the user can choose a file.
                    if ((_OpenedProjectPath == null) || (_OpenedProjectPath == "")) saveAs = true;
                    SaveDeviceConfiguration(saveAs);
                }
            }

            SaveClientConfig();
        }

        #region ** Help Events **
        private void OnAboutClick(object sender, EventArgs e)
        {
            FormAbout dlg = new FormAbout(_Cfg);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Opens help through the shell. By default it opens a web address; when the Company
        /// resource string matches one specific value, it opens the operating manual PDF in a
        /// Documents folder next to the executing assembly. Process.Start passes the string to the
        /// system's default handler for that address or file type.
        /// </summary>
        private void OnOnlineHelp(object sender, EventArgs e)
        {
            string url = "http://help.wipom.example/index/4379895.html";
            if(Program.ResManager.GetString("Company") == "Cyroto, LLC")
            {
                url = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Documents\\Operating Manual.pdf";
            }

            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch // no browsers installed...
            {
                // Any failure to start, including a missing PDF file, ends in this same message.
                MessageBox.Show("Faiel to open Online Help URL. It seems you don't have default Internet browser.", _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnCheckNewVersion(object sender, EventArgs e)
        {
            // The menu item is disabled before the asynchronous check begins, so a second check
            // cannot start while one is running. It is not re-enabled in this method.
            _Menu_About_CheckNewVersion.Enabled = false;
            bool controlButtonState = true;
            // controlButtonState is passed together with the completion callback
            // OnCheckForUpdateCompleted.
            _SoftwareUpdater.BeginCheckForUpdate(OnCheckForUpdateCompleted, controlButtonState);
        }
        #endregion

        #region ** Tools Events **
        /// <summary>
        /// The dialog is seeded from _Cfg. Values are copied back only when it returns OK, so
        /// Cancel leaves the configuration untouched.
        /// </summary>
        private void Options_OnClick(object sender, EventArgs e)
        {
            FormOptions dlg = new FormOptions
            {
                   SoftwareUpdateEnabled = _Cfg.SoftwareUpdateEnabled,
                   FirmwareUpdateEnabled = _Cfg.FirmwareUpdateEnabled,
                          TCPSessionLimit = _Cfg.TCPSessionLimit,
                         TCPConnectTimeout = _Cfg.TCPConnectTimeout,
                            TCPReadTimeout = _Cfg.TCPReadTimeout,
                         SerialReadTimeout = _Cfg.SerialReadTimeout,
            };
            if (dlg.ShowDialog() != DialogResult.OK) return;

            _Cfg.SoftwareUpdateEnabled = dlg.SoftwareUpdateEnabled;
            _Cfg.FirmwareUpdateEnabled = dlg.FirmwareUpdateEnabled;
            _Cfg.TCPSessionLimit = dlg.TCPSessionLimit;
            _Cfg.TCPConnectTimeout = dlg.TCPConnectTimeout;
            _Cfg.TCPReadTimeout = dlg.TCPReadTimeout;
            _Cfg.SerialReadTimeout = dlg.SerialReadTimeout;
            // Saving once, after all six fields are copied, writes them to the configuration
            // together.
            _Cfg.SaveConfig();
        }

        private void AdminMode_OnClick(object sender, EventArgs e)
        {
            ProcessAdminModeSwitching();
        }

        /// <summary>
        /// Toggles between admin and user mode and can be called from any thread. Off the UI thread
        /// it queues itself with BeginInvoke and returns at once, so the caller does not wait for
        /// the password dialog. Entering admin mode needs the correct password: a wrong one shows a
        /// warning, and a cancelled dialog changes nothing. Leaving admin mode needs no password.
        /// </summary>
        public void ProcessAdminModeSwitching()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { ProcessAdminModeSwitching(); });
                return;
            }

            if (!_Cfg.IsAdminMode)
            {
                // Password Entry
                FormPassword dlg = new FormPassword();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (_Cfg.IsAdminPasswordCorrect(dlg.EnteredWord))
                    {
                        _Cfg.IsAdminMode = true;
                    }
                    else
                    {
                        MessageBox.Show(
                        "Entered current ADMIN password is not correct.",
                        Program.ResManager.GetString("Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                _Cfg.SetUserMode();
            }

            // The refresh runs on every path and reads _Cfg.IsAdminMode, so after a failed or
            // cancelled login the controls are re-applied in user mode.
            SetUserMode(_Cfg.IsAdminMode);
            SetMainFormTitle();
            UpdateAdminRealtedControls();
        }

        /// <summary>
        /// In admin mode the SMTP, cellular and data-pushing controls are enabled. The APN fields
        /// and the data-pushing details are enabled only when their own enabling checkbox is
        /// ticked. User mode disables all of them regardless of checkbox state. The menu caption
        /// names the mode the item would switch to.
        /// </summary>
        private void SetUserMode(bool mode)
        {
            if (mode)
            {
                Menu_Tools_Adminmode.Text = "Switch to USER mode...";

                _ctrlSmtpServerAddr.Enabled = true;
                _ctrlSmtpPort.Enabled = true;
                _ctrlSmtpLogin.Enabled = true;
                _ctrlSmtpPassword.Enabled = true;
                _ctrlSmtpFromEmail.Enabled = true;
                _ctrlSmtpEmailSubject.Enabled = true;
                _btnEditEmailSubject.Enabled = true;
                _ctrlCellComm.Enabled = true;
                if (_ctrlCellComm.Checked)
                {
                    _ctrlApnServer.Enabled = true;
                    _ctrlApnUserName.Enabled = true;
                    _ctrlApnPassword.Enabled = true;
                }
                _ctrlDataPushingEnabled.Enabled = true;
                if (_ctrlDataPushingEnabled.Checked)
                {
                    _ctrlDataPushingProtocol.Enabled = true;
                    _ctrlDataPushingAddress.Enabled = true;
                    _ctrlDataPushingFormat.Enabled = true;
                    _ctrlDataPushingOffset.Enabled = true;
                    _ctrlDataPushingPort.Enabled = true;
                    _ctrlDataPushingPeriod.Enabled = true;
                    _ctrlDataPushingAccountGroup.Enabled = true;
                }
            }
            else
            {
                Menu_Tools_Adminmode.Text = "Switch to ADMIN mode...";

                _ctrlSmtpServerAddr.Enabled = false;
                _ctrlSmtpPort.Enabled = false;
                _ctrlSmtpLogin.Enabled = false;
                _ctrlSmtpPassword.Enabled = false;
                _ctrlSmtpFromEmail.Enabled = false;
                _ctrlSmtpEmailSubject.Enabled = false;
                _btnEditEmailSubject.Enabled = false;
                _ctrlCellComm.Enabled = false;
                _ctrlApnServer.Enabled = false;
                _ctrlApnUserName.Enabled = false;
                _ctrlApnPassword.Enabled = false;

                _ctrlDataPushingEnabled.Enabled = false;
                _ctrlDataPushingProtocol.Enabled = false;
                _ctrlDataPushingAddress.Enabled = false;
                _ctrlDataPushingFormat.Enabled = false;
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingPort.Enabled = false;
                _ctrlDataPushingPeriod.Enabled = false;
                _ctrlDataPushingAccountGroup.Enabled = false;
            }
        }
        /// <summary>
        /// The dialog receives the current admin password. A new one is stored and saved only when
        /// the dialog returns OK and reports that the password changed.
        /// </summary>
        private void Change_Password_OnClick(object sender, EventArgs e)
        {
            FormChangePassword dlg = new FormChangePassword();
            dlg.AdminPassword = _Cfg.AdminPassword;
            if (dlg.ShowDialog() != DialogResult.OK) return;
            if (dlg.IsPasswordChanged)
            {
                _Cfg.AdminPassword = dlg.NewAdminPassword;
                _Cfg.SaveConfig();
            }
        }
        #endregion
        #endregion
        
        /// <summary>
        /// The same button pushes pending changes when online and connects when offline. It is
        /// disabled for the whole operation so it cannot be clicked again mid-operation, then
        /// re-enabled at the end of both branches.
        /// </summary>
        private void Connect_OnClick(object sender, EventArgs e)
        {
            EnableConnectButton(false);

            if (_ClientState == ClientState.Online)
            {
                SynchronizeChanges();
            }
            else
            {
                Program.Log.Message("Connect device ...");
                ConnectToDevice(false);
                // Success of ConnectToDevice is read from _ClientState, so polling starts only if
                // the state is Online afterwards.
                if (_ClientState == ClientState.Online)
                {
                    Program.Log.Message("Starting Polling ...");
                    StartPolling();

                    // For Modbus TCP connections the session start time is recorded in UTC and the
                    // session timer is started; other connection types get neither.
                    if(_DeviceClient.ConnectionType == Constants.ConnectionType.ModbusTcp)
                    {
                        _SessionStartTime = DateTime.UtcNow;
                        _TcpSessionTimer.Start();
                    }
                }
            }

            EnableConnectButton(true);
        }

        /// <summary>
        /// Sets the connect button's Enabled and the toolbar button's Checked to the same value.
        /// Invoke is synchronous, so a caller on a worker thread waits until the UI thread has
        /// applied the change.
        /// </summary>
        private void EnableConnectButton(bool Enable)
        {
            // This function can be used from another threads
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { EnableConnectButton(Enable); });
                return;
            }

            _btnConnect.Enabled = Enable;
            connectToolStripButton.Checked = Enable;
        }

        public void AutoSyncChanges(Constants.WrtuCfgSyncActions SyncAction)
        {
            // Forwards to the two-argument overload with null as the second argument.
            AutoSyncChanges(SyncAction, null);
        }
        #endregion
    }
}
