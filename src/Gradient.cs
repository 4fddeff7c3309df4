/*
 * Colors a background mesh as a vertical blend between a top and a bottom color, sized from the
 * camera. A PLAYER_MOVE can advance grade by one and start a two-second iTween from that level's
 * colors to the next, announced by COLOR_CHANGE. DARK_SKY drives lightningVal down to 0 and back
 * to 1 in two chained tweens, then sends DARK_SKY_DONE. End stages dim the colors, and RESET_GAME
 * returns to level 0. Every path redraws through _UpdateGradient, which applies t, then
 * lightningVal, then useDarknessColor.
 */
using UnityEngine;
using System.Collections;
using Tasks;
using Social;

public class Gradient : MonoBehaviour
{
    private Color topColorStart;
    private Color _topColorEnd;
    private Color bottomColorStart;
    private Color bottomColorEnd;
    private Color topColorTween, bottomColorTween;
    /// <summary>
    /// Blend position from the start colors (0) to the end colors (1), driven by the color tween.
    /// </summary>
    private float t = 0;
    /// <summary>
    /// 1 shows the level colors; 0 shows only the fixed flash colors.
    /// </summary>
    private float lightningVal = 1;
    private bool useDarknessColor = false;
    public Color topColorEnd
    {
        get { return _topColorEnd; }
    }
    /// <summary>
    /// How many level steps have started; the next transition goes from level grade to grade + 1.
    /// </summary>
    private int grade = 0;
    void Start()
    {
        initValues();
        Camera activeCam = transform.parent.gameObject.GetComponentInChildren<Camera>();

        // Orthographic size is half the view height, so this covers twice the view height, and
        // width keeps the screen ratio. Example: size 5 on a 1080x1920 screen gives height 20 and
        // width 20*1080/1920 = 11.25. Height goes to x and width to z.
        float backgroundHeight = activeCam.orthographicSize * 4;
        float backgroundWidth = (backgroundHeight * Singleton<SettingsManager>.Instance.screenWidth / Singleton<SettingsManager>.Instance.screenHeight);
        transform.localScale = new Vector3(backgroundHeight, 1, backgroundWidth);

        Singleton<EventManager>.Instance.AddEventListener(Constants.PLAYER_MOVE, handlePlayerMove);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, handleCheckpointSolidified);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, handleReset);
        Singleton<EventManager>.Instance.AddEventListener(CastEffectEvent.DARK_SKY, handleDarknessIn);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.TERMINATION_STAGE_ENTER, handleEndStage);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, handleEndStage);
    }

    protected void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(Constants.PLAYER_MOVE, handlePlayerMove);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, handleCheckpointSolidified);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, handleReset);
            Singleton<EventManager>.Instance.RemoveEventListener(CastEffectEvent.DARK_SKY, handleDarknessIn);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.TERMINATION_STAGE_ENTER, handleEndStage);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, handleEndStage);
        }

    }

    void initValues()
    {
        // Stops any running color or flash tween so it cannot overwrite the reset values on a
        // later frame.
        iTween.Stop(gameObject);
        // A flash cut short by the reset ends at once: the normal sky back and DARK_SKY_DONE sent.
        if (lightningVal < 1)
        {
            lightningVal = 1;
            _LightningOutComplete();
        }
        useDarknessColor = false;
        grade = 0;
        // Start and end are the same level 0 color, so whatever t still holds leaves the blend
        // unchanged.
        bottomColorTween = bottomColorStart = bottomColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(0, Constants.BOTTOM);
        topColorTween = topColorStart = _topColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(0, Constants.TOP);
        _UpdateGradient();
    }

    void _UpdateGradient()
    {
        bottomColorTween = Color.Lerp(bottomColorStart, bottomColorEnd, t);
        topColorTween = Color.Lerp(topColorStart, _topColorEnd, t);
        // lightningVal pulls each color toward a fixed flash color; at 0.5 the result lies halfway
        // between them.
        bottomColorTween = Color.Lerp(ColorUtil.fromHex(0x7feceb), bottomColorTween, this.lightningVal);
        topColorTween = Color.Lerp(ColorUtil.fromHex(0x0b1125), topColorTween, this.lightningVal);

        if (this.useDarknessColor)
        {
            Color myColor = new Color(0.0f, 0.0f, 0.0f, 0.4f);
            // Moves halfway toward a black of alpha 0.4: opaque white becomes (0.5, 0.5, 0.5,
            // 0.7).
            bottomColorTween = Color.Lerp(myColor, bottomColorTween, 0.5f);
            topColorTween = Color.Lerp(myColor, topColorTween, 0.5f);
        }

        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector2[] uvs = mesh.uv;
        Color[] colors = new Color[uvs.Length];
        for (int i = 0; i < uvs.Length; i++)
        {
            // Each vertex uses its uv.x as its place in the gradient: 0 gives the top color, 1 the
            // bottom color.
            colors[i] = Color.Lerp(topColorTween, bottomColorTween, uvs[i].x);
        }
        mesh.colors = colors;
    }

    void handleReset(EventData e)
    {
        initValues();
    }
    void handleEndStage(EventData e)
    {
        useDarknessColor = true;
        _UpdateGradient();
    }
    void handlePlayerMove(EventData e)
    {
        // A move clears darkness; only an end stage turns it on.
        useDarknessColor = false;
        handlePlayerMove(Singleton<VarManager>.Instance.GetVar<int>(Constants.PLAYER_MOVE));
    }

    void handlePlayerMove(int platformCount)
    {
        // Advances at most one grade per call: with grade 2 and a count of 5, the tween runs level
        // 2 to 3 and grade becomes 3.
        if (platformCount > grade)
        {
            bottomColorStart = Singleton<ColorManager>.Instance.GetColorForLevel(grade, Constants.BOTTOM);
            bottomColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(grade + 1, Constants.BOTTOM);
            topColorStart = Singleton<ColorManager>.Instance.GetColorForLevel(grade, Constants.TOP);
            _topColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(grade + 1, Constants.TOP);
            bottomColorStart.a = 1;
            bottomColorEnd.a = 1;
            topColorStart.a = 1;
            _topColorEnd.a = 1;
            grade++;
            // Reset so the blend starts at the new start colors before the first tween update
            // arrives.
            t = 0;
            Hashtable opts = new Hashtable();
            opts.Add(Constants.TIME, 2);
            opts.Add(Constants.FROM, 0);
            opts.Add(Constants.TO, 1);
            opts.Add(Constants.EASETYPE, iTween.EaseType.linear);
            // iTween calls update and complete callbacks by method name on the target object, so
            // these constants must name methods of this component.
            opts.Add(Constants.ONUPDATE, Constants.HANDLECOLORUPDATE);
            opts.Add(Constants.ONUPDATETARGET, gameObject);

            iTween.ValueTo(gameObject, opts);
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.COLOR_CHANGE, grade));
        }
    }

    void _HandleColorUpdate(float newVal)
    {
        t = newVal;
        _UpdateGradient();
    }

    void handleDarknessIn(EventData e)
    {
        Hashtable opts = new Hashtable();
        opts.Add(Constants.TIME, 0.15f);
        opts.Add(Constants.FROM, 1);
        opts.Add(Constants.TO, 0);
        opts.Add(Constants.EASETYPE, iTween.EaseType.linear);
        opts.Add(Constants.ONUPDATE, Constants.HANDLELIGHTNINGUPDATE);
        opts.Add(Constants.ONUPDATETARGET, gameObject);
        opts.Add(Constants.ONCOMPLETE, Constants.LIGHNINGINCOMPLETE);
        opts.Add(Constants.ONCOMPLETETARGET, gameObject);
        iTween.ValueTo(gameObject, opts);
    }

    void _LightningInComplete()
    {
        Hashtable opts = new Hashtable();
        opts.Add(Constants.TIME, 0.5f);
        // Holds the full flash for 0.5 seconds, then fades back over 0.5, so a whole flash takes
        // about 1.15 seconds.
        opts.Add(Constants.DELAY, 0.5f);
        opts.Add(Constants.FROM, 0);
        opts.Add(Constants.TO, 1);
        opts.Add(Constants.EASETYPE, iTween.EaseType.linear);
        opts.Add(Constants.ONUPDATE, Constants.HANDLELIGHTNINGUPDATE);
        opts.Add(Constants.ONUPDATETARGET, gameObject);
        opts.Add(Constants.ONCOMPLETE, Constants.LIGHTNINGOUTCOMPLETE);
        opts.Add(Constants.ONCOMPLETETARGET, gameObject);
        iTween.ValueTo(gameObject, opts);
    }

    void _LightningOutComplete()
    {
        // Also called from initValues when a reset cuts a flash short, so listeners still get this
        // event.
        Singleton<EventManager>.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.DARK_SKY_DONE, null));
    }

    void _HandleLightningUpdate(float newVal)
    {
        lightningVal = newVal;
        _UpdateGradient();
    }

    void handleCheckpointSolidified(EventData e)
    {
        useDarknessColor = false;
        Invoke(Constants.HANDLEPLAYERMOVE, 0.5f);
    }
}
