// Stand-in for Boo.Lang (the runtime of compiled UnityScript): only the calls that src/ makes.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce (object value, System.Type toType)
		{
			return toType.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, toType);
		}
		public static string op_Addition (string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
