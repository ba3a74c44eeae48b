/*
 * Defines the serializable save record and its per-item skin state. Lists stand in for the
 * id-keyed dictionaries that GameData builds from them, because the record is written to and read
 * from the save file as a whole.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SavedData
{
    public int checkpoints = 1;//关卡第一关
    public int paoSkinId;
    public int mapSkinId;
    public float playtimes;
    public int goodPoints;

	public int money;
    public List<Skinrate> skins;
    public List<Skinrate> scenes;

    public List<UserRankInfo> RankInfo;
    public bool isMusicOn;
    public bool isZhendong;
    public int gameCount;

    public int adpoints;

    //视频记录
    public List<VideoData> cannonVideoDic;
    public List<VideoData> sceneVideoDic;
}



[System.Serializable]
public class Skinrate
{
    public int id;
    /// <summary>
    /// Stored as a float but only ever set to 1 (owned) or 0 (not owned).
    /// </summary>
    public float isBuy;
    public int videoCount;

    public int cannonState; //1 图片是彩色 2 图片为灰色 4.显示看视频获得广告
    public int firstGet;    //炮台是否是第一次获得  1:是  0：不是
    public int redPoint;    //红点是否显示 1：显示 0：不显示
}
