/*
 * Extends a leaderboard entry with two reward lists, given and failed, as carried inside reset
 * results, and appends both lists after the base entry's text dump.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LANVEVEX.Modules.Leaderboard
{
    [Serializable]
    public class LeaderboardEntryWithRewards : LeaderboardEntry
    {
        public List<LeaderboardReward> givenRewards;
        public List<LeaderboardReward> failedRewards;
 
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.ToString());
            sb.Append("Given Rewards: [");
           
            // A null list renders as "[null]" and an empty one as "[]"; otherwise the first
            // reward's text starts right after "[", and because each reward's text already ends in
            // a line break, AppendLine leaves a blank line after every reward.
            if (givenRewards == null)
            {
                sb.AppendLine("null]");
            }
            else
            {
                for (int i = 0; i < givenRewards.Count; i++)
                {
                    sb.AppendLine(givenRewards[i].ToString());
                }
                sb.AppendLine("]");
            }
            
            sb.Append("Failed Rewards: [");
            
            if (failedRewards == null)
            {
                sb.AppendLine("null]");
            }
            else
            {
                for (int i = 0; i < failedRewards.Count; i++)
                {
                    sb.AppendLine(failedRewards[i].ToString());
                }
                sb.AppendLine("]");
            }

            return sb.ToString();
        }
    }
}
