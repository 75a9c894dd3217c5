// Stand-in for NGUISetRenderQueue (a helper beside NGUI): puts an effect's render queue relative to a panel's,
// so it draws in front of or behind the panel's widgets. Nothing is drawn; the queue is kept.
using UnityEngine;

public class NGUISetRenderQueue : MonoBehaviour
{
    /// <summary>The queue a panel without a set start draws at (NGUI's default).</summary>
    const int DefaultPanelQueue = 3000;

    public UIPanel panel;
    public int offset;

    /// <summary>The render queue the effect draws at.</summary>
    public int renderQueue { get { return (panel != null ? panel.startingRenderQueue : DefaultPanelQueue) + offset; } }

    public void SetRenderQueue(UIPanel panel, int offset)
    {
        this.panel = panel;
        this.offset = offset;
    }
}
