namespace WipomClient.Helpers
{
    /// <summary>
    /// Stored or passed values are ordinals from 0; append new methods rather than insert.
    /// </summary>
    public enum ReadLoggedDataMethod : int
    {
        /// <summary>
        /// Read and return all data from log file.
        /// </summary>
        AllData,

        /// <summary>
        /// Read and return all data from log file starting from last read record.
        /// </summary>
        FromLastReadRecord,

        /// <summary>
        /// Read and return N last records fomr log file.
        /// </summary>
        NLastRecords,

        /// <summary>
        /// Read and return all records between two dates specified by dateRange parameter.
        /// </summary>
        DateRange
    }
}
