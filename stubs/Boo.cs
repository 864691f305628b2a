// Stand-in for the two UnityScript runtime libraries that InventoryManager.cs names
// (Boo.Lang.Runtime and UnityScript.Lang), written from its calls; not the real libraries.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // The converted "==" of UnityScript: items are plain classes, so this is object equality.
        public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }
    }
}

namespace UnityScript.Lang
{
    // The namespace is imported by InventoryManager.cs; nothing in it is called.
    public static class UnityBuiltins { }
}
