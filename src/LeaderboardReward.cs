/*
 * Serializable reward record with a placeFrom and placeTo range, an achievementId and a quantity;
 * it appears in LeaderboardData's rewardsAtReset and in reset entries' given and failed lists, and
 * ToString prints one labelled line per field.
 */
using System;
using System.Text;

namespace LANVEVEX.Modules.Leaderboard
{
    [Serializable]
    public class LeaderboardReward
    {
        public int placeFrom;
        public int placeTo;
        public string achievementId;
        public int quantity;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Achievement Id: ").AppendLine(achievementId);
            sb.Append("Quantity: ").Append(quantity).AppendLine();
            sb.Append("Place From: ").Append(placeFrom).AppendLine();
            sb.Append("Place To: ").Append(placeTo).AppendLine();
            return sb.ToString();
        }
    }
}
