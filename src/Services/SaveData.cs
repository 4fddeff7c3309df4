using System.Collections.Generic;
using LitJson;

namespace Services {
	/// <summary>
	/// The save container: the names of the saved variables and their values as last saved or loaded.
	/// </summary>
	public class SaveData {
		public List<string> vars = new List<string>();

		public Dictionary<string, object> values = new Dictionary<string, object>();

		public string ToJson() {
			return JsonMapper.ToJson(values);
		}

		/// <summary>
		/// Reads values written by ToJson; numbers with a fraction come back as float.
		/// </summary>
		public void FromJson(string json) {
			values.Clear();
			JsonData data = JsonMapper.ToObject(json);
			foreach (string key in data.Keys) {
				JsonData value = data[key];
				if (value == null) {
					values[key] = null;
				} else if (value.IsBoolean) {
					values[key] = (bool)value;
				} else if (value.IsInt) {
					values[key] = (int)value;
				} else if (value.IsLong) {
					values[key] = (long)value;
				} else if (value.IsDouble) {
					values[key] = (float)(double)value;
				} else {
					values[key] = (string)value;
				}
			}
		}
	}
}
