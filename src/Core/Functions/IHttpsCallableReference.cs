/*
 * One remote function: sends a data value and asynchronously returns a typed result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LANVEVEX.ImplDependencies.Core.Functions
{
    public interface IHttpsCallableReference
    {
        Task<TResult> CallAsync<TData, TResult>(TData data, CancellationToken cancellationToken);
    }
}
