// Stand-in for the Unity engine (UnityEngine): prefabs and scene wiring. A prefab ships as a plain view, a text file
// <path>.prefab under Resources, which Resources.Load builds into an asset object tree. One object a line, its depth
// by indentation (two spaces a level), "//" starts a comment:
//     name: Component Component(field=value, field=value) ...
// A leading "!" makes the object inactive; "name#tag" gives it that tag. A value is "@" (the root of the object's
// tree), "@a/b" (the object at that path from that root), "@/r/a/b" (under the scene's root r) or "@./a/b" (from the
// component's own object; a GameObject, Transform or component field gets that object, its transform or its component
// of the field's type), "*n" (an array or list of n elements; object elements are children named field0..field{n-1} of
// the holder, elements of a plain [Serializable] class are made with its parameterless constructor, as Unity makes
// them inline), "[v, v]" (the listed values), "{a=v, b=v}" (such a class's object with those fields set, e.g. in a
// list: [{a=1}, {a=2}]; a struct's value so, its properties too, e.g. a Bounds "{center=[x, y, z], extents=[x, y, z]}"),
// "$path" (the prefab at that Resources path), "null" (left empty, as the code fills it itself)
// or a literal (number, bool, enum name, text; "..." keeps commas). The pseudo-component "Transform(localScale=[x, y, z],
// localPosition=[x, y, z])" sets the object's own Transform (a Vector3 is "[x, y, z]"). A listed renderer carries a
// blank material (its art is not shipped).
// Then each component's public object fields that are still empty are wired as a scene file wires them (Wire).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class PrefabView
    {
        // The fields that a view or scene sets, so that wiring leaves them as set (null included).
        private static readonly HashSet<KeyValuePair<Component, FieldInfo>> s_Set = new HashSet<KeyValuePair<Component, FieldInfo>>();
        private static int s_Parsing;

        /// <summary>Builds the asset object tree of a view's text (not in the scene; Instantiate copies it).</summary>
        public static GameObject Build(string text)
        {
            List<GameObject> roots = Parse(text, true);
            if (roots.Count == 0) throw new FormatException("Empty view");
            return roots[0];
        }

        /// <summary>Builds a scene's objects from text in the same form, each top line a root, and wakes them once
        /// every field is set, root by root. A line "name &lt;- path" holds an instance of the prefab at that
        /// Resources path; a line naming an object that its parent already holds adds to that one.</summary>
        public static List<GameObject> Scene(string text)
        {
            List<GameObject> roots = Parse(text, false);
            foreach (GameObject root in roots) root.SetActive(true);
            return roots;
        }

        private static List<GameObject> Parse(string text, bool asset)
        {
            s_Parsing++;
            List<GameObject> roots = new List<GameObject>();
            List<GameObject> stack = new List<GameObject>();
            List<KeyValuePair<Component, string>> settings = new List<KeyValuePair<Component, string>>();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw;
                int comment = line.IndexOf("//", StringComparison.Ordinal);
                if (comment >= 0) line = line.Substring(0, comment);
                if (line.Trim().Length == 0) continue;
                int depth = (line.Length - line.TrimStart(' ').Length) / 2;
                line = line.Trim();
                bool inactive = line.StartsWith("!");
                if (inactive) line = line.Substring(1);
                int colon = line.IndexOf(':');
                if (depth > stack.Count) throw new FormatException("View line indented too deep: " + raw);
                stack.RemoveRange(depth, stack.Count - depth);
                string name = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                int hash = name.IndexOf('#');
                string tag = hash < 0 ? null : name.Substring(hash + 1).Trim();
                if (hash >= 0) name = name.Substring(0, hash).Trim();
                int arrow = name.IndexOf("<-", StringComparison.Ordinal);
                Transform parent = depth > 0 ? stack[depth - 1].transform : null;
                GameObject go;
                if (arrow >= 0)
                {
                    string path = name.Substring(arrow + 2).Trim();
                    go = asset ? Build(File.ReadAllText(Resources.ViewFile(path))) : (GameObject)Object.Instantiate(Resources.Load(path, typeof(GameObject)), parent);
                    name = name.Substring(0, arrow).Trim();
                }
                else if (parent != null && parent.Find(name) != null) go = parent.Find(name).gameObject;
                else go = asset ? GameObject.CreateAsset(name) : new GameObject(name);
                go.name = name;
                if (tag != null) go.tag = tag;
                if (inactive || (depth == 0 && !asset)) go.SetActive(false);
                if (parent != null) go.transform.parent = parent;
                else roots.Add(go);
                stack.Add(go);
                if (colon < 0) continue;
                foreach (string spec in Split(line.Substring(colon + 1), ' '))
                {
                    int open = spec.IndexOf('(');
                    string typeName = open < 0 ? spec : spec.Substring(0, open);
                    Type t = GameObject.FindType(typeName);
                    if (t == null) throw new FormatException("View names an unknown component " + typeName);
                    Component c = go.GetComponent(t) ?? go.AddComponent(t);
                    // A renderer's material is art (not shipped): it gets a blank one, as an imported model's has one.
                    if (c is Renderer && ((Renderer)c).sharedMaterial == null) ((Renderer)c).sharedMaterial = new Material((Shader)null) { name = "placeholder" };
                    if (open >= 0) settings.Add(new KeyValuePair<Component, string>(c, spec.Substring(open + 1, spec.LastIndexOf(')') - open - 1)));
                }
            }
            foreach (KeyValuePair<Component, string> s in settings)
                SetFields(s.Key, s.Value, s.Key.gameObject, s.Key.transform.root.gameObject, roots);
            foreach (GameObject root in roots)
                foreach (Component c in root.GetComponentsInChildren<Component>(true))
                    if (!(c is Transform)) Wire(c, c.gameObject, 4);
            if (--s_Parsing == 0) s_Set.Clear();
            return roots;
        }

        /// <summary>Sets "field=value, ..." on a component or an inline object; on a Transform or a struct, its own
        /// properties too. A component's fields set so are kept as set by the wiring.</summary>
        private static void SetFields(object target, string assignments, GameObject holder, GameObject root, List<GameObject> roots)
        {
            foreach (string assignment in Split(assignments, ','))
            {
                int eq = assignment.IndexOf('=');
                string fieldName = assignment.Substring(0, eq).Trim(), text = assignment.Substring(eq + 1).Trim();
                FieldInfo f = target.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                PropertyInfo p = f == null && (target is Transform || target is ValueType) ? target.GetType().GetProperty(fieldName) : null;
                if (p != null)
                {
                    // The object's own Transform: its local position, scale, angles as the inspector sets them (a struct's
                    // as its inspector shows them, e.g. a Bounds' center and extents).
                    p.SetValue(target, Value(p.PropertyType, fieldName, text, holder, root, roots));
                    continue;
                }
                if (f == null) throw new FormatException("View sets an unknown field " + target.GetType().Name + "." + fieldName);
                f.SetValue(target, Value(f.FieldType, fieldName, text, holder, root, roots));
                if (target is Component) s_Set.Add(new KeyValuePair<Component, FieldInfo>((Component)target, f));
            }
        }

        private static object Value(Type type, string field, string text, GameObject holder, GameObject root, List<GameObject> roots)
        {
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null && (text.StartsWith("*") || text.StartsWith("[")))
            {
                List<object> items = new List<object>();
                if (text.StartsWith("*"))
                {
                    int n = int.Parse(text.Substring(1), CultureInfo.InvariantCulture);
                    for (int i = 0; i < n; i++)
                        items.Add(IsObjectType(element) ? Reference(element, Child(holder, field + i, element)) : element.IsValueType || IsInline(element) ? Activator.CreateInstance(element, true) : null);
                }
                else
                {
                    foreach (string item in Split(text.Substring(1, text.Length - 2), ','))
                        items.Add(Value(element, field, item.Trim(), holder, root, roots));
                }
                IList list = type.IsArray ? (IList)Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (type.IsArray) list[i] = items[i];
                    else list.Add(items[i]);
                }
                return list;
            }
            if (text.StartsWith("@"))
            {
                if (text.StartsWith("@/"))
                {
                    // Another root of the scene: its name, then the path under it.
                    string[] rootAndPath = text.Substring(2).Split(new[] { '/' }, 2);
                    root = roots.Find(r => r.name == rootAndPath[0]);
                    text = "@" + (rootAndPath.Length > 1 ? rootAndPath[1] : "");
                }
                Transform at = text.Length == 1 ? root.transform : text.StartsWith("@./") ? holder.transform.Find(text.Substring(3)) : root.transform.Find(text.Substring(1));
                if (at == null) throw new FormatException("View refers to a missing object " + text);
                return Reference(type, at.gameObject);
            }
            if (text == "null") return null;
            if (type == typeof(Vector3) && text.StartsWith("["))
            {
                List<string> xyz = Split(text.Substring(1, text.Length - 2), ',');
                return new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
            }
            if (text.StartsWith("{") && (IsInline(type) || type.IsValueType))
            {
                // A plain serializable class's object (or a struct's value), its fields set as a component's are.
                object o = Activator.CreateInstance(type, true);
                SetFields(o, text.Substring(1, text.Length - 2), holder, root, roots);
                return o;
            }
            if (text.StartsWith("$")) return Reference(type, (GameObject)Resources.Load(text.Substring(1), typeof(GameObject)));
            if (text.StartsWith("\"")) text = text.Substring(1, text.Length - 2);
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static bool IsObjectType(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        }

        /// <summary>A plain [Serializable] class (not an engine object), which Unity serializes inline.</summary>
        private static bool IsInline(Type t)
        {
            return t.IsClass && !t.IsAbstract && t != typeof(string) && t.IsSerializable && !IsObjectType(t) && !typeof(Object).IsAssignableFrom(t);
        }

        private static object Reference(Type type, GameObject go)
        {
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            return go.GetComponent(type) ?? go.AddComponent(type);
        }

        private static GameObject Child(GameObject parent, string name, Type component)
        {
            GameObject go = parent.m_IsAsset ? GameObject.CreateAsset(name) : new GameObject(name);
            go.transform.parent = parent.transform;
            if (component != null && component != typeof(GameObject) && component != typeof(Transform)) go.AddComponent(component);
            return go;
        }

        /// <summary>What a scene file (or a prefab) sets in the inspector: each public GameObject, Transform or
        /// component field of a game component left empty gets the child of that name (made if missing) with that
        /// component; a component field whose type an object above holds refers to that one. Objects made here are wired in turn. Only the
        /// engine's and the UI library's components are made so: the game's own are those that the view or scene lists
        /// (a field naming one refers to the listed child of that name), the rest is left to the code.</summary>
        public static void Wire(Component c, GameObject go, int depth)
        {
            if (IsLibrary(c.GetType())) return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(c) != null || s_Set.Contains(new KeyValuePair<Component, FieldInfo>(c, f)) || !(f.FieldType == typeof(GameObject) || (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract))) continue;
                Transform existing = go.transform.Find(f.Name);
                if (existing == null && f.FieldType != typeof(GameObject) && f.FieldType != typeof(Transform))
                {
                    Component[] up = go.GetComponentsInParent(f.FieldType, true);
                    if (up.Length > 0) { f.SetValue(c, up[0]); continue; }
                    if (!IsLibrary(f.FieldType)) continue;
                }
                GameObject child = existing != null ? existing.gameObject : Child(go, f.Name, null);
                bool made = existing == null || (f.FieldType != typeof(GameObject) && f.FieldType != typeof(Transform) && child.GetComponent(f.FieldType) == null);
                f.SetValue(c, Reference(f.FieldType, child));
                if (made && depth > 0)
                    foreach (Component added in child.GetComponents<Component>())
                        if (!(added is Transform)) Wire(added, child, depth - 1);
            }
        }

        /// <summary>The engine's and the UI library's types (their components keep their own defaults).</summary>
        private static bool IsLibrary(Type t)
        {
            string name = t.Assembly.GetName().Name;
            return name == "UnityEngine" || name == "NGUI";
        }

        /// <summary>Splits at the separator outside parentheses, brackets, braces and quotes; drops empty parts.</summary>
        private static List<string> Split(string s, char separator)
        {
            List<string> parts = new List<string>();
            StringBuilder b = new StringBuilder();
            int nesting = 0;
            bool quoted = false;
            foreach (char ch in s)
            {
                if (ch == '"') quoted = !quoted;
                else if (!quoted && (ch == '(' || ch == '[' || ch == '{')) nesting++;
                else if (!quoted && (ch == ')' || ch == ']' || ch == '}')) nesting--;
                if (ch == separator && nesting == 0 && !quoted)
                {
                    if (b.ToString().Trim().Length > 0) parts.Add(b.ToString().Trim());
                    b.Length = 0;
                }
                else b.Append(ch);
            }
            if (b.ToString().Trim().Length > 0) parts.Add(b.ToString().Trim());
            return parts;
        }
    }
}
