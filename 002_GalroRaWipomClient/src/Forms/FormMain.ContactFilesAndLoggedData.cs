/*
 * Writes contacts to an Excel worksheet, checks contact fields against device length limits with
 * an offer to truncate, and drives the logged-records tabs: clearing them, picking read options
 * and downloading records from the device. The three record lists (_vlistDataRecords,
 * _vlistAlarmRecords, _vlistEventRecords) back virtual list controls whose VirtualListSize must be
 * reset whenever a list is cleared, and the tab titles show their counts. OnReadLoggedDataClick
 * asks the device for log bounds under Program.DeviceLock, turns the user's choice into a
 * ReadLoggedDataOptions and hands it to ReadLoggedData. ReadLoggedData runs the download on a task
 * started from a modal progress dialog, with polling paused for the whole read.
 */
using GalroRa.Wipom;
using GalroRa.Wipom.Helpers;
using GalroRa.WipomClient.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using OfficeOpenXml;
using WipomClient.Helpers;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormMain : Form
    {
        #region Private Methods

        /// <summary>
        /// Rebuilds the workbook at eci.FilePath with one "Contacts" sheet: the header row follows
        /// the order of eci.Columns, while record cells are always written to columns 1 to 7 in the
        /// fixed order first name, last name, phone 1, phone 2, email 1, email 2, title.
        /// </summary>
        private void WriteContactsToFile(ExportContactInfo eci, List<ContactInfo> ContactList)
        {
            // ExcelPackage loads the file if it exists, so any sheets already in it are removed
            // below before the new sheet is added.
            using (ExcelPackage p = new ExcelPackage(new FileInfo(eci.FilePath)))
            {
                List<ExcelWorksheet> ListWorksheet = new List<ExcelWorksheet>();
                if (p.Workbook.Worksheets.Count > 0)
                {
                    // Deleting from the highest position downward means each removal leaves the
                    // positions still to be visited in place.
                    for (int i = p.Workbook.Worksheets.Count; i > 0; i--)
                    {
                        p.Workbook.Worksheets.Delete(i);
                    }
                }

                ExcelWorksheet WshSensors = p.Workbook.Worksheets.Add("Contacts");
                ListWorksheet.Add(WshSensors);

                //
                // Write column's header
                //
                int ColNumber = 1;
                // ColumnWidth carries over between iterations, so a column id with no case here
                // gets an empty header and the width of the previous column, or 12 for the first
                // one.
                double ColumnWidth = 12.0;
                foreach (ContactFileColumns ColumnId in eci.Columns)
                {
                    switch (ColumnId)
                    {
                        case ContactFileColumns.FirstName:
                            WshSensors.Cells[1, ColNumber].Value = "First Name";
                            ColumnWidth = 21.0;
                            break;
                        case ContactFileColumns.LastName:
                            WshSensors.Cells[1, ColNumber].Value = "Last Name";
                            ColumnWidth = 21.0;
                            break;
                        case ContactFileColumns.Phone1:
                            WshSensors.Cells[1, ColNumber].Value = "Phone 1";
                            ColumnWidth = 21.0;
                            break;
                        case ContactFileColumns.Phone2:
                            WshSensors.Cells[1, ColNumber].Value = "Phone 2";
                            ColumnWidth = 21.0;
                            break;
                        case ContactFileColumns.Email1:
                            WshSensors.Cells[1, ColNumber].Value = "Email 1";
                            ColumnWidth = 21.0;
                            break;
                        case ContactFileColumns.Email2:
                            WshSensors.Cells[1, ColNumber].Value = "Email 2";
                            ColumnWidth = 21.0;
                            break;
                        case ContactFileColumns.Title:
                            WshSensors.Cells[1, ColNumber].Value = "Title";
                            ColumnWidth = 21.0;
                            break;
                    }

                    WshSensors.Column(ColNumber).Width = ColumnWidth;
                    ColNumber++;
                }

                //
                // Write records
                //
                int RowNumber = 2;
                // With no contacts, a single fixed sample row is written to row 2 in columns 1 to
                // 7, and no contact data is written.
                if (ContactList.Count <= 0)
                {
                    WshSensors.Cells[RowNumber, 1].Value = "John";
                    WshSensors.Cells[RowNumber, 2].Value = "Smith";
                    WshSensors.Cells[RowNumber, 3].Value = "1-111-111-1111";
                    WshSensors.Cells[RowNumber, 4].Value = "2-222-222-2222";
                    WshSensors.Cells[RowNumber, 5].Value = "someone@example.com";
                    WshSensors.Cells[RowNumber, 6].Value = "someone@example.com";
                    WshSensors.Cells[RowNumber, 7].Value = "Mr.";
                }
                else
                {
                    // One row per contact starting at row 2, in list order; the header row stays
                    // at row 1.
                    foreach (ContactInfo contact in ContactList)
                    {
                        WshSensors.Cells[RowNumber, 1].Value = contact.FirstName;
                        WshSensors.Cells[RowNumber, 2].Value = contact.LastName;
                        WshSensors.Cells[RowNumber, 3].Value = contact.Phone1;
                        WshSensors.Cells[RowNumber, 4].Value = contact.Phone2;
                        WshSensors.Cells[RowNumber, 5].Value = contact.Email1;
                        WshSensors.Cells[RowNumber, 6].Value = contact.Email2;
                        WshSensors.Cells[RowNumber, 7].Value = contact.Title;
                        RowNumber++;
                    }
                }

                // save our new workbook and we are done!
                p.Save();
            }
        }


        /// <summary>
        /// Returns true if every field fits its limit or the user accepts truncation, in which case
        /// contact is replaced through the ref with a truncated copy; if the user answers No it
        /// returns false and leaves contact unchanged. Every field is read through .Length, so each
        /// must be non-null.
        /// </summary>
        private bool ValidateContact(ref ContactInfo contact)
        {
            // Truncation is applied to this copy, so the caller's contact stays untouched until
            // the user agrees.
            ContactInfo newContact = new ContactInfo(contact);

            //
            // Validate lengths
            //
            bool valid = true;
            // Each field that is too long adds a line to this message, so one dialog lists all the
            // offending fields at once.
            string Error = String.Format("Contact {0} {1} has too long fields: ", contact.FirstName, contact.LastName);
            // A field is too long when its length reaches the limit, and it is cut to limit - 1
            // characters. For example, with a limit of 20, a 20-character first name is flagged
            // and kept as its first 19 characters.
            if (contact.FirstName.Length >= Limits.WRTU_CONTACT_FIRST_NAME_LEN)
            {
                Error += $"\n - First Name";
                newContact.FirstName = contact.FirstName.Substring(0, Limits.WRTU_CONTACT_FIRST_NAME_LEN - 1);
                valid = false;
            }

            if (contact.LastName.Length >= Limits.WRTU_CONTACT_LAST_NAME_LEN)
            {
                Error += $"\n - Last Name";
                newContact.LastName = contact.LastName.Substring(0, Limits.WRTU_CONTACT_LAST_NAME_LEN - 1);
                valid = false;
            }

            if (contact.Phone1.Length >= Limits.WRTU_CONTACT_PHONE_LEN)
            {
                Error += $"\n - Phone #1";
                newContact.Phone1 = contact.Phone1.Substring(0, Limits.WRTU_CONTACT_PHONE_LEN - 1);
                valid = false;
            }

            if (contact.Phone2.Length >= Limits.WRTU_CONTACT_PHONE_LEN)
            {
                Error += $"\n - Phone #2";
                newContact.Phone2 = contact.Phone2.Substring(0, Limits.WRTU_CONTACT_PHONE_LEN - 1);
                valid = false;
            }

            if (contact.Email1.Length >= Limits.WRTU_CONTACT_EMAIL_LEN)
            {
                Error += $"\n - Email #1";
                newContact.Email1 = contact.Email1.Substring(0, Limits.WRTU_CONTACT_EMAIL_LEN - 1);
                valid = false;
            }

            if (contact.Email2.Length >= Limits.WRTU_CONTACT_EMAIL_LEN)
            {
                Error += $"\n - Email #2";
                newContact.Email2 = contact.Email2.Substring(0, Limits.WRTU_CONTACT_EMAIL_LEN - 1);
                valid = false;
            }

            //
            // Validate Title
            //
            if (contact.Title.Length > Limits.WRTU_CONTACT_TITLE_LEN)
            {
                Error += $"\n - Title";
                newContact.Title = contact.Title.Substring(0, Limits.WRTU_CONTACT_TITLE_LEN - 1);
                valid = false;
            }


            // The question is only asked when at least one field was flagged; answering Yes turns
            // the result back to true.
            if (!valid)
            {
                Error += "\nField(s) will be truncated.\nDo you want import truncated contact info?";
                var dlgRes = MessageBox.Show(Error, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dlgRes == DialogResult.Yes)
                {
                    contact = newContact;
                    valid = true;
                }
            }

            return valid;
        }


        #endregion

        #region Handlers

        /// <summary>
        /// Refreshes every tab caption from the current record counts; call it after any list is
        /// filled or cleared.
        /// </summary>
        private void UpdateLoggedRecordsTabsTitle()
        {
            for (int iTab = 0; iTab < _ctrlLoggedRecords.TabPages.Count; iTab++)
            {
                _ctrlLoggedRecords.TabPages[iTab].Text = GetLoggedRecordsTabTitle(iTab);
            }
        }

        /// <summary>
        /// Caption depends on the selected tab, where 0 is data, 1 is alarms and 2 is events; any
        /// other index, such as -1 with no selection, gives an empty string.
        /// </summary>
        private string GetLoggedRecordsExportButtonTitle()
        {
            string Title = "";
            switch (_ctrlLoggedRecords.SelectedIndex)
            {
                case 0: Title = "Export data to CSV..."; break;
                case 1: Title = "Export Alarms to CSV..."; break;
                case 2: Title = "Export Events to CSV..."; break;

            }
            return Title;
        }

        /// <summary>
        /// Tab 0 shows the data list, 1 the alarms and 2 the events, and the count is appended in
        /// brackets only when the list is non-empty; for example, 42 alarms give "Alarms [42]".
        /// Other indexes give an empty caption.
        /// </summary>
        private string GetLoggedRecordsTabTitle(int TabIndex)
        {
            string Title = "";
            switch (TabIndex)
            {
                case 0: // Data
                    Title = (_vlistDataRecords.Count <= 0) ? "Tag Values" : $"Tag Values [{_vlistDataRecords.Count}]";
                    break;

                case 1: // Alarms
                    Title = (_vlistAlarmRecords.Count <= 0) ? "Alarms" : $"Alarms [{_vlistAlarmRecords.Count}]";
                    break;

                case 2: // Events
                    Title = (_vlistEventRecords.Count <= 0) ? "Events" : $"Events [{_vlistEventRecords.Count}]";
                    break;

            }
            return Title;
        }

        /// <summary>
        /// Needs a device client even when offline; after the user confirms, the device log is
        /// erased only if the client is online, but the local lists and views are cleared either
        /// way.
        /// </summary>
        private void OnClearLoggedDataClick(object sender, EventArgs e)
        {
            if (_DeviceClient == null)
            {
                string Err = "Device Client is not created.\nTo create Device Client connect to device.";
                MessageBox.Show(Err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.Log.Error(Err);
                return;
            }

            var Result = MessageBox.Show("Are you sure to erase all logged data including DATA / ALARMS / EVENTS records?", _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Result != DialogResult.Yes)
                return;

            try
            {
                // The device call is made under Program.DeviceLock so it does not interleave with
                // other code using the same protocol connection.
                if (_ClientState == ClientState.Online)
                {
                    lock (Program.DeviceLock)
                    {
                        _DeviceClient.ClearLoggedData();
                    }
                }

                // Each virtual list's size is set to 0 alongside clearing its backing list, so the
                // control does not ask for items that no longer exist.
                _vlistDataRecords.Clear();
                _ctrlDataRecords.VirtualListSize = 0;
                _ctrlDataRecords.Refresh();

                _vlistAlarmRecords.Clear();
                _ctrlEventRecords.VirtualListSize = 0;
                _ctrlEventRecords.Refresh();

                _vlistEventRecords.Clear();
                _ctrlAlarmRecords.VirtualListSize = 0;
                _ctrlAlarmRecords.Refresh();

                UpdateLoggedRecordsTabsTitle();

                Program.Log.Message("All logged data was erased.");

            }
            catch (Exception ex)
            {
                // If the device call throws, the local lists are not cleared, because that step
                // comes after it.
                string Err = string.Format("Failed to erase logged data on device.");
                Program.Log.Error(Err);
                Program.Log.Error(ex.Message);

                Err += "\nError: " + ex.Message;
                MessageBox.Show(Err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private void OnReadLoggedDataClick(object sender, EventArgs e)
        {
            // Offline, ReadLoggedData only tells the user to connect; the options dialog and the
            // lists of records already read are left alone.
            if (_DeviceClient == null)
            {
                ReadLoggedData(new ReadLoggedDataOptions());
                return;
            }
            // Stays 0 when all three lists are empty; it may be raised further below to the
            // device's first record number.
            int FirstRecordId = 0;
            // The start id is one past the highest record id (Tag) held in any of the three lists,
            // whatever order they are sorted in. For example, highest tags 10, 14 and 12 give a
            // start of 15.
            if (_vlistDataRecords.Count > 0)
            {
                FirstRecordId = _vlistDataRecords.Max(o => (int)o.Tag) + 1;
            }

            if (_vlistAlarmRecords.Count > 0)
            {
                int value = _vlistAlarmRecords.Max(o => (int)o.Tag) + 1;
                if (value > FirstRecordId)
                {
                    FirstRecordId = value;
                }
            }

            if (_vlistEventRecords.Count > 0)
            {
                int value = _vlistEventRecords.Max(o => (int)o.Tag) + 1;
                if (value > FirstRecordId)
                {
                    FirstRecordId = value;
                }
            }
            if (_vlistEventRecords.Count > 0)
            {
                int value = _vlistEventRecords.Max(o => (int)o.Tag) + 1;
                if (value > FirstRecordId)
                {
                    FirstRecordId = value;
                }
            }

            //
            // Prepare reading dialog
            //
            bool UseLimitRecordsOption = false;
            bool UseNewRecordsOption = false;
            bool UseDateRangeOption = false;
            bool UseLogFilter = false;

            int TotalRecords = -1;

            uint FirstRecordNumber = 0, LastRecordNumber = 0, EmptyRecords = 0;
            DateTime? EarliestTime = null;
            DateTime? LatestTime = null;

            // On WM100 hardware every option stays off, including the new-records option and the
            // record limit.
            if (_DeviceClient.HardwareId == Wipom.Constants.HardwareId.WM100)
            {
                UseLimitRecordsOption = false;
                UseDateRangeOption = false;
                UseLogFilter = false;
            }
            else
            {
                UseNewRecordsOption = true;
                // The date range and the record filter need firmware 320 or later, and the log
                // bounds need 257 or later.
                UseDateRangeOption = _DeviceClient.FirmwareVersionNumber >= 320;
                UseLogFilter = _DeviceClient.FirmwareVersionNumber >= 320;

                lock (Program.DeviceLock)
                {
                    EmptyRecords = 0;
                    LastRecordNumber = 0;
                    if (_DeviceClient.FirmwareVersionNumber >= 257)
                    {
                        try
                        {
                            // If GetLogInfo throws, the error is swallowed and
                            // UseLimitRecordsOption stays false, so TotalRecords stays -1 and the
                            // record bounds stay 0.
                            _DeviceClient.GetLogInfo(out FirstRecordNumber, out LastRecordNumber, out EmptyRecords, out EarliestTime, out LatestTime);
                            UseLimitRecordsOption = true;

                            TotalRecords = (int)EmptyRecords;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            FormReadDataOptions dlg = new FormReadDataOptions()
            {
                UseLimitRecordsOption = UseLimitRecordsOption,
                UseNewRecordsOption = UseNewRecordsOption,
                UseDateRangeOption = UseDateRangeOption,
                UseRecordFilter = UseLogFilter,
                StartLogTime = EarliestTime,
                EndLogTime = LatestTime
            };

            // The start id is raised to the device's first record if it is lower, and the count of
            // new records runs from there to LastRecordNumber. For example, with bounds 100 to 500
            // and a highest local tag of 149, the start is 150 and 350 records are new; with empty
            // lists the start becomes 100 and 400 are new.
            if (UseLimitRecordsOption)
            {
                dlg.TotalRecordsNumber = (int)EmptyRecords;
                if (FirstRecordId < FirstRecordNumber)
                {
                    FirstRecordId = (int)FirstRecordNumber;
                }
                dlg.NewRecordsNumber = (int)(LastRecordNumber - FirstRecordId);
            }

            // Created on first use so the read methods below can clear it.
            if (_Records == null)
            {
                _Records = new List<GalroRa.Wipom.ClientProtocol.LogRecord>();
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Reading everything discards all local records, restarts the numbering at 1 and
                // reads from record id 0, with the count from GetLogInfo or -1 when that was
                // unavailable.
                if (dlg.ReadDataMethod == ReadLoggedDataMethod.AllData)
                {
                    _Records.Clear();
                    _vlistDataRecords.Clear();

                    _vlistAlarmRecords.Clear();

                    _vlistEventRecords.Clear();

                    _ctrlDataRecords.VirtualListSize = 0;
                    _ctrlDataRecords.Refresh();

                    _ctrlEventRecords.VirtualListSize = 0;
                    _ctrlEventRecords.Refresh();

                    _ctrlAlarmRecords.VirtualListSize = 0;
                    _ctrlAlarmRecords.Refresh();

                    _DataRecordNumber = 1;  // record numbers should be started form 1 as it is shown in UI
                    _AlarmRecordNumber = 1;
                    _EventRecordNumber = 1;

                    var options = new ReadLoggedDataOptions()
                    {
                        StartRecordId = 0,
                        TotalRecords = TotalRecords,
                        StartDateRange = null,
                        EndDateRange = null,

                        ReadDataRecords = dlg.ReadDataRecords,
                        ReadAlarmRecords = dlg.ReadAlarmRecords,
                        ReadEventRecords = dlg.ReadEventRecords,
                    };

                    ReadLoggedData(options);

                }
                else if (dlg.ReadDataMethod == ReadLoggedDataMethod.FromLastReadRecord)
                {
                    if (UseLimitRecordsOption)
                    {
                        TotalRecords = (int)(LastRecordNumber - FirstRecordId);
                    }

                    var options = new ReadLoggedDataOptions()
                    {
                        StartRecordId = FirstRecordId,
                        TotalRecords = TotalRecords,
                        StartDateRange = null,
                        EndDateRange = null,

                        ReadDataRecords = dlg.ReadDataRecords,
                        ReadAlarmRecords = dlg.ReadAlarmRecords,
                        ReadEventRecords = dlg.ReadEventRecords,
                    };

                    ReadLoggedData(options);

                }
                else if (dlg.ReadDataMethod == ReadLoggedDataMethod.NLastRecords)
                {

                    _Records.Clear();
                    _vlistDataRecords.Clear();

                    _vlistAlarmRecords.Clear();

                    _vlistEventRecords.Clear();

                    _ctrlDataRecords.VirtualListSize = 0;
                    _ctrlDataRecords.Refresh();

                    _ctrlEventRecords.VirtualListSize = 0;
                    _ctrlEventRecords.Refresh();

                    _ctrlAlarmRecords.VirtualListSize = 0;
                    _ctrlAlarmRecords.Refresh();

                    _DataRecordNumber = 1;  // record numbers should be started form 1 as it is shown in UI
                    _AlarmRecordNumber = 1;
                    _EventRecordNumber = 1;

                    long Id = LastRecordNumber - dlg.RecordsNumber;
                    if (Id < FirstRecordNumber)
                    {
                        Id = FirstRecordNumber;
                    }

                    var options = new ReadLoggedDataOptions()
                    {
                        StartRecordId = (int)Id,
                        TotalRecords = (int)(LastRecordNumber - Id),
                        StartDateRange = null,
                        EndDateRange = null,

                        ReadDataRecords = dlg.ReadDataRecords,
                        ReadAlarmRecords = dlg.ReadAlarmRecords,
                        ReadEventRecords = dlg.ReadEventRecords,
                    };

                    ReadLoggedData(options);
                }
                else if (dlg.ReadDataMethod == ReadLoggedDataMethod.DateRange)
                {
                    _Records.Clear();
                    _vlistDataRecords.Clear();

                    _vlistAlarmRecords.Clear();

                    _vlistEventRecords.Clear();

                    _ctrlDataRecords.VirtualListSize = 0;
                    _ctrlDataRecords.Refresh();

                    _ctrlEventRecords.VirtualListSize = 0;
                    _ctrlEventRecords.Refresh();

                    _ctrlAlarmRecords.VirtualListSize = 0;
                    _ctrlAlarmRecords.Refresh();

                    _DataRecordNumber = 1;  // record numbers should be started form 1 as it is shown in UI
                    _AlarmRecordNumber = 1;
                    _EventRecordNumber = 1;

                    var options = new ReadLoggedDataOptions()
                    {
                        StartRecordId = null,
                        TotalRecords = -1,
                        StartDateRange = dlg.StartDateRange,
                        EndDateRange = dlg.EndDateRange,

                        ReadDataRecords = dlg.ReadDataRecords,
                        ReadAlarmRecords = dlg.ReadAlarmRecords,
                        ReadEventRecords = dlg.ReadEventRecords,
                    };

                    ReadLoggedData(options);
                }
            }
        }

        /// <summary>
        /// Disables the read, export and clear controls, runs the download on a task that starts
        /// from the progress dialog's Shown event, blocks in ShowDialog until the task closes the
        /// dialog, then reports the outcome and re-enables the controls.
        /// </summary>
        private void ReadLoggedData(ReadLoggedDataOptions options)
        {
            if (_DeviceClient == null)
            {
                string Err = "Device Client is not created.\nTo create Device Client connect to device.";
                MessageBox.Show(Err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.Log.Error(Err);
                return;
            }

            string Message = "";

            // Stored in a field, it is read from the worker through CloseReadDataDlg and set back
            // to null at the end under dlgLock.
            _ReadDataDlg = new FormReadLoggedData();
            _ReadDataDlg.TotalRecords = options.TotalRecords;

            _btnReadLoggedRecords.Enabled = false;
            _btnExportToCsv.Enabled = false;
            _btnClearAllLoggedRecords.Enabled = false;

            exportLoggedToolStripButton.Enabled = false;
            readLoggedToolStripButton.Enabled = false;
            clearLoggedToolStripButton.Enabled = false;


            // These flags and Message are written by the task and read here only after ShowDialog
            // returns, which happens once the task has closed the dialog.
            bool IsEmptyLog = false;
            bool IsDataLocked = false;

            // dlgLock serializes closing the dialog among the task, the fault continuation and the
            // final reset of _ReadDataDlg to null.
            object dlgLock = new object();
            Task taskRead = new Task(() =>
            {
                try
                {
                    //
                    // block threads which use protocol for polling etc
                    // because we want receive log data from device
                    //
                    PausePolling();

                    // Older firmware starts reading from a record id cast to uint and also reports
                    // a data lock; newer firmware takes the whole options object, and on that path
                    // IsDataLocked stays false.
                    if (_DeviceClient.FirmwareVersionNumber < 320)
                    {
                        Program.Log.Message("Read records from #" + options.StartRecordId);
                        _DeviceClient.InitLogReading((uint)options.StartRecordId, out IsEmptyLog, out IsDataLocked);
                    }
                    else
                    {
                        if (options.StartDateRange != null)
                            Program.Log.Message("Read records from date: " + options.StartDateRange.Value.ToString("yyyy-MM-dd HH:mm:ss"));

                        if (options.EndDateRange != null)
                            Program.Log.Message("Read records to date: " + options.EndDateRange.Value.ToString("yyyy-MM-dd HH:mm:ss"));

                        _DeviceClient.InitLogReading2(options, out IsEmptyLog);
                    }


                    // A locked log is not read.
                    if (IsDataLocked)
                    {
                        Message = "The data files are locked.\nIt is possible is device is pushing data to remote server.\n Please try again later.";
                        lock (dlgLock)
                        {
                            CloseReadDataDlg(DialogResult.OK);
                        }
                        return;
                    }


                    if (IsEmptyLog)
                    {
                        Message = "There are no logged records.";
                        lock (dlgLock)
                        {
                            CloseReadDataDlg(DialogResult.OK);
                        }
                        return;
                    }
                    else
                    {
                        // The whole download and the close of the dialog run under dlgLock, so the
                        // fault continuation cannot close the dialog part way through.
                        lock (dlgLock)
                        {
                            ReadLoggedDataFromDevice(options);

                            // The dialog's cancel flag is checked after ReadLoggedDataFromDevice
                            // returns, and the dialog is closed with Abort instead of OK.
                            if (_ReadDataDlg.IsCanceled)
                            {
                                Message = "Downloading data cancelled by user.";
                                CloseReadDataDlg(DialogResult.Abort);
                                return;
                            }

                            // Waits two seconds before closing the dialog with success.
                            Thread.Sleep(2000);

                            Message = "Logs were read successfully.";
                            CloseReadDataDlg(DialogResult.OK);
                        }
                    }
                }
                finally
                {
                    // Polling resumes whichever way the task ends, including the early returns and
                    // any exception.
                    ResumePolling();
                }

            });

            // Runs only when the task throws; it closes the dialog with Abort so ShowDialog
            // returns, shows one error box, and logs each inner exception message after
            // flattening.
            taskRead.ContinueWith((t) =>
            {
                lock (dlgLock)
                {
                    CloseReadDataDlg(DialogResult.Abort);
                }

                string Err = "Read Logged Data Failed.";
                Program.Log.Error(Err);
                MessageBox.Show(Err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                foreach (var ex in t.Exception.Flatten().InnerExceptions)
                {
                    Program.Log.Error(ex.Message);
                }
            },
                TaskContinuationOptions.OnlyOnFaulted
                );

            //
            // use async for CDMA connection to pause TCP Session timer
            // while records are being read
            //
            if (_DeviceClient.ConnectionType == Wipom.Constants.ConnectionType.ModbusTcp)
            {
                _TcpSessionTimer.Stop();
            }

            // The task starts once the dialog is shown: before that the dialog has no handle, its
            // InvokeRequired is false and the task's progress calls would set its labels from the worker.
            _ReadDataDlg.Shown += (s, a) => taskRead.Start();
            _ReadDataDlg.ShowDialog();


            //
            // resume TCP Session timer
            //
            if (_DeviceClient.ConnectionType == Wipom.Constants.ConnectionType.ModbusTcp)
            {
                _TcpSessionTimer.Start();
            }

            // The empty and locked cases each show their message in a box; every non-empty Message
            // is also logged below.
            if (IsEmptyLog)
            {
                MessageBox.Show(Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (IsDataLocked)
            {
                MessageBox.Show(Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            if (Message.Length > 0)
            {
                Program.Log.Message(Message);
            }

            // Sleeps the UI thread for a second before the dialog field is released.
            Thread.Sleep(1000);

            lock (dlgLock)
            {
                _ReadDataDlg = null;
            }

            _btnReadLoggedRecords.Enabled = true;
            _btnClearAllLoggedRecords.Enabled = true;

            readLoggedToolStripButton.Enabled = true;
            clearLoggedToolStripButton.Enabled = true;

            // Export is enabled only if at least one of the three lists now holds records,
            // whatever the read's outcome.
            int AllItemsCount = _vlistDataRecords.Count + _vlistEventRecords.Count + _vlistAlarmRecords.Count;
            if (AllItemsCount > 0)
            {
                _btnExportToCsv.Enabled = true;
                exportLoggedToolStripButton.Enabled = true;
            }
            else
            {
                _btnExportToCsv.Enabled = false;
                exportLoggedToolStripButton.Enabled = false;
            }

            // Tab captions are refreshed last, so they show the counts after the read.
            UpdateLoggedRecordsTabsTitle();
        }

        #endregion

    }
}
