// Replacement for the UnityScript runtime's Boo.Lang.Runtime (not served by NuGet): the called members only.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool UnboxBoolean(object value) => (bool)value;
		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}
