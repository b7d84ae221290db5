// ToLua stand-in (not ToLua's code): the Lua state, on KeraLua (real Lua 5.4). Modules are Lua tables;
// a class is a table of its functions whose metatable finds static properties (RegVar), and its instances
// are userdata whose metatable finds functions and properties along the base-class chain. Preloaded
// types sit in package.preload and are built the first time a script requires them or names them in
// their module (UnityEngine.UI.Text). typeof(Class) (and tolua.typeof) gives the class's System.Type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // The Lua half of the class model; loaded once per state with the error marker, __gc and the
        // __tostring and __eq every C# object has unless its wrap registers its own.
        const string Boot = @"
local MARK, gc, ensure, tostr, equals, totype = ...
local rawget, rawequal, error, setmetatable, tostring, type = rawget, rawequal, error, setmetatable, tostring, type
local preload, require = package.preload, require
local infos, ids, names = {}, {}, setmetatable({}, {__mode = 'k'})
local function chk(...)
  local a, b = ...
  if rawequal(a, MARK) then error(b, 2) end
  return ...
end
local function wrap(f) return function(...) return chk(f(...)) end end
local function base(i)
  local b = i.base
  if b == nil then return nil end
  if infos[b] == nil then ensure(b) end
  return infos[b]
end
local function find(info, o, k)
  local i = info
  while i do
    local v = rawget(i.cls, k)
    if v ~= nil then return v end
    local g = i.get[k] or type(k) == 'number' and i.get['.geti']
    if g then return g(o, k) end
    i = base(i)
  end
end
local function assign(info, o, k, v)
  local i = info
  while i do
    local s = i.set[k]
    if s then return s(o, v) end
    if i.get[k] then error('property ' .. tostring(k) .. ' of ' .. info.name .. ' is read-only', 3) end
    i = base(i)
  end
  error('field or property ' .. tostring(k) .. ' does not exist in ' .. info.name, 3)
end
local function newclass(id, b, name, cls)
  local info = infos[id]
  if info then return info end
  info = {get = {}, set = {}, base = b, name = name, cls = cls or {}}
  info.mt = {__gc = gc, __name = name, __tostring = tostr, __eq = equals,
    __index = function(o, k) return find(info, o, k) end,
    __newindex = function(o, k, v) assign(info, o, k, v) end}
  setmetatable(info.cls, {
    __index = function(t, k) return find(info, t, k) end,
    __newindex = function(t, k, v) assign(info, t, k, v) end,
    __call = function(t, ...)
      local new = find(info, t, 'New')
      if new == nil then error(name .. ' has no constructor', 2) end
      return new(...)
    end})
  infos[id] = info
  ids[info.cls] = id
  return info
end
local function module(parent, name)
  local full = names[parent] and names[parent] .. '.' .. name or name
  local t = setmetatable({}, {__index = function(t, k)
    local n = full .. '.' .. tostring(k)
    if preload[n] then return require(n) end
  end})
  names[t] = full
  return t
end
totype = wrap(totype)
tolua = {typeof = function(cls) return ids[cls] and totype(ids[cls]) end}
typeof = tolua.typeof
return {wrap = wrap, newclass = newclass, infos = infos, module = module}
";
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        static readonly KeraLua.LuaFunction dispatch = Dispatch;

        internal KeraLua.Lua lua;
        internal readonly ObjectTranslator translator;
        internal readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
        internal readonly List<Type> types = new List<Type> { null };
        readonly Dictionary<Type, string> preModules = new Dictionary<Type, string>();
        readonly Stack<string> frames = new Stack<string>();   // "" for a module or preload table, else the class name
        int wrapRef, newclassRef, moduleRef, tracebackRef;
        internal int infosRef;

        public LuaState()
        {
            lua = new KeraLua.Lua(true);
            lua.Encoding = Encoding.UTF8;
            states[lua.Handle] = this;
            translator = new ObjectTranslator(this);
            lua.GetGlobal("debug");
            lua.GetField(-1, "traceback");
            tracebackRef = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
            if (lua.LoadString(Boot, "=LuaState") != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
            lua.PushLightUserData(LuaDLL.ErrorMark);
            PushRaw(translator.Collect);
            PushRaw(translator.Ensure);
            PushRaw(ToLua.op_ToString);
            PushRaw(translator.Equal);
            PushRaw(L => { translator.Push(K(L), types[(int)K(L).ToInteger(1)]); return 1; });
            Check(lua.PCall(6, 1, 0));
            lua.GetField(-1, "wrap"); wrapRef = lua.Ref(LuaRegistry.Index);
            lua.GetField(-1, "newclass"); newclassRef = lua.Ref(LuaRegistry.Index);
            lua.GetField(-1, "infos"); infosRef = lua.Ref(LuaRegistry.Index);
            lua.GetField(-1, "module"); moduleRef = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
            lua.GetGlobal("table");
            lua.GetField(-1, "insert");
            lua.GetGlobal("package");
            lua.GetField(-1, "searchers");
            lua.Replace(-2);
            lua.PushInteger(2);
            PushFunction(SearchFile);
            Check(lua.PCall(3, 0, 0));
            lua.Pop(1);
        }

        // The KeraLua view of a state or of one of its coroutine threads.
        internal static KeraLua.Lua K(IntPtr L)
        {
            LuaState state;
            if (states.TryGetValue(L, out state)) return state.lua;
            return KeraLua.Lua.FromIntPtr(L);
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (states.TryGetValue(L, out state)) return state;
            return states[KeraLua.Lua.FromIntPtr(L).MainThread.Handle];
        }

        static int Dispatch(IntPtr L)
        {
            var l = K(L);
            LuaCSFunction f = functions[(int)l.ToInteger(KeraLua.Lua.UpValueIndex(1))];
            try
            {
                return f(L);
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        void PushRaw(LuaCSFunction f)
        {
            lua.PushInteger(functions.Count);
            functions.Add(f);
            lua.PushCClosure(dispatch, 1);
        }

        // Pushes a C# function behind the Lua wrapper that turns its error marker into a Lua error.
        internal void PushFunction(LuaCSFunction f)
        {
            lua.RawGetInteger(LuaRegistry.Index, wrapRef);
            PushRaw(f);
            Check(lua.PCall(1, 1, 0));
        }

        void Check(LuaStatus status)
        {
            if (status == LuaStatus.OK) return;
            string message = lua.ToString(-1, false);
            lua.Pop(1);
            throw new LuaException(message);
        }

        public IntPtr GetL() { return lua.Handle; }

        public void Start()
        {
            // ToLua starts its Lua-side library (tolua.lua) here; that library is not in this repository,
            // so there is nothing more to load.
        }

        public void OpenLibs(LuaCSFunction open)
        {
            PushFunction(open);
            Check(lua.PCall(0, 1, 0));
        }

        /// <summary>
        /// Any path is added here, unlike ToLua's LuaState.AddSearchPath, which throws a
        /// LuaException when the path is not a full (rooted) path.
        /// </summary>
        public void AddSearchPath(string fullPath)
        {
            LuaFileUtils.Instance.AddSearchPath(fullPath);
        }

        // require's searcher for Lua files (after package.preload): a.b is read as a/b.lua through
        // LuaFileUtils.Instance (LuaFramework's LuaLoader once made), as DoFile reads.
        static int SearchFile(IntPtr L)
        {
            var l = K(L);
            string name = l.ToString(1, false);
            byte[] text = LuaFileUtils.Instance.ReadFile(name.Replace('.', '/'));
            if (text == null)
            {
                l.PushString("\n\tno file '" + name + "' in the Lua search paths");
                return 1;
            }
            if (l.LoadBuffer(text, "@" + name) != LuaStatus.OK) return LuaDLL.luaL_throw(L, l.ToString(-1, false));
            return 1;
        }

        // ---- running code ----

        internal int Call(int nargs, int nresults)
        {
            int errfunc = lua.GetTop() - nargs;
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
            lua.Insert(errfunc);
            int before = errfunc - 1;
            LuaStatus status = lua.PCall(nargs, nresults, errfunc);
            lua.Remove(errfunc);
            Check(status);
            return lua.GetTop() - before;
        }

        object[] Run(byte[] chunk, string chunkName)
        {
            int top = lua.GetTop();
            if (lua.LoadBuffer(chunk, chunkName) != LuaStatus.OK) Check(LuaStatus.ErrSyntax);
            int n = Call(0, -1);
            object[] results = new object[n];
            for (int i = 0; i < n; i++) results[i] = translator.ToObject(lua, top + 1 + i);
            lua.SetTop(top);
            return results;
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            Run(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public T DoString<T>(string chunk, string chunkName = "LuaState.cs")
        {
            return First<T>(Run(Encoding.UTF8.GetBytes(chunk), chunkName));
        }

        public void LuaDoString(string chunk, string chunkName = "LuaState.cs")
        {
            DoString(chunk, chunkName);
        }

        public void DoFile(string fileName)
        {
            Run(ReadFile(fileName), "@" + fileName);
        }

        public T DoFile<T>(string fileName)
        {
            return First<T>(Run(ReadFile(fileName), "@" + fileName));
        }

        static byte[] ReadFile(string fileName)
        {
            byte[] text = LuaFileUtils.Instance.ReadFile(fileName);
            if (text == null) throw new LuaException(string.Format("cannot open {0}: no such file in the search paths", fileName));
            return text;
        }

        static T First<T>(object[] results)
        {
            return results.Length == 0 ? default(T) : (T)ObjectTranslator.ChangeType(results[0], typeof(T));
        }

        // Looks a dotted name up from the globals and leaves the value on the stack.
        internal static void PushPath(KeraLua.Lua lua, string name)
        {
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (lua.Type(-1) != LuaType.Table) { lua.Pop(1); lua.PushNil(); return; }
                lua.PushString(part);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
        }

        public LuaFunction GetFunction(string name, bool beLogMiss = true) { return (LuaFunction)GetRef(name, LuaType.Function, beLogMiss); }

        public LuaTable GetTable(string name, bool beLogMiss = true) { return (LuaTable)GetRef(name, LuaType.Table, beLogMiss); }

        object GetRef(string name, LuaType type, bool beLogMiss)
        {
            PushPath(lua, name);
            object value = lua.Type(-1) == type ? translator.ToObject(lua, -1) : null;
            lua.Pop(1);
            if (value == null && beLogMiss) UnityEngine.Debug.LogWarning(string.Format("Lua {0} {1} not exists", lua.TypeName(type), name));
            return value;
        }

        public void LuaGC(LuaGCOptions what, int data)
        {
            lua.GarbageCollector((LuaGC)(int)what, data);
        }

        public void LuaSetTop(int newTop) { lua.SetTop(newTop); }
        public void LuaGetField(LuaIndexes index, string key) { lua.GetField((int)index, key); }
        public void LuaSetField(int index, string key) { lua.SetField(index, key); }

        // ---- registration ----

        internal int TypeId(Type t)
        {
            int id;
            if (!typeIds.TryGetValue(t, out id))
            {
                id = types.Count;
                types.Add(t);
                typeIds[t] = id;
            }
            return id;
        }

        internal bool IsRegistered(Type t)
        {
            int id;
            if (!typeIds.TryGetValue(t, out id)) return false;
            lua.RawGetInteger(LuaRegistry.Index, infosRef);
            bool found = lua.RawGetInteger(-1, id) != LuaType.Nil;
            lua.Pop(2);
            return found;
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                lua.PushGlobalTable();
            }
            else
            {
                lua.PushString(name);
                if (lua.RawGet(-2) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.RawGetInteger(LuaRegistry.Index, moduleRef);
                    lua.PushCopy(-2);
                    lua.PushString(name);
                    Check(lua.PCall(2, 1, 0));
                    lua.PushString(name);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
            }
            frames.Push("");
        }

        public void EndModule()
        {
            frames.Pop();
            lua.Pop(1);
        }

        public void BeginPreModule(string path)
        {
            lua.PushGlobalTable();
            if (!string.IsNullOrEmpty(path))
            {
                foreach (string part in path.Split('.'))
                {
                    BeginModule(part);
                    frames.Pop();
                    lua.Remove(-2);
                }
            }
            frames.Push("");
        }

        public void EndPreModule() { EndModule(); }

        // Opens the class table of t inside the current module (or alone, when detached) and leaves its
        // class record on the stack for RegFunction and RegVar.
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            BeginClass(TypeId(t), baseType == null ? 0 : TypeId(baseType), name ?? ClassName(t), false);
        }

        internal void BeginClass(int id, int baseId, string name, bool detached)
        {
            lua.RawGetInteger(LuaRegistry.Index, newclassRef);
            lua.PushInteger(id);
            if (baseId == 0) lua.PushNil(); else lua.PushInteger(baseId);
            lua.PushString(name);
            if (detached) lua.PushNil();
            else { lua.PushString(name); lua.RawGet(-6); if (lua.Type(-1) != LuaType.Table) { lua.Pop(1); lua.PushNil(); } }
            Check(lua.PCall(4, 1, 0));
            if (!detached)
            {
                lua.PushString(name);
                lua.GetField(-2, "cls");
                lua.RawSet(-4);
            }
            frames.Push(name);
        }

        public void EndClass()
        {
            frames.Pop();
            lua.Pop(1);
        }

        public void BeginEnum(Type t) { BeginClass(t, null); }
        public void EndEnum() { EndClass(); }
        public void BeginStaticLibs(string name) { BeginClass(NewId(), 0, name, false); }
        public void EndStaticLibs() { EndClass(); }

        int NewId()
        {
            types.Add(null);
            return types.Count - 1;
        }

        static readonly Dictionary<Type, string> keywords = new Dictionary<Type, string>
        {
            { typeof(string), "string" }, { typeof(object), "object" }, { typeof(int), "int" }, { typeof(float), "float" },
            { typeof(bool), "bool" }, { typeof(double), "double" }, { typeof(long), "long" }, { typeof(byte), "byte" },
        };

        // A generic type is named with its arguments, as the generated wraps name them: Dictionary_string_object.
        internal static string ClassName(Type t)
        {
            string name;
            if (keywords.TryGetValue(t, out name)) return name;
            name = t.Name;
            int tick = name.IndexOf('`');
            if (tick < 0) return name;
            var sb = new StringBuilder(name.Substring(0, tick));
            foreach (Type a in t.GetGenericArguments()) sb.Append('_').Append(ClassName(a));
            return sb.ToString();
        }

        bool InClass { get { return frames.Count > 0 && frames.Peek().Length > 0; } }

        public void RegFunction(string name, LuaCSFunction func)
        {
            if (InClass)
            {
                lua.GetField(-1, name.StartsWith("__") ? "mt" : "cls");
                lua.PushString(name);
                PushFunction(func);
                lua.RawSet(-3);
                lua.Pop(1);
            }
            else
            {
                lua.PushString(name);
                PushFunction(func);
                lua.RawSet(-3);
            }
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null) SetAccessor("get", name, get);
            if (set != null) SetAccessor("set", name, set);
        }

        void SetAccessor(string table, string name, LuaCSFunction f)
        {
            lua.GetField(-1, table);
            lua.PushString(name);
            PushFunction(f);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void BeginPreLoad()
        {
            lua.GetGlobal("package");
            lua.GetField(-1, "preload");
            lua.Remove(-2);
            frames.Push("");
        }

        public void EndPreLoad() { EndModule(); }

        public void AddPreLoad(string name, LuaCSFunction func, Type type)
        {
            preModules[type] = name;
            RegFunction(name, func);
        }

        public Dictionary<Type, string> GetPreModule() { return preModules; }

        internal string PreloadName(Type t)
        {
            string name;
            return preModules.TryGetValue(t, out name) ? name : null;
        }

        internal Type PreloadType(string name)
        {
            foreach (var entry in preModules) if (entry.Value == name) return entry.Key;
            return null;
        }

        // Runs require(name) and leaves nothing on the stack.
        internal void Require(string name)
        {
            lua.GetGlobal("require");
            lua.PushString(name);
            Call(1, 0);
        }

        public void Dispose()
        {
            if (lua == null) return;
            states.Remove(lua.Handle);
            lua.Close();
            lua = null;
        }
    }

    // Finds Lua files in the search paths (LuaFramework's LuaLoader derives from it).
    public class LuaFileUtils
    {
        static LuaFileUtils instance;
        public static LuaFileUtils Instance
        {
            get { return instance ?? (instance = new LuaFileUtils()); }
            protected set { instance = value; }
        }

        /// <summary>
        /// Nothing in this stub reads beZip, so ReadFile always looks on disk; in ToLua, setting it
        /// to true makes ReadFile load scripts from zipped asset bundles instead of from the search
        /// paths.
        /// </summary>
        public bool beZip = false;
        protected List<string> searchPaths = new List<string>();

        public LuaFileUtils() { instance = this; }

        public void AddSearchPath(string path)
        {
            path = path.Replace('\\', '/').TrimEnd('/');
            if (!searchPaths.Contains(path)) searchPaths.Add(path);
        }

        public virtual byte[] ReadFile(string fileName)
        {
            if (!fileName.EndsWith(".lua")) fileName += ".lua";
            if (File.Exists(fileName)) return File.ReadAllBytes(fileName);
            foreach (string dir in searchPaths)
            {
                string path = Path.Combine(dir, fileName);
                if (File.Exists(path)) return File.ReadAllBytes(path);
            }
            return null;
        }
    }
}
