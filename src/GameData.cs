/*
 * Holds the player's live game state in memory and moves it to and from the saved record kept by
 * GameEntry's gameDataController. InitData copies saved values into fields and id-keyed
 * dictionaries, adds entries for config cannons and scenes the save lacks, and writes back.
 * SaveData copies the fields and dictionaries into the saved lists and writes to disk. The
 * dictionaries and saved lists hold the same Skinrate and VideoData objects, so an edit through
 * either one shows in both. The dictionaries stay null until InitData runs, so it must come before
 * any member that reads them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class VideoData
{
    public int id;  //炮台或场景ID
    public int playCount; //炮台或场景需要广告次数
}

public class GameData : Singleton<GameData>
{
    private int checkpoints;
    private int selectpoint;
    private int paoSkin;      //当前使用炮台
    private int sceneSkin; //当前使用场景
    public float levelTimes;//（浮岛）场景旋转时间
    private float playtimes;

    private LevelConfig curLvConfig;
    private string bossLvName;
    public string curLevelName;

    private int paodanNum;//砖块数
    private int score;//当前关卡分数
    private int goodPoints;//累计总积分
    private int killNum;//击杀数
    public bool isADShow;   //是否显示广告 通关视频浇奖励
    public bool isCurLvClear;   //是否生成des 砖块  ADBGvidio 使用
    public bool isNeedShowFailedAnim = true;   //是否播放打通关失败界面砖块动画  玩家击杀

    private achievement curAchievement;//击杀数统计
    private int money;

    public int startNum;

    //死亡次数
    public int deadNum;

    //所拥有的皮肤数
    public Dictionary<int, Skinrate> skins;      
    public Dictionary<int, Skinrate> scenes;

    //游戏是否在进行中
    public bool isGameing;

    //是否可以进行摇晃，旋转
    public bool isCameraMove = false;//是否摄像机移动

    //游戏场数
    public int gameCount;
    //视频广告类型
    public VideoType videoType;


    //炮台 场景观看视频记录列表
    public Dictionary<int, VideoData> cannonVideoDic;        //炮台观看视频次数列表 key:炮台id value:VideoData
    public Dictionary<int, VideoData> sceneVideoDic;        //场景观看视频次数列表 key:场景id value:VideoData

    public bool isMusicOn = true;
    public bool isZhendong = true;

    public ItemType itemType;

    //战斗结果
    public bool fightResult;

    public bool InterstitialAds;//true：插屏广告展示限制条件成立
    public int playLevelNum;//通过关卡数
    public float playTime;//游戏时间
    #region 获取总积分排行榜接口 
    public List<UserRankInfo> RankInfo = new List<UserRankInfo>();
    #endregion
    #region properties
    public int Checkpoints
    {
        // When the saved level is 0, it is raised to 1, in memory too, and written to disk.
        get
        {
            if (GameEntry.gameEntry.gameDataController.SavedData.checkpoints == 0)
            {
                checkpoints = 1;
                GameEntry.gameEntry.gameDataController.SavedData.checkpoints = 1;
                GameEntry.gameEntry.gameDataController.SaveData();
            }
            // When the saved level is nonzero, the in-memory field is returned unchanged, even if
            // it differs from the saved value.
            return checkpoints;
        }
        set
        {
            checkpoints = value;
        }
    }
    public int Selectpoint
    {
        get
        {
            return selectpoint;
        }
        set
        {
            selectpoint = value;
        }
    }
  

    public int PaoSkin
    {
        get { return paoSkin; }
        set { paoSkin = value; }
    }

    public int SceneSkin
    {
        get { return sceneSkin; }
        set { sceneSkin = value; }
    }
    public float Playtimes
    {
        get
        {
            return playtimes;
        }
        set
        {
            playtimes = value;
        }
    }
    public LevelConfig CurLvConfig
    {
        get
        {
            return curLvConfig;
        }
        set
        {
            curLvConfig = value;
        }
    }

    public string BossLvName
    {
        get
        {
            return bossLvName;
        }

        set
        {
            bossLvName = value;
        }
    }

    public int PaodanNum
    {
        get
        {
            return paodanNum;
        }
        set
        {
            paodanNum = value;
        }
    }

    public int Score
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
        }
    }

    public int GoodPoints
    {
        get
        {
            return goodPoints;
        }
        set
        {
            goodPoints = value;
        }
    }
    public int KillNum
    {
        get { return killNum; }
        set { killNum = value; }
    }
    public List<string> curLvNames = new List<string>();
    public List<string> LvNames = new List<string>();//从DateController赋值

    public achievement CurAchievement
    {
        get
        {
            // Created on first read, so callers never get null even before InitData runs.
            if (curAchievement == null)
            {
                curAchievement = new achievement();
            }
            return curAchievement;
        }
        set
        {
            curAchievement = value;
        }
    }

    public int Money
    {
        get
        {
            return money;
        }
        // Every assignment logs a custom event: a gain under the accumulated-total name, a spend
        // or no change under the consumed name.
        set
        {
            if (value > money)  //钻石累计总量
            {
                // The logged value is the new balance, not the change: going from 100 to 80 logs
                // "80" under the consumed name.
                Singleton<ObdetecLog>.Instance.LogCustomEvent("diamonds accumulative total", "钻石总量", value.ToString());
            }
            else  //钻石消耗总量
            {
                Singleton<ObdetecLog>.Instance.LogCustomEvent("diamonds consume total", "钻石消耗量", value.ToString());
            }
            money = value;
        }
    }
    #endregion
    public int adpoints = 5;    //观看视频获得积分
    #region functions
    /// <summary>
    /// Loads saved values first, because ModifyRankInfo, called partway through, reads Playtimes
    /// and saves the file itself. It then adds records for config items the save lacks and ends
    /// with SaveData so those additions reach disk.
    /// </summary>
    public void InitData()
    {
        checkpoints = GameEntry.gameEntry.gameDataController.SavedData.checkpoints;
        paoSkin = GameEntry.gameEntry.gameDataController.SavedData.paoSkinId;
        SceneSkin = GameEntry.gameEntry.gameDataController.SavedData.mapSkinId;
        playtimes = GameEntry.gameEntry.gameDataController.SavedData.playtimes;
        curAchievement = new achievement();
        goodPoints = GameEntry.gameEntry.gameDataController.SavedData.goodPoints;
        money = GameEntry.gameEntry.gameDataController.SavedData.money;
        skins = new Dictionary<int, Skinrate>();
        scenes = new Dictionary<int, Skinrate>();
        videoType = VideoType.None;
        itemType = ItemType.SkinItem;
        fightResult = true;

        // A duplicate id in the saved list keeps its first entry and drops the rest.
        foreach (Skinrate sk in GameEntry.gameEntry.gameDataController.SavedData.skins)
        {
            if (!skins.ContainsKey(sk.id))
                skins.Add(sk.id, sk);
        }

        foreach (Skinrate sc in GameEntry.gameEntry.gameDataController.SavedData.scenes)
        {
            if (!scenes.ContainsKey(sc.id))
                scenes.Add(sc.id, sc);
        }
        // The list is shared by reference, so sorting or editing RankInfo also changes the saved
        // data.
        this.RankInfo = GameEntry.gameEntry.gameDataController.SavedData.RankInfo;
        isMusicOn = GameEntry.gameEntry.gameDataController.SavedData.isMusicOn;
        MusicManager.Instance.isPlayMusic = isMusicOn;
        isZhendong = GameEntry.gameEntry.gameDataController.SavedData.isZhendong;
        gameCount = GameEntry.gameEntry.gameDataController.SavedData.gameCount;

        adpoints = GameEntry.gameEntry.gameDataController.SavedData.adpoints;

        
        cannonVideoDic = new Dictionary<int, VideoData>();
        // Unlike the skin loops, these use Add with no check, so a repeated id in the saved video
        // list throws.
        foreach (VideoData vi in GameEntry.gameEntry.gameDataController.SavedData.cannonVideoDic)
        {
            cannonVideoDic.Add(vi.id, vi);
        }

        sceneVideoDic = new Dictionary<int, VideoData>();
        foreach (VideoData v in GameEntry.gameEntry.gameDataController.SavedData.sceneVideoDic)
        {
            sceneVideoDic.Add(v.id, v);
        }

        //是否可以旋转
        isCameraMove = true;
        //设置声音开关
        if (Singleton<GameData>.Instance.isMusicOn)
        {
            MusicManager.Instance.BgVolume = 1.0f;
            MusicManager.Instance.EffectVolume = 1.0f;
        }
        else
        {
            MusicManager.Instance.BgVolume = 0;
            MusicManager.Instance.EffectVolume = 0;
        }

        // 初始化积分排行榜
        ModifyRankInfo();
        deadNum = 0;


        //判断是否需要再次添加新解锁的皮肤
        foreach (KeyValuePair<int, cannonSkin> dic in Singleton<GameConfig>.Instance.cannonSkinDict)
        {
            // A config cannon with no saved video record gets one seeded with the config's ad
            // count. It is added to both the saved list and the dictionary so the two stay in
            // step.
            if (!GameEntry.gameEntry.gameDataController.SavedData.cannonVideoDic.Exists(a => a.id == dic.Key))
            {
                VideoData vd = new VideoData();
                vd.id = dic.Value.id;
                vd.playCount = dic.Value.mAdcout;
                GameEntry.gameEntry.gameDataController.SavedData.cannonVideoDic.Add(vd);
                cannonVideoDic.Add(vd.id, vd);
            }
        }

        foreach (KeyValuePair<int, sceneSkin> dic in Singleton<GameConfig>.Instance.sceneSkinDict)
        {
            if (!GameEntry.gameEntry.gameDataController.SavedData.sceneVideoDic.Exists(a => a.id == dic.Key))
            {
                VideoData vd = new VideoData();
                vd.id = dic.Value.id;
                vd.playCount = dic.Value.mAdcout;
                GameEntry.gameEntry.gameDataController.SavedData.sceneVideoDic.Add(vd);
                sceneVideoDic.Add(vd.id, vd);
            }
        }

        foreach (KeyValuePair<int, cannonSkin> dic in Singleton<GameConfig>.Instance.cannonSkinDict)
        {
            // A new skin with id 1 starts owned and in state 1. Any other starts unowned in state
            // 4, with its video count taken from the config's ad count.
            if (!GameEntry.gameEntry.gameDataController.SavedData.skins.Exists(a => a.id == dic.Key))
            {
                Skinrate s = new Skinrate();
                s.id = dic.Value.id;

                //如果为默认炮台
                if (s.id == 1)        //1 为皮肤id  这里1 代表默认皮肤
                {
                    s.isBuy = 1;
                    s.redPoint = 0;
                    s.firstGet = 1;
                    s.videoCount = 0;
                    s.cannonState = 1;
                }
                else
                {
                    s.isBuy = 0;
                    s.redPoint = 0;
                    s.firstGet = 0;
                    s.videoCount = dic.Value.mAdcout;
                    s.cannonState = 4;
                }
                GameEntry.gameEntry.gameDataController.SavedData.skins.Add(s);
                skins.Add(s.id, s);
            }
        }

        foreach (KeyValuePair<int, sceneSkin> dic in Singleton<GameConfig>.Instance.sceneSkinDict)
        {
            // Scenes follow the same seeding rule as cannon skins: id 1 starts owned, others start
            // in state 4 needing config's ad count.
            if (!GameEntry.gameEntry.gameDataController.SavedData.scenes.Exists(a => a.id == dic.Key))
            {
                Skinrate s = new Skinrate();

                if (dic.Value.id == 1)        //1 为场景id  这里1 代表默认场景
                {
                    s.id = dic.Value.id;
                    s.isBuy = 1;
                    s.redPoint = 0;
                    s.firstGet = 1;
                    s.videoCount = 0;
                    s.cannonState = 1;
                }
                else
                {
                    s.id = dic.Value.id;
                    s.isBuy = 0;
                    s.redPoint = 0;
                    s.firstGet = 0;
                    s.videoCount = dic.Value.mAdcout;
                    s.cannonState = 4;
                }
                GameEntry.gameEntry.gameDataController.SavedData.scenes.Add(s);
                scenes.Add(s.id, s);
            }
        }

        // Persists any records added above.
        SaveData();

    }
    /// <summary>
    /// Rebuilds each saved list from its dictionary, in the dictionary's enumeration order, then
    /// writes the whole record to disk once at the end.
    /// </summary>
    public void SaveData()
    {
        GameEntry.gameEntry.gameDataController.SavedData.checkpoints = checkpoints;

        GameEntry.gameEntry.gameDataController.SavedData.paoSkinId = paoSkin;
        GameEntry.gameEntry.gameDataController.SavedData.mapSkinId = SceneSkin;

        GameEntry.gameEntry.gameDataController.SavedData.playtimes = playtimes;

        GameEntry.gameEntry.gameDataController.SavedData.goodPoints = goodPoints;

        GameEntry.gameEntry.gameDataController.SavedData.money = money;

        // The list is cleared and refilled with the dictionary's own objects, so the saved list
        // matches the dictionary entry for entry.
        GameEntry.gameEntry.gameDataController.SavedData.skins.Clear();
        //组织数据
        foreach (KeyValuePair<int, Skinrate> kv in skins)
        {
            // Id 1 is forced to owned on every save, whatever its current value.
            if (kv.Value.id == 1)   //1 为皮肤id  这里1 代表默认皮肤
            {
                kv.Value.isBuy = 1;
            }

            GameEntry.gameEntry.gameDataController.SavedData.skins.Add(kv.Value);

        }

        GameEntry.gameEntry.gameDataController.SavedData.scenes.Clear();
        //组织数据
        foreach (KeyValuePair<int, Skinrate> kv in scenes)
        {
            if (kv.Value.id == 1)   //1 为默认场景id  这里1 代表场景皮肤
            {
                kv.Value.isBuy = 1;
            }
            GameEntry.gameEntry.gameDataController.SavedData.scenes.Add(kv.Value);
        }

        GameEntry.gameEntry.gameDataController.SavedData.RankInfo = this.RankInfo;
        GameEntry.gameEntry.gameDataController.SavedData.isMusicOn = isMusicOn;
        GameEntry.gameEntry.gameDataController.SavedData.isZhendong = isZhendong;

        GameEntry.gameEntry.gameDataController.SavedData.gameCount = gameCount;

        GameEntry.gameEntry.gameDataController.SavedData.cannonVideoDic.Clear();
        foreach (KeyValuePair<int, VideoData> kv in cannonVideoDic)
        {
            GameEntry.gameEntry.gameDataController.SavedData.cannonVideoDic.Add(kv.Value);
        }

        GameEntry.gameEntry.gameDataController.SavedData.sceneVideoDic.Clear();
        foreach (KeyValuePair<int, VideoData> kv in sceneVideoDic)
        {
            GameEntry.gameEntry.gameDataController.SavedData.sceneVideoDic.Add(kv.Value);
        }

        GameEntry.gameEntry.gameDataController.SaveData();

    }

    //记录玩家场景列表
    public void ModifySceneSkin(Skinrate scene)
    {
        // Visits dictionary keys 1 through Count, so it expects scene ids numbered contiguously
        // from 1. A match gets its purchase, state, first-get and red-point values copied; with no
        // match, a new entry holding only id and isBuy is added.
        bool isExist = false;
        for (int i = 1; i <= scenes.Count; i++)
        {
            if (scenes[i].id == scene.id)
            {
                scenes[i].isBuy = scene.isBuy;
                scenes[i].cannonState = scene.cannonState;
                scenes[i].firstGet = scene.firstGet;
                scenes[i].redPoint = scene.redPoint;
                isExist = true;
            }
        }

        if (!isExist)
        {
            Skinrate sk = new Skinrate();
            sk.id = scene.id;
            sk.isBuy = scene.isBuy;
            scenes.Add(scene.id, sk);
        }
    }

    public void ModifyPaoSkin(Skinrate skin)
    {
        bool isExist = false;
        // Same key walk and copy rule as ModifySceneSkin, applied to cannon skins.
        for (int i = 1; i <= skins.Count; i++)
        {
            if (skins[i].id == skin.id)
            {
                skins[i].isBuy = skin.isBuy;
                skins[i].cannonState = skin.cannonState;
                skins[i].firstGet = skin.firstGet;
                skins[i].redPoint = skin.redPoint;
                isExist = true;
            }
        }

        if (!isExist)
        {
            Skinrate s = new Skinrate();
            s.id = skin.id;
            s.isBuy = skin.isBuy;
            skins.Add(skin.id, s);
        }


    }
    //获取自己排名信息
    public UserRankInfo getSelfInfo(string id)
    {
        // Linear search by user id; the player's own entry uses id "0". Returns null when no entry
        // matches.
        for (int i = 0; i < this.RankInfo.Count; i++)
        {
            if (this.RankInfo[i].user_id == id)
            {
                return this.RankInfo[i];
            }
        }

        return null;
    }

    #endregion

    #region 修改获取总积分

    /// <summary>
    /// 客户端修改积分排名信息
    /// </summary>
    public void ModifyRankInfo()
    {
        // Refreshes every entry, re-sorts the list and renumbers ranks, then writes the save file.
        for (int i = 0; i < this.RankInfo.Count; i++)
        {
            if (this.RankInfo[i].user_id == "0")//用户信息
            {
                // The player's score is whole minutes of play, truncated: 754 seconds gives 12.
                this.RankInfo[i].time = (int)(Playtimes / 60);
                this.RankInfo[i].dataTime = System.DateTime.Now;
            }
            else
            {
                //根据时间波动
                if ( this.RankInfo[i].dataTime.Date < System.DateTime.Now.Date)
                {
                    // Random.Range with ints excludes the maximum, so this adds an even amount
                    // from 160 to 238.
                    this.RankInfo[i].time += 2 * Random.Range(80, 120);
                    this.RankInfo[i].dataTime = System.DateTime.Now;
                }
            }
        }
        // Negating CompareTo sorts by time, highest first. List.Sort is not stable, so entries
        // with equal times may swap places.
        this.RankInfo.Sort((UserRankInfo x, UserRankInfo y) =>
        {
            return -x.time.CompareTo(y.time);
        });

        for (int i = 0; i < this.RankInfo.Count; i++)
        {
            // Ranks start at 1 for the highest time.
            this.RankInfo[i].rank_id = i + 1;
        }//更新用户信息

        GameEntry.gameEntry.gameDataController.SavedData.RankInfo = this.RankInfo;


        GameEntry.gameEntry.gameDataController.SaveData();
    }
    #endregion
}
