/*
 * Routes NGUI input validation to a Lua function, which decides what happens to each typed
 * character.
 */
using veltelix;
using LuaInterface;
using UnityEngine;

public class AidInput
{
    private UIInput _uiInput;
    private LuaFunction _luaFunc;

    public AidInput()
    {
    }

    /// <summary>
    /// uiInput must not be null. Each call adds another OnValidate handler and replaces the Lua
    /// function that all of those handlers share.
    /// </summary>
    public void AddCallbackValidate(UIInput uiInput = null, object luaFunc = null)
    {
        _uiInput = uiInput;
        _luaFunc = (LuaFunction)luaFunc;
        _uiInput.onValidate += OnValidate;
    }

    char OnValidate(string text, int charIndex, char addedChar)
    {
        if (_luaFunc != null)
        {
            // The Lua function returns the character code to insert; anything else, or 0, drops it.
            object[] r = _luaFunc.Call(text, charIndex, addedChar);
            return r.Length > 0 && r[0] is double ? (char)(double)r[0] : '\0';
        }

        // With no Lua function the character is accepted unchanged.
        return addedChar;
    }

}
