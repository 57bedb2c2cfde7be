/*
 * Drives the movement and placement components frame by frame and checks positions, scales, event
 * counts and log text. Each test builds objects with At and Add, writes private serialized fields
 * through Set, then advances time with Frames, Point or Click at 0.1 s a frame. Expected positions
 * are moveSpeed times elapsed time, clamped at the target. Errors and warnings are read back from
 * the captured Log.
 */
using UnityEngine;
using Xunit;

public class MovementTests : SceneTest
{
    [Fact]
    public void CameraMoverTakesTheTargetsXAndYWithItsOwnZ()
    {
        // The mover and the target are both created at z 0, yet the expected z is -10, the depth
        // the base gives the main camera; x and y come from the target.
        CameraMover mover = Add<CameraMover>("camera");
        Frames(1);

        mover.MoveCameraToTarget(At("target", 3, 4).transform);
        Assert.True(mover.transform.position == V(3, 4, -10));
        // A null target must not throw; the only effect checked is the logged error.
        mover.MoveCameraToTarget(null);
        Assert.Contains("Error: Target position is not assigned!", Log);
    }

    /// <summary>
    /// A click on the collider at the origin moves the sprite from A to B at moveSpeed, the next
    /// one back to A.
    /// </summary>
    private void ClickMovesSpriteBetweenAAndB<T>() where T : MonoBehaviour, new()
    {
        T mover = Add<T>("lever");
        // The collider goes on the lever at the origin, not on the sprite, so Click, which points
        // at the mover's position, hits the lever while the sprite at (5, 0) is what moves.
        mover.gameObject.AddComponent<Collider2D>();
        Transform sprite = At("sprite", 5, 0).transform;
        Set(mover, "spriteToMove", sprite.gameObject);
        Set(mover, "positionSpriteA", At("A", 5, 0));
        Set(mover, "positionSpriteB", At("B", 5, 3));
        // At 1 unit per second and 0.1 s a frame, each frame moves the sprite 0.1 along the 3-unit
        // path from A to B.
        Set(mover, "moveSpeed", 1f);

        Click(mover);
        Frames(4);
        // 0.5 means five steps: the click frame itself plus the four frames after it.
        Assert.True(sprite.position == V(5, 0.5f));
        Frames(30);
        // Thirty more frames would carry it 3.0 units, past the 2.5 left, so it must stop exactly
        // on B.
        Assert.True(sprite.position == V(5, 3));
        Click(mover);
        Frames(40);
        // The second click reverses to A; the click frame plus 40 frames give 4.1 s, more than the
        // 3 s the trip needs.
        Assert.True(sprite.position == V(5, 0));

        // Clearing one position point is enough for the next click to be refused with the error.
        Set(mover, "positionSpriteB", null);
        Click(mover);
        Assert.Contains("Error: Sprite to move or position sprites are not assigned!", Log);
    }

    [Fact]
    public void MoveOtherSpriteOnClickMovesBetweenAAndB() => ClickMovesSpriteBetweenAAndB<MoveOtherSpriteOnClick>();

    [Fact]
    public void MoveSpriteOnClickMovesBetweenAAndB() => ClickMovesSpriteBetweenAAndB<MoveSpriteOnClick>();

    [Fact]
    public void ObjectMoverTakesBothThereAndBackIgnoringCallsOnTheWay()
    {
        ObjectMover mover = Add<ObjectMover>("mover");
        // Each object is one unit left of its target, so both trips take 1 s at moveSpeed 1.
        mover.object1 = At("one", 0, 0).transform;
        mover.object2 = At("two", 0, 1).transform;
        mover.targetPosition1 = At("target one", 1, 0).transform;
        mover.targetPosition2 = At("target two", 1, 1).transform;
        mover.moveSpeed = 1f;
        int arrived = 0, returned = 0;
        // The counters show how often each event fires, so a repeated or skipped firing shows up
        // as a count other than 1.
        mover.onBothArrived.AddListener(() => arrived++);
        mover.onReturnedToStart.AddListener(() => returned++);
        Frames(1);

        mover.StartMovement();
        Frames(4);
        // The second call comes mid-trip; the 0.5 reached is five 0.1 steps against four frames
        // run, and arrived must still end at 1.
        mover.StartMovement();
        Assert.True(mover.object1.position == V(0.5f, 0));
        // Eight more frames pass the 1 s needed for both objects to reach their targets.
        Frames(8);
        Assert.Equal(1, arrived);
        Assert.True(mover.object2.position == V(1, 1));
        // No further call is made: the return to the start positions happens on its own within the
        // next 25 frames and fires onReturnedToStart once.
        Frames(25);
        Assert.Equal(1, returned);
        Assert.True(mover.object1.position == V(0, 0));
        Assert.True(mover.object2.position == V(0, 1));
    }

    [Fact]
    public void ObjectPositionManagerHandsOutSharedSlotsOnceAnObject()
    {
        // All three managers get this same two-slot array, so only two of them can be placed.
        Transform[] slots = { At("slot 0", 5, 0).transform, At("slot 1", 6, 0).transform };
        AudioClip sound = new AudioClip();
        ObjectPositionManager Manager(string name)
        {
            ObjectPositionManager manager = Add<ObjectPositionManager>(name);
            manager.teleportPositions = slots;
            manager.teleportSound = sound;
            manager.audioSource = manager.gameObject.AddComponent<AudioSource>();
            return manager;
        }
        // Manager is a local helper giving each manager the same slots and clip and its own
        // AudioSource.
        ObjectPositionManager first = Manager("first"), second = Manager("second"), third = Manager("third");
        first.activationObject = new GameObject("flash");
        first.activationObject.SetActive(false);
        // ResetState runs on one manager only, yet second later gets slot 1 rather than slot 0, so
        // the record of used slots is shared across managers.
        first.ResetState();

        first.Teleport();
        Assert.True(first.transform.position == V(5, 0));
        Assert.True(first.activationObject.activeSelf);
        // lastOneShot holds the clip last played as a one-shot, here the teleport sound.
        Assert.Same(sound, first.audioSource.lastOneShot);
        Frames(6);
        // The flash object is switched back off within 0.6 s of the teleport.
        Assert.False(first.activationObject.activeSelf);

        // A repeat Teleport on the manager holding slot 0 leaves it there and does not use up slot
        // 1.
        first.Teleport();
        second.Teleport();
        Assert.True(first.transform.position == V(5, 0));
        Assert.True(second.transform.position == V(6, 0));
        third.Teleport();
        // With both slots taken, the third stays at its starting origin and logs instead.
        Assert.True(third.transform.position == V(0, 0));
        Assert.Contains("All teleport positions have been used.", Log);
    }

    [Fact]
    public void ScrollMovesTheTargetWithinLimitsWhileTheCursorIsOver()
    {
        ScrollMoveObject scroll = Add<ScrollMoveObject>("wheel");
        scroll.gameObject.AddComponent<Collider2D>();
        scroll.targetObject = At("target", 2, 0).transform;
        scroll.scrollAudio = scroll.gameObject.AddComponent<AudioSource>();
        scroll.scrollAudio.clip = new AudioClip();
        scroll.toggleObject = new GameObject("arrow");
        scroll.toggleObject.SetActive(false);
        // Sensitivity 2 means one notch of scroll moves the target 2 units.
        scroll.scrollSensitivity = 2f;

        // The cursor starts at (1000, 1000), away from the collider, so this scroll must not move
        // the target.
        Input.mouseScrollDelta = new Vector2(0, 1);
        Frames(1);
        Assert.True(scroll.targetObject.position == V(2, 0));

        Point(scroll);
        Input.mouseScrollDelta = new Vector2(0, 1);
        Frames(1);
        // Scrolling up by 1 moves the target down by 1 × 2; the sound and the arrow object switch
        // on with it.
        Assert.True(scroll.targetObject.position == V(2, -2));
        Assert.True(scroll.scrollAudio.isPlaying);
        Assert.True(scroll.toggleObject.activeSelf);
        Input.mouseScrollDelta = new Vector2(0, 2);
        Frames(1);
        // A scroll of 2 would take it from -2 to -6, but it stops at -5, the lower limit this test
        // relies on.
        Assert.True(scroll.targetObject.position == V(2, -5));
        Frames(1);
        Assert.True(scroll.toggleObject.activeSelf);
        // The arrow stays on through one idle frame and is off after the second, with the audio
        // stopped.
        Frames(1);
        Assert.False(scroll.toggleObject.activeSelf);
        Assert.False(scroll.scrollAudio.isPlaying);

        Input.mouseScrollDelta = new Vector2(0, -1);
        Frames(1);
        // Moving the cursor off after a scroll leaves the arrow and audio off one frame later,
        // sooner than the two idle frames above.
        Input.mousePosition = V(10, 10);
        Frames(1);
        Assert.False(scroll.toggleObject.activeSelf);
        Assert.False(scroll.scrollAudio.isPlaying);
    }

    [Fact]
    public void SpriteMoverArrivesAtMoveSpeedAndFiresOnce()
    {
        SpriteMover mover = Add<SpriteMover>("rock");
        Set(mover, "targetPosition", At("ground", 0, -2).transform);
        // Nothing starts the fall: with the target 2 units down at 1 unit per second, the mover is
        // halfway after 10 frames without any call.
        Set(mover, "moveSpeed", 1f);
        var onFallComplete = new SpriteMover.FallEvent();
        int fired = 0;
        onFallComplete.AddListener(() => fired++);
        Set(mover, "onFallComplete", onFallComplete);

        Frames(10);
        Assert.True(mover.transform.position == V(0, -1));
        Frames(50);
        // Fifty more frames give 5 s, far past the last unit; the event must have fired once
        // despite the frames spent at the target.
        Assert.True(mover.transform.position == V(0, -2));
        Assert.Equal(1, fired);
    }

    [Fact]
    public void SquishNarrowsXOverTheDurationAndDesquishBringsItBack()
    {
        SquishDesquishSprite squish = Add<SquishDesquishSprite>("blob");
        squish.transform.localScale = V(2, 3, 1);
        Frames(1);

        // Squish uses the component's own timing: x goes from 2 to 1 and reads 1.5 after 5 frames,
        // matching a linear change over 1 s, while y and z stay put.
        squish.Squish();
        Frames(5);
        Assert.True(squish.transform.localScale == V(1.5f, 3, 1));
        Frames(10);
        // After 15 frames in all, x has settled on 1 rather than going further.
        Assert.True(squish.transform.localScale == V(1, 3, 1));
        squish.Desquish();
        Frames(15);
        Assert.True(squish.transform.localScale == V(2, 3, 1));
    }

    [Fact]
    public void SwitchPositionSwapsTheTwoOrWarns()
    {
        SwitchPosition switcher = Add<SwitchPosition>("switch");
        switcher.sprite1 = At("one", 1, 0).transform;
        switcher.sprite2 = At("two", 2, 0).transform;
        Frames(1);

        switcher.Switch();
        Assert.True(switcher.sprite1.position == V(2, 0));
        Assert.True(switcher.sprite2.position == V(1, 0));
        // With sprite2 cleared the swap is skipped and only a warning is logged.
        switcher.sprite2 = null;
        switcher.Switch();
        Assert.Contains("Warning: Sprites are not assigned.", Log);
    }

    [Fact]
    public void TeleportManagerSwapsTheChildWithTheOneOnMainPosition()
    {
        TeleportManager manager = Add<TeleportManager>("manager");
        manager.mainPosition = At("main", 5, 5).transform;
        GameObject first = At("first", 1, 0), second = At("second", 2, 0);
        first.transform.parent = manager.transform;
        second.transform.parent = manager.transform;
        // starterObject is moved onto mainPosition during the first frame, before any swap.
        manager.starterObject = first;
        Frames(1);
        Assert.True(first.transform.position == V(5, 5));

        // The swap puts second on the main position and sends first to where second was, (2, 0).
        manager.TeleportAndSwap(second);
        Assert.True(second.transform.position == V(5, 5));
        Assert.True(first.transform.position == V(2, 0));
        // The stranger is not parented under the manager, so it is refused with an error.
        manager.TeleportAndSwap(new GameObject("stranger"));
        Assert.Contains("Error: The selected object is not managed by the TeleportManager.", Log);
    }
}
