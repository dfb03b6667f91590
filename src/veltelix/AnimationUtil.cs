/*
 * Drives every Animation component on this object and its children as one group, and keeps their
 * renderers drawn at the render queue of a UIWidget. Awake must run first: it picks the widget and
 * caches the Animation list ps, which every other method iterates. play syncs the render queues
 * through Update2 before starting the clips. resetPlay rewinds the clip named resetName and then
 * plays.
 */
using UnityEngine;
using veltelix;

namespace veltelix
{
public class AnimationUtil : MonoBehaviour
{
    /// <summary>
    /// True between play and stop; it is not cleared when a clip ends on its own, because nothing
    /// here reads the clips' state.
    /// </summary>
    public bool playing { get; private set; }

    public UIWidget widget;

    /// <summary>
    /// 动画只播放一次
    /// </summary>
    public bool runOnlyOnce;

    //渲染队列偏移,制作动画时要留出wighet的队列空白处
    public int rendererQOffset=3000;

    Animation[] ps;

    public string resetName=string.Empty;

    void Awake()
    {
        
        // Falls back to the nearest UIWidget on this object or an ancestor; if none is found, the
        // render queue sync is skipped.
        if (widget == null)
        {
            widget = this.GetComponent<UIWidget>();
        }
        if (widget == null)
        {
            widget = this.GetComponentInParent<UIWidget>();
        }


        ps = this.GetComponentsInChildren<Animation>();

        playing = false;
    }

    /// <summary>
    /// Update2 is not a Unity message name, so it runs only when play calls it. It copies the
    /// widget's draw-call queue onto each renderer's shared material, which affects every object
    /// using that material; a queue of 0 or less is ignored.
    /// </summary>
    void Update2()
    {
        foreach (Animation item in ps)
        {
            Renderer rend = item.GetComponent<Renderer>();

            if (widget != null && widget.drawCall != null && rend != null)
            {
                int q = widget.drawCall.renderQueue;

                if (q > 0)
                {
                    rend.sharedMaterial.renderQueue = q;
                }

            }

            if (runOnlyOnce && Application.isPlaying)
            {
                stop();
            }
        }
    }

    public void wrapMode(WrapMode m)
    {
        foreach (Animation item in ps)
        {
            item.wrapMode = m;
        }
    }
    public void stop()
    {
        playing = false;
        foreach (Animation item in ps)
        {
            item.Stop();
        }
    }

    public void playQueued(string animation)
    {
        foreach (Animation item in ps)
        {
            item.PlayQueued(animation);
        }
    }

    public void resetPlay()
    {
        reset();

        play();
    }

    public void reset()
    {
        foreach (Animation item in ps)
        {

            // Skips any Animation with no clip state named resetName; only that clip's time is
            // rewound.
            if (item[resetName])
            {
                item[resetName].time = 0f;

            }

        }
    }

    public void play()
    {
        // Render queues are synced before clips start, so the first frame draws in order; with
        // runOnlyOnce this stops the clips first, so playing is set after it.
        Update2();

        playing = true;

        foreach (Animation item in ps)
        {
            item.Play();
        }
    }
}
}
