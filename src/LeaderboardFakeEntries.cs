/*
 * Serializable settings nested in LeaderboardData for seeding a leaderboard with fake entries,
 * either from a predefined list of integers or from generation rules holding a count and a min,
 * max and step range.
 */
using System.Collections.Generic;

namespace LANVEVEX.Modules.Leaderboard
{
    [System.Serializable]
    public class LeaderboardFakeEntries
    {
        public bool populateOnCreate;
        public bool populateOnReset;
        public List<int> predefinedEntries;
        public GenerationRules generationRules;

        public class GenerationRules
        {
            public int count;
            public ScoreRange scoreRange;

            public class ScoreRange
            {
                public int min;
                public int max;
                public int step;
            }
        }
    }
}
