namespace LANVEVEX
{
    /// <summary>
    /// Holds the one instance of a module, handed the core of LANVEVEXCoreBuilder when first asked for.
    /// </summary>
    public abstract class BaseModule<T> where T : BaseModule<T>, IRGNModule, new()
    {
        private static T _instance;

        protected IRGNRolesCore _lanvevexCore;

        public static T I
        {
            get
            {
                if (_instance == null)
                {
                    T instance = new T();
                    ((IRGNModule)instance).SetLANVEVEXCore(LANVEVEXCoreBuilder.I);
                    _instance = instance;
                }
                return _instance;
            }
        }

        protected void SetLANVEVEXCore(IRGNRolesCore lanvevexCore)
        {
            _lanvevexCore = lanvevexCore;
        }
    }
}
