-- The Lua entry script of the example: defines the functions that the C# side calls by name,
-- each printing what it got.
local function define(moduleName, names)
	local module = {}
	for _, name in ipairs(names) do
		module[name] = function(...)
			print(moduleName .. "." .. name, ...)
		end
	end
	_G[moduleName] = module
end

define("GameManager", {"setProgress", "disConnect", "connetErrorMsg", "showEnterReConnects",
	"showExitAlert", "showTip", "showError", "clearLoading", "onTeamLogined", "login",
	"showLoading", "clearLogin", "setLoadState", "reconnectSucceed"})
define("Network", {"OnCallback"})
define("Access", {"submitData", "loginCallback", "logoutCallback", "payCallback", "exitCallback"})

print("GameManager started")
veltelix.Timer.invoke(function()
	print("one second passed")
end, 1, 1)
