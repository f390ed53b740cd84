// Stand-in for the runtime of Unity's JavaScript (UnityScript.Lang: Array, UnityBuiltins) and for
// Boo.Lang, which three scripts import and use nothing from.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityScript.Lang
{
	// The JavaScript-style list.
	public class Array
	{
		readonly List<object> items = new List<object>();

		public static implicit operator Array(System.Array values)
		{
			var array = new Array();
			foreach (var value in values)
				array.items.Add(value);
			return array;
		}

		public void Push(params object[] values) => items.AddRange(values);
		public int length => items.Count;
		public object this[int index] { get => items[index]; set => items[index] = value; }
	}

	public static class UnityBuiltins
	{
		// As JavaScript's parseFloat: the longest number at the start, '.' its decimal point, else NaN.
		public static float parseFloat(string value)
		{
			var number = Regex.Match(value, @"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");
			return number.Success ? float.Parse(number.Value, NumberStyles.Float, CultureInfo.InvariantCulture) : float.NaN;
		}

		public static float parseFloat(int value) => value;
	}
}

namespace Boo.Lang
{
	// Only so that the namespace exists.
	public static class Builtins { }
}
