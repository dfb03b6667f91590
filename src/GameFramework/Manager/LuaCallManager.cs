using System.Collections;
using LuaInterface;
using UnityEngine;

namespace GameFramework.Manager
{
    /// <summary>
    /// Delayed calls and url fetches for the scripts, run as coroutines of this component.
    /// </summary>
    public class LuaCallManager : View
    {
        /// <summary>
        /// Calls func after delay seconds; the Coroutine returned cancels it in cancelInvokeCall.
        /// </summary>
        public Coroutine invokeCall(LuaFunction func, float delay)
        {
            return StartCoroutine(InvokeCall(func, delay));
        }

        IEnumerator InvokeCall(LuaFunction func, float delay)
        {
            yield return new WaitForSeconds(delay);
            func.Call();
        }

        public void cancelInvokeCall(Coroutine co)
        {
            StopCoroutine(co);
        }

        /// <summary>
        /// Fetches url and calls func with the table first, when given, then the text; a failed
        /// fetch is logged and gives nil.
        /// </summary>
        public void wwwCall(LuaTable table, string url, LuaFunction func)
        {
            StartCoroutine(Fetch(table, url, func, false));
        }

        /// <summary>
        /// As wwwCall, with the bytes instead of the text.
        /// </summary>
        public void wwwCallBytes(LuaTable table, string url, LuaFunction func)
        {
            StartCoroutine(Fetch(table, url, func, true));
        }

        IEnumerator Fetch(LuaTable table, string url, LuaFunction func, bool bytes)
        {
            WWW www = new WWW(url);
            yield return www;
            object data = null;
            if (www.error != null)
                veltelix.Logger.Error("LuaCallManager: " + url + ": " + www.error);
            else
                data = bytes ? (object)www.bytes : www.text;
            if (table != null)
                func.Call(table, data);
            else
                func.Call(data);
        }

        /// <summary>
        /// The scripts report their start with two numbers; nothing on this side uses them.
        /// </summary>
        public void luaInitCall(uint arg0, uint arg1)
        {
        }

        /// <summary>
        /// Called by the scripts when the login is torn down; this side keeps nothing for it.
        /// </summary>
        public void loginDestroy()
        {
        }
    }
}
