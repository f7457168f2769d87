// Stand-in for the game backend's "leaderboardV2-*" cloud functions, which can't be had here. It keeps
// everything in memory and acts for one player; participation fees, requirements, score multipliers
// and auto-claim are kept as sent and not applied.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using LANVEVEX.Model;
using LANVEVEX.Modules.Leaderboard;
using LANVEVEX.Modules.UserProfile;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LANVEVEX.Stubs
{
    public sealed class LeaderboardServer : IDisposable
    {
        private const string FunctionPrefix = "leaderboardV2-";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _userId;
        private readonly Dictionary<string, LeaderboardData> _leaderboards = new Dictionary<string, LeaderboardData>();
        private readonly Dictionary<string, Dictionary<string, Score>> _scores = new Dictionary<string, Dictionary<string, Score>>();
        private readonly Dictionary<string, List<LeaderboardReset>> _resets = new Dictionary<string, List<LeaderboardReset>>();

        public LeaderboardServer(string baseAddress, string userId)
        {
            _listener.Prefixes.Add(baseAddress);
            _userId = userId;
        }

        public void Start()
        {
            _listener.Start();
            _ = ServeAsync();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                Respond(context);
            }
        }

        // Requests are served one at a time, so the state needs no lock.
        private void Respond(HttpListenerContext context)
        {
            int statusCode = 200;
            object reply;
            try
            {
                string function = context.Request.Url.Segments.Last();
                using StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8);
                JObject data = (JObject)JObject.Parse(reader.ReadToEnd())["data"];
                reply = new { result = Call(function, data) };
            }
            catch (Exception exception)
            {
                CallException error = exception as CallException ?? new CallException(400, "INVALID_ARGUMENT", exception.Message);
                statusCode = error.StatusCode;
                reply = new { error = new { status = error.Status, message = error.Message } };
            }
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }

        private object Call(string function, JObject d)
        {
            string name = function.StartsWith(FunctionPrefix) ? function.Substring(FunctionPrefix.Length) : null;
            switch (name)
            {
                case "add":
                    return Add(d["data"].ToObject<LeaderboardData>());
                case "update":
                    return Update(d["data"].ToObject<LeaderboardData>());
                case "delete":
                    string deleted = Find((string)d["id"]).id;
                    _leaderboards.Remove(deleted);
                    _scores.Remove(deleted);
                    _resets.Remove(deleted);
                    return null;
                case "getById":
                    return WithTotal(Find((string)d["id"]));
                case "getByRequestName":
                    string requestName = (string)d["requestName"];
                    return WithTotal(_leaderboards.Values.OrderBy(lb => lb.createdAt).FirstOrDefault(lb => lb.requestName == requestName)
                        ?? throw NotFound($"Leaderboard with request name {requestName} not found"));
                case "getByRequestNames":
                    return List(d, "requestNames", lb => new[] { lb.requestName });
                case "getByAppIds":
                    return List(d, "appIds", lb => lb.appIds);
                case "getByTags":
                    return List(d, "tags", lb => lb.tags);
                case "getByIds":
                    return List(d, "ids", lb => new[] { lb.id });
                case "getIds":
                    return new { ids = Listed(d, lb => lb.appIds != null && lb.appIds.Contains((string)d["appId"])).Select(lb => lb.id).ToList() };
                case "isAvailable":
                    return IsAvailable((string)d["leaderboardId"]);
                case "isInPromoPeriod":
                    return IsInPromoPeriod(Find((string)d["leaderboardId"]).time ?? new TimeInfo());
                case "isInGracePeriod":
                    return IsInGracePeriod(Find((string)d["leaderboardId"]).time ?? new TimeInfo());
                case "setScore":
                    return new { place = Submit(d, false) };
                case "addScore":
                    return new { place = Submit(d, true) };
                case "getUserEntry":
                    return Rank<LeaderboardEntry>(Find((string)d["leaderboardId"])).FirstOrDefault(e => e.userId == _userId);
                case "getUserEntries":
                    List<string> userIds = Strings(d, "userIds");
                    return new { entries = Rank<LeaderboardEntry>(Find((string)d["leaderboardId"])).Where(e => userIds.Contains(e.userId)).ToList() };
                case "getEntries":
                    return new { entries = Entries(d) };
                case "resetLeaderboard":
                    Reset(Find((string)d["id"]));
                    return null;
                case "getResets":
                    return new { resets = GetResets(d) };
                case "getReset":
                    return new { reset = GetReset(d) };
                default:
                    throw NotFound($"Function {function} not found");
            }
        }

        private object Add(LeaderboardData leaderboard)
        {
            leaderboard.id = Guid.NewGuid().ToString("N");
            leaderboard.createdAt = leaderboard.updatedAt = Now();
            _leaderboards[leaderboard.id] = leaderboard;
            _scores[leaderboard.id] = new Dictionary<string, Score>();
            _resets[leaderboard.id] = new List<LeaderboardReset>();
            if (leaderboard.fakeEntries?.populateOnCreate == true)
            {
                Seed(leaderboard);
            }
            return new { result = new { leaderboardId = leaderboard.id, leaderboard = WithTotal(leaderboard) } };
        }

        private object Update(LeaderboardData leaderboard)
        {
            leaderboard.createdAt = Find(leaderboard.id).createdAt;
            leaderboard.updatedAt = Now();
            _leaderboards[leaderboard.id] = leaderboard;
            return new { result = new { leaderboardId = leaderboard.id } };
        }

        // The leaderboards that hold any of the request's values under key.
        private object List(JObject d, string key, Func<LeaderboardData, IEnumerable<string>> values)
        {
            List<string> wanted = Strings(d, key);
            List<LeaderboardData> found = Listed(d, lb => values(lb)?.Intersect(wanted).Any() == true);
            return new { leaderboards = found.Select(WithTotal).ToList() };
        }

        private List<LeaderboardData> Listed(JObject d, Func<LeaderboardData, bool> match)
        {
            long now = Now();
            bool ignoreTimestamp = (bool?)d["ignoreTimestamp"] ?? false;
            return Page(_leaderboards.Values.Where(lb => match(lb) && (ignoreTimestamp || IsOpen(lb.time, now))), lb => lb.createdAt, d);
        }

        private object IsAvailable(string leaderboardId)
        {
            long now = Now();
            if (leaderboardId == null || !_leaderboards.TryGetValue(leaderboardId, out LeaderboardData leaderboard))
            {
                return new { isAvailable = false, reason = $"Leaderboard {leaderboardId} does not exist" };
            }
            if (IsOpen(leaderboard.time, now))
            {
                return new { isAvailable = true, reason = (string)null };
            }
            string state = now < leaderboard.time.start ? "has not started" : "has ended";
            return new { isAvailable = false, reason = $"Leaderboard {leaderboardId} {state}" };
        }

        private static object IsInPromoPeriod(TimeInfo time)
        {
            long now = Now();
            bool inPromo = time.promoPeriodStart != 0 && time.promoPeriodStart <= now && now < time.start;
            return new { isInPromoPeriod = inPromo, leaderboardStartTime = time.start, promoPeriodStartTime = time.promoPeriodStart, currentTime = now };
        }

        private static object IsInGracePeriod(TimeInfo time)
        {
            long now = Now();
            bool inGrace = time.end != 0 && time.end <= now && now < time.gracePeriodEnd;
            return new { isInGracePeriod = inGrace, leaderboardEndTime = time.end, gracePeriodEndTime = time.gracePeriodEnd, currentTime = now };
        }

        private static bool IsOpen(TimeInfo time, long now)
        {
            return time == null || (time.start <= now && (time.end == 0 || now < time.end));
        }

        private int Submit(JObject d, bool add)
        {
            LeaderboardData leaderboard = Find((string)d["leaderboardId"]);
            Dictionary<string, Score> scores = _scores[leaderboard.id];
            if (!scores.TryGetValue(_userId, out Score score))
            {
                score = scores[_userId] = new Score();
            }
            score.value = (add ? score.value : 0) + (int)d["score"];
            score.extraData = (string)d["extraData"] ?? score.extraData;
            return Rank<LeaderboardEntry>(leaderboard).FirstOrDefault(e => e.userId == _userId)?.place ?? 0;
        }

        private List<LeaderboardEntry> Entries(JObject d)
        {
            List<LeaderboardEntry> ranked = Rank<LeaderboardEntry>(Find((string)d["leaderboardId"]));
            int quantityTop = (int)d["quantityTop"];
            int quantityAroundUser = (int)d["quantityAroundUser"];
            LeaderboardEntry user = (bool)d["includeUser"] ? ranked.FirstOrDefault(e => e.userId == _userId) : null;
            return ranked.Where(e => e.place <= quantityTop || (user != null && Math.Abs(e.place - user.place) <= quantityAroundUser)).ToList();
        }

        private List<T> Rank<T>(LeaderboardData leaderboard) where T : LeaderboardEntry, new()
        {
            IEnumerable<KeyValuePair<string, Score>> scores = _scores[leaderboard.id]
                .Where(pair => !leaderboard.filterEntriesWithZeroScore || pair.Value.value != 0);
            scores = leaderboard.invertSortOrder ? scores.OrderBy(pair => pair.Value.value) : scores.OrderByDescending(pair => pair.Value.value);
            return scores.Select((pair, index) => new T
            {
                userId = pair.Key,
                displayName = pair.Key,
                profilePicture = new UserProfilePicture(),
                score = pair.Value.value,
                formattedScore = ((decimal)pair.Value.value / (decimal)Math.Pow(10, leaderboard.decimalOffset)).ToString("F" + leaderboard.decimalOffset, System.Globalization.CultureInfo.InvariantCulture),
                place = index + 1,
                extraData = pair.Value.extraData
            }).ToList();
        }

        private void Seed(LeaderboardData leaderboard)
        {
            List<int> values = new List<int>(leaderboard.fakeEntries.predefinedEntries ?? new List<int>());
            LeaderboardFakeEntries.GenerationRules rules = leaderboard.fakeEntries.generationRules;
            for (int i = 0, next = rules?.scoreRange.min ?? 0; i < (rules?.count ?? 0); i++, next += rules.scoreRange.step)
            {
                if (next > rules.scoreRange.max)
                {
                    next = rules.scoreRange.min;
                }
                values.Add(next);
            }
            for (int i = 0; i < values.Count; i++)
            {
                _scores[leaderboard.id][$"fake-{i + 1}"] = new Score { value = values[i] };
            }
        }

        private void Reset(LeaderboardData leaderboard)
        {
            long now = Now();
            List<LeaderboardEntryWithRewards> entries = Rank<LeaderboardEntryWithRewards>(leaderboard);
            foreach (LeaderboardEntryWithRewards entry in entries)
            {
                entry.givenRewards = (leaderboard.rewardsAtReset ?? new LeaderboardReward[0])
                    .Where(reward => reward.placeFrom <= entry.place && entry.place <= reward.placeTo).ToList();
                entry.failedRewards = new List<LeaderboardReward>();
            }
            _resets[leaderboard.id].Add(new LeaderboardReset
            {
                id = Guid.NewGuid().ToString("N"),
                resetAt = now,
                rewardsGivenAt = now,
                totalGivenRewardsCount = entries.Sum(entry => entry.givenRewards.Count),
                entries = entries,
                userEntry = entries.FirstOrDefault(entry => entry.userId == _userId)
            });
            _scores[leaderboard.id].Clear();
            if (leaderboard.fakeEntries?.populateOnReset == true)
            {
                Seed(leaderboard);
            }
        }

        private List<LeaderboardReset> GetResets(JObject d)
        {
            List<LeaderboardReset> resets = _resets[Find((string)d["leaderboardId"]).id];
            Func<LeaderboardReset, long> orderBy = (string)d["orderBy"] == "rewardsGivenAt" ? reset => reset.rewardsGivenAt : reset => reset.resetAt;
            if ((bool)d["withEntries"])
            {
                return Page(resets, orderBy, d);
            }
            return Page(resets.Select(reset => Copy(reset, null, null)), orderBy, d);
        }

        private LeaderboardReset GetReset(JObject d)
        {
            LeaderboardData leaderboard = Find((string)d["leaderboardId"]);
            string resetId = (string)d["resetId"];
            LeaderboardReset reset = _resets[leaderboard.id].FirstOrDefault(r => r.id == resetId)
                ?? throw NotFound($"Reset {resetId} of leaderboard {leaderboard.id} not found");
            return Copy(reset, Page(reset.entries, entry => entry.place, d), reset.userEntry);
        }

        private static LeaderboardReset Copy(LeaderboardReset reset, List<LeaderboardEntryWithRewards> entries, LeaderboardEntryWithRewards userEntry)
        {
            return new LeaderboardReset
            {
                id = reset.id,
                resetAt = reset.resetAt,
                rewardsGivenAt = reset.rewardsGivenAt,
                totalGivenRewardsCount = reset.totalGivenRewardsCount,
                entries = entries,
                userEntry = userEntry
            };
        }

        // Orders by key in the request's orderDirection, keeps what lies past startAfter in that order,
        // and at most limit of it (no cap when limit is absent or not positive).
        private static List<T> Page<T>(IEnumerable<T> items, Func<T, long> key, JObject d)
        {
            bool descending = (string)d["orderDirection"] == "desc";
            long? startAfter = (long?)d["startAfter"];
            int limit = (int?)d["limit"] ?? 0;
            items = descending ? items.OrderByDescending(key) : items.OrderBy(key);
            if (startAfter != null)
            {
                items = items.Where(item => descending ? key(item) < startAfter : key(item) > startAfter);
            }
            return (limit > 0 ? items.Take(limit) : items).ToList();
        }

        private LeaderboardData WithTotal(LeaderboardData leaderboard)
        {
            leaderboard.totalEntriesNumber = Rank<LeaderboardEntry>(leaderboard).Count;
            return leaderboard;
        }

        private LeaderboardData Find(string id)
        {
            return id != null && _leaderboards.TryGetValue(id, out LeaderboardData leaderboard)
                ? leaderboard
                : throw NotFound($"Leaderboard {id} not found");
        }

        private static List<string> Strings(JObject d, string key)
        {
            return d[key]?.ToObject<List<string>>() ?? new List<string>();
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        private static CallException NotFound(string message)
        {
            return new CallException(404, "NOT_FOUND", message);
        }

        private sealed class Score
        {
            public int value;
            public string extraData;
        }

        private sealed class CallException : Exception
        {
            public CallException(int statusCode, string status, string message) : base(message)
            {
                StatusCode = statusCode;
                Status = status;
            }

            public int StatusCode { get; }
            public string Status { get; }
        }
    }
}
