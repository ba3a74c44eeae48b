// Stand-in for the NGUI widgets that the forms fill in. Nothing is drawn: a label keeps its text and
// a sprite its fill.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}
