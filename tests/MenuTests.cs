using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void M3_Quit_QuitsAfterDelayAndOnClick()
    {
        var quit = Make<QuitApplication>("Quit");
        quit.Quit();
        Host.Seconds(0.1f);
        Assert.False(Application.quitRequested);
        Host.Seconds(0.15f);
        Assert.True(Application.quitRequested);

        Application.quitRequested = false;
        Make<CloseGame>("Close");
        Host.Press(KeyCode.Mouse0);
        Assert.True(Application.quitRequested);
    }
}
