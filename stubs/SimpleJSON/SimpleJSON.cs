// Stand-in for the SimpleJSON library (outside code, not served as a package): a small working
// replacement written from its callers in src/ (the four SimpleJSON_*Wrap files, veltelix/AidJson.cs
// and veltelix_AidJsonWrap.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace SimpleJSON
{
	/// <summary>
	/// Base of all nodes. A plain JSONNode stands for a missing or empty value: it is what the
	/// indexers return for a key or position that is not there. It reads as "" / 0 / false, has no
	/// children, ignores writes, prints as null and compares equal to null.
	/// </summary>
	public class JSONNode
	{
		// Tags of the binary form written by Serialize and read by Deserialize.
		internal const byte TagEmpty = 0;
		internal const byte TagArray = 1;
		internal const byte TagClass = 2;
		internal const byte TagString = 3;
		internal const byte TagNumber = 4;
		internal const byte TagBool = 5;
		internal const byte TagNull = 6;

		public virtual JSONNode this[string aKey]
		{
			get { return new JSONNode(); }
			set { }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return new JSONNode(); }
			set { }
		}

		public virtual string Value
		{
			get { return ""; }
			set { }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual IEnumerable<JSONNode> Childs
		{
			get { yield break; }
		}

		/// <summary>Every node below this one, depth first, each node before its own children.</summary>
		public IEnumerable<JSONNode> DeepChilds
		{
			get
			{
				foreach (JSONNode child in Childs)
				{
					yield return child;
					foreach (JSONNode deeper in child.DeepChilds)
					{
						yield return deeper;
					}
				}
			}
		}

		public virtual void Add(string aKey, JSONNode aItem)
		{
		}

		public void Add(JSONNode aItem)
		{
			Add(null, aItem);
		}

		/// <summary>The Remove overloads return the removed node, or null when nothing was removed.</summary>
		public virtual JSONNode Remove(string aKey)
		{
			return null;
		}

		public virtual JSONNode Remove(int aIndex)
		{
			return null;
		}

		public virtual JSONNode Remove(JSONNode aNode)
		{
			return null;
		}

		public JSONNode GetValue(string aKey)
		{
			return this[aKey];
		}

		/// <summary>Stores aValue as string data under aKey and returns the stored node.</summary>
		public JSONNode SetValue(string aKey, string aValue)
		{
			JSONNode node = new JSONData(aValue);
			this[aKey] = node;
			return node;
		}

		public int AsInt
		{
			get
			{
				int result;
				if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
				{
					return result;
				}
				return (int)AsDouble;
			}
			set { Assign(value.ToString(CultureInfo.InvariantCulture), JSONData.Kind.Number); }
		}

		public float AsFloat
		{
			get { return (float)AsDouble; }
			set { AssignNumber(value.ToString("R", CultureInfo.InvariantCulture), float.IsNaN(value) || float.IsInfinity(value)); }
		}

		public double AsDouble
		{
			get
			{
				double result;
				if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
				{
					return result;
				}
				return 0;
			}
			set { AssignNumber(value.ToString("R", CultureInfo.InvariantCulture), double.IsNaN(value) || double.IsInfinity(value)); }
		}

		public bool AsBool
		{
			get
			{
				bool result;
				if (bool.TryParse(Value, out result))
				{
					return result;
				}
				return AsDouble != 0;
			}
			set { Assign(value ? "true" : "false", JSONData.Kind.Bool); }
		}

		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public JSONClass AsObject
		{
			get { return this as JSONClass; }
		}

		/// <summary>Sets the data of a JSONData; other nodes ignore it.</summary>
		internal virtual void Assign(string aText, JSONData.Kind aKind)
		{
		}

		private void AssignNumber(string aText, bool aNotFinite)
		{
			// NaN and infinities have no JSON number form, so they are kept as strings.
			Assign(aText, aNotFinite ? JSONData.Kind.String : JSONData.Kind.Number);
		}

		/// <summary>Replaces a null child by a JSON null, so containers never hold null.</summary>
		internal static JSONNode OrNull(JSONNode aNode)
		{
			return (object)aNode != null ? aNode : new JSONData((string)null);
		}

		// ---- Equality: nodes are equal only when they are the same object, except that a
		// missing node (a plain JSONNode) also equals null, as the library's lazy node does. ----

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && (object)a != null && a.GetType() == typeof(JSONNode))
			{
				return true;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		// ---- Text form ----

		/// <summary>Compact JSON text.</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb, null, 0);
			return sb.ToString();
		}

		/// <summary>Indented JSON text; aPrefix is the indentation added for each nesting level.</summary>
		public string ToString(string aPrefix)
		{
			StringBuilder sb = new StringBuilder();
			Write(sb, aPrefix ?? "", 0);
			return sb.ToString();
		}

		/// <summary>Appends the JSON text; aIndent null means compact output.</summary>
		internal virtual void Write(StringBuilder sb, string aIndent, int aLevel)
		{
			sb.Append("null");
		}

		internal static void NewLine(StringBuilder sb, string aIndent, int aLevel)
		{
			sb.Append('\n');
			for (int i = 0; i < aLevel; i++)
			{
				sb.Append(aIndent);
			}
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ')
						{
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}
			sb.Append('"');
		}

		/// <summary>
		/// Parses JSON text. Objects become JSONClass, arrays JSONArray, and strings, numbers,
		/// true, false and null become JSONData. Empty or blank text gives null; malformed text
		/// throws FormatException.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			return new Parser(aJSON ?? "").ReadDocument();
		}

		private sealed class Parser
		{
			private readonly string text;
			private int pos;

			public Parser(string aText)
			{
				text = aText;
			}

			public JSONNode ReadDocument()
			{
				SkipSpace();
				if (pos >= text.Length)
				{
					return null;
				}
				JSONNode node = ReadValue();
				SkipSpace();
				if (pos < text.Length)
				{
					throw Error("unexpected text after the value");
				}
				return node;
			}

			private JSONNode ReadValue()
			{
				SkipSpace();
				if (pos >= text.Length)
				{
					throw Error("unexpected end of text");
				}
				char c = text[pos];
				if (c == '{')
				{
					return ReadObject();
				}
				if (c == '[')
				{
					return ReadArray();
				}
				if (c == '"')
				{
					return new JSONData(ReadString(), JSONData.Kind.String);
				}
				if (c == '-' || (c >= '0' && c <= '9'))
				{
					return ReadNumber();
				}
				if (Word("true"))
				{
					return new JSONData("true", JSONData.Kind.Bool);
				}
				if (Word("false"))
				{
					return new JSONData("false", JSONData.Kind.Bool);
				}
				if (Word("null"))
				{
					return new JSONData(null, JSONData.Kind.Null);
				}
				throw Error("unexpected character '" + c + "'");
			}

			private JSONNode ReadObject()
			{
				JSONClass node = new JSONClass();
				pos++;
				SkipSpace();
				if (Peek() == '}')
				{
					pos++;
					return node;
				}
				while (true)
				{
					SkipSpace();
					if (Peek() != '"')
					{
						throw Error("expected a string key");
					}
					string key = ReadString();
					SkipSpace();
					Expect(':');
					node.Add(key, ReadValue());
					SkipSpace();
					if (Peek() == ',')
					{
						pos++;
						continue;
					}
					Expect('}');
					return node;
				}
			}

			private JSONNode ReadArray()
			{
				JSONArray node = new JSONArray();
				pos++;
				SkipSpace();
				if (Peek() == ']')
				{
					pos++;
					return node;
				}
				while (true)
				{
					node.Add(ReadValue());
					SkipSpace();
					if (Peek() == ',')
					{
						pos++;
						continue;
					}
					Expect(']');
					return node;
				}
			}

			private string ReadString()
			{
				StringBuilder sb = new StringBuilder();
				pos++;
				while (true)
				{
					if (pos >= text.Length)
					{
						throw Error("unterminated string");
					}
					char c = text[pos++];
					if (c == '"')
					{
						return sb.ToString();
					}
					if (c != '\\')
					{
						sb.Append(c);
						continue;
					}
					if (pos >= text.Length)
					{
						throw Error("unterminated string");
					}
					char e = text[pos++];
					switch (e)
					{
						case '"': sb.Append('"'); break;
						case '\\': sb.Append('\\'); break;
						case '/': sb.Append('/'); break;
						case 'b': sb.Append('\b'); break;
						case 'f': sb.Append('\f'); break;
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						case 't': sb.Append('\t'); break;
						case 'u':
							int code;
							if (pos + 4 > text.Length || !int.TryParse(text.Substring(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
							{
								throw Error("bad \\u escape");
							}
							sb.Append((char)code);
							pos += 4;
							break;
						default:
							throw Error("bad escape '\\" + e + "'");
					}
				}
			}

			private JSONNode ReadNumber()
			{
				int start = pos;
				while (pos < text.Length && "+-0123456789.eE".IndexOf(text[pos]) >= 0)
				{
					pos++;
				}
				string number = text.Substring(start, pos - start);
				double unused;
				if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out unused))
				{
					pos = start;
					throw Error("bad number '" + number + "'");
				}
				return new JSONData(number, JSONData.Kind.Number);
			}

			private bool Word(string aWord)
			{
				if (string.CompareOrdinal(text, pos, aWord, 0, aWord.Length) != 0)
				{
					return false;
				}
				pos += aWord.Length;
				return true;
			}

			private char Peek()
			{
				return pos < text.Length ? text[pos] : '\0';
			}

			private void Expect(char c)
			{
				if (Peek() != c)
				{
					throw Error("expected '" + c + "'");
				}
				pos++;
			}

			private void SkipSpace()
			{
				// A byte order mark left at the start of file text is skipped like white space.
				while (pos < text.Length && (char.IsWhiteSpace(text[pos]) || text[pos] == '\uFEFF'))
				{
					pos++;
				}
			}

			private Exception Error(string aMessage)
			{
				return new FormatException("JSON parse error at position " + pos + ": " + aMessage);
			}
		}

		// ---- Binary form: a tag byte, then the data (see the Tag constants). ----

		public virtual void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write(TagEmpty);
		}

		public static JSONNode Deserialize(BinaryReader aReader)
		{
			byte tag = aReader.ReadByte();
			switch (tag)
			{
				case TagEmpty:
					return new JSONNode();
				case TagArray:
				{
					JSONArray array = new JSONArray();
					int count = aReader.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						array.Add(Deserialize(aReader));
					}
					return array;
				}
				case TagClass:
				{
					JSONClass obj = new JSONClass();
					int count = aReader.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						string key = aReader.ReadString();
						obj.Add(key, Deserialize(aReader));
					}
					return obj;
				}
				case TagString:
					return new JSONData(aReader.ReadString(), JSONData.Kind.String);
				case TagNumber:
					return new JSONData(aReader.ReadString(), JSONData.Kind.Number);
				case TagBool:
					return new JSONData(aReader.ReadString(), JSONData.Kind.Bool);
				case TagNull:
					return new JSONData(null, JSONData.Kind.Null);
				default:
					throw new InvalidDataException("Unknown SimpleJSON binary tag " + tag);
			}
		}

		public void SaveToStream(Stream aData)
		{
			using (BinaryWriter writer = new BinaryWriter(aData, Encoding.UTF8, true))
			{
				Serialize(writer);
			}
		}

		public static JSONNode LoadFromStream(Stream aData)
		{
			using (BinaryReader reader = new BinaryReader(aData, Encoding.UTF8, true))
			{
				return Deserialize(reader);
			}
		}

		public void SaveToFile(string aFileName)
		{
			using (FileStream file = File.Create(aFileName))
			{
				SaveToStream(file);
			}
		}

		public static JSONNode LoadFromFile(string aFileName)
		{
			using (FileStream file = File.OpenRead(aFileName))
			{
				return LoadFromStream(file);
			}
		}

		public string SaveToBase64()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				SaveToStream(stream);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public static JSONNode LoadFromBase64(string aBase64)
		{
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(aBase64)))
			{
				return LoadFromStream(stream);
			}
		}

		// The compressed variants wrap the same binary form in a DeflateStream.

		public void SaveToCompressedStream(Stream aData)
		{
			using (DeflateStream zip = new DeflateStream(aData, CompressionMode.Compress, true))
			{
				SaveToStream(zip);
			}
		}

		public static JSONNode LoadFromCompressedStream(Stream aData)
		{
			using (DeflateStream zip = new DeflateStream(aData, CompressionMode.Decompress, true))
			{
				return LoadFromStream(zip);
			}
		}

		public void SaveToCompressedFile(string aFileName)
		{
			using (FileStream file = File.Create(aFileName))
			{
				SaveToCompressedStream(file);
			}
		}

		public static JSONNode LoadFromCompressedFile(string aFileName)
		{
			using (FileStream file = File.OpenRead(aFileName))
			{
				return LoadFromCompressedStream(file);
			}
		}

		public string SaveToCompressedBase64()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				SaveToCompressedStream(stream);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public static JSONNode LoadFromCompressedBase64(string aBase64)
		{
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(aBase64)))
			{
				return LoadFromCompressedStream(stream);
			}
		}
	}

	/// <summary>A JSON array. Reading past the end gives an empty node; writing past the end appends.</summary>
	public class JSONArray : JSONNode
	{
		private readonly List<JSONNode> list = new List<JSONNode>();

		public JSONArray()
		{
		}

		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < list.Count ? list[aIndex] : new JSONNode(); }
			set
			{
				if (aIndex >= 0 && aIndex < list.Count)
				{
					list[aIndex] = OrNull(value);
				}
				else
				{
					list.Add(OrNull(value));
				}
			}
		}

		/// <summary>An array has no keys: reading by key gives an empty node, writing appends.</summary>
		public override JSONNode this[string aKey]
		{
			get { return new JSONNode(); }
			set { list.Add(OrNull(value)); }
		}

		public override int Count
		{
			get { return list.Count; }
		}

		public override IEnumerable<JSONNode> Childs
		{
			get
			{
				foreach (JSONNode node in list)
				{
					yield return node;
				}
			}
		}

		/// <summary>Appends aItem; the key is ignored.</summary>
		public override void Add(string aKey, JSONNode aItem)
		{
			list.Add(OrNull(aItem));
		}

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= list.Count)
			{
				return null;
			}
			JSONNode node = list[aIndex];
			list.RemoveAt(aIndex);
			return node;
		}

		public override JSONNode Remove(JSONNode aNode)
		{
			int index = list.FindIndex(n => ReferenceEquals(n, aNode));
			return index >= 0 ? Remove(index) : null;
		}

		public JSONNode[] getList()
		{
			return list.ToArray();
		}

		/// <summary>Enumerates the elements as JSONNode.</summary>
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		internal override void Write(StringBuilder sb, string aIndent, int aLevel)
		{
			sb.Append('[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(',');
				}
				if (aIndent != null)
				{
					NewLine(sb, aIndent, aLevel + 1);
				}
				list[i].Write(sb, aIndent, aLevel + 1);
			}
			if (aIndent != null && list.Count > 0)
			{
				NewLine(sb, aIndent, aLevel);
			}
			sb.Append(']');
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write(TagArray);
			aWriter.Write(list.Count);
			foreach (JSONNode node in list)
			{
				node.Serialize(aWriter);
			}
		}
	}

	/// <summary>A JSON object. Keys keep the order in which they were first added.</summary>
	public class JSONClass : JSONNode
	{
		private readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();
		private readonly List<string> keys = new List<string>();

		public JSONClass()
		{
		}

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				return aKey != null && items.TryGetValue(aKey, out node) ? node : new JSONNode();
			}
			set { Add(aKey, value); }
		}

		/// <summary>By position in key order. Writing past the end adds under a generated key.</summary>
		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < keys.Count ? items[keys[aIndex]] : new JSONNode(); }
			set { Add(aIndex >= 0 && aIndex < keys.Count ? keys[aIndex] : null, value); }
		}

		public override int Count
		{
			get { return keys.Count; }
		}

		public override IEnumerable<JSONNode> Childs
		{
			get
			{
				foreach (string key in keys)
				{
					yield return items[key];
				}
			}
		}

		/// <summary>Adds or replaces the value under aKey. A null key gets a generated unused key.</summary>
		public override void Add(string aKey, JSONNode aItem)
		{
			if (aKey == null)
			{
				int n = keys.Count;
				while (items.ContainsKey(n.ToString(CultureInfo.InvariantCulture)))
				{
					n++;
				}
				aKey = n.ToString(CultureInfo.InvariantCulture);
			}
			if (!items.ContainsKey(aKey))
			{
				keys.Add(aKey);
			}
			items[aKey] = OrNull(aItem);
		}

		public override JSONNode Remove(string aKey)
		{
			JSONNode node;
			if (aKey == null || !items.TryGetValue(aKey, out node))
			{
				return null;
			}
			items.Remove(aKey);
			keys.Remove(aKey);
			return node;
		}

		public override JSONNode Remove(int aIndex)
		{
			return aIndex >= 0 && aIndex < keys.Count ? Remove(keys[aIndex]) : null;
		}

		public override JSONNode Remove(JSONNode aNode)
		{
			foreach (string key in keys)
			{
				if (ReferenceEquals(items[key], aNode))
				{
					return Remove(key);
				}
			}
			return null;
		}

		/// <summary>Enumerates the members as KeyValuePair&lt;string, JSONNode&gt;, in key order.</summary>
		public IEnumerator GetEnumerator()
		{
			foreach (string key in keys)
			{
				yield return new KeyValuePair<string, JSONNode>(key, items[key]);
			}
		}

		internal override void Write(StringBuilder sb, string aIndent, int aLevel)
		{
			sb.Append('{');
			for (int i = 0; i < keys.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(',');
				}
				if (aIndent != null)
				{
					NewLine(sb, aIndent, aLevel + 1);
				}
				WriteString(sb, keys[i]);
				sb.Append(aIndent != null ? ": " : ":");
				items[keys[i]].Write(sb, aIndent, aLevel + 1);
			}
			if (aIndent != null && keys.Count > 0)
			{
				NewLine(sb, aIndent, aLevel);
			}
			sb.Append('}');
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write(TagClass);
			aWriter.Write(keys.Count);
			foreach (string key in keys)
			{
				aWriter.Write(key);
				items[key].Serialize(aWriter);
			}
		}
	}

	/// <summary>
	/// A JSON string, number, true/false or null. Value gives the text ("" for null); setting
	/// Value makes it a string, setting AsInt/AsFloat/AsDouble a number and AsBool a boolean.
	/// </summary>
	public class JSONData : JSONNode
	{
		internal enum Kind
		{
			String,
			Number,
			Bool,
			Null,
		}

		private string data = "";
		private Kind kind = Kind.Null;

		/// <summary>String data; a null string gives a JSON null.</summary>
		public JSONData(string aData)
		{
			Assign(aData, Kind.String);
		}

		public JSONData(double aData)
		{
			AsDouble = aData;
		}

		internal JSONData(string aData, Kind aKind)
		{
			Assign(aData, aKind);
		}

		public override string Value
		{
			get { return data; }
			set { Assign(value, Kind.String); }
		}

		internal override void Assign(string aText, Kind aKind)
		{
			data = aText ?? "";
			kind = aText == null ? Kind.Null : aKind;
		}

		internal override void Write(StringBuilder sb, string aIndent, int aLevel)
		{
			switch (kind)
			{
				case Kind.String: WriteString(sb, data); break;
				case Kind.Null: sb.Append("null"); break;
				default: sb.Append(data); break;
			}
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			switch (kind)
			{
				case Kind.String: aWriter.Write(TagString); break;
				case Kind.Number: aWriter.Write(TagNumber); break;
				case Kind.Bool: aWriter.Write(TagBool); break;
				default: aWriter.Write(TagNull); return;
			}
			aWriter.Write(data);
		}
	}
}
