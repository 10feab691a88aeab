/*
 * Checks the menu scenes: each test loads a menu with Game.Load, moves through it by D-pad axis
 * steps, Submit, B presses or clicks on named buttons, and reads the scene, sound, url and
 * selected lines the commands print. Load is called again before each further check, so each
 * starts from the scene's first selection.
 */
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void AccessMenuButtonsLoadTheirScenesOpenTheSiteAndQuit()
    {
        Load("MenuAcces");
        // Submit on the access menu's first selected button opens level selection.
        Assert.Contains("scene MenuSelectLevel", Do("press Submit"));
        Load("MenuAcces");
        // One step down on the D-pad selects the button that opens the options.
        Assert.Contains("scene MenuOptions", Do("axis D_PAD_Y_Axis -1", "wait 0.1", "axis D_PAD_Y_Axis 0", "press Submit"));
        Load("MenuAcces");
        // Both clicks run in one Do, so the url line and the scene change come in the same output.
        string run = Do("click WebSite", "click Credits");
        Assert.Contains("url http://www.gamestudio.example\n", run);
        Assert.Contains("scene MenuCredits", run);
        Load("MenuAcces");
        Do("click Exit");
        Assert.True(UnityEngine.Engine.HasQuit);
    }

    [Fact]
    public void CreditsBackPlaysCancelAndReturns()
    {
        Load("MenuCredits");
        string run = Do("press B_Button", "show");
        Assert.Contains("sound Cancel", run);
        Assert.Contains("scene MenuAcces", run);
    }

    [Fact]
    public void OptionsTabsAndBack()
    {
        Load("MenuOptions");
        Do("axis D_PAD_Y_Axis -1", "wait 0.1", "axis D_PAD_Y_Axis 0", "press Submit");
        // The part after the first selected marker must be exactly English once trimmed, so the
        // selection line is the last line of the show output.
        Assert.Equal("English", Do("show").Split("selected ")[1].Trim());
        Do("press B_Button");
        Assert.Contains("selected Volume", Do("show"));
        Assert.Contains("scene MenuAcces", Do("press B_Button", "show"));
        Load("MenuOptions");
        // Clicking Language directly and backing out also lands on Volume.
        Assert.Contains("selected Volume", Do("click Language", "press B_Button", "show"));
    }

    [Fact]
    public void LevelSelectStartsEitherLevelOrGoesBack()
    {
        Load("MenuSelectLevel");
        Assert.Contains("scene LevelStory", Do("click Story", "show"));
        Load("MenuSelectLevel");
        Assert.Contains("scene InGame", Do("click Prototype", "show"));
        Load("MenuSelectLevel");
        Assert.Contains("scene MenuAcces", Do("press B_Button", "show"));
    }

    [Fact]
    public void DPadMovesOneStepAPressAndStepsSliders()
    {
        Load("MenuAcces");
        // The D-pad is held down for 0.2 s, yet the selection moves only one step, from Play to
        // Options.
        Do("wait 0.1", "axis D_PAD_Y_Axis -1", "wait 0.2");
        Assert.Contains("selected Options", Do("show"));
        Do("axis D_PAD_Y_Axis 0", "wait 0.1", "axis D_PAD_Y_Axis 1", "wait 0.1", "axis D_PAD_Y_Axis 0");
        Assert.Contains("selected Play", Do("show"));
        // With no selection at all, a D-pad step must not add to the engine's error count.
        int errors = UnityEngine.Engine.Errors;
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        Do("wait 0.1", "axis D_PAD_Y_Axis -1", "wait 0.1", "axis D_PAD_Y_Axis 0");
        Assert.Equal(errors, UnityEngine.Engine.Errors);
        Load("MenuOptions");
        Do("wait 0.1", "click Base", "axis D_PAD_X_Axis 1", "wait 0.1", "axis D_PAD_X_Axis 0", "wait 0.1", "axis D_PAD_X_Axis 1", "wait 0.1", "axis D_PAD_X_Axis 0", "wait 0.1");
        // After clicking Base, two right steps leave the volume slider printing 0.2.
        Assert.Contains("slider Volume: 0.2", Do("show"));
    }
}
