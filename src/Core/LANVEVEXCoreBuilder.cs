using System;
using LANVEVEX.ImplDependencies.Core.Functions;

namespace LANVEVEX
{
    /// <summary>
    /// The library's settings: the app id sent with every request and the base address of the
    /// cloud functions. Set them with Configure before the first call.
    /// </summary>
    public sealed class LANVEVEXCoreBuilder : IRGNRolesCore
    {
        public static LANVEVEXCoreBuilder I { get; } = new LANVEVEXCoreBuilder();

        public string AppIDForRequests { get; private set; }
        public IFunctions ReadyMasterFunction { get; private set; }

        public void Configure(string appId, string functionsBaseAddress)
        {
            AppIDForRequests = appId;
            ReadyMasterFunction = new HttpsFunctions(new Uri(functionsBaseAddress));
        }
    }
}
