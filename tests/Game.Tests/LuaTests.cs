using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LuaTests
    {
        // What GameManager does with the Lua manager: Awake binds the C# types and the delegate factory,
        // InitStart starts the state.
        static LuaManager StartLua()
        {
            TestEngine.Fresh();
            var lua = new GameObject("GameManager").AddComponent<LuaManager>();
            lua.InitStart();
            return lua;
        }

        [Fact]
        public void ChunkCallsABoundStaticMethodAndReturnsItsResult()
        {
            LuaManager lua = StartLua();

            Assert.Equal(8, lua.DoString<int>("return Config.GetConfig('no such setting', 7) + 1", "test"));
            Assert.Equal("fallback", lua.DoString<string>("return Config.GetConfig('no such setting', 'fallback')", "test"));
        }

        [Fact]
        public void PreloadedTypeIsBuiltWhenFirstRequired()
        {
            LuaManager lua = StartLua();

            Assert.True(lua.DoString<bool>("return MyBehaviorTree.New == nil", "test"));
            object tree = lua.DoString<object>("require 'MyBehaviorTree' return MyBehaviorTree.New('from lua')", "test");

            Assert.IsType<MyBehaviorTree>(tree);
        }

        [Fact]
        public void LuaFunctionGivenForADelegateIsCalledFromCSharp()
        {
            LuaManager lua = StartLua();
            var tree = lua.DoString<MyBehaviorTree>(@"
                require 'MyBehaviorTree'
                local tree = MyBehaviorTree.New('t')
                tree:AddCompleteHandler(function(sender, state) ENDED = tostring(sender) .. ' ' .. tostring(state) end)
                return tree", "test");
            tree.SetRootNode(new ActionNode(tree, (node, args) => BTreeState.Success));

            tree.Update();

            Assert.Equal("MyBehaviorTree Success", lua.DoString<string>("return ENDED", "test"));
        }

        [Fact]
        public void WrongArgumentsAreLuaErrorsAndTheStateGoesOn()
        {
            LuaManager lua = StartLua();

            Assert.Equal("false invalid arguments to method: Config.GetConfig",
                lua.DoString<string>("local ok, err = pcall(Config.GetConfig, 'x') return tostring(ok) .. ' ' .. err", "test"));
            Assert.Equal("false no overload for method takes '3' arguments", lua.DoString<string>(@"
                require 'MyBehaviorTree'
                local tree = MyBehaviorTree.New('t')
                local ok, err = pcall(tree.Update, tree, 1, 2)
                return tostring(ok) .. ' ' .. err", "test"));
            var e = Assert.Throws<LuaException>(() => lua.DoString("Config.GetConfig()", "test"));
            Assert.Contains("invalid arguments to method: Config.GetConfig", e.Message);
            Assert.Equal(3, lua.DoString<int>("return 1 + 2", "test"));
        }
    }
}
