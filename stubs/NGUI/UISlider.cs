// Stand-in for NGUI's UISlider: a progress bar the player could drag; only its value is used.
public class UISlider : UIProgressBar
{
}
