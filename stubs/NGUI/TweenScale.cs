// Stand-in for NGUI's TweenScale: only used as a field type by the game, so it holds nothing.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
}
