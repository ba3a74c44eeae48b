using UnityEngine;

public class GunControl : MonoBehaviour
{
    /// <summary>
    /// Whether the cannon may shoot.
    /// </summary>
    public static bool CanFire;
}
