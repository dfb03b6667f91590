// Namespaces that files import with nothing used from them.
namespace PureMVC.Patterns
{
}

namespace LuaFramework
{
}
