using System;

namespace LANVEVEX.Model
{
    /// <summary>
    /// A leaderboard's time window in Unix milliseconds; 0 means not set.
    /// </summary>
    [Serializable]
    public class TimeInfo
    {
        public long start;
        public long end;
        public long promoPeriodStart;
        public long gracePeriodEnd;
    }
}
