/*
 * Checks the low-level loaders. Loader.LoadWWW must call back exactly once per node, whether the
 * node is a local file, a missing URL, a refused connection or a download into a cache path,
 * including resumes. WebLoader retries through its own callback. BatLoader finishes an empty list
 * at once and starts a batch only after the whole batch before it has ended. Unfinished downloads
 * stay recorded in VersionManager under the node's name.
 */
using System.Collections.Generic;
using System.IO;
using veltelix;
using Xunit;

public class LoaderTest
{
    [Fact]
    public void EachNodeIsReportedExactlyOnceWhetherItLoadsOrFails()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(""))
        {
            server.Put("big", new byte[40000]);
            server.Put("whole/big", new byte[40000]);
            server.Put("cut/big", new byte[40000]);
            string file = game.Write("here.txt", "here");
            // A free port has no listener, so this URL's connection is refused.
            string deadUrl = "http://127.0.0.1:" + LoopbackServer.FreePort() + "/big";
            string cache = Path.Combine(game.DataPath, "cache") + "/";
            // A resume that the server answers with the whole file.
            game.Write("cache/whole", new byte[10000]);
            // As the hot update does, so that the downloads don't wait for a connection.
            WebLoader.initWebRequest(8);

            Dictionary<string, int> calls = new Dictionary<string, int>();
            Dictionary<string, bool> succeeded = new Dictionary<string, bool>();
            // Counts callbacks per node name and keeps the last success flag, so a duplicate
            // callback for any node would show up as a 2.
            LoadedWWW cb = an =>
            {
                calls[an.name] = calls.ContainsKey(an.name) ? calls[an.name] + 1 : 1;
                succeeded[an.name] = an.isSucceed;
            };
            // Nodes with a key and a cache path download to that file; the "file" and "404" nodes
            // have neither.
            Loader.LoadWWW(new AssetNode().init("file", "file://" + file, null, cb, null));
            Loader.LoadWWW(new AssetNode().init("404", server.Url + "none", null, cb, null));
            Loader.LoadWWW(new AssetNode().init("download", server.Url + "big", "m&40000", cb, cache + "big"));
            Loader.LoadWWW(new AssetNode().init("refused", deadUrl, "m&40000", cb, cache + "dead"));
            Loader.LoadWWW(new AssetNode().init("404 download", server.Url + "none", "m&40000", cb, cache + "none"));
            Loader.LoadWWW(new AssetNode().init("whole", server.Url + "whole/big", "m&40000", cb, cache + "whole"));
            Loader.LoadWWW(new AssetNode().init("cut", server.Url + "cut/big", "m&40000", cb, cache + "cut"));
            Assert.True(game.RunUntil(() => calls.Count == 7));
            // Extra frames after all seven callbacks let any late duplicate callback arrive before
            // the counts are checked.
            game.Frames(60);

            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1 }, new List<int>(calls.Values));
            Assert.Equal(new[] { true, false, true, false, false, true, false },
                new[] { succeeded["file"], succeeded["404"], succeeded["download"], succeeded["refused"], succeeded["404 download"], succeeded["whole"], succeeded["cut"] });
            Assert.Equal(40000, new FileInfo(cache + "big").Length);
            // "whole" ends at 40000 bytes rather than 50000, so the 10000 bytes already present
            // were replaced, not appended to.
            Assert.Equal(40000, new FileInfo(cache + "whole").Length);
            // Only the unfinished downloads stay recorded, for a later resume.
            Assert.Null(VersionManager.GetInstance().GetUndoneDownFileKey("download"));
            Assert.Equal("m&40000", VersionManager.GetInstance().GetUndoneDownFileKey("refused"));
            Assert.Equal("m&40000", VersionManager.GetInstance().GetUndoneDownFileKey("cut"));
        }
    }

    [Fact]
    public void AWebLoaderCallsBackToRetryAFailureAndOnceDone()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(""))
        {
            server.Put("big", new byte[40000]);
            string file = Path.Combine(game.DataPath, "cache/big");
            List<bool> calls = new List<bool>();
            WebLoader wl = new WebLoader();
            System.Action<bool> cb = null;
            cb = done =>
            {
                calls.Add(done);
                if (!done) wl.loadAssets(server.Url + "big", file, cb);
            };
            // The first request goes to a port with no listener and calls back false; the callback
            // then reloads from the live URL, which calls back true.
            wl.loadAssets("http://127.0.0.1:" + LoopbackServer.FreePort() + "/big", file, cb, 256, 2);
            // step() is called directly, without frames, to drive the loader.
            for (int i = 0; i < 50; i++)
                wl.step();

            Assert.Equal(new[] { false, true }, calls);
            Assert.Equal(40000, new FileInfo(file).Length);
        }
    }

    [Fact]
    public void AnEmptyBatchIsDoneAtOnce()
    {
        IList<AssetNode> got = null;
        BatLoader bl = new BatLoader().init(new List<AssetNode>(), (ans, p) => got = ans);
        bl.Start();
        // With no nodes, checkLoader after Start already reports the batch as finished.
        bl.checkLoader();
        Assert.NotNull(got);
    }

    [Fact]
    public void ABatchStartsOnlyWhenTheWholeBatchBeforeItHasEnded()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(""))
        {
            List<AssetNode> list = new List<AssetNode>();
            foreach (string path in new[] { "a", "slow/b", "c", "d" })
            {
                server.Put(path, new byte[10]);
                // Batches of two: a and slow/b, then c and d.
                list.Add(VersionManager.getAssetNode(server.Url + path, path));
            }
            List<string> done = new List<string>();
            LoadManager.GetInstance().LoadWWWs(list, (ans, p) => done.Add("all"), 2, null, (an, last) => done.Add(an.name));

            Assert.True(game.RunUntil(() => done.Count == 1));
            game.Frames(10);
            // Until server.Release(), only a finishes, and c, the first node of the next batch,
            // stays in AssetNodeState.None.
            Assert.Equal(new[] { "a" }, done);
            Assert.Equal(AssetNodeState.None, list[2].state);
            server.Release();
            Assert.True(game.RunUntil(() => done.Contains("all")));
            Assert.Equal(new[] { "a", "slow/b" }, done.GetRange(0, 2));
            // Four node callbacks and one "all".
            Assert.Equal(5, done.Count);
        }
    }
}
