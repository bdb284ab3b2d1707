using System;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>Class which delivers the default value for a given .NET type, which is returned for a field which is NULL.</summary>
	public class TypeDefaultValue
	{
		/// <summary>Returns the default value for the type specified: an empty string for a string, the default of the type for a value type, otherwise null.</summary>
		/// <param name="defaultValueType">The type of which the default value has to be returned.</param>
		/// <returns>The default value for the type specified.</returns>
		public static object GetDefaultValue(Type defaultValueType)
		{
			object toReturn = null;
			// A null type is not equal to typeof(string) and then fails on IsValueType with
			// NullReferenceException.
			if(defaultValueType == typeof(string))
			{
				// String is a reference type but gets an empty string, so NULL text reads as "".
				toReturn = string.Empty;
			}
			else if(defaultValueType.IsValueType)
			{
				// Int32 gives 0 and DateTime gives DateTime.MinValue. Reference types other than
				// string stay null.
				toReturn = Activator.CreateInstance(defaultValueType);
			}
			return toReturn;
		}
	}
}
