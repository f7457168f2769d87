/*
 * Serializable record for one user's row on a leaderboard, returned by LeaderboardModule's entry
 * queries, with a ToString that writes each field on its own labelled line.
 */
using System.Text;
using LANVEVEX.Modules.UserProfile;

namespace LANVEVEX.Modules.Leaderboard
{
    [System.Serializable]
    public class LeaderboardEntry
    {
        public string userId;
        public string displayName;
        public UserProfilePicture profilePicture;
        public int score;
        public string formattedScore;
        public int place;
        public string extraData;
 
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("User ID: ").AppendLine(userId);
            sb.Append("Display Name: ").AppendLine(displayName);
            // profilePicture must be non-null here because its ToString is called directly; the
            // string fields may be null, since AppendLine(null) adds only the line break.
            sb.Append("Profile Picture Url: ").AppendLine(profilePicture.ToString());
            sb.Append("Score: ").AppendLine(score.ToString());
            sb.Append("Formatted Score: ").AppendLine(formattedScore);
            sb.Append("Place: ").AppendLine(place.ToString());
            sb.Append("Extra Data: ").AppendLine(extraData);

            return sb.ToString();
        }
    }
}
