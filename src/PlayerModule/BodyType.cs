namespace PlayerModule
{
	/// <summary>
	/// The kind of body a player or mob has: a human one, or an animal's model.
	/// </summary>
	public enum BodyType
	{
		Human,
		Animal
	}
}
