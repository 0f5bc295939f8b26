/*
 * Checks through the shared game fixture that the loading screen drew a frame after each step and
 * loading finished, and that message boxes return the button chosen. In a two-option box B
 * (Escape) gives 2 and A (space) gives 1. A one-option box stays open under B and Back and closes
 * only with A, which gives 1.
 */
using BlackstonePartI;
using Xunit;

namespace Adventure.Tests;

[Collection("Game")]
public class LoadingAndMessageTests(GameFixture game)
{
    [Fact]
    public void LoadingScreenIsDrawnAfterEveryStepAndLoadingEnds()
    {
        // The first step runs in the update before the first frame; each of the other four is
        // followed by a frame of the loading screen with the progress it reached.
        Assert.Equal(4, game.LoadingFramesDrawn.Distinct().Count());
        // Loading ends at progress 1f, so the last frame drawn while loading already shows it
        // full.
        Assert.Equal(1f, game.LoadingFramesDrawn.Last());
        Assert.Equal(1f, Game1.loadProgress);
        Assert.NotEqual(Game1.GameState.LoadingContent, Game1.gameState);
    }

    [Fact]
    public void TwoOptionBoxReturnsTheOptionChosen()
    {
        game.Run(() => Message.setMessage("Question", "Pick one.", "Yes", "No", 0));
        // The thirty frames give the box time to open before any key is pressed.
        game.Frames(30);
        game.Press("Escape");
        game.WaitUntil(() => !Message.isActive(), 5);
        // getResponse is read on the game thread, like every other game call here.
        Assert.Equal(2, game.Run(Message.getResponse));

        game.Run(() => Message.setMessage("Question", "Pick one.", "Yes", "No", 0));
        game.Frames(30);
        game.Press("space");
        game.WaitUntil(() => !Message.isActive(), 5);
        Assert.Equal(1, game.Run(Message.getResponse));
    }

    [Fact]
    public void OneOptionBoxIgnoresBAndBack()
    {
        game.Run(() => Message.setMessage("Notice", "Only one way out.", "OK", "", 0));
        game.Frames(30);
        game.Press("Escape");
        game.Press("BackSpace");
        game.Frames(45);
        Assert.True(Message.isActive());
        game.Press("space");
        game.WaitUntil(() => !Message.isActive(), 5);
        Assert.Equal(1, game.Run(Message.getResponse));
    }
}
