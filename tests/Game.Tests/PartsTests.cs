using System.Collections.Generic;
using CommonWorkFlow;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void TheEventHubAddsInOrderSkipsDuplicatesReplacesAndRemoves()
    {
        CommonFlowEventMonitor hub = new GameObject("Hub").AddComponent<CommonFlowEventMonitor>();
        List<string> heard = new List<string>();
        ListenerDel<CEventObj> first = (key, e) => heard.Add("first " + key + " " + e.PlayerID);
        ListenerDel<CEventObj> second = (key, e) => heard.Add("second " + key + " " + e.PlayerID);
        hub.AddDBEventListener("Score", first);
        hub.AddDBEventListener("Score", second);
        hub.AddDBEventListener("Score", first);
        hub.DispatchDBEvent("Score", new CEventObj { PlayerID = 1 });
        hub.InvokeDBEvent("Score", new CEventObj { PlayerID = 2 });
        hub.DispatchDBEvent("Other", new CEventObj());
        Assert.Equal(new[] { "first Score 1", "second Score 1", "first Score 2", "second Score 2" }, heard);

        hub.RemoveDBEventListener("Score", first);
        Assert.True(hub.HasDBEventListent("Score"));
        hub.RemoveDBEventListener("Score", second);
        Assert.False(hub.HasDBEventListent("Score"));

        heard.Clear();
        hub.AddDBEventListener("Score", first);
        hub.AddDBEventListener("Score", second);
        hub.AddDBKeyEventListener("Score", second);
        hub.DispatchDBEvent("Score", new CEventObj { PlayerID = 3 });
        Assert.Equal(new[] { "second Score 3" }, heard);
    }

    [Fact]
    public void TheKeyboardDrivesHeldReleasedOkMoveAndBack()
    {
        new GameObject("Input").AddComponent<InputManager>();
        Engine.Frame();
        InputManager input = InputManager._ins;
        List<string> heard = new List<string>();
        input._ButtonLeftDown = () => heard.Add("A held");
        input._ButtonLeft = () => heard.Add("A");
        input._ButtonRight = () => heard.Add("S");
        input._Button_Move = id => heard.Add("move " + id);
        input._BUtton_Back = () => heard.Add("back");
        Commands.Key(KeyCode.A);
        Commands.Key(KeyCode.S);
        Commands.Key(KeyCode.Z);
        Commands.Key(KeyCode.X);
        Commands.Key(KeyCode.Alpha1);
        Assert.Equal(new[] { "A held", "A", "S", "move 2", "move 3", "back" }, heard);

        heard.Clear();
        input._Button_OK = () => heard.Add("OK");
        input._BUtton_QCBack = () => heard.Add("QC back");
        Commands.Key(KeyCode.Q);
        Commands.Key(KeyCode.A);
        Commands.Key(KeyCode.Alpha1);
        Assert.Equal(new[] { "OK", "A held", "QC back" }, heard);
    }

    [Fact]
    public void ASliderButtonSlidesToTheOtherEndAndFadesWhilePressed()
    {
        GameObject go = new GameObject("Switch");
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 40);
        SliderButton slider = go.AddComponent<SliderButton>();
        slider.BgImg = new GameObject("Bg").AddComponent<Image>();
        slider.handleImg = new GameObject("HandleImage").AddComponent<Image>();
        slider.handleParent = new GameObject("Track").AddComponent<RectTransform>();
        slider.handleParent.sizeDelta = new Vector2(20, 40);
        slider.handle = new GameObject("Handle").AddComponent<RectTransform>();
        slider.BgPressedSprite = new Sprite("bg_on");
        slider.handlePressedSprite = new Sprite("handle_on");
        slider.lucency = true;
        int changes = 0;
        slider.OnChange.AddListener(() => changes++);
        Engine.Frame();

        Engine.Click(go);
        Commands.Wait(0.5f);
        Assert.Equal(1, slider.value);
        Assert.Equal(120, slider.handle.anchoredPosition.x);
        Assert.Same(slider.BgPressedSprite, slider.BgImg.sprite);
        Assert.Same(slider.handlePressedSprite, slider.handleImg.sprite);
        Assert.Equal(1, changes);

        slider.OnPointerDown(null);
        Assert.Equal(0.9f, slider.BgImg.color.a);
        Assert.Equal(0.95f, slider.handleImg.color.a);
        slider.OnPointerUp(null);
        Assert.Equal(1, slider.BgImg.color.a);
        Assert.Equal(1, slider.handleImg.color.a);
    }

    [Fact]
    public void BasicsTweensBothCubesThereAndBack()
    {
        Basics basics = new GameObject("Basics").AddComponent<Basics>();
        basics.cubeA = new GameObject("CubeA").transform;
        basics.cubeB = new GameObject("CubeB").transform;
        basics.cubeB.position = new Vector3(1, 1, 0);

        Commands.Wait(1);
        Assert.Equal(new Vector3(-2, 2, 0), basics.cubeA.position);
        Assert.Equal(new Vector3(-1, 3, 0), basics.cubeB.position);
        Commands.Wait(1);
        Assert.Equal(Vector3.zero, basics.cubeA.position);
        Assert.Equal(new Vector3(1, 1, 0), basics.cubeB.position);
    }

    [Fact]
    public void SequencesMovesTurnsAndScalesItsTargetAndPlaysBack()
    {
        Sequences sequences = new GameObject("Sequences").AddComponent<Sequences>();
        sequences.target = new GameObject("Target").transform;

        Commands.Wait(1);
        Assert.Equal(new Vector3(3, 2, 0), sequences.target.position);
        Assert.Equal(135, sequences.target.rotation.eulerAngles.y, 2);
        Commands.Wait(1);
        Assert.Equal(new Vector3(4, 2, 0), sequences.target.position);
        Assert.Equal(0.2f, sequences.target.localScale.y, 3);
        Commands.Wait(6.1f);
        Assert.Equal(Vector3.zero, sequences.target.position);
        Assert.Equal(Vector3.one, sequences.target.localScale);
    }

    [Fact]
    public void ExampleDrawsTheSpectrumItIsSent()
    {
        GameObject go = new GameObject("Example");
        go.AddComponent<Example>();

        go.SendMessage("onSpectrum", new[] { 0.5f, 2f });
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
