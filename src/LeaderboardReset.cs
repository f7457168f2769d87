/*
 * Serializable result of one leaderboard reset, returned by GetResetAsync and GetResetsAsync,
 * holding entries that carry their given and failed rewards plus a separate userEntry. ToString
 * turns both timestamps into ISO text through DateTimeUtility and nests each entry's own
 * multi-line dump.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANVEVEX.Utility;

namespace LANVEVEX.Modules.Leaderboard
{
    [Serializable]
    public class LeaderboardReset
    {
        public string id;
        public long resetAt;
        public long rewardsGivenAt;
        public int totalGivenRewardsCount;
        public List<LeaderboardEntryWithRewards> entries;
        public LeaderboardEntryWithRewards userEntry;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            
            sb.Append("Id: ").AppendLine(id);
            sb.Append("Reset At: ").AppendLine(DateTimeUtility.UnixTimeStampToISO(resetAt));
            sb.Append("Rewards Given At: ").AppendLine(DateTimeUtility.UnixTimeStampToISO(rewardsGivenAt));
            sb.Append("Total Given Rewards: ").Append(totalGivenRewardsCount).AppendLine();
            sb.Append("Entries: [");
                
            // Same list format as the reward lists: "[null]" for null, "[]" for empty, and a blank
            // line after each entry.
            if (entries == null)
            {
                sb.AppendLine("null]");
            }
            else
            {
                for (int i = 0; i < entries.Count; i++)
                {
                    sb.AppendLine(entries[i].ToString());
                }
                sb.AppendLine("]");
            }
            // The null-conditional keeps a missing userEntry from throwing; AppendLine(null) then
            // writes only the label and a line break.
            sb.Append("User Entry: ").AppendLine(userEntry?.ToString());
                
            return sb.ToString();
        }
    }
}
