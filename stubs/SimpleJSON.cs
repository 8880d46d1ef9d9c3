// Small replacement for SimpleJSON, which no registry serves, on System.Text.Json: JSON.Parse, the
// index by position and by key, and Value ("" for a missing entry).
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse( string aJSON )
		{
			return new JSONNode( JsonNode.Parse( aJSON ) );
		}
	}

	public class JSONNode
	{
		readonly JsonNode _node;

		internal JSONNode( JsonNode node )
		{
			_node = node;
		}

		public JSONNode this[int aIndex]
		{
			get { return new JSONNode( _node is JsonArray array && aIndex >= 0 && aIndex < array.Count ? array[aIndex] : null ); }
		}

		public JSONNode this[string aKey]
		{
			get { return new JSONNode( ( _node as JsonObject )?[aKey] ); }
		}

		public string Value
		{
			get { return _node is JsonValue value ? value.ToString() : ""; }
		}
	}
}
