// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types: they hold their value plainly (the real ones keep it
// encrypted in memory), with the conversions and operators the game uses. The Detectors and Storage namespaces are
// imported by the game but none of their types is used: each holds an internal marker type so the import compiles.
using System.Globalization;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		readonly int value;
		ObscuredInt(int value) { this.value = value; }
		public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
		public static implicit operator int(ObscuredInt value) => value.value;
		public static ObscuredInt operator ++(ObscuredInt x) => new ObscuredInt(x.value + 1);
		public static ObscuredInt operator --(ObscuredInt x) => new ObscuredInt(x.value - 1);
		public override string ToString() => value.ToString();
		public string ToString(string format) => value.ToString(format, CultureInfo.CurrentCulture);
		public override bool Equals(object o) => o is ObscuredInt other && other.value == value;
		public override int GetHashCode() => value;
	}

	public struct ObscuredLong
	{
		readonly long value;
		ObscuredLong(long value) { this.value = value; }
		public static implicit operator ObscuredLong(long value) => new ObscuredLong(value);
		public static implicit operator long(ObscuredLong value) => value.value;
		public override string ToString() => value.ToString();
	}

	public sealed class ObscuredString
	{
		readonly string value;
		ObscuredString(string value) { this.value = value; }
		public static implicit operator ObscuredString(string value) => value == null ? null : new ObscuredString(value);
		public static implicit operator string(ObscuredString value) => value?.value;
		public static bool operator ==(ObscuredString a, ObscuredString b) => (string)a == (string)b;
		public static bool operator !=(ObscuredString a, ObscuredString b) => !(a == b);
		public override bool Equals(object o) => o is ObscuredString other && other.value == value;
		public override int GetHashCode() => value.GetHashCode();
		public override string ToString() => value;
	}
}

namespace CodeStage.AntiCheat.Detectors { static class Imported { } }
namespace CodeStage.AntiCheat.Storage { static class Imported { } }
