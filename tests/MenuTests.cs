using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void PlaygameClickLoadsBusSelection()
    {
        var play = Make<playgame>();
        Host.Step(0.1f);

        play.gameObject.SendMessage("OnMouseDown");

        Assert.Equal("Bus_Selection", SceneManager.GetActiveScene().name);
    }
}
