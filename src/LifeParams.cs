namespace garlavio.lifes
{
	/// <summary>
	/// Parametros das vidas
	/// </summary>
	public class LifeParams
	{
		public int MaxLifes;
		public int DefaultLifes;
		/// <summary>
		/// Milliseconds one recovery takes
		/// </summary>
		public long TimeToRecover;
		public int LifePerRecover;
	}
}
