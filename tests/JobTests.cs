/*
 * Drives the leaderboard modules end to end against the LeaderboardServer that Backend starts. The
 * tests cover admin create, update and delete, lookups and time-filtered lists, time-window
 * checks, score submission and ranking, entry reads, and resets with rewards. Each test works on
 * its own boards, so tests only overlap through the shared app id, which is why app-id queries
 * check with Contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LANVEVEX.Model;
using LANVEVEX.Modules.Leaderboard;
using Xunit;

namespace LANVEVEX.Tests
{
    public class JobTests
    {
        private static readonly long Hour = 3600 * 1000;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test, but Backend's
        /// Lazy starts the server only once.
        /// </summary>
        public JobTests()
        {
            Backend.Start();
        }

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        [Fact]
        public async Task ManageLeaderboards()
        {
            LeaderboardData added = await Backend.AddAsync(leaderboard => leaderboard.name = "Cup");
            Assert.False(string.IsNullOrEmpty(added.id));
            Assert.Equal("Cup", added.name);

            added.name = "Renamed";
            Assert.Equal(added.id, await LeaderboardModule.Admin.I.UpdateLeaderboardAsync(added));
            Assert.Equal("Renamed", (await LeaderboardModule.I.GetLeaderboardByIdAsync(added.id)).name);

            await LeaderboardModule.Admin.I.DeleteLeaderboardAsync(added.id);
            // The server's Find fails with "Leaderboard {id} not found", and HttpsFunctions raises
            // that message as HttpRequestException, hence the id check.
            HttpRequestException error = await Assert.ThrowsAsync<HttpRequestException>(() => LeaderboardModule.I.GetLeaderboardByIdAsync(added.id));
            Assert.Contains(added.id, error.Message);
        }

        [Fact]
        public async Task LookUpOneLeaderboard()
        {
            LeaderboardData added = await Backend.AddAsync(10, 20);

            LeaderboardData byId = await LeaderboardModule.I.GetLeaderboardByIdAsync(added.id);
            LeaderboardData byRequestName = await LeaderboardModule.I.GetLeaderboardByRequestNameAsync(added.requestName);

            Assert.Equal(added.requestName, byId.requestName);
            // Both fake scores are non-zero and the player has not submitted, so WithTotal counts
            // 2 ranked entries.
            Assert.Equal(2, byId.totalEntriesNumber);
            Assert.Equal(added.id, byRequestName.id);
        }

        [Fact]
        public async Task ListLeaderboards()
        {
            LeaderboardData open = await Backend.AddAsync();
            LeaderboardData ended = await Backend.AddAsync(leaderboard =>
            {
                leaderboard.tags = open.tags;
                leaderboard.time = new TimeInfo { start = Now - 2 * Hour, end = Now - Hour };
            });
            LeaderboardModule module = LeaderboardModule.I;

            Assert.Equal(new[] { open.id }, (await module.GetLeaderboardByRequestNamesAsync(new List<string> { open.requestName }, 10)).Select(l => l.id));
            Assert.Equal(new[] { open.id }, (await module.GetLeaderboardByTagsAsync(open.tags, 10)).Select(l => l.id));
            // The extra arguments also return ended, which the server does only with
            // ignoreTimestamp set; results are in ascending createdAt order, so open, created
            // first, comes first.
            Assert.Equal(new[] { open.id, ended.id }, (await module.GetLeaderboardByTagsAsync(open.tags, 10, 0, true)).Select(l => l.id));
            Assert.Equal(new[] { ended.id }, (await module.GetLeaderboardByIdsAsync(new List<string> { ended.id, "missing" }, 10, 0, true)).Select(l => l.id));
            // A limit of -1 is not positive, so Page applies no cap.
            Assert.Contains(open.id, (await module.GetLeaderboardByAppIdsAsync(new List<string> { Backend.AppId }, -1)).Select(l => l.id));
            List<string> forCurrentApp = (await module.GetLeaderboardForCurrentAppAsync(-1)).Select(l => l.id).ToList();
            Assert.Contains(open.id, forCurrentApp);
            Assert.DoesNotContain(ended.id, forCurrentApp);
            Assert.Contains(ended.id, await module.GetLeaderboardIdsAsync(true));
        }

        [Fact]
        public async Task CheckTimeWindows()
        {
            // open spans now. promo starts in an hour, with its promo period begun an hour ago.
            // grace ended an hour ago, with its grace period running an hour ahead.
            LeaderboardData open = await Backend.AddAsync(l => l.time = new TimeInfo { start = Now - Hour, end = Now + Hour });
            LeaderboardData promo = await Backend.AddAsync(l => l.time = new TimeInfo { promoPeriodStart = Now - Hour, start = Now + Hour });
            LeaderboardData grace = await Backend.AddAsync(l => l.time = new TimeInfo { start = Now - 2 * Hour, end = Now - Hour, gracePeriodEnd = Now + Hour });
            LeaderboardModule module = LeaderboardModule.I;

            Assert.True((await module.IsLeaderboardAvailableAsync(open.id)).isAvailable);
            // promo is unavailable because now is before its start, giving "has not started";
            // grace is past its end, giving "has ended".
            Assert.Contains("not started", (await module.IsLeaderboardAvailableAsync(promo.id)).reason);
            Assert.Contains("ended", (await module.IsLeaderboardAvailableAsync(grace.id)).reason);
            Assert.False((await module.IsLeaderboardAvailableAsync("missing")).isAvailable);

            IsInPromoPeriodResponseData inPromo = await module.IsInPromoPeriodAsync(promo.id);
            Assert.True(inPromo.isInPromoPeriod);
            Assert.Equal(promo.time.start, inPromo.leaderboardStartTime);
            // open has promoPeriodStart 0, which the server treats as having no promo period.
            Assert.False((await module.IsInPromoPeriodAsync(open.id)).isInPromoPeriod);

            IsInGracePeriodResponseData inGrace = await module.IsInGracePeriodAsync(grace.id);
            Assert.True(inGrace.isInGracePeriod);
            Assert.Equal(grace.time.gracePeriodEnd, inGrace.gracePeriodEndTime);
            Assert.False((await module.IsInGracePeriodAsync(open.id)).isInGracePeriod);
        }

        [Fact]
        public async Task SubmitScores()
        {
            LeaderboardData leaderboard = await Backend.AddAsync(300, 100);

            // Scores rank 300, then the player's 200, then 100, so place 2; adding 150 gives 350,
            // ahead of 300, so place 1.
            Assert.Equal(2, await LeaderboardModule.I.SetScoreAsync(leaderboard.id, 200));
            Assert.Equal(1, await LeaderboardModule.I.AddScoreAsync(leaderboard.id, 150));
            Assert.Equal(350, (await LeaderboardModule.I.GetUserEntryAsync(leaderboard.id)).score);
        }

        [Fact]
        public async Task ReadEntries()
        {
            // fake-1 to fake-5 hold 500 down to 100; decimalOffset 1 shows scores divided by 10
            // with one decimal.
            LeaderboardData leaderboard = await Backend.AddAsync(l => l.decimalOffset = 1, 500, 400, 300, 200, 100);
            Assert.Null(await LeaderboardModule.I.GetUserEntryAsync(leaderboard.id));
            await LeaderboardModule.I.SetScoreAsync(leaderboard.id, 250, "note");

            LeaderboardEntry user = await LeaderboardModule.I.GetUserEntryAsync(leaderboard.id);
            // 250 ranks after 500, 400 and 300, so place 4, and 250 / 10 with one decimal gives
            // "25.0".
            Assert.Equal((4, "25.0", "note"), (user.place, user.formattedScore, user.extraData));

            List<LeaderboardEntry> some = await LeaderboardModule.I.GetUserEntriesAsync(leaderboard.id, new[] { Backend.Player, "fake-1", "nobody" });
            // Results follow the ranking, not the order asked for; "nobody" has no score and is
            // left out.
            Assert.Equal(new[] { 1, 4 }, some.Select(e => e.place));

            List<LeaderboardEntry> entries = await LeaderboardModule.I.GetEntriesAsync(leaderboard.id, 1, true, 1);
            // The server keeps places within the top count or within the around-user count of the
            // player's place. With both at 1 and the player at 4, that gives 1, then 3 to 5, so
            // the player is the third entry.
            Assert.Equal(new[] { 1, 3, 4, 5 }, entries.Select(e => e.place));
            Assert.Equal(Backend.Player, entries[2].userId);
        }

        [Fact]
        public async Task ResetAndReadPastPeriods()
        {
            LeaderboardData leaderboard = await ResetWithRewardsAsync();

            // The ranking at reset is 300, the player's 200, then 100; only place 1 falls in the
            // gold range, so exactly one reward is given.
            LeaderboardReset reset = Assert.Single(await LeaderboardModule.I.GetResetsAsync(leaderboard.id, true));
            Assert.Equal(1, reset.totalGivenRewardsCount);
            Assert.Equal("gold", Assert.Single(reset.entries[0].givenRewards).achievementId);
            Assert.Empty(reset.entries[1].givenRewards);
            Assert.Equal(2, reset.userEntry.place);
            // The reset clears every score and populateOnReset is not set, so nothing is reseeded.
            Assert.Null(await LeaderboardModule.I.GetUserEntryAsync(leaderboard.id));

            LeaderboardReset read = await LeaderboardModule.I.GetResetAsync(leaderboard.id, reset.id, orderDirection: "desc");
            // With "desc", the server orders the stored entries by place, highest first.
            Assert.Equal(new[] { 3, 2, 1 }, read.entries.Select(e => e.place));
        }

        [Fact]
        public async Task ShowResultsAsText()
        {
            LeaderboardData leaderboard = await ResetWithRewardsAsync();
            LeaderboardReset reset = (await LeaderboardModule.I.GetResetsAsync(leaderboard.id, true))[0];

            string text = reset.ToString();

            // The pattern is the yyyy-MM-ddTHH:mm:ss.fffZ form UnixTimeStampToISO writes; since it
            // keeps milliseconds, parsing it back gives exactly resetAt.
            Match resetAt = Regex.Match(text, @"Reset At: (\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\.\d{3}Z)");
            Assert.Equal(reset.resetAt, DateTimeOffset.Parse(resetAt.Groups[1].Value).ToUnixTimeMilliseconds());
            // The expected text is written with \n and switched to Environment.NewLine, so the
            // check holds on any platform; fake-1 has no extra data, hence the empty value.
            Assert.Contains("Place: 1\nExtra Data: \nGiven Rewards: [Achievement Id: gold\n".Replace("\n", Environment.NewLine), text);
            Assert.Contains("User Entry: User ID: " + Backend.Player, text);
        }

        /// <summary>
        /// Ends one period with fakes at 300 and 100, the player at 200 and gold for place 1 only,
        /// so the player finishes second with no reward.
        /// </summary>
        private static async Task<LeaderboardData> ResetWithRewardsAsync()
        {
            LeaderboardData leaderboard = await Backend.AddAsync(l => l.rewardsAtReset = new[]
            {
                new LeaderboardReward { placeFrom = 1, placeTo = 1, achievementId = "gold", quantity = 1 }
            }, 300, 100);
            await LeaderboardModule.I.SetScoreAsync(leaderboard.id, 200);
            await LeaderboardModule.I.ResetLeaderboardAsync(leaderboard.id);
            return leaderboard;
        }
    }
}
