using UnityEngine;

namespace Drarario
{
	public static class Assert
	{
		/// <summary>Reports the message when the condition is false.</summary>
		public static void Be(bool condition, string message)
		{
			if (!condition)
			{
				Debug.LogError(message);
			}
		}
	}
}
