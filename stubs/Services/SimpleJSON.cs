// Stand-in for the SimpleJSON library: a value node that keeps its text, written from what mainMenu and scriptHealth call.
using System.Globalization;

namespace SimpleJSON
{
	public class JSONNode
	{
		public string Value { get; set; } = "";

		// An absent, empty or unreadable value reads 0.
		public int AsInt => int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;
		public float AsFloat => float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0f;

		public override string ToString() => Value;
	}

	public class JSONData : JSONNode
	{
		public JSONData(string value) { Value = value ?? ""; }
		public JSONData(int value) : this(value.ToString(CultureInfo.InvariantCulture)) { }
		public JSONData(float value) : this(value.ToString(CultureInfo.InvariantCulture)) { }
	}
}
