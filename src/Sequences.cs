/*
 * Builds one DOTween sequence on target: move up while rotating, then squash Y. A relative X move
 * is laid across the whole span, and the sequence plays four times in yoyo.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        Sequence mySequence = DOTween.Sequence();
        // Duration() is evaluated after both Appends have run, so it returns 2 seconds and the
        // inserted X move spans the entire sequence.
        mySequence.Append(target.DOMoveY(2f, 1)).Join(target.DORotate(new Vector3(0, 135, 0), 1)).Append(target.DOScaleY(0.2f, 1)).Insert(0, target.DOMoveX(4f, mySequence.Duration(), false).SetRelative()).SetLoops(4,LoopType.Yoyo);
    }
}
