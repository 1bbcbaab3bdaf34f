// Stand-in for the UnityScript/Boo runtime namespaces (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang) and the UnityEngine.Internal namespace that the scripts import.
namespace Boo.Lang
{
	// Scripts only import this namespace; no type of it is used.
	internal static class BooLangNamespace { }
}

namespace Boo.Lang.Runtime
{
	// Scripts only import this namespace; no type of it is used.
	internal static class BooLangRuntimeNamespace { }
}

namespace UnityScript.Lang
{
	// Scripts only import this namespace; no type of it is used.
	internal static class UnityScriptLangNamespace { }
}

namespace UnityEngine.Internal
{
	// Scripts only import this namespace; no type of it is used.
	internal static class UnityEngineInternalNamespace { }
}
