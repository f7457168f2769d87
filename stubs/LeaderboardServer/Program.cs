// Stand-in for the game backend, which can't be had here: serves the "leaderboardV2-*" functions
// on a loopback address for one signed-in player.
using System;
using System.Threading;
using LANVEVEX.Stubs;

string baseAddress = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
string userId = args.Length > 1 ? args[1] : "player-1";

using LeaderboardServer server = new LeaderboardServer(baseAddress, userId);
server.Start();
Console.WriteLine($"Leaderboard stand-in on {baseAddress}, acting for {userId}");
Thread.Sleep(Timeout.Infinite);
