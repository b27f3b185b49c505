/*
 * Tests the world scripts by running the scene in 1/60 s frames to given times, then checking
 * positions and angles, animator state, materials and callbacks. Near allows a distance error of
 * 0.01. RunTo counts from when the scene was built, and Wait counts from the current frame.
 */
using System.Linq;
using UnityEngine;
using VELMENEX;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void CameraFollowsThePlayerAtTheOffsetsHeight()
    {
        scene.Player.transform.position = new Vector3(3, 5, 10);
        RunTo(0.05f);
        // The camera keeps an offset of (0, 3, −6) from the player, which here is (3, 5, 10) + (0,
        // 3, −6) = (3, 8, 4).
        Near(new Vector3(3, 8, 4), scene.Camera.transform.position);
    }

    [Fact]
    public void PathHelperTakesTheNearestPointClampedAtTheEnd()
    {
        scene.Player.transform.position = new Vector3(3, 5, 12);
        RunTo(0.05f);
        // The helper lies on the ground at the path point nearest the player, with the player's
        // height of 5 dropped.
        Near(new Vector3(2.5f, 0, 12.5f), scene.PathHelper.transform.position);
        scene.Player.transform.position = new Vector3(20, 0, 40);
        RunTo(0.1f);
        // A player far beyond the end of the path gets the path's end point (10, 0, 20).
        Near(new Vector3(10, 0, 20), scene.PathHelper.transform.position);
    }

    [Fact]
    public void TweenPositionMovesBothSegmentsThenLoopsFromTheStart()
    {
        var mover = scene.Mover.transform;
        RunTo(0.75f);
        // Halfway through the first segment, the mover stands at 1 − cos(π/4) ≈ 0.293, which is
        // checked to three decimals.
        Assert.Equal(1 - System.MathF.Cos(System.MathF.PI / 4), mover.localPosition.y, 3);
        RunTo(1.5f);
        Near(new Vector3(0, 2, 0), mover.localPosition);
        RunTo(2.4f);
        Near(new Vector3(1.8f, 2, 0), mover.localPosition);
        RunTo(2.75f);
        // At 2.75 s the mover is back at its start, so the loop begins again from the first
        // segment.
        Near(new Vector3(0, 0, 0), mover.localPosition);
        RunTo(4f);
        // At 4 s the mover repeats the pose it had at 1.5 s.
        Near(new Vector3(0, 2, 0), mover.localPosition);
    }

    [Fact]
    public void TweenRotateTurnsTheShortestWayAndLoops()
    {
        var rotator = scene.Rotator.transform;
        RunTo(0.5f);
        // Euler angles read 315 rather than −45, so the turn goes down from 360 and angles stay
        // within 0–360.
        Near(new Vector3(0, 315, 0), rotator.localEulerAngles);
        RunTo(1.5f);
        Near(new Vector3(0, 270, 0), rotator.localEulerAngles);
        RunTo(2f);
        Near(new Vector3(0, 315, 0), rotator.localEulerAngles);
        RunTo(2.75f);
        Near(new Vector3(0, 337.5f, 0), rotator.localEulerAngles);
    }

    [Fact]
    public void TweenRewindLoopPlaysOnceAndStays()
    {
        RunTo(0.7f);
        Near(new Vector3(45, 0, 0), scene.Rewinder.transform.localEulerAngles);
        RunTo(5f);
        // The rewind-loop tween stops at 90 degrees and stays there up to 5 s.
        Near(new Vector3(90, 0, 0), scene.Rewinder.transform.localEulerAngles);
    }

    [Fact]
    public void HammerRunsTheAnimatorUntilOneAndAHalfSecondsAfterTheLastHit()
    {
        var animator = scene.Hammer.GetComponent<Animator>();
        // A hit from anything named other than "Obstacle", such as "Wall", leaves the animator
        // off.
        scene.Hit("Wall");
        Assert.False(animator.enabled);
        scene.Hit("Obstacle");
        Assert.True(animator.enabled);
        Wait(1);
        scene.Hit("Obstacle");
        // The second hit restarts the 1.5 s window: the animator is still on 1.4 s after that hit
        // and off by 1.6 s.
        Wait(1.4f);
        Assert.True(animator.enabled);
        Wait(0.2f);
        Assert.False(animator.enabled);
    }

    [Fact]
    public void ChangeAlphaFadesItsOwnMaterialAndBack()
    {
        var renderer = scene.Obstacle.GetComponent<Renderer>();
        var shared = renderer.sharedMaterial;
        scene.Obstacle.GetComponent<ChangeAlpha>().ChangeAlphe();
        Assert.Equal(0.2f, renderer.sharedMaterial.color.a);
        // The fade goes to the renderer's own copy of the material, so the shared material keeps
        // full alpha.
        Assert.Equal(1f, shared.color.a);
        scene.Obstacle.GetComponent<ChangeAlpha>().ResetAlphe();
        Assert.Equal(1f, renderer.sharedMaterial.color.a);
        // An object without a renderer must not throw, since xUnit fails the test on any
        // exception.
        new GameObject("Bare").AddComponent<ChangeAlpha>().ChangeAlphe();
    }

    [Fact]
    public void TestalphaFadesAtStart()
    {
        Assert.Equal(0.2f, scene.Faded.GetComponent<Renderer>().sharedMaterial.color.a);
    }

    [Fact]
    public void RevivePointsAreTheChildrenInOrder()
    {
        Assert.Equal(new[] { "Revive0", "Revive1", "Revive2" }, RevivePositionControl.Instance.RevivePosition.Select(t => t.gameObject.name));
    }

    [Fact]
    public void CallbackManagerRunsTheCallbackOfTheEvent()
    {
        int plain = 0;
        string result = null;
        var info = new CallbackInfo();
        info.Add(EventType.IncentSuccess, () => plain++);
        info.Add<string>(EventType.IncentFailed, r => result = r);
        string key = CallbackManager.Set(info);
        var manager = GameObject.Find("CallbackManager");
        manager.SendMessage("ExternCallback", key + "|IncentSuccess|");
        // Each message has the form key|event name|argument. This one uses a new key from a second
        // Set and passes "no fill" to the string callback.
        manager.SendMessage("ExternCallback", CallbackManager.Set(info) + "|IncentFailed|no fill");
        // A message with an unknown key is ignored, which is why plain ends at 1.
        manager.SendMessage("ExternCallback", "unknown|IncentSuccess|");
        Assert.Equal(1, plain);
        Assert.Equal("no fill", result);
        EngineHost.RunBeforeSceneLoad();
        // Running the load-time setup again must not add a second CallbackManager object.
        Assert.Single(GameObject.scene, g => g.name == "CallbackManager");
    }
}
