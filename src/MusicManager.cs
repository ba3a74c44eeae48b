/// <summary>
/// A shared holder for a music on/off flag and the background and effect volumes.
/// </summary>
public class MusicManager : Singleton<MusicManager>
{
    public bool isPlayMusic;
    public float BgVolume;
    public float EffectVolume;
}
