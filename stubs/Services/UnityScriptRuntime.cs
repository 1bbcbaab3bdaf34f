// Stand-in for the UnityScript/Boo runtime helpers (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang) and the UnityEngine.Internal namespace that converted scripts import.
using System;
using System.Globalization;

namespace Boo.Lang
{
	// Scripts only import this namespace; no type of it is used.
	internal static class BooLangNamespace { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType + ".");
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a) => a.Length;
	}
}

namespace UnityEngine.Internal
{
	// Scripts only import this namespace; no type of it is used.
	internal static class UnityEngineInternalNamespace { }
}
