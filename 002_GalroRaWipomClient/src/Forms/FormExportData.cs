/*
 * A modal dialog that edits an ExportDataInfo: record types, file format, path, columns and Excel
 * styling options. OnLoad fills the controls from that object through UpdateControls, and each
 * control's change handler then writes its value back into it and calls Verify, which enables
 * Export only when the object reports IsValid. A flag set during UpdateControls keeps those
 * handlers from writing back while controls are being filled. Setting DialogResult in
 * OnExportClick closes the form, and the caller reads the edited object back through the
 * ExportDataInfo property.
 */
using System;
using System.Windows.Forms;
using System.IO;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
	public partial class FormExportData : Form
	{
		private ExportDataInfo _ExportDataInfo = null;
		/// <summary>
		/// True only while UpdateControls runs, so every change handler returns early instead of
		/// copying half-loaded control state into the object.
		/// </summary>
		private bool _IsUpdating = false;
		/// <summary>
		/// Set when the path came from the save dialog, which lets OnExportClick skip its own
		/// overwrite question.
		/// </summary>
		private bool _IsFileManuallySelected = false;

		public ExportDataInfo ExportDataInfo
		{
			get { return _ExportDataInfo; }
			set
			{
				_ExportDataInfo = value;
				// A null value is stored but not shown; controls exist by then because the
				// constructor has already run InitializeComponent.
				if (_ExportDataInfo != null)
					UpdateControls();
			}
		}

		/// <summary>
		/// The argument may be null; OnLoad then substitutes a default ExportDataInfo.
		/// </summary>
		public FormExportData(ExportDataInfo edi)
		{
			_IsUpdating = false;
			_ExportDataInfo = edi;
			_IsFileManuallySelected = false;

			InitializeComponent();
		}

		private void OnLoad(object sender, EventArgs e)
		{
			if (_ExportDataInfo == null)
				_ExportDataInfo = new ExportDataInfo();

			UpdateControls();
			Verify();
		}

		private void UpdateControls()
		{
			_IsUpdating = true;

			_ctrlFilePath.Text = _ExportDataInfo.FilePath;
			_ctrlUseSeparateSheets.Checked = _ExportDataInfo.UseSeparateSheets;
			_ctrlColorize.Checked = _ExportDataInfo.Colorize;

			_ctrlRecordData.Checked = _ExportDataInfo.ExportDataRecords;
			_ctrlRecordAlarm.Checked = _ExportDataInfo.ExportAlarmsRecords;
			_ctrlRecordEvent.Checked = _ExportDataInfo.ExportEventsRecords;

			if (_ExportDataInfo.FileFormat == ExportFileFormat.Excel)
			{
				_ctrlFormatCsv.Checked = false;
				_ctrlFormatExcel.Checked = true;
			}
			else
			{
				_ctrlFormatCsv.Checked = true;
				_ctrlFormatExcel.Checked = false;
			}

			_ctrlUseSeparateSheets.Enabled = _ctrlFormatExcel.Checked;
			_ctrlColorize.Enabled = _ctrlFormatExcel.Checked;

			// All field boxes are cleared first so that only the columns present in Columns end up
			// checked; Number and RecordId have no box and fall through to default.
			_ctrlFieldsDateTime.Checked = false;
			_ctrlFieldsRecordType.Checked = false;
			_ctrlFieldsTagName.Checked = false;
			_ctrlFieldsRawValue.Checked = false;
			_ctrlFieldsCalcValue.Checked = false;
			_ctrlFieldsAlarmType.Checked = false;
			_ctrlFieldsEventType.Checked = false;
			_ctrlFieldsEventDesc.Checked = false;
			_ctrlFieldsEventData.Checked = false;
			_ctrlFieldsUnits.Checked = false;
			_ctrlFieldsEventId.Checked = false;

			foreach (ExportFileColumns efc in _ExportDataInfo.Columns)
			{
				switch (efc)
				{
					case ExportFileColumns.Units:
						_ctrlFieldsUnits.Checked = true;
						break;
					case ExportFileColumns.DateTime:
						_ctrlFieldsDateTime.Checked = true;
						break;
					case ExportFileColumns.RecordType:
						_ctrlFieldsRecordType.Checked = true;
						break;
					case ExportFileColumns.TagName:
						_ctrlFieldsTagName.Checked = true;
						break;
					case ExportFileColumns.RawValue:
						_ctrlFieldsRawValue.Checked = true;
						break;
					case ExportFileColumns.CalculatedValue:
						_ctrlFieldsCalcValue.Checked = true;
						break;
					case ExportFileColumns.AlarmType:
						_ctrlFieldsAlarmType.Checked = true;
						break;
					case ExportFileColumns.EventType:
						_ctrlFieldsEventType.Checked = true;
						break;
					case ExportFileColumns.EventDescription:
						_ctrlFieldsEventDesc.Checked = true;
						break;
					case ExportFileColumns.EventData:
						_ctrlFieldsEventData.Checked = true;
						break;
					case ExportFileColumns.EventId:
						_ctrlFieldsEventId.Checked = true;
						break;
					default:
						break;
				}
			}

			_IsUpdating = false;
		}

		/// <summary>
		/// Wired only to the CSV radio button, which is enough because switching between the two
		/// grouped radios always changes its Checked state.
		/// </summary>
		private void OnFileFormatChanged(object sender, EventArgs e)
		{
			if (_IsUpdating)
				return;

			if (_ctrlFormatCsv.Checked)
				_ExportDataInfo.FileFormat = ExportFileFormat.CSV;
			if (_ctrlFormatExcel.Checked)
				_ExportDataInfo.FileFormat = ExportFileFormat.Excel;

			_ctrlUseSeparateSheets.Enabled = _ctrlFormatExcel.Checked;
			_ctrlColorize.Enabled = _ctrlFormatExcel.Checked;

			// With no path there is no extension to swap.
			if (_ExportDataInfo.FilePath == null || _ExportDataInfo.FilePath == String.Empty)
				return;

			// The old extension is cut off and the new one appended, e.g. "out\data.csv" switched
			// to Excel gives ".csv" (4 chars) removed and "out\data.xlsx"; a path with no
			// extension just gets ".xlsx" added. Writing the text box also fires
			// OnFilePathTextChanged, which clears the manual-selection flag.
			var fileExt = Path.GetExtension(_ExportDataInfo.FilePath);
			if (_ExportDataInfo.FileFormat == ExportFileFormat.CSV && fileExt.ToLower() != ".csv")
			{
				int iToRemove = _ExportDataInfo.FilePath.Length - fileExt.Length;
				_ExportDataInfo.FilePath = _ExportDataInfo.FilePath.Substring(0, iToRemove);
				_ExportDataInfo.FilePath += ".csv";
				_ctrlFilePath.Text = _ExportDataInfo.FilePath;
			}

			if (_ExportDataInfo.FileFormat == ExportFileFormat.Excel && fileExt.ToLower() != ".xlsx")
			{
				int iToRemove = _ExportDataInfo.FilePath.Length - fileExt.Length;
				_ExportDataInfo.FilePath = _ExportDataInfo.FilePath.Substring(0, iToRemove);
				_ExportDataInfo.FilePath += ".xlsx";
				_ctrlFilePath.Text = _ExportDataInfo.FilePath;
			}
		}

		private void OnSelectFileClick(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.AddExtension = true;
			dlg.CheckPathExists = true;
			// The initial folder is taken from the current path only when it has no invalid path
			// characters, so GetDirectoryName is not handed a malformed path.
			if (!String.IsNullOrEmpty(_ctrlFilePath.Text) && _ctrlFilePath.Text.IndexOfAny(Path.GetInvalidPathChars()) < 0)
				dlg.InitialDirectory = Path.GetDirectoryName(_ctrlFilePath.Text);
			if (_ExportDataInfo.FileFormat == ExportFileFormat.CSV)
			{
				dlg.DefaultExt = "csv";
				dlg.Filter = "CSV files (*.csv)|*.csv";
			}
			else
			{
				dlg.DefaultExt = "xlsx";
				dlg.Filter = "Excel files (*.xlsx)|*.xlsx";
			}
			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			_ExportDataInfo.FilePath = dlg.FileName;
			// Assigning the text fires OnFilePathTextChanged, which clears the manual flag, so the
			// flag must be set after this line or it would be lost.
			_ctrlFilePath.Text = _ExportDataInfo.FilePath;
			_IsFileManuallySelected = true;
		}

		private void OnRecordsCheckedChanged(object sender, EventArgs e)
		{
			if (_IsUpdating)
				return;

			_ExportDataInfo.ExportDataRecords = _ctrlRecordData.Checked;
			_ExportDataInfo.ExportAlarmsRecords = _ctrlRecordAlarm.Checked;
			_ExportDataInfo.ExportEventsRecords = _ctrlRecordEvent.Checked;

			// Counts the selected record types, e.g. Data and Alarms gives 2, so separate sheets
			// stay available; with 0 or 1 the option is disabled and unchecked, and the uncheck
			// fires OnSeparateSheetsCheckedChanged to store false.
			int numOfRecTypes = 0;
			if (_ExportDataInfo.ExportDataRecords)
				numOfRecTypes++;
			if (_ExportDataInfo.ExportAlarmsRecords)
				numOfRecTypes++;
			if (_ExportDataInfo.ExportEventsRecords)
				numOfRecTypes++;

			if (numOfRecTypes > 1)
			{
				_ctrlUseSeparateSheets.Enabled = true;
			}
			else
			{
				_ctrlUseSeparateSheets.Enabled = false;
				_ctrlUseSeparateSheets.Checked = false;
			}

			Verify();
		}

		private void OnFieldsCheckedChanged(object sender, EventArgs e)
		{
			if (_IsUpdating)
				return;

			// Columns is rebuilt from scratch on each change, so its order is fixed by the order
			// of these checks and not by click order; Number and RecordId are always the first
			// two.
			_ExportDataInfo.Columns.Clear();
			_ExportDataInfo.Columns.Add(ExportFileColumns.Number);
			_ExportDataInfo.Columns.Add(ExportFileColumns.RecordId);

			if (_ctrlFieldsDateTime.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.DateTime);
			if (_ctrlFieldsRecordType.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.RecordType);
			if (_ctrlFieldsTagName.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.TagName);
			if (_ctrlFieldsRawValue.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.RawValue);
			if (_ctrlFieldsCalcValue.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.CalculatedValue);
			if (_ctrlFieldsUnits.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.Units);
			if (_ctrlFieldsAlarmType.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.AlarmType);
			if (_ctrlFieldsEventType.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.EventType);
			if (_ctrlFieldsEventDesc.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.EventDescription);
			if (_ctrlFieldsEventData.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.EventData);
			if (_ctrlFieldsEventId.Checked)
				_ExportDataInfo.Columns.Add(ExportFileColumns.EventId);

			Verify();
		}

		private void OnFilePathTextChanged(object sender, EventArgs e)
		{
			if (_IsUpdating)
				return;

			// The text box is read-only, so this runs only when code sets the text; any such
			// change is treated as not chosen through the dialog.
			_ExportDataInfo.FilePath = _ctrlFilePath.Text;
			_IsFileManuallySelected = false;

			Verify();
		}

		/// <summary>
		/// Validity rules live in ExportDataInfo.IsValid; this only mirrors the result onto the
		/// Export button.
		/// </summary>
		private void Verify()
		{
			if (_ExportDataInfo.IsValid == true)
			{
				_btnExport.Enabled = true;
			}
			else
			{
				_btnExport.Enabled = false;
			}
		}

		private void OnExportClick(object sender, EventArgs e)
		{
			// An existing file that was not picked through the save dialog gets a replace
			// question; answering No closes the dialog with Cancel rather than returning to it.
			if (_IsFileManuallySelected == true || File.Exists(_ExportDataInfo.FilePath) == false)
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				var fileName = Path.GetFileName(_ExportDataInfo.FilePath);
				DialogResult res = MessageBox.Show(String.Format("[{0}] already exists.\nDo you want to replace it?",
				   fileName), "Export data", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (res == DialogResult.No)
					DialogResult = DialogResult.Cancel;
				else
					DialogResult = DialogResult.OK;
			}
		}

		private void OnSeparateSheetsCheckedChanged(object sender, EventArgs e)
		{
			if (_IsUpdating)
				return;

			_ExportDataInfo.UseSeparateSheets = _ctrlUseSeparateSheets.Checked;
			Verify();
		}

		private void OnColorizeCheckedChanged(object sender, EventArgs e)
		{
			if (_IsUpdating)
				return;

			_ExportDataInfo.Colorize = _ctrlColorize.Checked;
			Verify();
		}
	}
}
