using UnityEngine;
using DG.Tweening;

/// <summary>
/// Demo of two equivalent ways to move a transform back and forth forever.
/// </summary>
public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    /// <summary>
    /// Both tweens start from each cube's position at Start. A loop count of -1 means they repeat
    /// forever.
    /// </summary>
    void Start()
    {
        // Initialize DOTween (needs to be done only once).
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Tween cubeA and set it to relative so that it will move from its current position.
        // Set the loop type to Yoyo so that the cube will go back to its initial position when the tween is complete!
        cubeA.DOMove(new Vector3(-2f, 2f, 0f), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

        // Now tween cubeB with a more specific procedure, using lambdas.
        DOTween.To(
            // this is the getter of the tweened value
            () => cubeB.position,
            // this is the setter of the tweened value
            x => cubeB.position = x,
            // This is the end value (set as relative so that it will tween from its current position)
            new Vector3(-2f, 2f, 0f),
            // Duration of the tween
            1
        ).SetRelative().SetLoops(-1, LoopType.Yoyo); // Set the loop type to Yoyo so that the cube will go back to its initial position when the tween is complete!
    }
}
