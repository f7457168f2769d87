/*
 * Serializable score-multiplier settings nested in LeaderboardData: each Multiplier pairs a
 * RequirementData condition with a float factor and a group id, and each Group holds an id, an
 * aggregation string and a cap that stays null when unset.
 */
using System;
using System.Collections.Generic;
using LANVEVEX.Model;

namespace LANVEVEX.Modules.Leaderboard
{
    [Serializable]
    public class LeaderboardScoreMultipliers
    {
        public string rounding;
        public List<Multiplier> multipliers;
        public List<Group> groups;
        
        public class Multiplier
        {
            public RequirementData condition;
            public float multiplier;
            public string group;
        }
    
        public class Group
        {
            public string id;
            public string aggregation;
            public float? cap;
        }
    }
}
