using System;

namespace garlavio.lifes
{
	public static class TimeUtil
	{
		/// <summary>
		/// Wall-clock milliseconds since the Unix epoch, comparable across runs of the game
		/// </summary>
		public static long NowMilliseconds
		{
			get
			{
				return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			}
		}
	}
}
