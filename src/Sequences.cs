/*
 * Runs a DOTween sequence: the target rises while rotating, then squashes on Y, while a relative X
 * move spans the full 2 s; the whole sequence plays four times, alternating direction.
 */
using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        Sequence seq = DOTween.Sequence();
        seq.Append(target.DOMoveY(2, 1));
        seq.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        seq.Append(target.DOScaleY(0.2f, 1));
        seq.Insert(0.0f, target.DOMoveX(4, seq.Duration()).SetRelative());
        seq.SetLoops(4, LoopType.Yoyo);
    }
}
