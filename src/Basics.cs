using DG.Tweening;
using UnityEngine;

/// <summary>
/// Two infinite yoyo loops, one built with the shortcut and one with the generic getter/setter
/// form.
/// </summary>
public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
        // Auto-init settings with Log behaviour other than default
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Animate cubeA with properties and infinite PingPong loops
        cubeA.DOMove(new Vector3(-2, 2, 0), 1f)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);

        // Animate cubeB with SetXXX and infinite PingPong loops
        DOTween.To(
                () => cubeB.position,
                x => cubeB.position = x,
                new Vector3(-2, 2, 0),
                1f
            )
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
    }
}
