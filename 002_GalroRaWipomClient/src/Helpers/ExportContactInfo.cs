/*
 * Holds the options for exporting contacts: target path, file format, colorizing and the columns
 * to write. The defaults are an Excel file in the user's Personal folder and seven contact
 * columns. IsValid reports whether the options can be used.
 */
using System;
using System.Collections.Generic;

namespace GalroRa.WipomClient.Helpers
{
    public class ExportContactInfo
    {
        public string FilePath;
        public bool Colorize;
        public ExportFileFormat FileFormat;
        public List<ContactFileColumns> Columns;

        public ExportContactInfo()
        {
            FilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The name carries the current time as four-digit year, month and day, then 24-hour
            // hours, minutes and seconds, so exports made in different seconds get distinct names.
            FilePath += string.Format("\\contacts_{0:yyyyMMdd_HHmmss}.xlsx", DateTime.Now);
            FileFormat = ExportFileFormat.Excel;
            Colorize = false;
            Columns = new List<ContactFileColumns> 
            {  
                ContactFileColumns.FirstName,
                ContactFileColumns.LastName,
                ContactFileColumns.Phone1, 
                ContactFileColumns.Phone2,
                ContactFileColumns.Email1,
                ContactFileColumns.Email2,
                ContactFileColumns.Title,
            };
        }

        public bool IsValid
        {
            get
            {
                if (FilePath.Trim() == "")
                    return false;

                if (Columns.Count <= 0)
                    return false;

                return true;
            }
        }
    }
}
