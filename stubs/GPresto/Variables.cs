// Stand-in for G-Presto anti-cheat protected variables (GPresto.Protector.Variables): plain value holders.
namespace GPresto.Protector.Variables
{
    public struct GPInt { int v; public static implicit operator GPInt(int x) => new GPInt { v = x }; public static implicit operator int(GPInt x) => x.v; public override string ToString() => v.ToString(); public string ToString(string format) => v.ToString(format); }
    public struct GPUInt { uint v; public static implicit operator GPUInt(uint x) => new GPUInt { v = x }; public static implicit operator uint(GPUInt x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPLong { long v; public static implicit operator GPLong(long x) => new GPLong { v = x }; public static implicit operator long(GPLong x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPULong { ulong v; public static ulong operator -(GPULong a, int b) => unchecked(a.v - (ulong)(long)b); public static implicit operator GPULong(ulong x) => new GPULong { v = x }; public static implicit operator ulong(GPULong x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPShort { short v; public static implicit operator GPShort(short x) => new GPShort { v = x }; public static implicit operator short(GPShort x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPByte { byte v; public static implicit operator GPByte(byte x) => new GPByte { v = x }; public static implicit operator byte(GPByte x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPSByte { sbyte v; public static implicit operator GPSByte(sbyte x) => new GPSByte { v = x }; public static implicit operator sbyte(GPSByte x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPChar { char v; public static implicit operator GPChar(char x) => new GPChar { v = x }; public static implicit operator char(GPChar x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPFloat { float v; public static implicit operator GPFloat(float x) => new GPFloat { v = x }; public static implicit operator float(GPFloat x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPDouble { double v; public static implicit operator GPDouble(double x) => new GPDouble { v = x }; public static implicit operator double(GPDouble x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPDecimal { decimal v; public static implicit operator GPDecimal(decimal x) => new GPDecimal { v = x }; public static implicit operator decimal(GPDecimal x) => x.v; public override string ToString() => v.ToString(); }
    public struct GPBool { bool v; public static implicit operator GPBool(bool x) => new GPBool { v = x }; public override string ToString() => v.ToString(); }
    public struct GPString { string v; public static implicit operator GPString(string x) => new GPString { v = x }; public static implicit operator string(GPString x) => x.v; public override string ToString() => v; }
    public struct GPVector2 { UnityEngine.Vector2 v; public static implicit operator GPVector2(UnityEngine.Vector2 x) => new GPVector2 { v = x }; public override string ToString() => v.ToString(); }
    public struct GPVector3 { UnityEngine.Vector3 v; public static implicit operator GPVector3(UnityEngine.Vector3 x) => new GPVector3 { v = x }; public override string ToString() => v.ToString(); }
    public struct GPQuaternion { UnityEngine.Quaternion v; public static implicit operator GPQuaternion(UnityEngine.Quaternion x) => new GPQuaternion { v = x }; public override string ToString() => v.ToString(); }
}
