/*
 * Checks the player save at save/player.json under the fixture's temporary data folder: how a
 * GameDataController creates it on first start, reads it back, recovers from an unreadable file
 * and resets it, the AssetUtility file helpers beneath it, and how GameData fills, changes and
 * writes skins, money, checkpoints and play time. Each new controller is added to a fresh object
 * in the scene, so it loads or creates the save as soon as it is added. Tests that change the
 * shared save put back the file or the game's own data afterwards, since the other test classes
 * run on the same game.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameFixture;

[Collection("Game")]
public class SavedDataTests
{
    private const string SavePath = "save/player.json";

    private static GameDataController NewController()
    {
        return new GameObject("Saves").AddComponent<GameDataController>();
    }

    [Fact]
    public void FirstStartWritesTheRankingSkinsAndVideosThatASecondLoadReads()
    {
        GameConfig config = Singleton<GameConfig>.Instance;
        // With no file, the new controller builds a fresh save and has written it by the time
        // AddComponent returns.
        AssetUtility.RemoveData(SavePath);
        GameDataController first = NewController();
        Assert.NotNull(first.SavedData);
        Assert.True(AssetUtility.LoadData(SavePath, out SavedData saved));
        Assert.Equal(1001, saved.RankInfo.Count);
        Assert.Equal(saved.RankInfo.OrderByDescending(r => r.time).Select(r => r.time), saved.RankInfo.Select(r => r.time));
        Assert.Equal("MY", saved.RankInfo.Single(r => r.user_id == "0").user_name);
        Assert.Equal(config.cannonSkinDict.Keys.OrderBy(id => id), saved.skins.Select(s => s.id).OrderBy(id => id));
        Assert.Equal(config.sceneSkinDict.Keys.OrderBy(id => id), saved.scenes.Select(s => s.id).OrderBy(id => id));
        Assert.Equal(1, saved.skins.Single(s => s.id == 1).isBuy);
        Assert.All(saved.skins.Where(s => s.id != 1), s => Assert.Equal(0, s.isBuy));
        // Each skin's video count starts at the mAdcout of its entry in the game config.
        Assert.All(saved.cannonVideoDic, v => Assert.Equal(config.cannonSkinDict[v.id].mAdcout, v.playCount));
        Assert.All(saved.sceneVideoDic, v => Assert.Equal(config.sceneSkinDict[v.id].mAdcout, v.playCount));

        // A second controller should read the file rather than build a new ranking, so its names
        // must match the first's in order.
        GameDataController second = NewController();
        Assert.Equal(first.SavedData.RankInfo.Select(r => r.user_name), second.SavedData.RankInfo.Select(r => r.user_name));
        UnityEngine.Object.Destroy(first.gameObject);
        UnityEngine.Object.Destroy(second.gameObject);
        // The extra controllers are destroyed and the game's own controller saves, so the file
        // again holds the data the rest of the game uses.
        GameEntry.gameEntry.gameDataController.SaveData();
    }

    [Fact]
    public void BadFilesThrowingListenersAndResetsStillLeaveASave()
    {
        string file = AssetUtility.GetFullPersistentPath(SavePath);
        // The current save bytes are kept and written back in finally, so the bad file and the
        // changes below don't reach later tests.
        byte[] kept = AssetUtility.ReadFile(file);
        try
        {
            // The two bytes '{' and 'x' are not valid JSON; the controller still ends up with a
            // 1001-row ranking and rewrites the file so that it loads again.
            AssetUtility.WriteFile(file, new byte[] { (byte)'{', (byte)'x' });
            GameDataController controller = NewController();
            Assert.Equal(1001, controller.SavedData.RankInfo.Count);
            Assert.True(AssetUtility.LoadData(SavePath, out SavedData rewritten));

            // A listener that throws must not stop the write: the file still gets gameCount 42.
            controller.onStoredPlayerDataUpdated.AddListener(() => throw new InvalidOperationException("listener"));
            controller.SavedData.gameCount = 42;
            controller.SaveData();
            AssetUtility.LoadData(SavePath, out SavedData saved);
            Assert.Equal(42, saved.gameCount);

            controller.SavedData.checkpoints = 7;
            // ResetData starts over from the new-save values, with checkpoints at 1 and gameCount
            // at 0.
            controller.ResetData();
            Assert.Equal(1, controller.SavedData.checkpoints);
            Assert.Equal(0, controller.SavedData.gameCount);
            UnityEngine.Object.Destroy(controller.gameObject);
        }
        finally
        {
            AssetUtility.WriteFile(file, kept);
        }
    }

    [Fact]
    public void FilesAreWrittenReadAndRemoved()
    {
        string file = AssetUtility.GetFullPersistentPath("deep/er/note.json");
        // The full path joins the persistent folder and the relative path with '/'; a missing file
        // reads as null and loads as false with a null result.
        Assert.Equal(Application.persistentDataPath + "/deep/er/note.json", file);
        Assert.Null(AssetUtility.ReadFile(file));
        Assert.False(AssetUtility.LoadData("deep/er/note.json", out Skinrate missing));
        Assert.Null(missing);

        // Saving has to create the nested deep/er folders, since the note loads right after.
        AssetUtility.SaveData("deep/er/note.json", new Skinrate { id = 3 });
        Assert.True(AssetUtility.LoadData("deep/er/note.json", out Skinrate note));
        Assert.Equal(3, note.id);
        AssetUtility.RemoveData("deep/er/note.json");
        Assert.False(File.Exists(file));
        // Removing a file that is already gone must not throw.
        AssetUtility.RemoveData("deep/er/note.json");
    }

    [Fact]
    public void InitDataAddsNewlyConfiguredSkinsToAnOldSave()
    {
        SavedData saved = GameEntry.gameEntry.gameDataController.SavedData;
        // Dropping cannon skin 4, its video entry and scene 3 mimics an older save; InitData adds
        // them back with the values the config gives them.
        saved.skins.RemoveAll(s => s.id == 4);
        saved.cannonVideoDic.RemoveAll(v => v.id == 4);
        saved.scenes.RemoveAll(s => s.id == 3);

        Singleton<GameData>.Instance.InitData();

        Assert.Equal(4, Singleton<GameData>.Instance.skins[4].cannonState);
        Assert.Equal(5, saved.skins.Single(s => s.id == 4).videoCount);
        Assert.Equal(5, saved.cannonVideoDic.Single(v => v.id == 4).playCount);
        Assert.Equal(0, saved.scenes.Single(s => s.id == 3).isBuy);
    }

    [Fact]
    public void SkinsAreModifiedOrAdded()
    {
        GameData gameData = Singleton<GameData>.Instance;
        gameData.ModifyPaoSkin(new Skinrate { id = 2, isBuy = 1, cannonState = 1, firstGet = 1, redPoint = 1 });
        Assert.Equal(1, gameData.skins[2].isBuy);
        Assert.Equal(1, gameData.skins[2].redPoint);
        // Count + 1 is taken as an id not yet in the table, so the call has to add an entry rather
        // than change one.
        int newId = gameData.skins.Count + 1;
        gameData.ModifyPaoSkin(new Skinrate { id = newId, isBuy = 1 });
        Assert.Equal(1, gameData.skins[newId].isBuy);

        gameData.ModifySceneSkin(new Skinrate { id = 2, cannonState = 2 });
        Assert.Equal(2, gameData.scenes[2].cannonState);
        newId = gameData.scenes.Count + 1;
        gameData.ModifySceneSkin(new Skinrate { id = newId, isBuy = 1 });
        Assert.Equal(1, gameData.scenes[newId].isBuy);
        // InitData runs again so later tests get tables built from the saved data.
        gameData.InitData();
    }

    [Fact]
    public void MoneyLogsItsEventAndCheckpointsRiseFromZero()
    {
        GameData gameData = Singleton<GameData>.Instance;
        // Each set of Money prints an analytics line; the checks only look for the text holding
        // the value just set.
        Assert.Contains("diamonds accumulative total 钻石总量 10", Output(() => gameData.Money = 10));
        Assert.Contains("diamonds consume total 钻石消耗量 0", Output(() => gameData.Money = 0));

        // A stored checkpoint of 0 comes out of InitData as 1, and SaveData writes that 1 to the
        // file.
        GameEntry.gameEntry.gameDataController.SavedData.checkpoints = 0;
        gameData.InitData();
        Assert.Equal(1, gameData.Checkpoints);
        gameData.SaveData();
        AssetUtility.LoadData(SavePath, out SavedData saved);
        Assert.Equal(1, saved.checkpoints);
    }

    [Fact]
    public void PlayTimeIsAddedAndSavedAboutOnceASecond()
    {
        TimesOfPlayController timer = GameEntry.gameEntry.GetComponent<TimesOfPlayController>();
        SavedData saved = GameEntry.gameEntry.gameDataController.SavedData;
        // DeltaTime is zeroed so the frames below start a fresh count toward the one-second save.
        timer.DeltaTime = 0;
        float before = saved.playtimes;

        // 0.6 s is under a second, so nothing is added yet; the next 0.6 s frame brings the count
        // to 1.2 s, which is added in full and then zeroed.
        EngineLoop.Frame(0.6f);
        Assert.Equal(before, saved.playtimes);
        EngineLoop.Frame(0.6f);
        // Compared to three decimals because 1.2 is summed as floats.
        Assert.Equal(before + 1.2f, saved.playtimes, 3);
        Assert.Equal(0, timer.DeltaTime);
        Assert.Equal(saved.playtimes, Singleton<GameData>.Instance.Playtimes);
        AssetUtility.LoadData(SavePath, out SavedData written);
        Assert.Equal(saved.playtimes, written.playtimes);
    }
}
