using System;

/// <summary>
/// Gives an enum member a text, read back with StringEnum.GetStringValue.
/// </summary>
[AttributeUsage (AttributeTargets.Field)]
public class StringValueAttribute : Attribute
{
	/// <summary>
	/// The text given to the member.
	/// </summary>
	public string Value { get; private set; }

	public StringValueAttribute (string value)
	{
		Value = value;
	}
}
