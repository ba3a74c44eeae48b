using System.Collections.Generic;
using UnityEngine;

public class cannonSkin
{
    public int id;
    public int mAdcout;   //解锁需要观看的广告次数
}

public class sceneSkin
{
    public int id;
    public int mAdcout;
}

/// <summary>
/// A switch read from the cloud table: isOpen turns it on, argX and level are its thresholds.
/// </summary>
public class cloudConfig
{
    public int id;
    public int isOpen;
    public int argX;
    public int level;
}

/// <summary>
/// The config tables of BuildRes/Config, read on first use.
/// </summary>
public class GameConfig : Singleton<GameConfig>
{
    public Dictionary<int, cannonSkin> cannonSkinDict = new Dictionary<int, cannonSkin>();
    public Dictionary<int, sceneSkin> sceneSkinDict = new Dictionary<int, sceneSkin>();
    public Dictionary<int, cloudConfig> cloudDict = new Dictionary<int, cloudConfig>();

    public GameConfig()
    {
        foreach (int[] row in ReadTable("cannonSkin"))
        {
            cannonSkinDict.Add(row[0], new cannonSkin { id = row[0], mAdcout = row[1] });
        }
        foreach (int[] row in ReadTable("sceneSkin"))
        {
            sceneSkinDict.Add(row[0], new sceneSkin { id = row[0], mAdcout = row[1] });
        }
        foreach (int[] row in ReadTable("cloud"))
        {
            cloudDict.Add(row[0], new cloudConfig { id = row[0], isOpen = row[1], argX = row[2], level = row[3] });
        }
    }

    private static IEnumerable<int[]> ReadTable(string name)
    {
        TextAsset asset = Resources.Load<TextAsset>(AssetUtility.GetResConfigAsset(name));
        List<string[]> rows = new TableFile(name).AnalyzeString(asset.text);
        // Row 0 is the header.
        for (int i = 1; i < rows.Count; i++)
        {
            yield return System.Array.ConvertAll(rows[i], int.Parse);
        }
    }
}
