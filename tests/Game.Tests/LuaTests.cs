/*
 * Drives the Lua bridge end to end. Each test starts a fresh engine with Program.Start(1), gets
 * the LuaManager through LuaHelper and runs chunks with DoString, so values pass in both
 * directions. Lua builds the objects (a MyBehaviorTree, a panel class), and C# then ticks or
 * clones them with Update or EngineLoop.Step. Results come back through Lua globals such as ENDED
 * and CALLS, which a second DoString reads.
 */
using LuaFramework;
using LuaInterface;
using UnityEngine;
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
            // The Lua function given to AddCompleteHandler becomes the tree's C# completion
            // delegate. It writes its result into the global ENDED so a later chunk can read it
            // back.
            var tree = lua.DoString<MyBehaviorTree>(@"
                require 'MyBehaviorTree'
                local tree = MyBehaviorTree.New('t')
                tree:AddCompleteHandler(function(sender, state) ENDED = tostring(sender) .. ' ' .. tostring(state) end)
                return tree", "test");
            // The root node is set from C# on the tree Lua returned, so one Update finishes it
            // with Success and fires the Lua handler. The assertion expects tostring of the tree
            // to read MyBehaviorTree.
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

            // A wrong argument under pcall yields false plus the message. Without pcall, the same
            // error surfaces in C# as a LuaException. The last line shows the same Lua state still
            // runs chunks afterwards.
            Assert.Equal("false invalid arguments to method: Config.GetConfig",
                lua.DoString<string>("local ok, err = pcall(Config.GetConfig, 'x') return tostring(ok) .. ' ' .. err", "test"));
            var e = Assert.Throws<LuaException>(() => lua.DoString("Config.GetConfig()", "test"));
            Assert.Contains("invalid arguments to method: Config.GetConfig", e.Message);
            Assert.Equal(3, lua.DoString<int>("return 1 + 2", "test"));
        }

        [Fact]
        public void LuaStartsATaskOnTheTaskManagerItReachesByName()
        {
            TestEngine.Fresh();
            Program.Start(1);
            // Lua looks up the TaskManager by its type name as a string, once through the
            // GameObject and once through its transform, and both lookups must give the same
            // component.
            var tree = LuaHelper.GetLuaManager().DoString<MyBehaviorTree>(@"
                require 'MyBehaviorTree'
                local tree = MyBehaviorTree.New('t')
                local gameMain = UnityEngine.GameObject.Find('GameMain')
                local manager = gameMain:GetComponent('TaskManager')
                assert(manager == gameMain.transform:GetComponent('TaskManager'))
                manager:SetCurTaskData(tree)
                return tree", "test");
            BTreeState? end = null;
            tree.AddCompleteHandler((sender, state) => end = state);
            tree.SetRootNode(new ActionNode(tree, (node, args) => BTreeState.Success));

            // One frame is enough: the TaskManager that Lua gave the tree ticks it, the single
            // ActionNode returns Success, and the C# handler records that state.
            EngineLoop.Step();

            Assert.Equal(BTreeState.Success, end);
        }

        [Fact]
        public void APanelThatCreatePanelClonesGetsItsLuaClassWithTheParameters()
        {
            TestEngine.Fresh();
            Program.Start(1);
            var prefab = new GameObject("TestPanel");
            prefab.AddComponent<LuaBehaviour>();
            Resources.AddPrefab("UI/Test/TestPanel", prefab);
            LuaManager lua = LuaHelper.GetLuaManager();
            LuaTable param = lua.DoString<LuaTable>(@"
                TestPanel = {}
                TestPanel.__index = TestPanel
                function TestPanel:New(go, param) CALLS = 'New ' .. param.tag return setmetatable({}, TestPanel) end
                function TestPanel:Awake() CALLS = CALLS .. ' Awake' end
                function TestPanel:Start() CALLS = CALLS .. ' Start' end
                return {tag = 'p'}", "test");

            // CreatePanel clones the registered prefab. The clone must keep the bare name
            // TestPanel, and by the next frame its LuaBehaviour must call TestPanel:New with the
            // param table, then Awake, then Start, which builds 'New p Awake Start'.
            GameObject panel = LuaHelper.GetPanelManager().CreatePanel("UI/Test/TestPanel", param);
            EngineLoop.Step();

            Assert.Equal("TestPanel", panel.name);
            Assert.Equal("New p Awake Start", lua.DoString<string>("return CALLS", "test"));
        }
    }
}
