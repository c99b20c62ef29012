// Replacement for the SimpleJSON reader, written from the game's calls to it; the parsing is
// System.Text.Json's.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return new JSONNode(JsonDocument.Parse(aJSON).RootElement); }
    }

    /// <summary>
    /// A key or index that isn't there gives a node that equals null, converts to a null string
    /// and can itself be indexed.
    /// </summary>
    public class JSONNode
    {
        readonly JsonElement? value;

        internal JSONNode(JsonElement? value) { this.value = value; }

        public JSONNode this[int aIndex]
        {
            get
            {
                bool there = value?.ValueKind == JsonValueKind.Array && aIndex < value.Value.GetArrayLength();
                return new JSONNode(there ? value.Value[aIndex] : null);
            }
        }

        public JSONNode this[string aKey]
        {
            get
            {
                JsonElement found = default;
                bool there = value?.ValueKind == JsonValueKind.Object && value.Value.TryGetProperty(aKey, out found);
                return new JSONNode(there ? found : null);
            }
        }

        /// <summary>The bare value: a string without its quotes, anything else as its JSON text.</summary>
        public static implicit operator string(JSONNode d)
        {
            if (d?.value == null) return null;
            return d.value.Value.ValueKind == JsonValueKind.String ? d.value.Value.GetString() : d.value.Value.GetRawText();
        }

        public static bool operator ==(JSONNode a, object b) { return b == null ? a?.value == null : ReferenceEquals(a, b); }

        public static bool operator !=(JSONNode a, object b) { return !(a == b); }

        public override bool Equals(object obj) { return this == obj; }

        public override int GetHashCode() { return value.GetHashCode(); }

        /// <summary>The JSON text: a string keeps its quotes.</summary>
        public override string ToString() { return value?.GetRawText() ?? string.Empty; }
    }
}
