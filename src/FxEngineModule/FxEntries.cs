using SolleTo.Content;

/// <summary>
/// One effect: its bundle (under content/fx/), the anchor it attaches to, the moment it plays at,
/// the clip its player plays, how long it lasts, how many of it may play at once, its sound and how
/// long its idle pool lives. The Safe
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

    public int SoundId { get; set; }

    public int SoundGroupId { get; set; }

    public float InactiveDuration { get; set; }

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
        SoundId = TryGetInt("sound_id", 0);
        SoundGroupId = TryGetInt("sound_group_id", 0);
        InactiveDuration = TryGetFloat("inactive_duration", 0f);
        base.Deserialize();
    }

    public string GetFullBundlePath()
    {
        return "content/fx/" + Bundle;
    }
}
