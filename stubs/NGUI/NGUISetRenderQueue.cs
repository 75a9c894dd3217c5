// Stand-in for NGUISetRenderQueue (a helper beside NGUI): puts an effect's render queue relative to a panel's,
// so it draws in front of or behind the panel's widgets. Nothing is drawn; the panel and offset are kept.
using UnityEngine;

public class NGUISetRenderQueue : MonoBehaviour
{
    public UIPanel panel;
    public int offset;

    public void SetRenderQueue(UIPanel panel, int offset)
    {
        this.panel = panel;
        this.offset = offset;
    }
}
