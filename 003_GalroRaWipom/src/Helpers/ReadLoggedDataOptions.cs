/*
 * Options for reading logged records. As a struct, its default has TotalRecords 0, null ids and
 * dates, and all three record flags false.
 */
using GalroRa.Wipom.Constants;
using System;

namespace GalroRa.Wipom.Helpers
{
	public struct ReadLoggedDataOptions
	{
		public int TotalRecords;
		public int? StartRecordId;
		public DateTime? StartDateRange;
		public DateTime? EndDateRange;

		public bool ReadDataRecords;
		public bool ReadAlarmRecords;
		public bool ReadEventRecords;
	}
}
