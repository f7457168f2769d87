/*
 * Shares one LeaderboardServer across every test in the process and points the library at it. It
 * also creates leaderboards for the tests. AddAsync gives each leaderboard a fresh request name
 * and tag and seeds the given fake scores on creation, so a test can find its own boards apart
 * from other tests'.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LANVEVEX.Modules.Leaderboard;
using LANVEVEX.Stubs;

namespace LANVEVEX.Tests
{
    /// <summary>
    /// Starts the stand-in once on a free loopback port and points the library at it.
    /// </summary>
    internal static class Backend
    {
        public const string AppId = "test-app";
        public const string Player = "player-1";

        private static readonly Lazy<LeaderboardServer> _server = new Lazy<LeaderboardServer>(() =>
        {
            // Port 0 makes the OS choose a free port; the probe is stopped so the server can bind
            // that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string baseAddress = $"http://127.0.0.1:{port}/";
            LeaderboardServer server = new LeaderboardServer(baseAddress, Player);
            server.Start();
            // Configure comes after Start, so the listener is already running when the first
            // request can go out.
            LANVEVEXCoreBuilder.I.Configure(AppId, baseAddress);
            return server;
        });

        public static void Start()
        {
            _ = _server.Value;
        }

        public static Task<LeaderboardData> AddAsync(params int[] fakeScores)
        {
            return AddAsync(_ => { }, fakeScores);
        }

        public static Task<LeaderboardData> AddAsync(Action<LeaderboardData> setUp, params int[] fakeScores)
        {
            LeaderboardData leaderboard = new LeaderboardData
            {
                appIds = new List<string> { AppId },
                requestName = Guid.NewGuid().ToString("N"),
                tags = new List<string> { Guid.NewGuid().ToString("N") },
                fakeEntries = new LeaderboardFakeEntries { populateOnCreate = true, predefinedEntries = new List<int>(fakeScores) }
            };
            // setUp runs after the defaults, so a test can override any of them, as
            // ListLeaderboards does with tags.
            setUp(leaderboard);
            return LeaderboardModule.Admin.I.AddLeaderboardAsync(leaderboard);
        }
    }
}
