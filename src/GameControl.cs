using UnityEngine;

/// <summary>
/// Runs the round: the level model under this object, and the round's end.
/// </summary>
public class GameControl : MonoBehaviour
{
    public static GameControl Instance;

    private GameObject level;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Replaces any loaded level with the model of the current checkpoint.
    /// </summary>
    public void LoadLV()
    {
        PaoTuiHui();
        Singleton<GameData>.Instance.curLevelName = "Level" + Singleton<GameData>.Instance.Checkpoints;
        level = Instantiate(ResourceManager.GetModel(Singleton<GameData>.Instance.curLevelName));
        level.transform.SetParent(transform);
    }

    public void PaoTuiHui()
    {
        if (level != null)
        {
            Destroy(level);
            level = null;
        }
    }

    public void AgainStartGame()
    {
        Singleton<GameData>.Instance.Score = 0;
        LoadLV();
    }

    /// <summary>
    /// The end of a round, which the ball physics reports: the death is counted and the game-over
    /// screen opens.
    /// </summary>
    public void GameOver()
    {
        Singleton<GameData>.Instance.deadNum++;
        GameEntry.uIManager.OpenUIForm("BattleForm");
    }
}
