// Working replacement for MiniJSON (the JSON script the game calls as MiniJSON.jsonDecode in
// C_SendMessageManager.cs, WeiBoSDK.cs and Player_Activiybouns_Manager.cs): parses JSON text into
// Hashtable (objects), ArrayList (arrays), string, double (numbers), bool and null.
using System.Collections;
using System.Globalization;
using System.Text;

/// <summary>
/// Unlike the public MiniJSON, which also offers jsonEncode, this stub only decodes.
/// </summary>
public class MiniJSON
{
    /// <summary>Returns the decoded value, or null when json is null or not valid JSON.</summary>
    public static object jsonDecode(string json)
    {
        if (json == null)
            return null;
        Parser parser = new Parser(json);
        object value;
        if (!parser.ParseValue(out value))
            return null;
        parser.SkipWhite();
        if (!parser.AtEnd)
            return null;
        return value;
    }

    private class Parser
    {
        private readonly string json;
        private int index;

        public Parser(string json)
        {
            this.json = json;
        }

        public bool AtEnd
        {
            get { return index >= json.Length; }
        }

        public void SkipWhite()
        {
            while (index < json.Length && char.IsWhiteSpace(json[index]))
                index++;
        }

        public bool ParseValue(out object value)
        {
            value = null;
            SkipWhite();
            if (AtEnd)
                return false;
            char c = json[index];
            switch (c)
            {
                case '{':
                    return ParseObject(out value);
                case '[':
                    return ParseArray(out value);
                case '"':
                    string s;
                    bool ok = ParseString(out s);
                    value = s;
                    return ok;
                case 't':
                    value = true;
                    return Literal("true");
                case 'f':
                    value = false;
                    return Literal("false");
                case 'n':
                    value = null;
                    return Literal("null");
                default:
                    if (c == '-' || (c >= '0' && c <= '9'))
                        return ParseNumber(out value);
                    return false;
            }
        }

        private bool Literal(string word)
        {
            if (string.CompareOrdinal(json, index, word, 0, word.Length) != 0)
                return false;
            index += word.Length;
            return true;
        }

        private bool ParseObject(out object value)
        {
            value = null;
            Hashtable table = new Hashtable();
            index++; // '{'
            SkipWhite();
            if (!AtEnd && json[index] == '}')
            {
                index++;
                value = table;
                return true;
            }
            while (true)
            {
                SkipWhite();
                if (AtEnd || json[index] != '"')
                    return false;
                string key;
                if (!ParseString(out key))
                    return false;
                SkipWhite();
                if (AtEnd || json[index] != ':')
                    return false;
                index++;
                object item;
                if (!ParseValue(out item))
                    return false;
                table[key] = item;
                SkipWhite();
                if (AtEnd)
                    return false;
                if (json[index] == ',')
                {
                    index++;
                    continue;
                }
                if (json[index] == '}')
                {
                    index++;
                    value = table;
                    return true;
                }
                return false;
            }
        }

        private bool ParseArray(out object value)
        {
            value = null;
            ArrayList list = new ArrayList();
            index++; // '['
            SkipWhite();
            if (!AtEnd && json[index] == ']')
            {
                index++;
                value = list;
                return true;
            }
            while (true)
            {
                object item;
                if (!ParseValue(out item))
                    return false;
                list.Add(item);
                SkipWhite();
                if (AtEnd)
                    return false;
                if (json[index] == ',')
                {
                    index++;
                    continue;
                }
                if (json[index] == ']')
                {
                    index++;
                    value = list;
                    return true;
                }
                return false;
            }
        }

        private bool ParseString(out string value)
        {
            value = null;
            StringBuilder sb = new StringBuilder();
            index++; // opening quote
            while (index < json.Length)
            {
                char c = json[index++];
                if (c == '"')
                {
                    value = sb.ToString();
                    return true;
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (index >= json.Length)
                    return false;
                char e = json[index++];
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
                        if (index + 4 > json.Length
                            || !int.TryParse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                            return false;
                        sb.Append((char)code);
                        index += 4;
                        break;
                    default:
                        return false;
                }
            }
            return false;
        }

        private bool ParseNumber(out object value)
        {
            value = null;
            int start = index;
            while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) >= 0)
                index++;
            double number;
            if (!double.TryParse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return false;
            value = number;
            return true;
        }
    }
}
