/*
 * Runs a Lua panel script through the panel manager and checks the order of its lifecycle and
 * click callbacks. GameManager.open asks GetPanel for the Login prefab and binds Panel's awake,
 * start, enable and destroy handlers to it. start adds a click on the panel itself and one on its
 * Button child, with Panel as self. Every handler appends to a local events list, which
 * GameManager.events returns joined by commas.
 */
using GameFramework;
using UnityEngine;
using Xunit;

public class PanelTest
{
    const string Script = @"
        GameManager = {}
        Panel = {}
        local events = {}
        local function add(e) events[#events + 1] = e end
        local function name(go) return tostring(go):match('^%S+') end
        function Panel:awake(go) add('awake:' .. name(go)) end
        function Panel:start(go)
            add('start')
            local lb = go:GetComponent(GameFramework.LuaBehaviour.GetClassType())
            lb:AddClick(go, function(g) add('panel:' .. name(g)) end)
            lb:AddClick(Panel, lb:GetGameObject('Button'), Panel.onButton)
        end
        function Panel:enable(go) add('enable') end
        function Panel:destroy(go) add('destroy:' .. tostring(self == Panel)) end
        function Panel:onButton(go) add('button:' .. tostring(self == Panel) .. ':' .. name(go)) end

        function GameManager.open(panels)
            panels:GetPanel('Panels/Login', function(go)
                panels:BindPanelScript(Panel, go, Panel.awake, Panel.start, Panel.enable, Panel.destroy)
            end)
        end
        function GameManager.events() return table.concat(events, ',') end
    ";

    [Fact]
    public void PanelScriptRunsThroughItsLifeAndClicks()
    {
        using (GameHost game = new GameHost(Script))
        {
            // Writes an empty Login prefab under Resources so GetPanel can find 'Panels/Login'.
            game.Write("Resources/Panels/Login.prefab", "");
            Util.CallMethod("GameManager", "open", LuaHelper.GetPanelManager());
            // awake and enable must already have run inside open; start is not there yet.
            Assert.Equal("awake:Login,enable", Util.CallMethod("GameManager", "events")[0]);
            GameObject panel = Object.FindObjectOfType<UIRoot>().transform.GetChild(0).gameObject;
            Assert.Equal("Login", panel.name);
            // The Button child must exist before the frame that runs start, because start looks it
            // up by name with GetGameObject.
            new GameObject("Button").transform.parent = panel.transform;
            game.Frames(1);

            panel.SendMessage("OnClick");
            panel.transform.GetChild(0).gameObject.SendMessage("OnClick");
            Object.Destroy(panel);
            game.Frames(1);
            // The 'true' parts show that self is Panel in both onButton and destroy.
            Assert.Equal("awake:Login,enable,start,panel:Login,button:true:Button,destroy:true", Util.CallMethod("GameManager", "events")[0]);

            // A panel still open at quit: its destroy comes after the Lua state is closed.
            Util.CallMethod("GameManager", "open", LuaHelper.GetPanelManager());
        }
    }
}
