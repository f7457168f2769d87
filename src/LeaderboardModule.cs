/*
 * Client-side wrapper that turns each leaderboard operation into one call to a named remote HTTPS
 * function, sending a dictionary of parameters and reading back a typed response. Every method
 * gets its callable from _lanvevexCore.ReadyMasterFunction, sends the app id from
 * LANVEVEXCoreBuilder.I under "appId", and mostly unwraps a single field from a small response
 * class defined below. The nested Admin module holds create, update and delete; the outer class
 * holds lookups, score submission, entry queries and resets. Each class receives its core through
 * an explicit IRGNModule.SetLANVEVEXCore that forwards to its base class.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LANVEVEX.Attributes;
using LANVEVEX.Extensions;
using LANVEVEX.ImplDependencies.Core.Functions;
using LANVEVEX.Utility;

namespace LANVEVEX.Modules.Leaderboard
{
    public class LeaderboardModule : BaseModule<LeaderboardModule>, IRGNModule
    {
        /// <summary>
        /// Admin operations live in a nested internal sealed module of their own, so they are not
        /// visible outside this assembly and this class gets its core through its own IRGNModule
        /// implementation rather than the outer module's.
        /// </summary>
        internal sealed class Admin : BaseModule<Admin>, IRGNModule
        {
            /// <summary>
            /// Sends the whole LeaderboardData under "data" to "leaderboardV2-add" and returns the
            /// leaderboard object the server sends back under "result", not the argument passed in;
            /// the response's leaderboardId field is not read here. The null check runs before any
            /// request is built.
            /// </summary>
            [GeneratorCustomImpl]
            public async Task<LeaderboardData> AddLeaderboardAsync(LeaderboardData leaderboardData,
                CancellationToken cancellationToken = default)
            {
                ThrowIf.Argument.IsNull(leaderboardData, nameof(leaderboardData));

                IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-add", false);
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                    {"data", leaderboardData}
                };

                Dictionary<string, AddLeaderboardResponseData> result =
                    await function.CallAsync<Dictionary<string, object>, Dictionary<string, AddLeaderboardResponseData>>(parameters, cancellationToken);
                // The dictionary indexer throws KeyNotFoundException if the response has no
                // "result" key.
                return result["result"].leaderboard;
            }

            /// <summary>
            /// Same payload shape as the add call but sent to "leaderboardV2-update"; the response
            /// is read as nested string dictionaries and only result.leaderboardId is returned, so
            /// callers get back an id rather than the stored leaderboard.
            /// </summary>
            public async Task<string> UpdateLeaderboardAsync(LeaderboardData leaderboardData,
                CancellationToken cancellationToken = default)
            {
                ThrowIf.Argument.IsNull(leaderboardData, nameof(leaderboardData));

                IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-update", false);
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                    {"data", leaderboardData}
                };

                Dictionary<string, Dictionary<string, string>> result =
                    await function.CallAsync<Dictionary<string, object>, Dictionary<string, Dictionary<string, string>>>(parameters, cancellationToken);
                return result["result"]["leaderboardId"];
            }

            /// <summary>
            /// Not async: the request task is returned directly, so anything the argument check
            /// throws reaches the caller at once instead of being stored in the task. The id goes
            /// under "id", unlike the "leaderboardId" key used by the score and entry calls.
            /// </summary>
            public Task DeleteLeaderboardAsync(string leaderboardId, CancellationToken cancellationToken = default)
            {
                ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));

                IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-delete", false);
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                    {"id", leaderboardId}
                };

                return function.CallAsync<Dictionary<string, object>, object>(parameters, cancellationToken);
            }

            /// <summary>
            /// Explicit interface hook forwarding to the base class; callers reach it only through
            /// an IRGNModule reference.
            /// </summary>
            void IRGNModule.SetLANVEVEXCore(IRGNRolesCore lanvevexCore) => base.SetLANVEVEXCore(lanvevexCore);
        }

        /// <summary>
        /// The response body itself is read as LeaderboardData, with no "result" wrapper, unlike
        /// the admin add and update calls.
        /// </summary>
        public async Task<LeaderboardData> GetLeaderboardByIdAsync(string id, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(id, nameof(id));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getById", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"id", id}
            };

            return await function.CallAsync<Dictionary<string, object>, LeaderboardData>(parameters, cancellationToken);
        }

        /// <summary>
        /// Looks up by requestName instead of id; same unwrapped response shape as
        /// GetLeaderboardByIdAsync.
        /// </summary>
        public async Task<LeaderboardData> GetLeaderboardByRequestNameAsync(string requestName, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(requestName, nameof(requestName));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getByRequestName", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"requestName", requestName}
            };

            return await function.CallAsync<Dictionary<string, object>, LeaderboardData>(parameters, cancellationToken);
        }

        /// <summary>
        /// Only requestNames is validated here; limit and startAfter are sent exactly as given,
        /// including a limit of 0, and the parameters do not pass through RemoveNullValues as the
        /// other list lookups do.
        /// </summary>
        public async Task<List<LeaderboardData>> GetLeaderboardByRequestNamesAsync(List<string> requestNames, int limit, long startAfter = 0, 
            bool ignoreTimestamp = false, CancellationToken cancellationToken = default)
        {
            ThrowIf.Collection.IsNullOrEmpty(requestNames, nameof(requestNames));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getByRequestNames", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"requestNames", requestNames},
                {"limit", limit},
                {"startAfter", startAfter},
                {"ignoreTimestamp", ignoreTimestamp}
            };

            GetLeaderboardsResponse result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardsResponse>(parameters, cancellationToken);
            return result.leaderboards;
        }
        
        public async Task<List<LeaderboardData>> GetLeaderboardByAppIdsAsync(List<string> appIds, int limit, long startAfter = 0, 
            bool ignoreTimestamp = false, CancellationToken cancellationToken = default)
        {
            // Both checks run before the parameter dictionary is built, so a null or empty list or
            // a zero limit never reaches the server.
            ThrowIf.Collection.IsNullOrEmpty(appIds, nameof(appIds));
            ThrowIf.Value.IsZero(limit, nameof(limit));
            
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"appIds", appIds},
                {"limit", limit},
                {"startAfter", startAfter},
                {"ignoreTimestamp", ignoreTimestamp}
            }.RemoveNullValues();
            
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getByAppIds", false);
            GetLeaderboardsResponse result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardsResponse>(parameters, cancellationToken);
            return result.leaderboards;
        }
        
        /// <summary>
        /// Same paging parameters, validation and response unwrapping as
        /// GetLeaderboardByAppIdsAsync, filtering by tags instead.
        /// </summary>
        public async Task<List<LeaderboardData>> GetLeaderboardByTagsAsync(List<string> tags, int limit, long startAfter = 0, 
            bool ignoreTimestamp = false, CancellationToken cancellationToken = default)
        {
            ThrowIf.Collection.IsNullOrEmpty(tags, nameof(tags));
            ThrowIf.Value.IsZero(limit, nameof(limit));
            
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"tags", tags},
                {"limit", limit},
                {"startAfter", startAfter},
                {"ignoreTimestamp", ignoreTimestamp}
            }.RemoveNullValues();
            
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getByTags", false);
            GetLeaderboardsResponse result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardsResponse>(parameters, cancellationToken);
            return result.leaderboards;
        }
        
        /// <summary>
        /// Same paging parameters, validation and response unwrapping as
        /// GetLeaderboardByAppIdsAsync, filtering by leaderboard ids instead.
        /// </summary>
        public async Task<List<LeaderboardData>> GetLeaderboardByIdsAsync(List<string> ids, int limit, long startAfter = 0, 
            bool ignoreTimestamp = false, CancellationToken cancellationToken = default)
        {
            ThrowIf.Collection.IsNullOrEmpty(ids, nameof(ids));
            ThrowIf.Value.IsZero(limit, nameof(limit));
            
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"ids", ids},
                {"limit", limit},
                {"startAfter", startAfter},
                {"ignoreTimestamp", ignoreTimestamp}
            }.RemoveNullValues();

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getByIds", false);
            GetLeaderboardsResponse result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardsResponse>(parameters, cancellationToken);
            return result.leaderboards;
        }
        
        /// <summary>
        /// Wraps the core's AppIDForRequests in a one-item list and delegates to
        /// GetLeaderboardByAppIdsAsync, so its validation applies: limit 10 sends appIds with one
        /// element, limit 10 and startAfter 0, while limit 0 is rejected there. The filter id comes
        /// from _lanvevexCore, whereas the "appId" parameter inside the delegated call comes from
        /// LANVEVEXCoreBuilder.I.
        /// </summary>
        [GeneratorCustomImpl]
        public async Task<List<LeaderboardData>> GetLeaderboardForCurrentAppAsync(int limit, long startAfter = 0, 
            bool ignoreTimestamp = false, CancellationToken cancellationToken = default)
        {
            List<string> appIds = new List<string>
            {
                _lanvevexCore.AppIDForRequests
            };
            return await GetLeaderboardByAppIdsAsync(appIds, limit, startAfter, ignoreTimestamp, cancellationToken);
        }
        
        /// <summary>
        /// Takes no filter beyond ignoreTimestamp and returns just the ids list from the response.
        /// </summary>
        public async Task<List<string>> GetLeaderboardIdsAsync(bool ignoreTimestamp = false, CancellationToken cancellationToken = default)
        {
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getIds", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"ignoreTimestamp", ignoreTimestamp}
            };

            GetLeaderboardIdsResponseData result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardIdsResponseData>(parameters, cancellationToken);
            return result.ids;
        }

        /// <summary>
        /// leaderboardId is not checked here, so a null or empty id is sent as is; the full
        /// response object is returned, so callers see reason as well as isAvailable.
        /// </summary>
        public async Task<IsLeaderboardAvailableResponseData> IsLeaderboardAvailableAsync(string leaderboardId, CancellationToken cancellationToken = default)
        {
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-isAvailable", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId},
            };

            return await function.CallAsync<Dictionary<string, object>, IsLeaderboardAvailableResponseData>(parameters, cancellationToken);
        }

        /// <summary>
        /// Same unchecked id and whole-response return as IsLeaderboardAvailableAsync, against
        /// "leaderboardV2-isInPromoPeriod".
        /// </summary>
        public async Task<IsInPromoPeriodResponseData> IsInPromoPeriodAsync(string leaderboardId, CancellationToken cancellationToken = default)
        {
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-isInPromoPeriod", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId},
            };

            return await function.CallAsync<Dictionary<string, object>, IsInPromoPeriodResponseData>(parameters, cancellationToken);
        }

        /// <summary>
        /// Same unchecked id and whole-response return as IsLeaderboardAvailableAsync, against
        /// "leaderboardV2-isInGracePeriod".
        /// </summary>
        public async Task<IsInGracePeriodResponseData> IsInGracePeriodAsync(string leaderboardId, CancellationToken cancellationToken = default)
        {
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-isInGracePeriod", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId},
            };

            return await function.CallAsync<Dictionary<string, object>, IsInGracePeriodResponseData>(parameters, cancellationToken);
        }
        
        /// <summary>
        /// Sends the given score to "leaderboardV2-setScore" and returns the place field of the
        /// response.
        /// </summary>
        public async Task<int> SetScoreAsync(string leaderboardId, int score, string extraData = "", CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-setScore", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId},
                {"score", score},
            };
            
            // The key is added only for a non-empty string, so both the default "" and null omit
            // "extraData" from the request entirely.
            if (!string.IsNullOrEmpty(extraData))
                parameters.Add("extraData", extraData);

            SetScoreResponseData result = await function.CallAsync<Dictionary<string, object>, SetScoreResponseData>(parameters, cancellationToken);
            return result.place;
        }

        /// <summary>
        /// Builds exactly the same request as SetScoreAsync, extraData rule included, differing
        /// only in the function name "leaderboardV2-addScore"; it reuses SetScoreResponseData and
        /// returns its place.
        /// </summary>
        public async Task<int> AddScoreAsync(string leaderboardId, int score, string extraData = "", CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-addScore", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId},
                {"score", score},
            };
            
            if (!string.IsNullOrEmpty(extraData))
                parameters.Add("extraData", extraData);

            SetScoreResponseData result = await function.CallAsync<Dictionary<string, object>, SetScoreResponseData>(parameters, cancellationToken);
            return result.place;
        }

        /// <summary>
        /// Sends only the app and leaderboard ids, no user id; the returned entry is the response
        /// body itself, not a field of it.
        /// </summary>
        public async Task<LeaderboardEntry> GetUserEntryAsync(string leaderboardId, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getUserEntry", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId},
            };

            return await function.CallAsync<Dictionary<string, object>, LeaderboardEntry>(parameters, cancellationToken);
        }
        
        /// <summary>
        /// userIds is sent unchecked, so null or an empty array goes to the server as is; the
        /// entries list is unwrapped from GetLeaderboardEntriesResponseData.
        /// </summary>
        public async Task<List<LeaderboardEntry>> GetUserEntriesAsync(string leaderboardId, string[] userIds, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getUserEntries", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId },
                {"userIds", userIds }
            };

            GetLeaderboardEntriesResponseData result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardEntriesResponseData>(parameters, cancellationToken);
            return result.entries;
        }
        
        /// <summary>
        /// quantityTop, includeUser and quantityAroundUser are passed through unchanged and
        /// unvalidated; the response is unwrapped to its entries list.
        /// </summary>
        public async Task<List<LeaderboardEntry>> GetEntriesAsync(string leaderboardId, int quantityTop, bool includeUser, int quantityAroundUser, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getEntries", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId },
                {"includeUser", includeUser },
                {"quantityAroundUser", quantityAroundUser },
                {"quantityTop", quantityTop },
            };

            GetLeaderboardEntriesResponseData result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardEntriesResponseData>(parameters, cancellationToken);
            return result.entries;
        }
        
        /// <summary>
        /// Optional arguments become keys only when they differ from their defaults: startAfter and
        /// limit only when positive, orderBy only when not "resetAt", orderDirection only when not
        /// "asc". For example startAfter 0, limit 20 and the default orderings add just "limit": 20
        /// to the three fixed keys.
        /// </summary>
        public async Task<List<LeaderboardReset>> GetResetsAsync(string leaderboardId, bool withEntries, long startAfter = -1, int limit = -1, 
            string orderBy = "resetAt", string orderDirection = "asc", CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));
            
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getResets", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId},
                {"withEntries", withEntries},
            };

            // The check is greater than zero, so the default -1 and an explicit 0 both leave
            // startAfter out.
            if (startAfter > 0)
            {
                parameters["startAfter"] = startAfter;
            }
            
            if (limit > 0)
            {
                parameters["limit"] = limit;
            }
            
            // String != is an ordinal, case-sensitive comparison, so "ResetAt" is sent, and a null
            // orderBy also differs from "resetAt" and is sent as a null value.
            if (orderBy != "resetAt")
            {
                parameters["orderBy"] = orderBy;
            }
            
            if (orderDirection != "asc")
            {
                parameters["orderDirection"] = orderDirection;
            }

            GetLeaderboardResetsResponseData result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardResetsResponseData>(parameters, cancellationToken);
            return result.resets;
        }

        /// <summary>
        /// Same conditional keys as GetResetsAsync, but startAfter and limit default to 0, there is
        /// no orderBy, and both ids must be non-empty; returns the reset unwrapped from
        /// GetLeaderboardResetResponseData.
        /// </summary>
        public async Task<LeaderboardReset> GetResetAsync(string leaderboardId, string resetId, long startAfter = 0, 
            int limit = 0, string orderDirection = "asc", CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));
            ThrowIf.String.IsNullOrEmpty(resetId, nameof(resetId));

            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-getReset", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"leaderboardId", leaderboardId },
                {"resetId", resetId }
            };

            if (startAfter > 0)
            {
                parameters["startAfter"] = startAfter;
            }
            
            if (limit > 0)
            {
                parameters["limit"] = limit;
            }

            if (orderDirection != "asc")
            {
                parameters["orderDirection"] = orderDirection;
            }

            GetLeaderboardResetResponseData result = await function.CallAsync<Dictionary<string, object>, GetLeaderboardResetResponseData>(parameters, cancellationToken);
            return result.reset;
        }
        
        /// <summary>
        /// Awaits the call and discards its response; like the admin delete it sends the
        /// leaderboard under "id" rather than "leaderboardId".
        /// </summary>
        public async Task ResetLeaderboardAsync(string leaderboardId, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(leaderboardId, nameof(leaderboardId));
            
            IHttpsCallableReference function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("leaderboardV2-resetLeaderboard", false);
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"appId", LANVEVEXCoreBuilder.I.AppIDForRequests},
                {"id", leaderboardId },
            };

            await function.CallAsync<Dictionary<string, object>, object>(parameters, cancellationToken);
        }

        /// <summary>
        /// Explicit interface hook forwarding to the base class, mirroring the one in Admin.
        /// </summary>
        void IRGNModule.SetLANVEVEXCore(IRGNRolesCore lanvevexCore) => base.SetLANVEVEXCore(lanvevexCore);
    }

    #region Response Data Models
    
    /// <summary>
    /// Internal wrappers exist only so a method can unwrap one field from a response; the public
    /// availability, promo and grace types are returned whole to callers.
    /// </summary>
    [System.Serializable]
    internal sealed class GetLeaderboardsResponse
    {
        public List<LeaderboardData> leaderboards;
    }
    
    /// <summary>
    /// Value type of the "result" key in the add response; AddLeaderboardAsync reads only
    /// leaderboard.
    /// </summary>
    [System.Serializable]
    internal sealed class AddLeaderboardResponseData
    {
        public string leaderboardId;
        public LeaderboardData leaderboard;
    }
    
    [System.Serializable]
    internal class GetLeaderboardEntriesResponseData
    {
        public List<LeaderboardEntry> entries;
    }
    
    [System.Serializable]
    internal class GetLeaderboardIdsResponseData
    {
        public List<string> ids;
    }

    /// <summary>
    /// Returned whole by IsLeaderboardAvailableAsync, so reason reaches the caller.
    /// </summary>
    [System.Serializable]
    public sealed class IsLeaderboardAvailableResponseData
    {
        public bool isAvailable;
        public string reason;
    }
    
    [System.Serializable]
    public sealed class IsInPromoPeriodResponseData
    {
        public bool isInPromoPeriod;
        public long leaderboardStartTime;
        public long promoPeriodStartTime;
        public long currentTime;
    }

    [System.Serializable]
    public sealed class IsInGracePeriodResponseData
    {
        public bool isInGracePeriod;
        public long leaderboardEndTime;
        public long gracePeriodEndTime;
        public long currentTime;
    }
    
    [System.Serializable]
    internal class GetLeaderboardResetResponseData
    {
        public LeaderboardReset reset;
    }
    
    [System.Serializable]
    internal class GetLeaderboardResetsResponseData
    {
        public List<LeaderboardReset> resets;
    }
    
    /// <summary>
    /// Shared by SetScoreAsync and AddScoreAsync; only place is read.
    /// </summary>
    [System.Serializable]
    internal class SetScoreResponseData
    {
        public int place;
    }
    #endregion
}
