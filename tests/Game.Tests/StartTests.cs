/*
 * Covers start-up through Program.Start(1): the GameMain and TaskManager it attaches, and sound
 * switches kept in saved settings across TestEngine.Restart. It also covers loading through the
 * ResManager, from Resources in develop mode and from asset bundles listed in abres.bytes outside
 * it. Each test begins with TestEngine.Fresh, whose returned folder is the persistent data path
 * the bundle test writes into.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartAttachesGameMainAndTaskManagerThatTicksTheTaskTreeToItsEnd()
        {
            TestEngine.Fresh();
            Program.Start(1);
            Assert.True(GameMain.Instance != null);
            Assert.True(TaskManager.Instance != null && TaskManager.Instance.gameObject == GameMain.Instance.gameObject);

            var tree = new MyBehaviorTree("task");
            int left = 3;
            // Counts down from 3. The first two ticks leave 2 and 1 and return Running; the third
            // reaches 0 and returns Success.
            tree.SetRootNode(new ActionNode(tree, (n, a) => --left > 0 ? BTreeState.Running : BTreeState.Success));
            var ends = new List<BTreeState>();
            tree.AddCompleteHandler((t, s) => ends.Add(s));
            TaskManager.Instance.SetCurTaskData(tree);
            // Five frames are more than the three needed, so a single entry in ends shows
            // completion is reported once.
            EngineLoop.Run(5);
            Assert.Equal(new[] { BTreeState.Success }, ends);
        }

        [Fact]
        public void MusicAndSoundSwitchesSurviveARestart()
        {
            TestEngine.Fresh();
            Program.Start(1);
            SettingConst.SetMusicSwitch(false);
            SettingConst.SetAudioSwitch(false);
            // Restart keeps the PlayerPrefs file, so the second Start must read both switches as
            // off.
            TestEngine.Restart();
            Program.Start(1);

            SoundManager sound = LuaHelper.GetSoundManager();
            sound.PlayBackSound("Sound/bg");
            sound.PlayEffectSound("Sound/click");
            AudioSource[] sources = GameManager.Instance.transform.Find("SoundObj").GetComponents<AudioSource>();
            // The one non-looping source plays effects and must be silent. After two frames, the
            // looping music source has its clip but is not playing.
            Assert.Equal(0f, sources.Single(s => !s.loop).volume);
            EngineLoop.Run(2);
            AudioSource music = sources.Single(s => s.loop);
            Assert.True(music.clip != null && !music.isPlaying);
        }

        [Fact]
        public void ResourceManagerLoadsWhatExistsAndGivesNullForWhatDoesNot()
        {
            TestEngine.Fresh();
            Program.Start(1);
            // A sync load fills one slot per path, in order. A missing asset leaves null in its
            // slot instead of throwing.
            Object[] assets = LuaHelper.GetResManager().LoadAssetSync(new[] { "ExcelData/Language.json", "UI/NoSuchPanel" },
                new[] { typeof(TextAsset), typeof(GameObject) });
            Assert.Contains("\"", ((TextAsset)assets[0]).text);
            Assert.Null(assets[1]);

            // a callback that throws does not hold up the loads queued after it
            Object[] later = null;
            // The first callback throws, yet the load queued after it must still complete within
            // four frames.
            LuaHelper.GetResManager().LoadAssetAsync(new[] { "UI/NoSuchPanel" }, new[] { typeof(GameObject) }, _ => throw new System.InvalidOperationException());
            LuaHelper.GetResManager().LoadAssetAsync(new[] { "ExcelData/Language.json" }, new[] { typeof(TextAsset) }, a => later = a);
            EngineLoop.Run(4);
            Assert.IsType<TextAsset>(Assert.Single(later));
        }

        [Fact]
        public void OutsideDevelopModeAssetsComeFromTheIndexedUnencryptedBundles()
        {
            string dir = Path.Combine(TestEngine.Fresh(), "AssetBundle");
            Directory.CreateDirectory(Path.Combine(dir, "resources"));
            // The bundle is written as a plain zip holding Hello.txt. The index lists the path
            // Assets/Resources/UI/Hello.txt for it, which a load of 'UI/Hello' must resolve to.
            using (var archive = ZipFile.Open(Path.Combine(dir, "resources/ui.ab"), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("Hello.txt").Open()))
                writer.Write("from the bundle");
            File.WriteAllText(Path.Combine(dir, "abres.bytes"), "{\"verRes\":1,\"abCfgArr\":[{\"name\":\"resources/ui.ab\",\"md5\":\"\",\"aesKey\":\"\","
                + "\"updMust\":false,\"fileArr\":[\"Assets/Resources/UI/Hello.txt\"],\"bundleArr\":[]}]}");
            // DevelopMode is a static flag, so finally sets it back to true even when an assertion
            // fails.
            AppConst.DevelopMode = false;
            try
            {
                Program.Start(1);
                Object[] loaded = null;
                LuaHelper.GetResManager().LoadAssetAsync(new[] { "UI/Hello" }, new[] { typeof(TextAsset) }, (System.Action<Object[]>)(a => loaded = a));
                EngineLoop.Run(3);
                Assert.Equal("from the bundle", ((TextAsset)loaded[0]).text);
                // A path absent from the index gives null.
                Assert.Null(LuaHelper.GetResManager().LoadAssetSync(new[] { "UI/Missing" })[0]);
            }
            finally
            {
                AppConst.DevelopMode = true;
            }
        }
    }
}
