/// <summary>
/// The current round's tally.
/// </summary>
public class achievement
{
    public int mRewardNum;
}
