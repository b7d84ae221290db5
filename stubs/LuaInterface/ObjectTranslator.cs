// ToLua stand-in (not ToLua's code): moves C# values across to Lua and back. Numbers, strings and
// booleans travel as Lua values; every other object becomes a userdata holding a handle, with the
// metatable of its type (a reference type keeps one userdata while Lua holds it; __gc frees the handle).
// A type with no generated wrap is registered by reflection: its public methods (overloads picked by the
// arguments' count and types; a params parameter takes the extra arguments), properties, fields,
// constructors ("New") and enum values; an array's items are read as arr[0], arr[1], ...
// A table {x, y, z} is taken where a Vector2 or Vector3 is.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    internal class ObjectTranslator
    {
        readonly LuaState state;
        readonly List<object> objects = new List<object> { null };
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly int uboxRef;   // handle -> userdata, weak values

        public ObjectTranslator(LuaState state)
        {
            this.state = state;
            var l = state.lua;
            l.NewTable();
            l.NewTable();
            l.PushString("v");
            l.SetField(-2, "__mode");
            l.SetMetaTable(-2);
            uboxRef = l.Ref(LuaRegistry.Index);
        }

        internal int Collect(IntPtr L)
        {
            IntPtr p = LuaState.K(L).ToUserData(1);
            if (p == IntPtr.Zero) return 0;
            int h = Marshal.ReadInt32(p);
            object o = objects[h];
            objects[h] = null;
            free.Push(h);
            int current;
            if (o != null && handles.TryGetValue(o, out current) && current == h) handles.Remove(o);
            return 0;
        }

        internal int Ensure(IntPtr L)
        {
            Type t = state.types[(int)LuaState.K(L).ToInteger(1)];
            try
            {
                if (t != null) Register(t);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("Lua: cannot register " + t + ": " + e.Message);
            }
            return 0;
        }

        // Gives t a class record: through its preload opener when it has one, else by reflection, detached.
        internal void Register(Type t)
        {
            if (state.IsRegistered(t)) return;
            string pre = state.PreloadName(t);
            if (pre != null)
            {
                state.Require(pre);
                if (state.IsRegistered(t)) return;
            }
            Type baseType = t.IsValueType || t.IsInterface ? null : t.BaseType;
            state.BeginClass(state.TypeId(t), baseType == null ? 0 : state.TypeId(baseType), LuaState.ClassName(t), true);
            RegisterMembers(t);
            state.EndClass();
        }

        public void Push(KeraLua.Lua l, object o)
        {
            switch (o)
            {
                case null: l.PushNil(); return;
                case string s: l.PushString(s); return;
                case bool b: l.PushBoolean(b); return;
                case int _: case long _: case short _: case byte _: case sbyte _: case ushort _: case uint _: case char _:
                    l.PushInteger(Convert.ToInt64(o)); return;
                case float _: case double _: case decimal _: case ulong _:
                    l.PushNumber(Convert.ToDouble(o)); return;
                case LuaBaseRef r: r.Push(l); return;
            }
            // Every other value type becomes a userdata here, Unity's Vector2 and Vector3
            // included; ToLua instead pushes Vector2, Vector3, Vector4, Quaternion and Color as
            // Lua tables whose metatables come from its Lua-side classes.
            Type t = o.GetType();
            bool byRef = !t.IsValueType;
            int h;
            if (byRef && handles.TryGetValue(o, out h))
            {
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                if (l.RawGetInteger(-1, h) == LuaType.UserData) { l.Remove(-2); return; }
                l.Pop(2);
            }
            // When a type has no generated wrap, this stub builds a class for it by reflection;
            // ToLua instead pushes the object with the metatable of its nearest wrapped base type
            // and logs a warning once.
            Register(t);
            if (free.Count > 0) { h = free.Pop(); objects[h] = o; }
            else { h = objects.Count; objects.Add(o); }
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), h);
            l.RawGetInteger(LuaRegistry.Index, state.infosRef);
            l.RawGetInteger(-1, state.TypeId(t));
            l.GetField(-1, "mt");
            l.SetMetaTable(-4);
            l.Pop(2);
            if (byRef)
            {
                handles[o] = h;
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                l.PushCopy(-2);
                l.RawSetInteger(-2, h);
                l.Pop(1);
            }
        }

        int Handle(KeraLua.Lua l, int idx)
        {
            IntPtr p = l.ToUserData(idx);
            return p == IntPtr.Zero ? 0 : Marshal.ReadInt32(p);
        }

        public object ToObject(KeraLua.Lua l, int idx)
        {
            switch (l.Type(idx))
            {
                case LuaType.Boolean: return l.ToBoolean(idx);
                case LuaType.Number: return l.ToNumber(idx);
                case LuaType.String: return l.ToString(idx, false);
                case LuaType.Table: l.PushCopy(idx); return new LuaTable(l.Ref(LuaRegistry.Index), state);
                case LuaType.Function: l.PushCopy(idx); return new LuaFunction(l.Ref(LuaRegistry.Index), state);
                case LuaType.UserData: return objects[Handle(l, idx)];
                default: return null;
            }
        }

        public void SetBack(KeraLua.Lua l, int idx, object o)
        {
            if (l.Type(idx) == LuaType.UserData) objects[Handle(l, idx)] = o;
        }

        static bool IsNumeric(Type t)
        {
            return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr) || t == typeof(decimal);
        }

        // Whether the value at idx can be taken as t (no references are made for tables and functions).
        public bool CanConvert(KeraLua.Lua l, int idx, Type t)
        {
            if (t == typeof(object)) return true;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (l.Type(idx))
            {
                case LuaType.None:
                case LuaType.Nil: return !t.IsValueType || u != t;
                case LuaType.Boolean: return u == typeof(bool);
                case LuaType.Number: return IsNumeric(u) || u.IsEnum;
                case LuaType.String: return u == typeof(string);
                case LuaType.Table: return u == typeof(LuaTable) || u.IsArray || u == typeof(UnityEngine.Vector2) || u == typeof(UnityEngine.Vector3);
                case LuaType.Function: return u == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(u);
                case LuaType.UserData: return u.IsInstanceOfType(objects[Handle(l, idx)]);
                default: return false;
            }
        }

        public static object ChangeType(object v, Type t)
        {
            if (t == typeof(object)) return v;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (v == null)
            {
                if (!t.IsValueType || u != t) return null;
                throw new LuaException(string.Format("expected {0}, got nil", t.Name));
            }
            if (t.IsInstanceOfType(v)) return v;
            if (v is double d)
            {
                if (u.IsEnum) return Enum.ToObject(u, (long)d);
                if (u == typeof(float) || u == typeof(double) || u == typeof(decimal)) return Convert.ChangeType(d, u);
                if (IsNumeric(u)) return Convert.ChangeType((long)d, u);
            }
            if (v is LuaFunction f && typeof(Delegate).IsAssignableFrom(u))
                return typeof(DelegateTraits<>).MakeGenericType(u).GetMethod("Create", new[] { typeof(LuaFunction) }).Invoke(null, new object[] { f });
            if (v is LuaTable table && u.IsArray)
            {
                object[] items = table.ToArray();
                Array array = Array.CreateInstance(u.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(ChangeType(items[i], u.GetElementType()), i);
                return array;
            }
            if (v is LuaTable vec && (u == typeof(UnityEngine.Vector2) || u == typeof(UnityEngine.Vector3)))
            {
                float x = Convert.ToSingle(vec["x"] ?? 0.0), y = Convert.ToSingle(vec["y"] ?? 0.0), z = Convert.ToSingle(vec["z"] ?? 0.0);
                vec.Dispose();
                return u == typeof(UnityEngine.Vector2) ? (object)new UnityEngine.Vector2(x, y) : new UnityEngine.Vector3(x, y, z);
            }
            throw new LuaException(string.Format("expected {0}, got {1}", t.Name, v is double ? "number" : v.GetType().Name));
        }

        // ---- registration by reflection ----

        const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

        static bool Hidden(MemberInfo m) { return m.IsDefined(typeof(NoToLuaAttribute), false) || m.IsDefined(typeof(ObsoleteAttribute), false); }

        // Adds t's public members to the class record on top of the stack.
        internal void RegisterMembers(Type t)
        {
            if (t.IsEnum)
            {
                foreach (object value in Enum.GetValues(t))
                {
                    object v = value;
                    state.RegVar(Enum.GetName(t, value), L => { Push(LuaState.K(L), v); return 1; }, null);
                }
                state.RegFunction("IntToEnum", L => { Push(LuaState.K(L), Enum.ToObject(t, (long)LuaState.K(L).ToNumber(1))); return 1; });
            }
            else
            {
                if (t == typeof(Array))
                    state.RegVar(".geti", L => { var l = LuaState.K(L); Push(l, ((Array)ToObject(l, 1)).GetValue((long)l.ToNumber(2))); return 1; }, null);
                var methods = t.GetMethods(Declared).Where(m => !m.IsSpecialName && !m.IsGenericMethodDefinition && !Hidden(m));
                foreach (var group in methods.GroupBy(m => m.Name))
                {
                    MethodBase[] overloads = group.ToArray();
                    state.RegFunction(group.Key, L => Invoke(L, t.Name + "." + group.Key, overloads, null));
                }
                MethodBase[] ctors = t.GetConstructors().Where(c => !Hidden(c)).ToArray();
                if (!t.IsAbstract && (ctors.Length > 0 || t.IsValueType))
                    state.RegFunction("New", L => Invoke(L, t.Name + ".New", ctors, t));
                foreach (PropertyInfo p in t.GetProperties(Declared))
                {
                    if (p.GetIndexParameters().Length > 0 || Hidden(p)) continue;
                    MethodInfo get = p.GetGetMethod(), set = p.GetSetMethod();
                    state.RegVar(p.Name, get == null ? null : Getter(p.Name, get.IsStatic, o => p.GetValue(o)),
                        set == null ? null : Setter(p.Name, set.IsStatic, p.PropertyType, (o, v) => p.SetValue(o, v)));
                }
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (Hidden(f)) continue;
                    state.RegVar(f.Name, Getter(f.Name, f.IsStatic, o => f.GetValue(o)),
                        f.IsInitOnly || f.IsLiteral ? null : Setter(f.Name, f.IsStatic, f.FieldType, (o, v) => f.SetValue(o, v)));
                }
            }
        }

        internal int Equal(IntPtr L)
        {
            var l = LuaState.K(L);
            l.PushBoolean(Equals(ToObject(l, 1), ToObject(l, 2)));
            return 1;
        }

        LuaCSFunction Getter(string name, bool isStatic, Func<object, object> get)
        {
            return L =>
            {
                var l = LuaState.K(L);
                object o = isStatic ? null : ToObject(l, 1);
                if (!isStatic && o == null) throw new LuaException("attempt to index " + name + " on a nil value");
                Push(l, get(o));
                return 1;
            };
        }

        LuaCSFunction Setter(string name, bool isStatic, Type type, Action<object, object> set)
        {
            return L =>
            {
                var l = LuaState.K(L);
                object o = isStatic ? null : ToObject(l, 1);
                if (!isStatic && o == null) throw new LuaException("attempt to index " + name + " on a nil value");
                set(o, ChangeType(ToObject(l, 2), type));
                return 0;
            };
        }

        // Calls the first overload whose parameters take the arguments on the stack (an instance method
        // takes its object at 1); a constructor of a struct with no arguments makes the default value.
        int Invoke(IntPtr L, string name, MethodBase[] overloads, Type created)
        {
            var l = LuaState.K(L);
            int n = l.GetTop();
            if (created != null && created.IsValueType && n == 0)
            {
                Push(l, Activator.CreateInstance(created));
                return 1;
            }
            foreach (MethodBase m in overloads)
            {
                int first = m.IsStatic || created != null ? 1 : 2;
                if (first == 2 && (n < 1 || l.Type(1) != LuaType.UserData || !CanConvert(l, 1, m.DeclaringType))) continue;
                ParameterInfo[] ps = m.GetParameters();
                int given = n - first + 1, fixedCount = ps.Length;
                Type rest = null;   // the item type of a params parameter that takes the arguments from fixedCount on
                if (ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false)
                    && (given != ps.Length || !CanConvert(l, n, ps[ps.Length - 1].ParameterType)))
                    rest = ps[--fixedCount].ParameterType.GetElementType();
                if (rest == null && given > ps.Length || given < ps.Take(fixedCount).Count(p => !p.IsOptional)) continue;
                bool fits = true;
                for (int i = 0; i < given && fits; i++) fits = CanConvert(l, first + i, i < fixedCount ? ps[i].ParameterType : rest);
                if (!fits) continue;
                object[] args = new object[ps.Length];
                for (int i = 0; i < fixedCount; i++)
                    args[i] = i < given ? ChangeType(ToObject(l, first + i), ps[i].ParameterType) : ps[i].DefaultValue;
                if (rest != null)
                {
                    Array extra = Array.CreateInstance(rest, Math.Max(0, given - fixedCount));
                    for (int i = 0; i < extra.Length; i++) extra.SetValue(ChangeType(ToObject(l, first + fixedCount + i), rest), i);
                    args[fixedCount] = extra;
                }
                object result;
                if (created != null) result = ((ConstructorInfo)m).Invoke(args);
                else result = m.Invoke(first == 2 ? ToObject(l, 1) : null, args);
                bool returns = created != null || ((MethodInfo)m).ReturnType != typeof(void);
                if (returns) Push(l, result);
                return returns ? 1 : 0;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: " + name);
        }
    }
}
