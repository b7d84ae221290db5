using LuaFramework;
using LuaInterface;
using Xunit;

namespace Game.Tests
{
    public class LuaTests
    {
        [Fact]
        public void LuaFunctionGivenForADelegateIsCalledFromCSharp()
        {
            TestEngine.Fresh();
            Program.Start(1);
            LuaManager lua = LuaHelper.GetLuaManager();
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
            TestEngine.Fresh();
            Program.Start(1);
            LuaManager lua = LuaHelper.GetLuaManager();

            Assert.Equal("false invalid arguments to method: Config.GetConfig",
                lua.DoString<string>("local ok, err = pcall(Config.GetConfig, 'x') return tostring(ok) .. ' ' .. err", "test"));
            var e = Assert.Throws<LuaException>(() => lua.DoString("Config.GetConfig()", "test"));
            Assert.Contains("invalid arguments to method: Config.GetConfig", e.Message);
            Assert.Equal(3, lua.DoString<int>("return 1 + 2", "test"));
        }
    }
}
