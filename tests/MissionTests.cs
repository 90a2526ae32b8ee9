/*
 * Plays through the mission scenes with typed commands and checks the game state after each step.
 * Each test calls Start to clear PlayerPrefs and load a level. Run then feeds in clicks on manager
 * methods, moves of named objects to x y z, and waits in seconds. Active is true only when
 * GameObject.Find finds the name, so a deactivated object counts as absent. The tests read static
 * state such as Hud, TargetFollow.targetNum and MissionNineTriggerDetector.counter, and Play turns
 * off parallel test runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MissionTests
{
    [Fact]
    public void MissionOneParksTheExcavatorThenTheDigger()
    {
        Start("Level1");
        Run("wait 1");
        // The vehicle bar sits at y 0 until a vehicle is chosen. Choosing one raises it to 140,
        // and parking brings it back to 0.
        Assert.Equal(0, At("Vehicle Bar").localPosition.y);
        Run("click SceneOneManager.ExcavatorSelection", "wait 2");
        Assert.True(Get<RCC_CarControllerV3>("Excavator").canControl);
        Assert.Equal(At("Excavator"), RCC_Camera.instance.playerCar);
        Assert.True(Active("Controls") && Active("Parking"));
        Assert.Equal(140, At("Vehicle Bar").localPosition.y);

        // Moving the excavator 30 along x reaches its parking. The excavator is then frozen and
        // loses control, its button is disabled and dimmed to alpha 0.5, and the digger button
        // becomes usable.
        Run("move Excavator 30 0 0", "wait 1");
        Assert.True(Active("Good Job"));
        Assert.False(Active("Parking"));
        Assert.True(Get<Rigidbody>("Excavator").isKinematic);
        Assert.False(Get<RCC_CarControllerV3>("Excavator").canControl);
        Assert.False(Get<Button>("Excavator Button").enabled);
        Assert.Equal(0.5f, Get<Image>("Excavator Button").color.a);
        Assert.True(Get<Button>("Digger Button").enabled);
        Assert.Equal(0, At("Vehicle Bar").localPosition.y);
        // Good Job must be hidden again 3.6 s after parking: the 1 s wait plus this 2.6 s.
        Run("wait 2.6");
        Assert.False(Active("Good Job"));

        Run("click SceneOneManager.DiggerSelection");
        Assert.True(Get<RCC_CarControllerV3>("Digger").canControl);
        Assert.Equal((7, 3), (RCC_Camera.instance.distance, RCC_Camera.instance.height));
        Assert.True(Active("ParkingFinal"));
        Run("move Digger -30 0 0", "wait 0.1");
        // Reaching ParkingFinal sets endPosition and shows the rating within 0.1 s.
        Assert.True(Hud.endPosition);
        Assert.True(Active("Rate 1"));
    }

    [Fact]
    public void MissionTwoBringsTheMachinesThenParksThem()
    {
        Start("Level2");
        Run("wait 2.1");
        // Patches start at 90 degrees. By the later check, 18.2 s in (2.1 + 0.1 + 6 + 10), they
        // have turned down to between 2.5 and 3.
        Assert.Equal(90, At("Patches").localEulerAngles.x);
        Run("click SceneTwoManager.DiggerSelection");
        // During delivery the digger stays hidden, and the trailer is what gets driven.
        Assert.False(Active("Digger"));

        Run("move Trailer 30 0 0", "wait 0.1");
        Assert.True(Active("ParkingFinal"));
        Assert.False(Get<Rigidbody>("Trailer").isKinematic);
        // Six seconds after the trailer parks, the map and cargo model are gone and both trailer
        // and cargo are frozen. The real machines appear, and Original Vehicles is detached to the
        // scene root.
        Run("wait 6");
        Assert.False(Active("Map") || Active("ParkingFinal") || Active("Cargo Model"));
        Assert.True(Get<Rigidbody>("Trailer").isKinematic && Get<Rigidbody>("Cargo").isKinematic);
        Assert.True(Active("Digger") && Active("Excavator"));
        Assert.Null(At("Original Vehicles").parent);
        Run("wait 10");
        Assert.InRange(At("Patches").localEulerAngles.x, 2.5f, 3f);

        // The same DiggerSelection click now hands control to the digger, with all its constraints
        // released.
        Run("click SceneTwoManager.DiggerSelection");
        Assert.True(Get<RCC_CarControllerV3>("Digger").canControl);
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Digger").constraints);
        Run("move Digger -30 0 0", "wait 0.1");
        // Once the digger is parked, only its button dims. The excavator button stays at full
        // alpha and still takes clicks.
        Assert.Equal(0.5f, Get<Image>("Digger Button").color.a);
        Assert.Equal(1, Get<Image>("Excavator Button").color.a);
        Assert.True(Get<Image>("Excavator Button").raycastTarget);

        Run("click SceneTwoManager.ExcavatorSelection");
        Assert.True(Get<RCC_CarControllerV3>("Excavator").canControl);
        Run("move Excavator -30 0 20", "wait 0.2");
        Assert.Equal("GameOver", Scene);
        Assert.Equal("LevelCompleted", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void MissionThreeCountsEachRodOnce()
    {
        Start("Level3");
        Run("move Forklift 0 0 17", "wait 0.1");
        Assert.True(Active("Parking 3"));
        Assert.False(Active("Parking 2"));
        Run("move Rod1 0 0 40", "wait 1.1");
        // Compared to one decimal place: Good Job slides in to x 0. One of the three parkings is
        // removed, and the rod's collider is turned off.
        Assert.Equal(0, At("Good Job").localPosition.x, 1);
        Assert.Equal(2, At("Parkings").childCount);
        Assert.False(Get<Collider>("Rod1").enabled);
        // Pulling Rod1 out and pushing it back in must not count it again. The child count stays
        // 2, and Good Job is back at -1000.
        Run("move Rod1 0 0 0", "wait 0.1", "move Rod1 0 0 40", "wait 2");
        Assert.Equal(-1000, At("Good Job").localPosition.x);
        Assert.Equal(2, At("Parkings").childCount);
        Run("move Rod2 0 0 40", "wait 0.1", "move Rod3 0 0 40", "wait 0.1");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void MissionFiveFollowsTheArrowToEachLoad()
    {
        Start("Level5");
        Run("wait 0.1");
        // The pointer angle drops from 26.57 to 10.49 once the forklift reaches z 17, each
        // compared to one decimal place.
        Assert.Equal(26.57f, At("Pointer").localEulerAngles.x, 1);
        Run("move Forklift 0 0 17", "wait 0.1");
        Assert.Equal(10.49f, At("Pointer").localEulerAngles.x, 1);
        Assert.True(Active("Arrow") && Active("Parking 3"));
        Assert.Equal(0, At("Arrow").localEulerAngles.x, 1);
        Run("move Rod1 0 0 40", "wait 1.1");
        Assert.False(Active("Arrow"));
        Assert.Equal(0, At("Good Job").localPosition.x, 1);
        Assert.Equal(2, At("Parkings").childCount);
        // Delivering the first rod advances the arrow's target index to 1, so the next pickup
        // points toward Parking 2.
        Assert.Equal(1, TargetFollow.targetNum);
        Run("move Forklift 0 0 0", "wait 0.1", "move Forklift 0 0 17", "wait 0.1");
        Assert.True(Active("Arrow") && Active("Parking 2"));
        Assert.Equal(1.43f, At("Arrow").localEulerAngles.x, 1);
        Run("move Rod2 0 0 40", "wait 0.1", "move Rod3 0 0 40", "wait 0.1");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void MissionSevenLoadsTheTruckTwice()
    {
        Start("Level7");
        // A swing left then right fills the bucket and shows the truck. The next swing left
        // empties it into the truck.
        Run("move Bucket -10 0 0", "wait 0.1", "move Bucket 10 0 0", "wait 0.1");
        Assert.True(Active("Bucket Pile") && Active("Truck"));
        Assert.False(Active("Pile"));
        Run("move Bucket -10 0 0", "wait 0.1");
        Assert.True(Active("Truck Pile 1") && Active("Good Job") && Active("Pile"));
        Assert.False(Active("Bucket Pile") || Active("Truck"));
        Run("wait 2");
        Assert.False(Active("Good Job"));
        Run("move Bucket 10 0 0", "wait 0.1", "move Bucket -10 0 0", "wait 0.1");
        Assert.True(Active("Truck Pile 2") && Active("Mission Complete"));
        // The second load completes the mission, but endPosition stays false until the rating
        // appears 2 s later.
        Assert.False(Active("Truck Pile 1") || Hud.endPosition);
        Run("wait 2");
        Assert.True(Active("Rate 1"));
    }

    [Fact]
    public void MissionEightTipsTheLoadOnTheParking()
    {
        Start("Level8");
        Run("move Dump Truck 20 0 0", "wait 4");
        // After 4 s the tipper is between 308 and 310 degrees and the gate at 300. The level
        // switches to GameOver only after a further 1.2 s.
        Assert.InRange(At("Tipper").localEulerAngles.x, 308, 310);
        Assert.Equal(300, At("Gate").localEulerAngles.x, 1);
        Assert.True(Active("Mission Complete"));
        Assert.True(Get<Rigidbody>("Dump Truck").isKinematic);
        Assert.Equal("Level8", Scene);
        Run("wait 1.2");
        Assert.Equal("GameOver", Scene);
    }

    /// <summary>
    /// Moves Stone1 to Stone(count) to x in turn, waiting 0.1 s after each. A count of 4 moves four
    /// stones.
    /// </summary>
    static void Stones(int count, float x)
    {
        for (int i = 1; i <= count; i++)
        {
            Run($"move Stone{i} {x} 0 0", "wait 0.1");
        }
    }

    [Fact]
    public void MissionNineEndsOnTheFifthStoneInThePit()
    {
        Start("Level9");
        Stones(4, 40);
        Assert.False(Hud.endPosition);
        Run("move Stone5 40 0 0", "wait 0.2");
        Assert.Equal("GameOver", Scene);
        Assert.Equal("LevelCompleted", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void MissionNineFloorsFailTheLevelOnlyBeforeParking()
    {
        Start("Level9");
        Stones(3, -20);
        // Three stones on the floor leave the game running. The fourth, at x -30, fails the level
        // with "Failed".
        Assert.False(Hud.gameOver);
        Run("move Stone4 -30 0 0", "wait 0.2");
        Assert.Equal("Failed", PlayerPrefs.GetString("GameOver"));

        Start("Level9");
        Run("move Dump Truck 20 0 0", "wait 0.1");
        Stones(4, -20);
        // With the dump truck already parked, stones on the floor are not counted.
        Assert.Equal(0, MissionNineTriggerDetector.counter);

        Start("Level9");
        // Calling the floor-disabling method directly has the same effect as parking, and the
        // level does not end.
        Run("click MissionNineManager._MakeFloorDisable");
        Stones(4, -20);
        Assert.Equal(0, MissionNineTriggerDetector.counter);
        Assert.False(Hud.gameOver);
    }
}
