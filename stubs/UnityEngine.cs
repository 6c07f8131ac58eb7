// Stand-in for the Unity engine: only the Debug.Log the actions call, writing to standard output.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}
