// Stand-in for UnityScript.Lang (the UnityScript language's built-ins): only the call that src/ makes.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt (float value)
		{
			return (int)value;
		}
	}
}
