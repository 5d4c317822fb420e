// Stand-in for NGUI's UIToggle: only used as a field type by the game, so it holds nothing.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
}
