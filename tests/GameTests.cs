using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void WheelTunesRadio()
    {
        Host.scenes["Radio"] = () => {
            Radio built = new GameObject("Radio").AddComponent<Radio>();
            built.Frequency = 15;
            built.Multiplier = 10;
        };
        Host.Open("Radio");
        Radio radio = Host.Find("Radio").GetComponent<Radio>();
        Input.axes["Mouse ScrollWheel"] = 1;
        Host.Frame(1f / 60);
        Assert.Equal(25, radio.Frequency);
        Input.axes["Mouse ScrollWheel"] = 10;
        Host.Frame(1f / 60);
        Assert.Equal(100, radio.Frequency);
        Input.axes["Mouse ScrollWheel"] = -20;
        Host.Frame(1f / 60);
        Assert.Equal(0, radio.Frequency);
        Input.axes["Mouse ScrollWheel"] = 0;
    }
}
