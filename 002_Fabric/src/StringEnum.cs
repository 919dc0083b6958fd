using System;
using System.Reflection;

/// <summary>
/// Reads the text an enum member carries in its StringValue attribute.
/// </summary>
public static class StringEnum
{
	/// <summary>
	/// Gets the StringValue text of the member, for example "IslandMain" for
	/// SceneToLoad.ISLAND_MAINS, or null when the member has none.
	/// </summary>
	/// <returns>The string value.</returns>
	/// <param name="value">Enum member.</param>
	public static string GetStringValue (Enum value)
	{
		FieldInfo field = value.GetType ().GetField (value.ToString ());
		if (field == null) {
			return null;
		}

		StringValueAttribute[] attributes = (StringValueAttribute[])field.GetCustomAttributes (typeof (StringValueAttribute), false);
		return attributes.Length > 0 ? attributes [0].Value : null;
	}
}
