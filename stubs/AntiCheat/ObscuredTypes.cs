// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types (ObscuredInt, ObscuredFloat): values
// that behave as int / float (converted both ways implicitly). Memory obfuscation is left out.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt : System.IFormattable
	{
		readonly int mValue;

		ObscuredInt(int value) { mValue = value; }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.mValue; }

		public static ObscuredInt operator ++(ObscuredInt value) { return new ObscuredInt(value.mValue + 1); }
		public static ObscuredInt operator --(ObscuredInt value) { return new ObscuredInt(value.mValue - 1); }

		public override string ToString() { return mValue.ToString(System.Globalization.CultureInfo.InvariantCulture); }
		public string ToString(string format, System.IFormatProvider provider) { return mValue.ToString(format, provider); }
	}

	public struct ObscuredFloat : System.IFormattable
	{
		readonly float mValue;

		ObscuredFloat(float value) { mValue = value; }

		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
		public static implicit operator float(ObscuredFloat value) { return value.mValue; }

		public override string ToString() { return mValue.ToString(System.Globalization.CultureInfo.InvariantCulture); }
		public string ToString(string format, System.IFormatProvider provider) { return mValue.ToString(format, provider); }
	}
}
