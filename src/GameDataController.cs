/*
 * Builds the default save record used when no save file can be loaded. It sets starting level and
 * skins, fills a ranking list with 1000 generated rivals plus the player, and seeds video records
 * and skin states for every cannon and scene in GameConfig. New-item seeding uses the same rules
 * as GameData.InitData, which adds config items missing from an older save.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDataController : SavedDataController<SavedData>
{
    protected override void FillInitialData(SavedData initialData)
    {
        initialData.checkpoints = 1;
        initialData.paoSkinId = 1;
        initialData.mapSkinId = 1;
        initialData.adpoints = 5;
        initialData.skins = new List<Skinrate>();    //默认第一个炮台状态为正在使用状态
        initialData.scenes = new List<Skinrate>();

        initialData.RankInfo = new List<UserRankInfo>();
        // Rivals get user ids "1" to "1000" and times from 10000 to 49999, since the int Range
        // excludes its maximum. These rank_id values are not final; GameData.ModifyRankInfo
        // renumbers them.
        for (int i = 0; i < 1000; i++)
        {
            UserRankInfo user = new UserRankInfo();
            user.user_name = RandomNameMgr.Instance.RandomName(); 
            user.country_id = RandomNameMgr.Instance.RandomCountry();
            user.rank_id = i;
			user.user_id = (i + 1).ToString();
            user.time = Random.Range(10000, 50000);
            user.dataTime = System.DateTime.Now;
            initialData.RankInfo.Add(user);
        }
        UserRankInfo selfInfo = new UserRankInfo();
        selfInfo.user_name = "MY";
        selfInfo.country_id = "qizhi_01";
        selfInfo.rank_id = 1;
        // Id "0" marks the player's own entry, the one that ModifyRankInfo and getSelfInfo look
        // for. With time 0, it sorts to the end of the list.
        selfInfo.user_id = "0";
        selfInfo.time = 0;
        selfInfo.dataTime = System.DateTime.Now;
        initialData.RankInfo.Add(selfInfo);
        // Sorted highest time first, the same order ModifyRankInfo keeps.
        initialData.RankInfo.Sort((UserRankInfo x, UserRankInfo y) =>
        {
            return -x.time.CompareTo(y.time);
        });

        initialData.isMusicOn = true;
        initialData.isZhendong = true;
        initialData.gameCount = 0;

		//视频记录
        initialData.cannonVideoDic = new List<VideoData>();
        // One video record per config cannon, starting at that cannon's ad count.
        foreach (KeyValuePair<int, cannonSkin> dic in Singleton<GameConfig>.Instance.cannonSkinDict)
        {
            if (!initialData.cannonVideoDic.Exists(a => a.id == dic.Key))
            {
                VideoData vd = new VideoData();
                vd.id = dic.Value.id;
                vd.playCount = dic.Value.mAdcout;
                initialData.cannonVideoDic.Add(vd);
            }
        }

        initialData.sceneVideoDic = new List<VideoData>();
        foreach (KeyValuePair<int, sceneSkin> dic in Singleton<GameConfig>.Instance.sceneSkinDict)
        {
            if (!initialData.sceneVideoDic.Exists(a => a.id == dic.Key))
            {
                VideoData vd = new VideoData();
                vd.id = dic.Value.id;
                vd.playCount = dic.Value.mAdcout;
                initialData.sceneVideoDic.Add(vd);
            }
        }


        // Id 1 starts owned and in state 1; every other cannon starts in state 4 and needs the
        // config's ad count of videos.
        foreach (KeyValuePair<int, cannonSkin> dic in Singleton<GameConfig>.Instance.cannonSkinDict)
        {
            if (!initialData.skins.Exists(a => a.id == dic.Key))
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
                initialData.skins.Add(s);
            }
        }

        initialData.scenes = new List<Skinrate>();
        foreach (KeyValuePair<int, sceneSkin> dic in Singleton<GameConfig>.Instance.sceneSkinDict)
        {
            if (!initialData.scenes.Exists(a => a.id == dic.Key))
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
                initialData.scenes.Add(s);
            }
        }
    }
}
