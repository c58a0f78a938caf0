/*
 * Builds the small sample components with Parts.Build and drives them through Parts.Run text
 * commands, Commands.Wait and direct calls, then checks what they print and the state they are
 * left in. The event hub, keyboard input, slider button, tweens and spectrum lines are driven this
 * way. The last test checks that the frame rate UpdateFrame sets becomes the step the engine runs
 * at.
 */
using System;
using CommonWorkFlow;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void TheEventHubAddsInOrderSkipsDuplicatesReplacesAndRemoves()
    {
        Parts.Build();
        CommonFlowEventMonitor hub = Parts.Hub;
        ListenerDel<CEventObj> second = (key, e) => Console.WriteLine("second " + key + " " + e.PlayerID);
        Parts.Run("listen Score");
        hub.AddDBEventListener("Score", second);
        // Repeating the command must not add a second copy: the expected output has one [hub] line
        // per send, printed before the listener added after it.
        Parts.Run("listen Score");
        Parts.Run("send Score 1");
        hub.InvokeDBEvent("Score", new CEventObj { PlayerID = 2 });
        // A key with no listeners prints nothing.
        Parts.Run("send Other 3");
        Assert.Equal("[hub] Score 1\nsecond Score 1\n[hub] Score 2\nsecond Score 2\n", Output);

        Parts.Run("unlisten Score");
        Assert.True(hub.HasDBEventListent("Score"));
        hub.RemoveDBEventListener("Score", second);
        Assert.False(hub.HasDBEventListent("Score"));

        Parts.Run("listen Score");
        // AddDBKeyEventListener replaces the key's listeners, so the one added by listen Score no
        // longer prints.
        hub.AddDBKeyEventListener("Score", second);
        ClearOutput();
        Parts.Run("send Score 4");
        Assert.Equal("second Score 4\n", Output);
    }

    [Fact]
    public void TheKeyboardDrivesHeldReleasedOkMoveAndBack()
    {
        Parts.Build();
        foreach (string key in new[] { "A", "S", "Z", "X", "Alpha1" })
        {
            Parts.Run("key " + key);
        }
        // A and S each print a held and a released line, Z and X move to 2 and 3, and Alpha1 goes
        // back.
        Assert.Equal("[input] A held\n[input] A released\n[input] S held\n[input] S released\n[input] move 2\n[input] move 3\n[input] back\n", Output);

        ClearOutput();
        // Once these delegates are set, Q calls the OK one and Alpha1 calls the QC back one in
        // place of printing back, while A now prints only its held line.
        Parts.Keyboard._Button_OK = () => Console.WriteLine("OK");
        Parts.Keyboard._BUtton_QCBack = () => Console.WriteLine("QC back");
        foreach (string key in new[] { "Q", "A", "Alpha1" })
        {
            Parts.Run("key " + key);
        }
        Assert.Equal("OK\n[input] A held\nQC back\n", Output);
    }

    [Fact]
    public void ASliderButtonSlidesToTheOtherEndAndFadesWhilePressed()
    {
        Parts.Build();
        SliderButton slider = Parts.Switch;

        Parts.Run("click Switch");
        // Half a second lets the handle finish sliding to the far end at x 120.
        Commands.Wait(0.5f);
        Assert.Equal(1, slider.value);
        Assert.Equal(120, slider.handle.anchoredPosition.x);
        Assert.Same(slider.BgPressedSprite, slider.BgImg.sprite);
        Assert.Same(slider.handlePressedSprite, slider.handleImg.sprite);
        Assert.Equal("[switch] 1\n", Output);

        Parts.Run("press Switch");
        Assert.Equal(0.9f, slider.BgImg.color.a);
        Assert.Equal(0.95f, slider.handleImg.color.a);
        Parts.Run("release Switch");
        Assert.Equal(1, slider.BgImg.color.a);
        Assert.Equal(1, slider.handleImg.color.a);
    }

    /// <summary>
    /// Parts.Build runs the first frame, which starts the tweens and moves them by one frame.
    /// </summary>
    [Fact]
    public void BasicsTweensBothCubesThereAndBack()
    {
        Parts.Build();
        Basics basics = Parts.Basics;

        // Taking off that first frame makes the total elapsed time exactly one second.
        Commands.Wait(1 - Time.deltaTime);
        Assert.Equal(new Vector3(-2, 2, 0), basics.cubeA.position);
        Assert.Equal(new Vector3(-1, 3, 0), basics.cubeB.position);
        Commands.Wait(1);
        Assert.Equal(Vector3.zero, basics.cubeA.position);
        Assert.Equal(new Vector3(1, 1, 0), basics.cubeB.position);
    }

    [Fact]
    public void SequencesMovesTurnsAndScalesItsTargetAndPlaysBack()
    {
        Parts.Build();
        Transform target = Parts.Sequences.target;

        Commands.Wait(1 - Time.deltaTime);
        Assert.Equal(new Vector3(3, 2, 0), target.position);
        // Angles are compared to two decimal places and the scale to three, since rotation and
        // scaling are eased in floats.
        Assert.Equal(135, target.rotation.eulerAngles.y, 2);
        Commands.Wait(1);
        Assert.Equal(new Vector3(4, 2, 0), target.position);
        Assert.Equal(0.2f, target.localScale.y, 3);
        // About eight seconds in, the sequence has played back, so the target is at the origin
        // with unit scale.
        Commands.Wait(6.1f);
        Assert.Equal(Vector3.zero, target.position);
        Assert.Equal(Vector3.one, target.localScale);
    }

    [Fact]
    public void ExampleDrawsTheSpectrumItIsSent()
    {
        Parts.Build();

        // Each value gets one vertical line at x equal to its index, from y 0 up to the value: 0.5
        // at x 0 and 2 at x 1.
        Parts.Run("spectrum 0.5 2");
        Assert.Equal("[line] (0.00, 0.00, 0.00) - (0.00, 0.50, 0.00)\n[line] (1.00, 0.00, 0.00) - (1.00, 2.00, 0.00)\n", Output);
    }

    [Fact]
    public void TheFrameRateThatUpdateFrameSetsIsTheRateTheGameRunsAt()
    {
        new GameObject("UpdateFrame").AddComponent<UpdateFrame>().FPS = 60;
        Commands.Wait(1);

        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1 / 60f, Time.deltaTime, 5);
    }
}
