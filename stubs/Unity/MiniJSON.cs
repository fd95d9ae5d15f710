// Stands in for MiniJSON: hands the parsing to System.Text.Json and gives back the plain types its callers cast.
using System.Linq;
using System.Text.Json;

namespace MiniJSON {
	public static class Json {
		/// <summary>
		/// Gives back Dictionary&lt;string,object&gt;, List&lt;object&gt;, string, long, double, bool or null.
		/// </summary>
		public static object Deserialize(string json){
			using (JsonDocument document = JsonDocument.Parse(json)) {
				return Convert(document.RootElement);
			}
		}

		static object Convert(JsonElement element){
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				return element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
			case JsonValueKind.Array:
				return element.EnumerateArray().Select(Convert).ToList();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				return element.TryGetInt64(out long number) ? number : element.GetDouble();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return element.GetBoolean();
			default:
				return null;
			}
		}
	}
}
