/*
 * Checks the fading, text and volume components by stepping frames and reading alpha, text and
 * volume. Some frames run at 0.02 s, so a 1 s fade spans 50 of them; text results are compared as
 * TextMeshPro rich-text strings.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class VisualTests : SceneTest
{
    [Fact]
    public void FadeInGoesFromOpaqueToClearThenFiresOnce()
    {
        SpriteRenderer sprite = Add<SpriteRenderer>("ghost");
        sprite.color = new Color(1, 1, 1, 0.3f);
        FadeIn fade = sprite.gameObject.AddComponent<FadeIn>();
        fade.fadeDuration = 1f;
        int fired = 0;
        fade.onFadeInComplete.AddListener(() => fired++);

        Frames(1, 0.02f);
        // The first frame sets alpha to 1, whatever it started at, here 0.3.
        Assert.Equal(1f, sprite.color.a);
        Frames(25, 0.02f);
        // Twenty-five more frames of 0.02 s make 0.5 s, half of fadeDuration, and alpha is at 0.5.
        Assert.Equal(0.5f, sprite.color.a, 2);
        Frames(50, 0.02f);
        Assert.True(sprite.color.a < 0.03f);
        // The completion event fires once even though frames keep running after the fade.
        Assert.Equal(1, fired);
    }

    [Fact]
    public void FadeInOutFadesInHoldsAndFadesOutFiringOnTheWay()
    {
        SpriteRenderer sprite = Add<SpriteRenderer>("ghost");
        FadeInOut fade = sprite.gameObject.AddComponent<FadeInOut>();
        var alphas = new List<float>();
        // Each listener records the alpha at the moment its event fires.
        fade.onFadeInComplete.AddListener(() => alphas.Add(sprite.color.a));
        fade.onFadeOutComplete.AddListener(() => alphas.Add(sprite.color.a));

        Frames(1);
        fade.StartFade();
        Frames(4);
        Assert.Equal(0.5f, sprite.color.a, 3);
        Frames(25);
        // Fade-in completes at alpha 1 and fade-out completes while alpha reads 0.2; values are
        // rounded to three places to compare floats.
        Assert.Equal(new[] { 1f, 0.2f }, alphas.ConvertAll(a => (float)System.Math.Round(a, 3)));
        Assert.Equal(0f, sprite.color.a);
    }

    [Fact]
    public void FixTMPMeshTextTurnsRightQuotesIntoApostrophes()
    {
        TextMeshPro text = Add<TextMeshPro>("label");
        text.text = "It’s ours’";
        // One frame after textMesh is assigned, every right single quote has become an apostrophe.
        text.gameObject.AddComponent<FixTMPMeshText>().textMesh = text;

        Frames(1);
        Assert.Equal("It's ours'", text.text);
    }

    [Fact]
    public void TextColorChangerColoursAndWhitensLettersByStep()
    {
        TextColorChanger changer = Add<TextColorChanger>("word");
        changer.textComponent = changer.gameObject.AddComponent<TextMeshPro>();
        changer.word = "CAT";
        changer.steps.Add(new TextColorChanger.LetterColorStep { index = 1, color = new Color(1, 0, 0, 0.5f) });
        Frames(1);
        // Before any step, each letter is wrapped in its own grey color tag.
        Assert.Equal("<color=#CCCCCC>C</color><color=#CCCCCC>A</color><color=#CCCCCC>T</color>", changer.textComponent.text);

        changer.ActivateStep(0);
        // The tag carries only RGB, so the step colour's 0.5 alpha does not appear.
        Assert.Contains("<color=#FF0000>A</color>", changer.textComponent.text);
        changer.DeactivateStep(0);
        // Deactivating turns the letter white, not back to the starting grey.
        Assert.Contains("<color=#FFFFFF>A</color>", changer.textComponent.text);
        changer.ActivateStep(1);
        // Only one step exists, so index 1 is refused with an error.
        Assert.Contains("Error: Step index out of range!", Log);
    }

    [Fact]
    public void VolumeFaderMovesLinearlyAndStopsAtZero()
    {
        AudioSource audio = Add<AudioSource>("music");
        audio.clip = new AudioClip();
        audio.Play();
        VolumeFader fader = audio.gameObject.AddComponent<VolumeFader>();
        fader.fadeDuration = 1f;
        Frames(1);

        fader.StartFade(0f);
        Frames(5);
        // Five frames of 0.1 s are half of fadeDuration, so the volume is 0.5 and the clip still
        // plays.
        Assert.Equal(0.5f, audio.volume, 4);
        Assert.True(audio.isPlaying);
        Frames(6);
        Assert.Equal(0f, audio.volume);
        // Once volume 0 is reached, the source is stopped as well.
        Assert.False(audio.isPlaying);
    }
}
