using UnityEngine;

/// <summary>
/// Home scene manager. Its statics hold the saved background and cat, what is owned, and the
/// saved background's layer prefabs.
/// </summary>
public class HM : MonoBehaviour
{
    public static int nowBg, nowCat;
    public static int[] bgGet = new int[2];
    public static int[] cGet = new int[16];
    public static GameObject BGsky, BGcloud, BGforest1, BGforest2, BGground, BGbuilding;
}
