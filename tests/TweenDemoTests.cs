/*
 * Checks two tween demo scenes by reading transform values at whole seconds of game time, compared
 * within 0.01 by Player.Near.
 */
using UnityEngine;
using Xunit;

public class TweenDemoTests
{
    [Fact]
    public void BasicsMovesBothCubesByTheOffsetAndBackForEver()
    {
        Player.Start("basics");
        Player.Run("wait 1");
        Player.Near(-2, 3, 0, Player.Find<Transform>("cubeA").position);
        Player.Near(-2, 1, 0, Player.Find<Transform>("cubeB").position);
        Player.Run("wait 1");
        Player.Near(0, 1, 0, Player.Find<Transform>("cubeA").position);
        Player.Run("wait 1");
        Player.Near(-2, 1, 0, Player.Find<Transform>("cubeB").position);
    }

    [Fact]
    public void SequenceMovesTurnsScalesThenRestsAfterFourYoyoLoops()
    {
        Player.Start("sequences");
        // The Transform is fetched once and reread after each wait, so each check sees its current
        // fields.
        Transform target = Player.Find<Transform>("target");
        Player.Run("wait 1");
        Player.Near(3, 2, 0, target.position);
        Player.Near(0, 135, 0, target.eulerAngles);
        Player.Near(1, 1, 1, target.localScale);
        Player.Run("wait 1");
        Player.Near(4, 2, 0, target.position);
        Player.Near(1, 0.2f, 1, target.localScale);
        Player.Run("wait 1");
        Player.Near(3, 2, 0, target.position);
        Player.Near(1, 1, 1, target.localScale);
        // By 9 s the four yoyo loops are over and the target sits at the origin; at 10 s it is
        // unchanged, with zero rotation and unit scale.
        Player.Run("wait 6");
        Player.Near(0, 0, 0, target.position);
        Player.Run("wait 1");
        Player.Near(0, 0, 0, target.position);
        Player.Near(0, 0, 0, target.eulerAngles);
        Player.Near(1, 1, 1, target.localScale);
    }
}
