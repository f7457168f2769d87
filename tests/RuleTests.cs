/*
 * xUnit tests for the leaderboard client: the constructor calls Backend.Start, one fact checks
 * that bad arguments raise the matching exception, one creates a leaderboard and checks how
 * omitted optional arguments change the results, and one checks ToString output for null members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LANVEVEX.Modules.Leaderboard;
using LANVEVEX.Modules.UserProfile;
using Xunit;

namespace LANVEVEX.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so Backend.Start runs before every test here.
        /// </summary>
        public RuleTests()
        {
            Backend.Start();
        }

        [Fact]
        public async Task ArgumentsAreCheckedBeforeAnyRequest()
        {
            LeaderboardModule module = LeaderboardModule.I;
            List<string> ids = new List<string> { "id" };

            // Each call gets a null, empty string or empty list where a value is needed; null
            // objects to the admin methods must give ArgumentNullException, the rest
            // ArgumentException.
            await Assert.ThrowsAsync<ArgumentNullException>(() => LeaderboardModule.Admin.I.AddLeaderboardAsync(null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => LeaderboardModule.Admin.I.UpdateLeaderboardAsync(null));
            await Assert.ThrowsAsync<ArgumentException>(() => LeaderboardModule.Admin.I.DeleteLeaderboardAsync(""));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetLeaderboardByIdAsync(""));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetLeaderboardByRequestNameAsync(null));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetLeaderboardByRequestNamesAsync(new List<string>(), 1));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetLeaderboardByAppIdsAsync(null, 1));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetLeaderboardByTagsAsync(new List<string>(), 1));
            // ids holds one item, so the count of 0 is the only bad argument and must give
            // ArgumentOutOfRangeException.
            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => module.GetLeaderboardByIdsAsync(ids, 0));
            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => module.GetLeaderboardForCurrentAppAsync(0));
            await Assert.ThrowsAsync<ArgumentException>(() => module.SetScoreAsync("", 1));
            await Assert.ThrowsAsync<ArgumentException>(() => module.AddScoreAsync(null, 1));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetUserEntryAsync(""));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetUserEntriesAsync("", new[] { "user" }));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetEntriesAsync("", 1, false, 0));
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetResetsAsync("", true));
            // The leaderboard id is filled in here, so this checks that an empty reset id is
            // rejected on its own.
            await Assert.ThrowsAsync<ArgumentException>(() => module.GetResetAsync("id", ""));
            await Assert.ThrowsAsync<ArgumentException>(() => module.ResetLeaderboardAsync(""));
        }

        [Fact]
        public async Task OptionalArgumentsAreSentOnlyWhenSet()
        {
            LeaderboardData leaderboard = await Backend.AddAsync();
            await LeaderboardModule.I.SetScoreAsync(leaderboard.id, 1, "kept");
            // This call passes no extra data, and the assert below expects "kept" to survive, so
            // the omitted value must not overwrite it.
            await LeaderboardModule.I.SetScoreAsync(leaderboard.id, 2);
            Assert.Equal("kept", (await LeaderboardModule.I.GetUserEntryAsync(leaderboard.id)).extraData);
            // Three resets are made, each followed by a short delay, before their order is
            // compared below.
            for (int i = 0; i < 3; i++)
            {
                await LeaderboardModule.I.ResetLeaderboardAsync(leaderboard.id);
                await Task.Delay(5);
            }

            List<LeaderboardReset> all = await LeaderboardModule.I.GetResetsAsync(leaderboard.id, false);
            List<LeaderboardReset> lastTwo = await LeaderboardModule.I.GetResetsAsync(leaderboard.id, false, limit: 2, orderDirection: "desc");

            Assert.Equal(3, all.Count);
            // With all as [r1, r2, r3], Reverse then Take(2) gives [r3, r2], which the limit 2
            // descending call must return.
            Assert.Equal(all.Select(r => r.id).Reverse().Take(2), lastTwo.Select(r => r.id));
            // Passing false for the second argument must leave entries null on every reset.
            Assert.All(all, r => Assert.Null(r.entries));
        }

        [Fact]
        public void NullListsAndMissingUserEntryPrintPlainly()
        {
            LeaderboardEntryWithRewards entry = new LeaderboardEntryWithRewards { profilePicture = new UserProfilePicture() };
            string reset = new LeaderboardReset { entries = null, userEntry = null }.ToString();

            // Both reward lists are left null, so each must print as "[null]" on its own
            // consecutive line.
            Assert.Contains("Given Rewards: [null]" + Environment.NewLine + "Failed Rewards: [null]", entry.ToString());
            Assert.Contains("Entries: [null]", reset);
            // A null user entry prints nothing after its label, and the text ends with a newline.
            Assert.EndsWith("User Entry: " + Environment.NewLine, reset);
        }
    }
}
