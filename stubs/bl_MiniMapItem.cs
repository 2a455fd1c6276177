// Stand-in for the minimap asset's item component: it only keeps whether the item is still on the
// minimap. Nothing is drawn.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool onMiniMap = true;

    // Takes this item off the minimap; the component stays, and a second call is harmless.
    public void DestroyItem(bool inmediate)
    {
        onMiniMap = false;
    }
}
