/*
 * Checks the behaviour-tree nodes, the string-keyed state machine and two static dispatchers:
 * EventManager by integer code and PacketHandler by opcode string. Lambdas fill logs and counters,
 * and the tests compare them with the expected calls. The tree tests drive MyBehaviorTree.Update
 * frame by frame and check the order of start, end and complete handlers. The dispatcher tests
 * register one handler that throws and one that removes itself during dispatch, then check which
 * calls still arrive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BehaviourTreeTests
    {
        /// <summary>
        /// Each node captures its own countdown. It returns Running for the first frames - 1
        /// updates and Success on the next one. For example, frames 2 gives Running then Success,
        /// and frames 1 succeeds on its first update.
        /// </summary>
        static ActionNode Frames(MyBehaviorTree tree, int frames, List<string> log, string name)
        {
            int left = frames;
            var node = new ActionNode(tree, (n, a) => --left > 0 ? BTreeState.Running : BTreeState.Success);
            node.SetStartHandler((n, a) => log.Add(name + " start"));
            node.SetEndHandler((n, a) => log.Add(name + " end"));
            return node;
        }

        [Fact]
        public void SequenceOfActionAndParallelRunsOverFramesToSuccess()
        {
            TestEngine.Fresh();
            var log = new List<string>();
            var tree = new MyBehaviorTree("test");
            var sequence = new SequenceNode(tree);
            var parallel = new ParallelAndNode(tree);
            sequence.AddNode(Frames(tree, 2, log, "first"));
            parallel.AddNode(Frames(tree, 3, log, "long"));
            parallel.AddNode(Frames(tree, 1, log, "short"));
            sequence.AddNode(parallel);
            tree.SetRootNode(sequence);
            int starts = 0;
            var ends = new List<BTreeState>();
            tree.AddStartHandler(t => starts++);
            tree.AddCompleteHandler((t, s) => ends.Add(s));

            int frames = 0;
            // frames counts the updates that returned Running, and the loop gives up after 50.
            while (tree.Update() == BTreeState.Running && frames < 50) { EngineLoop.Step(); frames++; }

            Assert.Equal(BTreeState.Success, tree.curState);
            // Four updates in total: first runs on updates 1 and 2, and the parallel node starts
            // in update 2 itself. So long runs on updates 2, 3 and 4, and short finishes on update
            // 2. A sequence that waited a frame between children would need 5.
            Assert.Equal(4, frames + 1);
            Assert.Equal(1, starts);
            Assert.Equal(new[] { BTreeState.Success }, ends);
            // The order shows that first ends before long starts, and that short ends while long
            // is still running.
            Assert.Equal(new[] { "first start", "first end", "long start", "short start", "short end", "long end" }, log);
        }

        [Fact]
        public void FailedActionStopsWithoutEndHandlerAndResetRunsItAgain()
        {
            var tree = new MyBehaviorTree();
            int starts = 0, ends = 0, updates = 0;
            var node = new ActionNode(tree, (n, a) => { updates++; return BTreeState.Fail; });
            node.SetStartHandler((n, a) => starts++);
            node.SetEndHandler((n, a) => ends++);
            tree.SetRootNode(node);
            var treeEnds = new List<BTreeState>();
            tree.AddCompleteHandler((t, s) => treeEnds.Add(s));

            Assert.Equal(BTreeState.Fail, tree.Update());
            Assert.Equal(BTreeState.Fail, tree.Update());
            // The second Update returns Fail without running the action again, and a failed node
            // never calls its end handler.
            Assert.Equal((1, 0, 1), (starts, ends, updates));
            // The tree's complete handlers fire once, for the first Fail only.
            Assert.Equal(new[] { BTreeState.Fail }, treeEnds);

            tree.Reset();
            tree.Update();
            // After Reset the node starts and runs once more.
            Assert.Equal((2, 2), (starts, updates));
        }

        [Fact]
        public void ParallelOrSucceedsWithFirstChildThatSucceeds()
        {
            var tree = new MyBehaviorTree();
            var or = new ParallelOrNode(tree);
            or.AddNode(new ActionNode(tree, (n, a) => BTreeState.Running));
            int calls = 0;
            or.AddNode(new ActionNode(tree, (n, a) => ++calls < 2 ? BTreeState.Running : BTreeState.Success));
            tree.SetRootNode(or);
            Assert.Equal(BTreeState.Running, tree.Update());
            // The first child never finishes, yet the node succeeds on the second update, when the
            // other child returns Success.
            Assert.Equal(BTreeState.Success, tree.Update());
        }
    }

    public class StateMachineTests
    {
        [Fact]
        public void ChangeStateExitsTheOldStateBeforeEnteringTheNewAndIgnoresUnknownStates()
        {
            var log = new List<string>();
            var machine = new StateMachine<string>();
            machine.Register("idle", () => log.Add("enter idle"), () => log.Add("update idle"), () => log.Add("exit idle"));
            // walk has no update action, so Update while in walk logs nothing.
            machine.Register("walk", () => log.Add("enter walk"), null, () => log.Add("exit walk"));

            // An Update before any state is set logs nothing.
            machine.Update();
            machine.ChangeState("idle");
            machine.Update();
            machine.ChangeState("walk");
            machine.Update();
            // Changing to an unregistered state does nothing: walk is not exited and stays
            // current.
            machine.ChangeState("run");

            Assert.Equal(new[] { "enter idle", "update idle", "exit idle", "enter walk" }, log);
            // Registering a name a second time throws ArgumentException.
            Assert.Throws<ArgumentException>(() => machine.Register("idle", null, null, null));
        }
    }

    public class EventTests
    {
        [Fact]
        public void SentEventReachesItsListenersUntilRemoved()
        {
            const int code = 9001;
            var got = new List<object[]>();
            Callback handler = (c, args) => got.Add(args);
            Callback failing = (c, args) => throw new InvalidOperationException("boom");
            int once = 0;
            Callback oneShot = null;
            oneShot = (c, args) => { once++; EventManager.removeEvent(code, oneShot); };
            // The throwing handler is added first. The test still expects the handlers after it to
            // run and no exception to reach the caller.
            EventManager.addEvent(code, failing);
            EventManager.addEvent(code, oneShot);
            // The handler is added for code and code + 1 in one call.
            EventManager.addEvent(new[] { code, code + 1 }, handler);

            EventManager.sendEvent(code, new object[] { "a", 1 });
            // No handler listens on code + 2, so nothing is recorded.
            EventManager.sendEvent(code + 2, new object[] { "other" });
            EventManager.removeEvent(new[] { code, code + 1 }, handler);
            // Only the throwing handler is left on code by now: oneShot removed itself during the
            // first send, and handler was removed just above.
            EventManager.sendEvent(code, new object[] { "b" });
            EventManager.clearEvent(code);

            Assert.Single(got);
            Assert.Equal(new object[] { "a", 1 }, got[0]);
            // oneShot ran once, even though code was sent twice.
            Assert.Equal(1, once);
        }

        [Fact]
        public void PacketHandlerDispatchesByOpcodeAndDropsRemovedHandlers()
        {
            var got = new List<string>();
            postcallback handler = (op, body) => got.Add(op + "=" + body);
            postcallback failing = (op, body) => throw new InvalidOperationException();
            postcallback oneShot = null;
            oneShot = (op, body) => { got.Add("once"); PacketHandler.removeOpCode(op, oneShot); };
            PacketHandler.addOpCode("/test/a", failing);
            PacketHandler.addOpCode("/test/a", oneShot);
            PacketHandler.addOpCode(new[] { "/test/a", "/test/b" }, handler);

            PacketHandler.sendOpCode("/test/a", "{\"x\":1}");
            // A send without a body leaves nothing after '=' in the handler's output.
            PacketHandler.sendOpCode("/test/b");
            PacketHandler.sendOpCode("/test/none", "lost");
            PacketHandler.removeOpCode("/test/a", handler);
            PacketHandler.removeOpCode("/test/a", failing);
            // Nothing is left on /test/a by now, so "after" reaches no one.
            PacketHandler.sendOpCode("/test/a", "after");
            PacketHandler.clearOpCode("/test/b");
            PacketHandler.sendOpCode("/test/b", "cleared");

            // "once" comes before the handler's output, so handlers on one opcode run in the order
            // they were added, after the throwing one.
            Assert.Equal(new[] { "once", "/test/a={\"x\":1}", "/test/b=" }, got);
        }
    }
}
