/*
 * Fills a tips box's title and content labels, then shows the box by activating its object.
 */
using UnityEngine;

public class MainMessageBox : MonoBehaviour
{
    public UILabel title;
    public UILabel content;

    public void ShowTips(string titleText, string contentText)
    {
        title.text = titleText;
        content.text = contentText;
        gameObject.SetActive(true);
    }
}
