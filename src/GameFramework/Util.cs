using LuaInterface;

namespace GameFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func; a missing one is logged, not thrown.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaScriptMgr luaMgr = AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
            LuaFunction f = luaMgr == null ? null : luaMgr.GetLuaFunction(module + "." + func);
            if (f == null)
            {
                veltelix.Logger.Error("Lua function not found: " + module + "." + func);
                return null;
            }
            return f.Call(args);
        }
    }
}
