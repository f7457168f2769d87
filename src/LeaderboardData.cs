/*
 * Serializable plain-data record for one leaderboard's settings and metadata, with public fields
 * and no logic. LeaderboardModule passes an instance as the "data" parameter of its admin add and
 * update requests and gets instances back from its lookup requests, so changes here alter what
 * those calls send and read.
 */
using System.Collections.Generic;
using LANVEVEX.Model;

namespace LANVEVEX.Modules.Leaderboard
{
    [System.Serializable]
    public class LeaderboardData
    {
        public string id;
        public List<string> appIds;
        public string requestName;
        public List<string> tags;
        public string name;
        public string description;
        public string setBy;
        public bool invertSortOrder;
        public int decimalOffset;
        public string type;
        public LeaderboardReward[] rewardsAtReset;
        public string rewardsDrawType;
        public long createdAt;
        public long updatedAt;
        public string createdBy;
        public string updatedBy;
        public TimeInfo time;
        public RequirementData requiredToJoin;
        public bool autoClaim;
        public List<ParticipationFee> participationFees;
        public List<string> participationRewards;
        public LeaderboardScoreMultipliers scoreMultipliers;
        public LeaderboardFakeEntries fakeEntries;
        public bool filterEntriesWithZeroScore;
        public int totalEntriesNumber;
    }
}
