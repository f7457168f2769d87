/*
 * Lets BaseModule.I hand a newly made module the core.
 */
namespace LANVEVEX
{
    public interface IRGNModule
    {
        void SetLANVEVEXCore(IRGNRolesCore lanvevexCore);
    }
}
