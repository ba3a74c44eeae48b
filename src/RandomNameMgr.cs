using UnityEngine;

/// <summary>
/// Names and flags for the leaderboard's bots.
/// </summary>
public class RandomNameMgr : Singleton<RandomNameMgr>
{
    private static readonly string[] names =
    {
        "Alex", "Mia", "Leo", "Nora", "Kai", "Emma", "Liam", "Sofia", "Noah", "Yuki", "Omar", "Lena"
    };

    public string RandomName()
    {
        return names[Random.Range(0, names.Length)];
    }

    /// <summary>
    /// A flag sprite id, qizhi_01 to qizhi_20.
    /// </summary>
    public string RandomCountry()
    {
        return string.Format("qizhi_{0:D2}", Random.Range(1, 21));
    }
}
