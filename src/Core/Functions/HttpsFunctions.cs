/*
 * Resolves each function name against one base address into a callable reference, and every call
 * goes through a single process-wide HttpClient. A call wraps its argument as the data member,
 * posts it as JSON and parses the reply before looking at the status. It then returns the result
 * member as TResult, or throws HttpRequestException for a non-2xx status.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LANVEVEX.ImplDependencies.Core.Functions
{
    /// <summary>
    /// Calls HTTPS-callable functions: POST to the base address plus the function name with
    /// {"data": …}; a 2xx reply is {"result": …}, any other {"error": {"status", "message"}}.
    /// </summary>
    public sealed class HttpsFunctions : IFunctions
    {
        /// <summary>
        /// One HttpClient is shared by every reference and instance, so connections are pooled
        /// rather than opened per call.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        private readonly Uri _baseAddress;

        public HttpsFunctions(Uri baseAddress)
        {
            _baseAddress = baseAddress;
        }

        public IHttpsCallableReference GetHttpsRequest(string functionName, bool isPublic)
        {
            return new HttpsCallableReference(new Uri(_baseAddress, functionName));
        }

        private sealed class HttpsCallableReference : IHttpsCallableReference
        {
            private readonly Uri _address;

            public HttpsCallableReference(Uri address)
            {
                _address = address;
            }

            public async Task<TResult> CallAsync<TData, TResult>(TData data, CancellationToken cancellationToken)
            {
                string body = JsonConvert.SerializeObject(new { data });
                using (StringContent content = new StringContent(body, Encoding.UTF8, "application/json"))
                using (HttpResponseMessage response = await _httpClient.PostAsync(_address, content, cancellationToken))
                {
                    JObject reply = JObject.Parse(await response.Content.ReadAsStringAsync());
                    if (!response.IsSuccessStatusCode)
                    {
                        // Only the error message is kept; the error's status string is not carried
                        // into the exception.
                        throw new HttpRequestException((string)reply["error"]["message"]);
                    }
                    return reply["result"].ToObject<TResult>();
                }
            }
        }
    }
}
