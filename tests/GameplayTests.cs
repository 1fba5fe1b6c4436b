/*
 * Plays levels through scripted clicks, trigger entries and exits, hits and waits, then checks
 * scene objects, components, PlayerPrefs, Time.timeScale and the log lines the stubs write. Drive
 * reaches a level, chooses button control and dismisses the pick pop-up, returning the log of all
 * those steps; Marker reads the Destination object's position anew on each use. Refs gives the
 * level's game and UI managers, whose timer, counters and violation total the tests read or set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : PlayerTest
{
    string Drive(int level = 1) => ToGame(level) + Play("click CarControlSettings ButtonsControl", "click PickPopUp TapAnyWhere");

    static Vector3 Marker => Obj("Destination").transform.position;

    [Fact]
    public void TheChosenVehicleAndColourAreDriven()
    {
        ToVehicles();
        // One left-arrow press is expected to pick Bus2, and Color_4 to paint material 1 of its
        // body (1, 1, 0); Bus0 must not be spawned.
        Play("click VehicleSelection LeftArrowClick", "click VehicleSelection Color_4", "wait 0.2", "click VehicleSelection PlayClicked", "wait 0.3", "click Level1 ItemClick", "wait 0.3");
        Assert.Null(Obj("Bus0"));
        Assert.Equal(new Color(1, 1, 0), Obj("Bus2").transform.FindChild("body").GetComponent<MeshRenderer>().materials[1].color);
    }

    [Fact]
    public void ControlChoiceSetsTheCarAndPopUpsPauseUntilTapped()
    {
        ToGame();
        // Time stands still while the control choice is open; tilt control enables the car with
        // accelerometer steering and saves choice 2.
        Assert.Equal(0, Time.timeScale);
        Play("click CarControlSettings TiltControl");
        var car = Get<CarControllerV2>("Bus0");
        Assert.True(car.enabled && car.useAccelerometerForSteer && !car.steeringWheelControl);
        Assert.Equal(2, PlayerPrefs.GetInt("WhichCarControlSelect"));
        Play("click PickPopUp TapAnyWhere");
        Assert.Equal((1, null), (Time.timeScale, Obj("PickPopUp")));
        Assert.Null(Obj("CarControlSettings"));
        // Entering the signal trigger puts SignalPopUp under SignalsMsg_Panel and pauses again;
        // tapping it stops the car (20 to 0) and resumes time.
        Play("enter Bus0 Signal0");
        Assert.Equal("SignalsMsg_Panel", Obj("SignalPopUp").transform.parent.name);
        Assert.Equal(0, Time.timeScale);
        car.Speed = 20;
        Play("click SignalPopUp TapAnyWhere");
        Assert.Equal((0f, 1f), (car.Speed, Time.timeScale));
    }

    [Fact]
    public void HornAndIndicatorsSoundAndLight()
    {
        Drive();
        Assert.Contains("[audio] play horn", Play("click UI BusHornPlay"));
        // Each indicator button toggles its own light and looped sound; the middle one lights both
        // sides from off, and pressed again turns both off.
        Assert.Contains("[audio] play indicator (loop)", Play("click UI LeftIndecatorPlay"));
        Assert.NotNull(Obj("LeftLight"));
        Assert.Contains("[audio] stop indicator", Play("click UI LeftIndecatorPlay"));
        Assert.Null(Obj("LeftLight"));
        Play("click UI RightIndecatorPlay");
        Assert.NotNull(Obj("RightLight"));
        Play("click UI RightIndecatorPlay", "click UI MiddleIndecatorPlay");
        Assert.True(Obj("LeftLight") && Obj("RightLight"));
        Play("click UI MiddleIndecatorPlay");
        Assert.False(Obj("LeftLight") || Obj("RightLight"));
    }

    [Fact]
    public void CameraButtonCyclesTheFourCameras()
    {
        Drive();
        var names = new[] { "MainCamera", "Camera1", "Camera2", "Camera3" };
        // Each press enables only the next camera, wrapping from Camera3 back to MainCamera.
        foreach (var next in new[] { 1, 2, 3, 0 })
        {
            Play("click UI CamSwitching");
            Assert.Equal(names[next], Assert.Single(names, n => Get<Camera>(n).enabled));
        }
    }

    [Fact]
    public void PauseStopsTimeAndOffersResumeReplayAndHome()
    {
        Drive();
        Play("click UI ShowPauseUI");
        Assert.Equal(0, Time.timeScale);
        Play("click PauseUI Resume");
        Assert.Equal((1, null), (Time.timeScale, Obj("PauseUI")));
        // Replay reloads GamePlayScene and shows the loaded interstitial; the stub's Show clears
        // it, so Home, loading MainMenu, logs a load instead.
        var log = Play("click UI ShowPauseUI", "click PauseUI Replay");
        Assert.Contains("[scene] GamePlayScene", log);
        Assert.Contains("[ad] AdMob interstitial shown", log);
        log = Play("click UI ShowPauseUI", "click PauseUI Home");
        Assert.Contains("[scene] MainMenu", log);
        Assert.Contains("[ad] AdMob interstitial load", log);
        Play("wait 0.1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ContactsStopTrafficChargeBuildingsAndCollectCoins()
    {
        Drive();
        // A hit on traffic stops its waypoint mover: not moving, speed 0, disabled.
        Play("hit Bus0 TrafficCar");
        var traffic = Get<hoMove>("TrafficCar");
        Assert.Equal((false, 0f, false), (traffic.moving, traffic.speed, traffic.enabled));
        // A building hit counts one violation, shown as -1 on the Dollar label, which is gone 1.1
        // s later.
        Play("hit Bus0 Building");
        Assert.Equal(-1, Refs.gameManager_Ref.total_violation);
        Assert.Equal("-1", Get<UILabel>("Dollar").text);
        Play("wait 1.1");
        Assert.Null(Obj("Dollar"));
        Assert.Contains("[audio] play coin", Play("enter Bus0 Coin"));
        Assert.Equal(1, Refs.gameManager_Ref.CoinCount);
        Assert.Null(Obj("Coin"));
    }

    [Fact]
    public void SignalsTurnGreenInTurnAndRedCrossingsCost()
    {
        Drive();
        // After 5 s the green light has passed to Signal1, whose status is 1 while Signal0 reads
        // 0.
        Play("wait 5");
        Assert.True(Obj("Signal1").transform.FindChild("Green").gameObject.activeSelf);
        Assert.Equal((0, 1), (Get<SignalOnOff>("Signal0").SignalOnOffStatus, Get<SignalOnOff>("Signal1").SignalOnOffStatus));
        // Leaving Signal0 against its light costs one violation and opens the pop-up; Signal0's
        // trigger stays on and Signal1's is off.
        Play("exit Bus0 Signal0");
        Assert.Equal(-1, Refs.gameManager_Ref.total_violation);
        Assert.NotNull(Obj("SignalPopUp"));
        Assert.Equal((true, false), (Obj("Signal0").collider.enabled, Obj("Signal1").collider.enabled));
        // The total stays -1 through the Signal1 exit and 10 s more, by which time Signal2's
        // trigger is on.
        Play("click SignalPopUp TapAnyWhere", "exit Bus0 Signal1", "click SignalPopUp TapAnyWhere", "wait 10");
        Assert.Equal(-1, Refs.gameManager_Ref.total_violation);
        Assert.True(Obj("Signal2").collider.enabled);
    }

    [Fact]
    public void TimerEndsTheLevelOnceAndBoughtTimeResumesIt()
    {
        Drive();
        // A 1 s timer and a 2 s wait must show GameOver exactly once, pause time and turn the
        // minimap camera off.
        Refs.uiManager_Ref.timer = 1;
        Play("wait 2");
        Assert.Single(Engine.Objects, go => go.name == "GameOver(Clone)");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<Camera>("MiniMapCamera").enabled);
        Play("click GameOver BuyTimer1");
        Assert.NotNull(Obj("GameOver"));
        Play("click Shop_Panel_GamePlayScene BackBtnClicked");
        Assert.Null(Obj("Shop_Panel_GamePlayScene"));
        PlayerPrefs.SetInt("coins", 600);
        // 600 coins pay for BuyTimer2, 500 spent leaving 100; time and minimap resume, GameOver
        // closes and the timer reads 200 less at most 0.1.
        Play("click GameOver BuyTimer2");
        Assert.Equal((1f, true, null, 100), (Time.timeScale, Get<Camera>("MiniMapCamera").enabled, Obj("GameOver"), Coins));
        Assert.InRange(Refs.uiManager_Ref.timer, 199.9f, 200);
    }

    [Fact]
    public void EachStopOpensTheDoorsAndDeliveriesCompleteTheLevel()
    {
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        // The vehicle must start at one of Start0 to Start2, and level 2 has two customers, the
        // first at the marker.
        Drive(2);
        Assert.Contains(Obj("Vehicles").transform.position, new[] { 0, 1, 2 }.Select(i => Obj("Start" + i).transform.position));
        var customers = Get<DestinationController>("Destination").customers;
        Assert.Equal(2, customers.Length);
        Assert.Equal(customers[0].position, Marker);
        // The first entry opens both doors and moves the marker to z = 50; 2.1 s later the doors
        // close with a sound.
        Play("enter Bus0 Destination");
        Assert.True(Get<TweenRotation>("RightDoor").forward && Get<TweenRotation>("LeftDoor").forward);
        Assert.Equal(50, Marker.z);
        Assert.Contains("[audio] play doorClose", Play("wait 2.1"));
        Assert.False(Get<TweenRotation>("RightDoor").forward);
        // The counter rises every second entry: 1 after the second, with the marker at the next
        // customer, and 2 after the fourth, which ends the level paused.
        Play("enter Bus0 Destination");
        Assert.Equal((1, customers[1].position), (Refs.uiManager_Ref.counter, Marker));
        Play("enter Bus0 Destination", "enter Bus0 Destination");
        Assert.Equal(2, Refs.uiManager_Ref.counter);
        Assert.NotNull(Obj("LevelComplete"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LevelCompleteAddsTheBonusesUnlocksAndNextPlaysOn()
    {
        Drive();
        Play("hit Bus0 Building", "enter Bus0 Destination", "enter Bus0 Destination");
        // Half the timer, rounded by Convert.ToInt16 to nearest, ties to even: a timer of 121
        // gives 60.5, shown as 60.
        int time = System.Convert.ToInt16(Refs.uiManager_Ref.timer / 2);
        // The total is 70 + time - 1: with time 60 the labels read 70, 60, -1 and 129, and coins
        // grow from 5 to 134.
        Assert.Equal(new[] { "70", time.ToString(), "-1", (69 + time).ToString() }, new[] { "Bonus", "TimeBonus", "CoinBonus", "TotalBonus" }.Select(n => Get<UILabel>(n).text));
        Assert.Equal(5 + 69 + time, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        // Next loads level 2, with 2 customers, where choosing a control must raise no exception
        // and bring the pick pop-up back.
        Assert.Contains("[scene] GamePlayScene", Play("click LevelComplete NextPressed"));
        Assert.Equal(2, Singleton<GameController>.Instance.SelectedLevel);
        Assert.Equal(2, Refs.gameManager_Ref.TotalNoOfCustomer());
        Assert.DoesNotContain("Exception", Play("click CarControlSettings ButtonsControl"));
        Assert.NotNull(Obj("PickPopUp"));
    }

    [Fact]
    public void HelicopterShowsInTurnAndCrashesOnce()
    {
        Drive();
        // HeliZone exits alternate: show, hide, show again.
        Play("exit Bus0 HeliZone");
        Assert.NotNull(Obj("Heli"));
        Play("exit Bus0 HeliZone");
        Assert.Null(Obj("Heli"));
        // After AddForce the z force is nonzero; 2.1 s later the rotor is detached with fire and
        // debris, and 1 s after that both rotors are gone; only the first ground hit plays the
        // blast.
        Play("exit Bus0 HeliZone", "click Heli AddForce", "wait 1");
        Assert.NotEqual(0, Get<Rigidbody>("Heli").force.z);
        Play("wait 2.1");
        Assert.Null(Obj("Rotor").transform.parent);
        Assert.True(Obj("HeliFire") && Obj("Debris"));
        Play("wait 1");
        Assert.False(Obj("Rotor") || Obj("Rotor2"));
        Assert.Contains("[audio] play blast", Play("hit Heli Ground"));
        Assert.DoesNotContain("blast", Play("hit Heli Ground"));
    }

    [Fact]
    public void SceneEffectsFollowTheirSettings()
    {
        var log = Drive();
        Assert.Contains("[audio] play ambient", log);
        Assert.Contains("[audio] play gameMusic", log);
        // After 0.3 s the two intensity readings must sum to 0.2, within 3 decimals.
        Assert.Equal(1.5f, Get<Camera>("MainCamera").aspect);
        float before = Get<Light>("StreetLight").intensity;
        Play("wait 0.3");
        Assert.Equal(0.2f, before + Get<Light>("StreetLight").intensity, 3);
        // Both sprays emit together; Fire Reduce n turns off Fire(n-1), so Reduce 1 leaves Fire1
        // burning.
        Play("click Hose emitOn");
        Assert.True(Get<ParticleEmitter>("Spray0").emit && Get<ParticleEmitter>("Spray1").emit);
        Play("click Hose emitOff", "click Fire Reduce 1");
        Assert.False(Get<ParticleEmitter>("Spray0").emit);
        Assert.False(Get<ParticleSystem>("Fire0").enableEmission);
        Assert.True(Get<ParticleSystem>("Fire1").enableEmission);
        Play("click Fire Reduce 2", "click Fire Reduce 3");
        Assert.False(Get<ParticleSystem>("Fire2").enableEmission);
        // With music and sound set to 1 a replay plays neither ambient sound nor game music.
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetInt("sound", 1);
        log = Play("click UI ShowPauseUI", "click PauseUI Replay", "wait 0.1");
        Assert.DoesNotContain("[audio] play ambient", log);
        Assert.DoesNotContain("[audio] play gameMusic", log);
    }

    [Fact]
    public void AnalyticsNameMissionAndLevelOfFailuresAndClears()
    {
        // 100 coins let BuyTimer1 resume play, so the two entries then clear the level.
        PlayerPrefs.SetInt("coins", 100);
        Drive();
        Refs.uiManager_Ref.timer = 0.1f;
        var log = Play("wait 0.2");
        // Screen name and event category end in "Mission : 1 Game Failed Level No : 1", with
        // action Game Failed; a clear uses the same form with Game Clear.
        Assert.Matches(@"(?m)^\[analytics\] screen .*Mission : 1 Game Failed Level No : 1$", log);
        Assert.Contains("[analytics] event Mission : 1 Game Failed Level No : 1 / Game Failed", log);
        log = Play("click GameOver BuyTimer1", "enter Bus0 Destination", "enter Bus0 Destination");
        Assert.Matches(@"(?m)^\[analytics\] screen .*Mission : 1 Game Clear Level No : 1$", log);
        Assert.Contains("[analytics] event Mission : 1 Game Clear Level No : 1 / Game Clear", log);
    }
}
