using System;
using System.Globalization;

namespace Social {
	/// <summary>
	/// A named variable of VarManager, whatever its type.
	/// </summary>
	public abstract class VarEntry {
		public string name;

		public abstract object value { get; }

		/// <summary>
		/// Takes the value in this entry's type; true when it changed.
		/// </summary>
		public abstract bool Set(object newValue);

		public abstract EventData CreateChangeEvent();

		public static object Convert(object value, Type type) {
			if (value == null || type.IsInstanceOfType(value)) {
				return value ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
			}
			if (type == typeof(bool) && !(value is string)) {
				return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			}
			if (type == typeof(string)) {
				return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			if ((type == typeof(int) || type == typeof(long)) && !(value is string)) {
				value = Math.Round(System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
			}
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}

	public class VarEntry<T> : VarEntry {
		public T val;

		public T previousVal;

		public VarEntry(string name, T val) {
			this.name = name;
			this.val = val;
			previousVal = val;
		}

		public override object value => val;

		public override bool Set(object newValue) {
			T converted = (T)Convert(newValue, typeof(T));
			if (Equals(converted, val)) {
				return false;
			}
			previousVal = val;
			val = converted;
			return true;
		}

		public override EventData CreateChangeEvent() {
			return new ValueEventData<T>(name, this);
		}
	}

	/// <summary>
	/// Dispatched under a variable's name when it changes; data is its VarEntry.
	/// </summary>
	public class ValueEventData<T> : EventData {
		public ValueEventData(string type, VarEntry<T> data) : base(type, data) { }
	}
}
