// Stand-in for NGUI's UI2DSprite: a widget that would draw a Unity sprite; only its widget colour is used.
public class UI2DSprite : UIWidget
{
}
