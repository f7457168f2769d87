/*
 * Runs one leaderboard round trip against the server at the first argument, using the app id in
 * the second. The admin module creates a leaderboard with seeded entries and rewards. The game
 * module then lists the app's leaderboards, submits and reads scores, resets the leaderboard and
 * reads its past periods, and the admin module deletes it. Configure must run first, because the
 * builder's app id and functions client stay null until it does.
 */
using System;
using System.Collections.Generic;
using LANVEVEX;
using LANVEVEX.Modules.Leaderboard;

string baseAddress = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
string appId = args.Length > 1 ? args[1] : "example-app";
LANVEVEXCoreBuilder.I.Configure(appId, baseAddress);

// The admin tool creates the leaderboard.
LeaderboardData leaderboard = await LeaderboardModule.Admin.I.AddLeaderboardAsync(new LeaderboardData
{
    appIds = new List<string> { appId },
    requestName = "weekly-race",
    tags = new List<string> { "weekly" },
    name = "Weekly race",
    decimalOffset = 2,
    fakeEntries = new LeaderboardFakeEntries
    {
        populateOnCreate = true,
        populateOnReset = true,
        predefinedEntries = new List<int> { 5000, 2500 },
        generationRules = new LeaderboardFakeEntries.GenerationRules
        {
            count = 3,
            scoreRange = new LeaderboardFakeEntries.GenerationRules.ScoreRange { min = 1000, max = 4000, step = 1000 }
        }
    },
    rewardsAtReset = new[]
    {
        new LeaderboardReward { placeFrom = 1, placeTo = 1, achievementId = "gold-cup", quantity = 1 },
        new LeaderboardReward { placeFrom = 2, placeTo = 3, achievementId = "silver-cup", quantity = 1 }
    }
});
// Against LeaderboardServer this reports 5 entries: the two predefined scores plus 1000, 2000 and
// 3000, generated in steps of 1000 without passing the max of 4000.
Console.WriteLine($"Created leaderboard {leaderboard.id} with {leaderboard.totalEntriesNumber} entries");

// The game plays on it.
foreach (LeaderboardData found in await LeaderboardModule.I.GetLeaderboardForCurrentAppAsync(10))
{
    Console.WriteLine($"Leaderboard of {appId}: {found.name} ({found.requestName})");
}
Console.WriteLine($"Place after setting 2000: {await LeaderboardModule.I.SetScoreAsync(leaderboard.id, 2000, "first run")}");
// Adding 1500 to the 2000 gives 3500, which only 5000 beats, so LeaderboardServer returns place 2.
Console.WriteLine($"Place after adding 1500: {await LeaderboardModule.I.AddScoreAsync(leaderboard.id, 1500)}");
foreach (LeaderboardEntry entry in await LeaderboardModule.I.GetEntriesAsync(leaderboard.id, 2, true, 1))
{
    Console.WriteLine(entry);
}

// populateOnReset makes LeaderboardServer reseed the five fake scores after clearing every score,
// including the player's.
await LeaderboardModule.I.ResetLeaderboardAsync(leaderboard.id);
foreach (LeaderboardReset reset in await LeaderboardModule.I.GetResetsAsync(leaderboard.id, true))
{
    Console.WriteLine(reset);
}

await LeaderboardModule.Admin.I.DeleteLeaderboardAsync(leaderboard.id);
Console.WriteLine($"Deleted leaderboard {leaderboard.id}");
