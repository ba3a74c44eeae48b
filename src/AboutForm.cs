/*
 * Declares an empty UI form whose behavior all comes from UIFormLogic.
 */
using UnityEngine;

public class AboutForm : UIFormLogic
{
}
