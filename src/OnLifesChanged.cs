namespace garlavio.lifes
{
	/// <summary>
	/// Raised with the new number of lifes
	/// </summary>
	public delegate void OnLifesChanged(int lifes);
}
