/*
 * What modules read from the core: app id and functions client.
 */
using LANVEVEX.ImplDependencies.Core.Functions;

namespace LANVEVEX
{
    public interface IRGNRolesCore
    {
        string AppIDForRequests { get; }
        IFunctions ReadyMasterFunction { get; }
    }
}
