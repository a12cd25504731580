// Stand-in for the product library's Kouteizu.DataType: the code string type and cell conversion.
using System;
using System.Globalization;

namespace Kouteizu.DataType
{
    /// <summary>A code or id string with value semantics; equal to a plain string of the same text.</summary>
    public class UPString : IComparable
    {
        private readonly string text;

        public UPString() : this(string.Empty) { }

        public UPString(string text)
        {
            this.text = text ?? string.Empty;
        }

        public override string ToString() { return text; }

        public override bool Equals(object obj)
        {
            if (obj is UPString other) return text == other.text;
            if (obj is string s) return text == s;
            return false;
        }

        public override int GetHashCode() { return text.GetHashCode(); }

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(text, obj?.ToString());
        }

        public int CompareTo(UPString other) { return CompareTo((object)other); }

        public static implicit operator string(UPString s) { return s?.text; }

        public static bool operator ==(UPString a, UPString b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return a.text == b.text;
        }

        public static bool operator !=(UPString a, UPString b) { return !(a == b); }
        public static bool operator ==(UPString a, string b) { return a is null ? b == null : a.text == b; }
        public static bool operator !=(UPString a, string b) { return !(a == b); }
        public static bool operator ==(string a, UPString b) { return b == a; }
        public static bool operator !=(string a, UPString b) { return !(b == a); }
    }

    /// <summary>Converts a DataRow cell to a value; DBNull and null give the type's default.</summary>
    public static class KZConvert
    {
        public static T To<T>(object value)
        {
            return (T)To(typeof(T), value);
        }

        public static void To<T>(out T result, object value)
        {
            result = To<T>(value);
        }

        public static object To(Type type, object value)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value)) return value;
            if (target == typeof(string)) return value.ToString();
            if (target == typeof(UPString)) return new UPString(value.ToString());
            if (target == typeof(DateTime) && value is string ds) return DateTime.Parse(ds, CultureInfo.InvariantCulture);
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (value is UPString) value = value.ToString();
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
