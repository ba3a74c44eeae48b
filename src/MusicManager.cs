public class MusicManager : Singleton<MusicManager>
{
    public bool isPlayeMusic;
    public float BgVolume;
    public float EffectVolmue;
}
