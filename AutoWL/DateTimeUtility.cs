using System;

namespace AutoWL
{
    public static class DateTimeUtility
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Переводит время C (секунды от 1970-01-01 UTC, time_t) в местное время.
        /// </summary>
        public static DateTime CTimeToDateTime(long cTime)
        {
            return UnixEpoch.AddSeconds(cTime).ToLocalTime();
        }
    }
}
