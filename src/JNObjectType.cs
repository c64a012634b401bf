namespace RenleRa.Json.Examples
{
	/// <summary>
	/// Kind of object the JSON samples store.
	/// </summary>
	public enum JNObjectType
	{
		BaseClass
	}
}
