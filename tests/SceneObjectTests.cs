/*
 * Checks the scene-level components: activity checks, key-driven scene loading, hover and button
 * input, lives and sprite groups. Each test builds objects in the empty Test scene from SceneTest,
 * drives them with Frames, Point, Click or by adding keys to Input.keysDown, and compares activity
 * flags, event counts, scene names and the captured Log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneObjectTests : SceneTest
{
    [Fact]
    public void CheckObjectsActiveFiresOnceWhenAllThreeAreActive()
    {
        CheckObjectsActive check = Add<CheckObjectsActive>("check");
        GameObject parent = new GameObject("parent");
        check.object1 = new GameObject("one");
        check.object2 = new GameObject("two");
        check.object3 = new GameObject("three");
        // object3 is active itself but sits under a parent that is off, so it is not active in the
        // hierarchy and the event must wait.
        check.object3.transform.parent = parent.transform;
        parent.SetActive(false);
        int fired = 0;
        check.onAllObjectsActive.AddListener(() => fired++);

        Frames(2);
        Assert.Equal(0, fired);
        parent.SetActive(true);
        Frames(3);
        // Three frames with all three active fire the event exactly once, not once per frame.
        Assert.Equal(1, fired);
    }

    [Fact]
    public void FResetsTeleportsThenLoadsTheScene()
    {
        Transform slot = At("slot", 5, 0).transform;
        ObjectPositionManager manager = Add<ObjectPositionManager>("box");
        manager.teleportPositions = new[] { slot };
        // The manager takes the only slot before F runs.
        manager.ResetState();
        manager.Teleport();
        F f = Add<F>("keys");
        f.sceneToLoad = "Level2";
        Frames(1);

        // F is pressed by adding it to Input.keysDown before the next frame.
        Input.keysDown.Add(KeyCode.F);
        Frames(1);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        ObjectPositionManager next = Add<ObjectPositionManager>("box");
        next.teleportPositions = new[] { At("slot", 7, 0).transform };
        // The new manager's single slot must be free after the scene change, which is the reset F
        // is expected to perform.
        next.Teleport();
        Assert.True(next.transform.position == V(7, 0));

        // A fresh F with no scene name logs the error instead of loading.
        Add<F>("keys");
        Frames(1);
        Input.keysDown.Add(KeyCode.F);
        Frames(1);
        Assert.Contains("Error: Scene name is not specified.", Log);
    }

    [Fact]
    public void HoverObjectSwapsTheGroupsWhileTheCursorIsOver()
    {
        HoverObject hover = Add<HoverObject>("sign");
        hover.gameObject.AddComponent<Collider2D>();
        GameObject hide = new GameObject("hide"), show = new GameObject("show");
        hide.SetActive(false);
        hover.objectsToHide = new[] { hide };
        hover.objectsToShow = new[] { show };

        // Before the cursor arrives, the first frame puts both groups in their off-hover state:
        // hide switched on and show off.
        Frames(1);
        Assert.True(hide.activeSelf);
        Assert.False(show.activeSelf);
        // Point is one frame with the cursor on the collider, enough to swap the groups.
        Point(hover);
        Assert.False(hide.activeSelf);
        Assert.True(show.activeSelf);
        // Moving the cursor away swaps them back on the next frame.
        Input.mousePosition = V(10, 10);
        Frames(1);
        Assert.True(hide.activeSelf);
        Assert.False(show.activeSelf);
    }

    [Fact]
    public void LifeManagerLosesLivesFromTheLastAndResets()
    {
        LifeManager lives = Add<LifeManager>("lives");
        lives.lifeSprites = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3") };
        int lost = 0;
        lives.onAllLivesLost.AddListener(() => lost++);
        Frames(1);

        // Lives are lost from the end of the array, so index 2 goes first.
        lives.LoseLife();
        Assert.False(lives.lifeSprites[2].activeSelf);
        Assert.True(lives.lifeSprites[1].activeSelf);
        lives.LoseLife();
        lives.LoseLife();
        lives.LoseLife();
        // Four losses on three lives fire onAllLivesLost exactly once.
        Assert.Equal(1, lost);
        lives.ResetLives();
        Assert.All(lives.lifeSprites, life => Assert.True(life.activeSelf));
        // After ResetLives every sprite is active again and losses start from the last one once
        // more.
        lives.LoseLife();
        Assert.False(lives.lifeSprites[2].activeSelf);
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        SimpleButton button = Add<SimpleButton>("quit");
        button.gameObject.AddComponent<Collider2D>();
        // Quit is reached only through the button's onClick, so the click frame is what ends the
        // run.
        button.onClick.AddListener(button.gameObject.AddComponent<Quit>().QuitGame);

        Click(button);
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void SceneChangerShowsLoadingFillsTheBarAndActivatesTheScene()
    {
        SceneChanger changer = Add<SceneChanger>("changer");
        changer.loadingScreen = new GameObject("loading");
        changer.loadingScreen.SetActive(false);
        changer.progressBar = Add<Slider>("bar");
        Frames(1);

        changer.ChangeScene("Level2");
        // The loading screen is shown at once, before any frame runs.
        Assert.True(changer.loadingScreen.activeSelf);
        Frames(1);
        // After one frame the Test scene the base loaded is still active.
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Frames(5);
        // Five frames later the bar is full and Level2 has become the active scene.
        Assert.Equal(1f, changer.progressBar.value, 5);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SimpleButtonFiresByMode()
    {
        SimpleButton button = Add<SimpleButton>("button");
        button.gameObject.AddComponent<Collider2D>();
        int clicks = 0, questionClicks = 0;
        button.onClick.AddListener(() => clicks++);
        button.onQuestionClick.AddListener(() => questionClicks++);

        Click(button);
        // In question mode a click fires onQuestionClick instead of onClick, so each counter ends
        // at 1.
        button.SetToQuestionMode();
        Click(button);
        Assert.Equal(1, clicks);
        Assert.Equal(1, questionClicks);
    }

    [Fact]
    public void SpriteManagerLeavesOnlyTheChosenChildActive()
    {
        SpriteManager manager = Add<SpriteManager>("manager");
        manager.parentObject = new GameObject("sprites");
        GameObject[] children = { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        foreach (GameObject child in children)
        {
            child.transform.parent = manager.parentObject.transform;
        }
        // The chosen child starts inactive, so the call must switch it on as well as switch the
        // others off.
        children[1].SetActive(false);
        Frames(1);

        manager.DeactivateSpritesExceptOne(children[1]);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(children, child => child.activeSelf));
        // With no parent object the call only warns.
        manager.parentObject = null;
        manager.DeactivateSpritesExceptOne(children[0]);
        Assert.Contains("Warning: Parent Object is not assigned.", Log);
    }
}
