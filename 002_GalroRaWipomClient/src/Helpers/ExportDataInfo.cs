/*
 * Holds the options for exporting log records: target path, file format, whether to use separate
 * sheets and colors, which record kinds (data, alarms, events) to include, and the ordered column
 * list. The defaults export all three kinds and all thirteen listed columns to a timestamped CSV
 * file in the user's Personal folder. IsValid checks that a run would produce something.
 */
using System;
using System.Collections.Generic;

namespace GalroRa.WipomClient.Helpers
{
    public class ExportDataInfo
    {
        public string FilePath;
        public bool UseSeparateSheets;
        public bool Colorize;
        public bool ExportDataRecords;
        public bool ExportAlarmsRecords;
        public bool ExportEventsRecords;
        public ExportFileFormat FileFormat;
        public List<ExportFileColumns> Columns;

        public ExportDataInfo()
        {
            FilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Path.Combine supplies the folder separator between the Personal folder and the
            // timestamped file name.
            FilePath = System.IO.Path.Combine(FilePath, string.Format("logdata_{0:yyyyMMdd_HHmmss}.csv", DateTime.Now));
            FileFormat = ExportFileFormat.CSV;
            UseSeparateSheets = false;
            Colorize = false;
            ExportDataRecords = true;
            ExportAlarmsRecords = true;
            ExportEventsRecords = true;
            Columns = new List<ExportFileColumns> 
            {
                ExportFileColumns.Number,
                ExportFileColumns.RecordId,
                ExportFileColumns.DateTime,
                ExportFileColumns.RecordType, 
                ExportFileColumns.TagName, 
                ExportFileColumns.RawValue, 
                ExportFileColumns.CalculatedValue, 
                ExportFileColumns.Units, 
                ExportFileColumns.AlarmType, 
                ExportFileColumns.EventType, 
                ExportFileColumns.EventDescription,
                ExportFileColumns.EventData,
                ExportFileColumns.EventId,
            };
        }

        public bool IsValid
        {
            get
            {
                if (FilePath.Trim() == "")
                    return false;

                // At least one record kind must be chosen; with all three off there is nothing to
                // export.
                if ((!ExportDataRecords) && (!ExportAlarmsRecords) && (!ExportEventsRecords))
                    return false;

                if (Columns.Count <= 0)
                    return false;

                return true;
            }
        }
    }
}
