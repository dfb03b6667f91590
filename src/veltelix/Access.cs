using System;
using System.Collections;
using LuaInterface;
using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// Fetches a url and hands its text on, to a callback or to a Lua function.
    /// </summary>
    public class Access : MonoBehaviour
    {
        /// <summary>
        /// The coroutine is returned, not started; the callback gets the response text, null when
        /// the request failed.
        /// </summary>
        public static IEnumerator WWWRequst(string url, Action<string> callback)
        {
            WWW www = new WWW(url);
            yield return www;
            if (www.error != null) Logger.Error("Access.WWWRequst:url=" + url + ",error=" + www.error);
            callback(www.error == null ? www.text : null);
        }

        /// <summary>
        /// Starts the request on this component; func gets the text and param.
        /// </summary>
        public void RequestURL(string url, LuaFunction func, object param)
        {
            StartCoroutine(WWWRequst(url, text => func.Call(text, param)));
        }
    }
}
