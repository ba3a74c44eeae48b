/*
 * Counts real play time and saves it about once a second. Each frame adds unscaled time to a
 * counter; once it passes one second, the total is added to the saved playtimes, copied into
 * GameData and written to disk. Unscaled time keeps counting while the time scale is zero.
 */
using UnityEngine;

public class TimesOfPlayController : MonoBehaviour
{
    [SerializeField]
    private GameDataController gameDataController;
    public float DeltaTime;
    public void Start()
    {
        // A null entry leaves any reference set in the inspector in place.
        if (GameEntry.gameEntry.gameDataController != null)
        {
            gameDataController = GameEntry.gameEntry.gameDataController;
        }
    }

    private void Update()
    {
        DeltaTime += Time.unscaledDeltaTime;
        // Frames of 0.4, 0.4 and 0.3 seconds reach 1.1, so 1.1 is added at once. While no
        // controller is set, the counter keeps growing and is added in one step later.
        if (DeltaTime > 1.0f && gameDataController != null)
        {
            gameDataController.SavedData.playtimes += DeltaTime;
            Singleton<GameData>.Instance.Playtimes = gameDataController.SavedData.playtimes;

            DeltaTime = 0.0f;
            gameDataController.SaveData();
        }
    }
}
