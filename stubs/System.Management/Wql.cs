// Stand-in for the WMI service: parses and evaluates the WQL the project emits. Keywords are case-insensitive.
//   SELECT (* | name {, name}) FROM class [WHERE cond]
//   SELECT * FROM __Instance{Operation|Creation|Modification|Deletion}Event [WITHIN n] WHERE TargetInstance ISA 'class'
//   ASSOCIATORS OF {class.key='value'} WHERE AssocClass=class [Role=name]
//   cond := and {OR and};  and := atom {AND atom}
//   atom := '(' cond ')' | name IS [NOT] NULL | name op (number | string | NULL);  op := = <> != < <= > >=
// Strings are quoted with ' or " and escape with \. A number literal compares numerically, a string literal as
// case-insensitive text (so DMTF dates compare as text); = NULL and <> NULL test for a missing value.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Management
{
    internal sealed class WqlSelect
    {
        public string ClassName;
        public string[] Fields;
        public Func<ManagementBaseObject, bool> Where = o => true;
    }

    internal sealed class WqlEvent
    {
        public string EventClass;
        public string TargetClass;
    }

    internal sealed class WqlAssociators
    {
        public string SourceClass, Key, Value, AssocClass, Role;
    }

    internal sealed class Wql
    {
        private static readonly Regex Token = new Regex(@"\G(?:(?<s>'(?:[^'\\]|\\.)*'|""(?:[^""\\]|\\.)*"")|(?<n>-?\d+(?:\.\d+)?)|(?<w>[A-Za-z_]\w*)|(?<o><=|>=|<>|!=|[=<>(),*{}.]))");
        private static readonly HashSet<string> Operators = new HashSet<string> { "=", "<>", "!=", "<", "<=", ">", ">=" };
        private readonly List<KeyValuePair<char, string>> _tokens = new List<KeyValuePair<char, string>>();
        private int _i;

        private Wql(string text)
        {
            for (int pos = 0; pos < text.Length;)
            {
                if (char.IsWhiteSpace(text[pos])) { pos++; continue; }
                var m = Token.Match(text, pos);
                if (!m.Success) throw Invalid();
                char kind = m.Groups["s"].Success ? 's' : m.Groups["n"].Success ? 'n' : m.Groups["w"].Success ? 'w' : 'o';
                _tokens.Add(new KeyValuePair<char, string>(kind, kind == 's' ? Unquote(m.Value) : m.Value));
                pos += m.Length;
            }
        }

        /// <summary>Returns a WqlSelect, WqlEvent or WqlAssociators; throws ManagementException("Invalid query").</summary>
        public static object Parse(string text) => new Wql(text ?? "").Query();

        public static string Unquote(string quoted) =>
            quoted.Length > 1 && (quoted[0] == '\'' || quoted[0] == '"') ? Regex.Replace(quoted.Substring(1, quoted.Length - 2), @"\\(.)", "$1") : quoted;

        private static ManagementException Invalid() => new ManagementException("Invalid query");

        private object Query()
        {
            object query;
            if (Accept("ASSOCIATORS"))
            {
                var a = new WqlAssociators();
                Expect("OF"); Expect("{");
                a.SourceClass = Next('w'); Expect(".");
                a.Key = Next('w'); Expect("=");
                a.Value = Literal().Value; Expect("}");
                Expect("WHERE");
                while (_i < _tokens.Count)
                {
                    var name = Next('w'); Expect("=");
                    if (name.Equals("AssocClass", StringComparison.OrdinalIgnoreCase)) a.AssocClass = Next('w');
                    else if (name.Equals("Role", StringComparison.OrdinalIgnoreCase)) a.Role = Next('w');
                    else throw Invalid();
                }
                query = a;
            }
            else
            {
                Expect("SELECT");
                string[] fields = null;
                if (!Accept("*"))
                {
                    var list = new List<string> { Next('w') };
                    while (Accept(",")) list.Add(Next('w'));
                    fields = list.ToArray();
                }
                Expect("FROM");
                var cls = Next('w');
                if (cls.StartsWith("__Instance", StringComparison.OrdinalIgnoreCase))
                {
                    if (fields != null) throw Invalid();
                    if (Accept("WITHIN")) Next('n');
                    Expect("WHERE"); Expect("TargetInstance"); Expect("ISA");
                    query = new WqlEvent { EventClass = cls, TargetClass = Next('s') };
                }
                else
                {
                    var select = new WqlSelect { ClassName = cls, Fields = fields };
                    if (Accept("WHERE")) select.Where = Or();
                    query = select;
                }
            }
            if (_i < _tokens.Count) throw Invalid();
            return query;
        }

        private Func<ManagementBaseObject, bool> Or()
        {
            var left = And();
            while (Accept("OR")) { var a = left; var b = And(); left = o => a(o) || b(o); }
            return left;
        }

        private Func<ManagementBaseObject, bool> And()
        {
            var left = Atom();
            while (Accept("AND")) { var a = left; var b = Atom(); left = o => a(o) && b(o); }
            return left;
        }

        private Func<ManagementBaseObject, bool> Atom()
        {
            if (Accept("("))
            {
                var inner = Or();
                Expect(")");
                return inner;
            }
            var name = Next('w');
            if (Accept("IS"))
            {
                bool not = Accept("NOT");
                Expect("NULL");
                return o => (Value(o, name) == null) == !not;
            }
            var op = Next('o');
            if (!Operators.Contains(op)) throw Invalid();
            if (Accept("NULL"))
            {
                if (op == "=") return o => Value(o, name) == null;
                if (op == "<>" || op == "!=") return o => Value(o, name) != null;
                throw Invalid();
            }
            var literal = Literal();
            return o => Compare(Value(o, name), literal, op);
        }

        private static object Value(ManagementBaseObject o, string name) => o.Props.TryGetValue(name, out var v) ? v : null;

        private static bool Compare(object value, KeyValuePair<char, string> literal, string op)
        {
            if (value == null) return false;
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            int c = literal.Key == 'n' && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                ? number.CompareTo(decimal.Parse(literal.Value, CultureInfo.InvariantCulture))
                : string.Compare(text, literal.Value, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "=": return c == 0;
                case "<>": case "!=": return c != 0;
                case "<": return c < 0;
                case "<=": return c <= 0;
                case ">": return c > 0;
                default: return c >= 0;
            }
        }

        private KeyValuePair<char, string> Literal()
        {
            if (_i >= _tokens.Count || (_tokens[_i].Key != 's' && _tokens[_i].Key != 'n')) throw Invalid();
            return _tokens[_i++];
        }

        private string Next(char kind)
        {
            if (_i >= _tokens.Count || _tokens[_i].Key != kind) throw Invalid();
            return _tokens[_i++].Value;
        }

        private bool Accept(string text)
        {
            if (_i >= _tokens.Count || _tokens[_i].Key == 's' || !_tokens[_i].Value.Equals(text, StringComparison.OrdinalIgnoreCase)) return false;
            _i++;
            return true;
        }

        private void Expect(string text)
        {
            if (!Accept(text)) throw Invalid();
        }
    }
}
