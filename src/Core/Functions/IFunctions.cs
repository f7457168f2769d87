/*
 * Hands out a callable reference for a named remote function.
 */
namespace LANVEVEX.ImplDependencies.Core.Functions
{
    public interface IFunctions
    {
        IHttpsCallableReference GetHttpsRequest(string functionName, bool isPublic);
    }
}
