namespace GalroRa.WinMLib
{
    /// <summary>
    /// A plain date and time (to the second) without DateTime's checks or time zone.
    /// </summary>
    public class DateTimeSimple
    {
        public DateTimeSimple(int year, int month, int day, int hour, int minute, int second)
        {
            Year = year;
            Month = month;
            Day = day;
            Hour = hour;
            Minute = minute;
            Second = second;
        }

        public int Year { get; }
        public int Month { get; }
        public int Day { get; }
        public int Hour { get; }
        public int Minute { get; }
        public int Second { get; }
    }
}
