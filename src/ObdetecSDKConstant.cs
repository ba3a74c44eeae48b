/// <summary>
/// Codes for quest status, quest type and gender. GENDER_OTHER has no initialiser, so it holds the
/// int default, 0, alongside 1 and 2.
/// </summary>
public sealed class ObdetecSDKConstant
{
    /// <summary>
    /// 任务开始
    /// </summary>
    public static readonly string QUEST_STATUS_START = "a";

    /// <summary>
    /// 任务成功
    /// </summary>
    public static readonly string QUEST_STATUS_FINISH = "c";

    /// <summary>
    /// 任务失败
    /// </summary>
    public static readonly string QUEST_STATUS_FAILURE = "f";

    /// <summary>
    /// 新人任务
    /// </summary>
    public static readonly string QUEST_TYPE_NEW = "new";

    /// <summary>
    /// 主线任务
    /// </summary>
    public static readonly string QUEST_TYPE_MAIN = "main";

    /// <summary>
    /// 支线任务
    /// </summary>
    public static readonly string QUEST_TYPE_SUB = "sub";

    /// <summary>
    /// 性别: 男
    /// </summary>
    public static readonly int GENDER_MALE = 1;

    /// <summary>
    /// 性别: 女
    /// </summary>
    public static readonly int GENDER_FEMALE = 2;

    /// <summary>
    /// 性别: 其他
    /// </summary>
    public static readonly int GENDER_OTHER;
}
