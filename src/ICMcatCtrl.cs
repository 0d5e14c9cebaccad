using UnityEngine;

/// <summary>
/// Gallery cat. The arrows set IM.isItemBtclick, which removes the cats shown before the next one
/// is spawned.
/// </summary>
public class ICMcatCtrl : MonoBehaviour
{
    void Update()
    {
        if (IM.isItemBtclick)
        {
            Destroy(gameObject);
        }
    }
}
