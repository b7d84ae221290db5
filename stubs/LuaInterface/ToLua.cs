// ToLua stand-in (not ToLua's code): the value checks and conversions the generated wraps and
// DelegateFactory call, the per-type hooks they fill (TypeTraits, StackTraits, DelegateTraits), and the
// shared registration that LuaBinder's preload openers, delegate openers and missing wraps call.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        static ObjectTranslator Translator(IntPtr L) { return LuaState.Get(L).translator; }

        public static void Push(IntPtr L, object o) { Translator(L).Push(LuaState.K(L), o); }
        public static void PushObject(IntPtr L, object o) { Push(L, o); }
        public static void PushValue(IntPtr L, object o) { Push(L, o); }
        public static void PushSealed<T>(IntPtr L, T o) { Push(L, o); }

        public static object ToObject(IntPtr L, int stackPos) { return Translator(L).ToObject(LuaState.K(L), stackPos); }

        public static void SetBack(IntPtr L, int stackPos, object o) { Translator(L).SetBack(LuaState.K(L), stackPos, o); }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaState.K(L).GetTop();
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static T CheckObject<T>(IntPtr L, int stackPos) { return (T)CheckObject(L, stackPos, typeof(T)); }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            var l = LuaState.K(L);
            if (!Translator(L).CanConvert(l, stackPos, type)) throw LuaDLL.ArgError(l, stackPos, type.FullName);
            return ObjectTranslator.ChangeType(ToObject(L, stackPos), type);
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int stackPos) { return (T[])CheckObject(L, stackPos, typeof(T[])); }
        public static object[] CheckObjectArray(IntPtr L, int stackPos) { return CheckObjectArray<object>(L, stackPos); }
        public static string[] CheckStringArray(IntPtr L, int stackPos) { return CheckObjectArray<string>(L, stackPos); }
        public static bool[] CheckBoolArray(IntPtr L, int stackPos) { return CheckObjectArray<bool>(L, stackPos); }

        public static byte[] CheckByteBuffer(IntPtr L, int stackPos)
        {
            var l = LuaState.K(L);
            if (l.Type(stackPos) == LuaType.String) return l.ToBuffer(stackPos, false);
            return CheckObjectArray<byte>(L, stackPos);
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            var l = LuaState.K(L);
            switch (l.Type(stackPos))
            {
                case LuaType.Nil: return null;
                case LuaType.String:
                case LuaType.Number: return ToString(L, stackPos);
                default: throw LuaDLL.ArgError(l, stackPos, "string");
            }
        }

        public static string ToString(IntPtr L, int stackPos)
        {
            var l = LuaState.K(L);
            if (!l.IsString(stackPos)) return null;
            l.PushCopy(stackPos);   // lua_tostring turns a number into a string in place: work on a copy
            string s = l.ToString(-1, false);
            l.Pop(1);
            return s;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos) { return CheckObject<LuaFunction>(L, stackPos); }
        public static LuaTable CheckLuaTable(IntPtr L, int stackPos) { return CheckObject<LuaTable>(L, stackPos); }
        public static LuaTable ToLuaTable(IntPtr L, int stackPos) { return ToObject(L, stackPos) as LuaTable; }

        public static T CheckDelegate<T>(IntPtr L, int stackPos) where T : Delegate
        {
            object o = CheckObject(L, stackPos, typeof(T));
            return (T)o;
        }

        // A vector comes as the engine's struct or as a table {x, y, z}.
        public static Vector2 ToVector2(IntPtr L, int stackPos) { return (Vector2)ObjectTranslator.ChangeType(ToObject(L, stackPos), typeof(Vector2)); }
        public static Vector3 ToVector3(IntPtr L, int stackPos) { return (Vector3)ObjectTranslator.ChangeType(ToObject(L, stackPos), typeof(Vector3)); }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }

        // Opens a preloaded type when a script first requires it (ToLua's generated LuaOpen_X). The name
        // required and the type AddPreLoad gave it say which; the type's generated wrap registers it when
        // there is one (XWrap.Register), else its members are registered by reflection.
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OpenPreType(IntPtr L)
        {
            LuaState state = LuaState.Get(L);
            string name = LuaState.K(L).ToString(1, false);
            Type type = state.PreloadType(name);
            if (type == null) throw new LuaException("no type is preloaded as " + name);
            int generic = name.IndexOf('<');
            int dot = name.LastIndexOf('.', generic < 0 ? name.Length - 1 : generic);
            string module = dot < 0 ? null : name.Substring(0, dot);
            state.BeginPreModule(module);
            MethodInfo register = WrapOf(type);
            if (register != null) register.Invoke(null, new object[] { state });
            else RegisterType(state, type);
            state.EndPreModule();
            LuaState.PushPath(LuaState.K(L), (module == null ? "" : module + ".") + LuaState.ClassName(type));
            return 1;
        }

        static MethodInfo WrapOf(Type type)
        {
            if (type.IsGenericType) return null;
            string wrap = type.FullName.Replace('.', '_').Replace('+', '_') + "Wrap";
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(wrap, false);
                if (t != null) return t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(LuaState) }, null);
            }
            return null;
        }

        // Registers a type that has no generated wrap, in the current module, by reflection.
        public static void RegisterType(LuaState L, Type type)
        {
            Type baseType = type.IsValueType || type.IsInterface || type.IsEnum ? null : type.BaseType;
            if (type.IsEnum) L.BeginEnum(type);
            else L.BeginClass(type, baseType);
            L.translator.RegisterMembers(type);
            L.EndClass();
        }

        // The body of the generated delegate openers (System_Action, UnityEngine_Events_UnityAction, ...):
        // makes a T from the Lua function at 1, with the table at 2 as its self when given.
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OpenDelegate<T>(IntPtr L) where T : Delegate
        {
            int count = LuaDLL.lua_gettop(L);
            LuaFunction func = CheckLuaFunction(L, 1);
            Delegate d = count == 1 ? DelegateTraits<T>.Create(func) : DelegateTraits<T>.Create(func, CheckLuaTable(L, 2));
            Push(L, d);
            return 1;
        }

        public static void LoadPreType(IntPtr L, Type type)
        {
            LuaState state = LuaState.Get(L);
            string name = state.PreloadName(type);
            if (name != null) state.Require(name);
        }
    }

    public static class TypeChecker
    {
        public static bool CheckType(Type t, IntPtr L, int pos) { return LuaState.Get(L).translator.CanConvert(LuaState.K(L), pos, t); }
        public static bool CheckTypes<T>(IntPtr L, int pos) { return TypeTraits<T>.Check(L, pos); }
        public static bool CheckTypes<T1, T2>(IntPtr L, int pos) { return CheckTypes<T1>(L, pos) && CheckTypes<T2>(L, pos + 1); }

        public static bool CheckEnumType(Type type, IntPtr L, int pos)
        {
            return LuaState.K(L).Type(pos) == LuaType.UserData && CheckType(type, L, pos);
        }

        public static bool CheckDelegateType(Type type, IntPtr L, int pos)
        {
            var t = LuaState.K(L).Type(pos);
            return t == LuaType.Nil || t == LuaType.Function || t == LuaType.UserData && CheckType(type, L, pos);
        }
    }

    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check = (L, pos) => TypeChecker.CheckType(typeof(T), L, pos);

        public static void Init(Func<IntPtr, int, bool> check)
        {
            if (check != null) Check = check;
        }
    }

    public static class StackTraits<T>
    {
        public static Action<IntPtr, T> Push = (L, o) => ToLua.Push(L, o);
    }

    public static class DelegateTraits<T> where T : Delegate
    {
        static Func<LuaFunction, LuaTable, bool, T> create;

        public static void Init(Func<LuaFunction, LuaTable, bool, T> factory) { create = factory; }

        public static T Create(LuaFunction func)
        {
            return create != null ? create(func, null, false) : (T)LuaDelegate.Create(typeof(T), func, null);
        }

        public static T Create(LuaFunction func, LuaTable self)
        {
            return create != null ? create(func, self, true) : (T)LuaDelegate.Create(typeof(T), func, self);
        }
    }

    // What a delegate made from a Lua function calls: the function, with self first when bound to a table.
    public class LuaDelegate
    {
        public LuaFunction func = null;
        public LuaTable self = null;
        public MethodInfo method = null;

        public LuaDelegate(LuaFunction func, LuaTable self) { this.func = func; this.self = self; }

        protected object[] Run(params object[] args) { return func.LazyCall(args); }
        protected object[] RunSelf(params object[] args) { return func.LazyCall(new object[] { self }.Concat(args).ToArray()); }

        protected static R Result<R>(object[] results)
        {
            return results == null || results.Length == 0 ? default(R) : (R)ObjectTranslator.ChangeType(results[0], typeof(R));
        }

        // A delegate of any type over a Lua function, with self first when given; with no function, one
        // that does nothing.
        public static Delegate Create(Type type, LuaFunction func, LuaTable self)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var target = new LuaDelegate(func, self);
            Expression call = Expression.Call(Expression.Constant(target), typeof(LuaDelegate).GetMethod(nameof(Dynamic), BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))), Expression.Constant(invoke.ReturnType));
            Expression body = invoke.ReturnType == typeof(void) ? (Expression)call : Expression.Convert(call, invoke.ReturnType);
            Delegate d = Expression.Lambda(type, body, ps).Compile();
            target.method = d.Method;
            return d;
        }

        object Dynamic(object[] args, Type returnType)
        {
            object[] results = func == null ? new object[0] : self == null ? Run(args) : RunSelf(args);
            if (returnType == typeof(void)) return null;
            return results.Length == 0 ? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null) : ObjectTranslator.ChangeType(results[0], returnType);
        }
    }
}
