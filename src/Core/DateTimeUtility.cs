using System;
using System.Globalization;

namespace LANVEVEX.Utility
{
    public static class DateTimeUtility
    {
        /// <summary>
        /// Converts a Unix time in milliseconds, as the server sends its times, to ISO 8601 UTC.
        /// </summary>
        public static string UnixTimeStampToISO(long unixTimeMilliseconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(unixTimeMilliseconds).UtcDateTime
                .ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
        }
    }
}
