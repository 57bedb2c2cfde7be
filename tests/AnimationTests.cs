/*
 * Checks the animation scripts frame by frame. Each test adds components to fresh objects through
 * the shared scene helpers and steps one frame so Start runs. It then drives the script and
 * asserts on the Animator's state, a float parameter, a logged line or how often an event fired.
 */
using UnityEngine;
using Xunit;

public class AnimationTests : SceneTest
{
    [Fact]
    public void AfterAnimFiresOnceEveryTargetLoopCountAndOnInvoke()
    {
        AfterAnim afterAnim = Add<AfterAnim>("loop");
        afterAnim.targetLoopCount = 2;
        int fired = 0;
        afterAnim.onAnimationEnd.AddListener(() => fired++);
        Frames(1);

        // With a target of 2, five ends fire the event only twice, so only every second end
        // counts, while Invoke fires it once more at once.
        for (int i = 0; i < 5; i++)
        {
            afterAnim.OnAnimationEnd();
        }
        Assert.Equal(2, fired);
        afterAnim.Invoke();
        Assert.Equal(3, fired);
    }

    [Fact]
    public void AnimationControllerPlaysTheNamedStateOrLogsWithoutAnimator()
    {
        Animator animator = Add<Animator>("door");
        AnimationController controller = animator.gameObject.AddComponent<AnimationController>();
        AnimationController alone = Add<AnimationController>("alone");
        Frames(1);

        controller.PlayAnimation("Open");
        Frames(1);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Open"));
        alone.PlayAnimation("Open");
        Assert.Contains("Error: Animator component is missing.", Log);
    }

    [Fact]
    public void CursorProximitySetsTheSteppedDistanceWithinReachOnly()
    {
        CursorProximityAnimation proximity = Add<CursorProximityAnimation>("lamp");
        proximity.animator = proximity.gameObject.AddComponent<Animator>();
        proximity.targetCollider = proximity.gameObject.AddComponent<Collider2D>();
        proximity.totalFrames = 11;
        Frames(1);

        // Progress reads 0.4 with the cursor 2.1 units away and still 0.4 after it moves 6 units
        // away, so the out-of-reach position leaves the last value in place.
        Input.mousePosition = V(0, 2.1f);
        Frames(1);
        Assert.Equal(0.4f, proximity.animator.GetFloat("Progress"), 5);
        Input.mousePosition = V(6, 0);
        Frames(1);
        Assert.Equal(0.4f, proximity.animator.GetFloat("Progress"), 5);
    }

    [Fact]
    public void PlayAnimationWithEventGoesIdleAndFiresOnceThePassEnds()
    {
        PlayAnimationWithEvent player = Add<PlayAnimationWithEvent>("hero");
        Animator animator = player.gameObject.AddComponent<Animator>();
        player.animationName = "Jump";
        player.idleStateName = "Idle";
        int fired = 0;
        player.onAnimationComplete.AddListener(() => fired++);
        Frames(1);

        player.PlayAnimationAndTriggerEvent();
        // Five frames in, Jump is still playing; twenty frames later it has gone back to Idle and
        // fired the event just once.
        Frames(5);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Jump"));
        Frames(20);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        Assert.Equal(1, fired);
    }
}
