using SolleTo.Content;

/// <summary>
/// One effect: its bundle (under content/fx/), the anchor it attaches to, the moment it plays at,
/// the clip its player plays, how long it lasts and how many of it may play at once. The Safe
/// members never give 0 or less: they give 1 instead.
/// </summary>
public class FxEntries : ContentItem
{
    public int Id { get; set; }

    public string Bundle { get; set; }

    public int AnchorId { get; set; }

    public int MomentId { get; set; }

    public int AnimationClipId { get; set; }

    public float Duration { get; set; }

    public int MaxAmount { get; set; }

    public float SafeDuration
    {
        get { return Duration > 0f ? Duration : 1f; }
    }

    public int SafeMaxAmount
    {
        get { return MaxAmount > 0 ? MaxAmount : 1; }
    }

    public override void Deserialize()
    {
        Id = TryGetInt("id", 0);
        intKey = Id;
        Bundle = TryGetString("bundle", string.Empty);
        AnchorId = TryGetInt("anchor_id", 0);
        MomentId = TryGetInt("moment_id", 0);
        AnimationClipId = TryGetInt("animation_clip_id", 0);
        Duration = TryGetFloat("duration", 0f);
        MaxAmount = TryGetInt("max_amount", 0);
        base.Deserialize();
    }

    public string GetFullBundlePath()
    {
        return "content/fx/" + Bundle;
    }
}
