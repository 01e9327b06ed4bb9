/*
 * Drives level 1 through Session commands, then reads scene objects to check how pedestrians
 * switch paths, keep their path when the touched path has no PathManager, die under a fast car and
 * come back, and respawn near the player. PathPoints lists a path's points and TargetPoints reads
 * the same points from the pedestrian's BehaviorTree variable. The tests sort both lists by name
 * before comparing them.
 */
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using Xunit;

public class PedestrianTests
{
    static GameObject Find(string name) { return GameObject.Find(name); }

    static List<GameObject> PathPoints(string path)
    {
        // Enumerating a Transform yields only its direct children, so objects nested deeper under
        // a point are not listed.
        return Find(path).transform.Cast<Transform>().Select(t => t.gameObject).ToList();
    }

    static List<GameObject> TargetPoints(string pedestrian)
    {
        // The cast expects the TargetPoints variable to hold a List<GameObject>. Any other value
        // type throws InvalidCastException here.
        return (List<GameObject>)Find(pedestrian).GetComponent<BehaviorTree>().GetVariable("TargetPoints").GetValue();
    }

    static bool OnAPathPoint(GameObject pedestrian)
    {
        // Unity's Vector3 == tolerates only tiny float differences, so this is true when the
        // pedestrian stands on a point of either path, not merely near one.
        return PathPoints("PedestrianPath1").Concat(PathPoints("PedestrianPath2")).Any(p => p.transform.position == pedestrian.transform.position);
    }

    [Fact]
    public void APedestrianTakesThePathOfEachPointItReaches()
    {
        Session game = Session.Play(1);
        game.Run("touch Pedestrian1 PedestrianPath1/Point1");
        Assert.True(Find("Pedestrian1").GetComponent<BehaviorTree>().enabled);
        Assert.Equal(PathPoints("PedestrianPath1").OrderBy(p => p.name), TargetPoints("Pedestrian1").OrderBy(p => p.name));

        // A point counts once until the pedestrian has left it.
        game.Run("touch Pedestrian1 PedestrianPath2/Point1");
        Assert.DoesNotContain(Find("PedestrianPath2/Point1"), TargetPoints("Pedestrian1"));
        // Both commands run in one call, so the point of path 1 is left before the point of path 2
        // is touched again.
        game.Run("leave Pedestrian1 PedestrianPath1/Point1", "touch Pedestrian1 PedestrianPath2/Point1");
        Assert.Equal(PathPoints("PedestrianPath2").OrderBy(p => p.name), TargetPoints("Pedestrian1").OrderBy(p => p.name));
    }

    [Fact]
    public void APointWhosePathHasNoManagerKeepsThePedestriansPath()
    {
        Session game = Session.Play(1);
        game.Run("touch Pedestrian1 PedestrianPath1/Point1", "leave Pedestrian1 PedestrianPath1/Point1");
        // DestroyImmediate removes the component at once, so the touches that follow already find
        // no manager on path 2.
        Object.DestroyImmediate(Find("PedestrianPath2").GetComponent<SWS.PathManager>());
        // A third of the points reached roll for the reversal of their path.
        for (int i = 0; i < 20; i++) game.Run("touch Pedestrian1 PedestrianPath2/Point1", "leave Pedestrian1 PedestrianPath2/Point1");
        // Output has gathered everything printed since the session started, so an exception logged
        // at any earlier step also fails here.
        Assert.DoesNotContain("Exception", game.Output);
        Assert.Equal(PathPoints("PedestrianPath1").OrderBy(p => p.name), TargetPoints("Pedestrian1").OrderBy(p => p.name));
    }

    [Fact]
    public void ACarFasterThanWalkingKillsAPedestrianWhoComesBackAtAPathPoint()
    {
        Session game = Session.Play(1);
        game.Run("touch Player Door", "send HUD onPressDriveButton", "frames 60",
            "send Player PlayerAnimEventListener 5", "send Player PlayerAnimEventListener 1", "frames 100");
        HealthEnemy pedestrian = Find("Pedestrian1").GetComponent<HealthEnemy>();
        game.Run("touch Pedestrian1 VehicleHitTrigger");
        // A hit before the car accelerates leaves the pedestrian at full health, 100.
        Assert.Equal(100, pedestrian.health);

        game.Run("send HUD onPressAccelerateForward", "frames 60", "touch Pedestrian1 VehicleHitTrigger", "frames 1");
        Assert.Equal(0, pedestrian.health);
        Assert.False(pedestrian.mesh.activeSelf);
        Assert.Equal(1, Session.Find<GameplayScript>("Gameplay").civiliansDied);

        // 100 frames later the pedestrian is alive at full health and stands on a path point. Its
        // mesh stays hidden until a further 130 frames have passed.
        game.Run("frames 100");
        Assert.True(pedestrian.isAlive);
        Assert.Equal(100, pedestrian.health);
        Assert.True(OnAPathPoint(pedestrian.gameObject));
        game.Run("frames 130");
        Assert.True(pedestrian.mesh.activeSelf);
    }

    [Fact]
    public void APedestrianLeavingTheRemoveAreaIsRespawnedAtAPointNearThePlayer()
    {
        Session game = Session.Play(1);
        GameObject pedestrian = Find("Pedestrian2");
        game.Run("move Pedestrian2 100 0 150", "leave Pedestrian2 PedestriansRemove");
        Assert.True(pedestrian.GetComponent<PedistrianScript>().isRespawned);
        Assert.True(OnAPathPoint(pedestrian));
        Assert.InRange(Vector3.Distance(pedestrian.transform.position, Find("MainCamera").transform.position), 20f, 60f);
    }

    [Fact]
    public void APointFarFromThePlayerRespawnsThePedestrianOnceAPointIsInReach()
    {
        Session game = Session.Play(1);
        GameObject pedestrian = Find("Pedestrian1");
        Vector3 at = pedestrian.transform.position;
        // With the player at (100, 0, -200), reaching a point does not respawn the pedestrian:
        // after 150 frames it has not moved.
        game.Run("move Player 100 0 -200", "frames 60", "touch Pedestrian1 PedestrianPath1/Point1", "frames 150");
        Assert.Equal(at, pedestrian.transform.position);
        Assert.False(pedestrian.GetComponent<PedistrianScript>().isRespawned);

        // Moving the player to (100, 0, 0) brings a point into reach, and within 250 frames the
        // respawn happens on a path point.
        game.Run("move Player 100 0 0", "frames 250");
        Assert.True(pedestrian.GetComponent<PedistrianScript>().isRespawned);
        Assert.True(OnAPathPoint(pedestrian));
    }

    [Fact]
    public void ACivilianRunsToTheRunawayPointAndVanishesThere()
    {
        Session game = Session.Play(1);
        GameObject civilian = Find("Civilian");
        Vector3 runaway = Find("RunawayPos").transform.position;
        float left = Vector3.Distance(civilian.transform.position, runaway);
        // The civilian starts between 1 and 29 units from RunawayPos, and 600 frames let it arrive
        // there.
        Assert.InRange(left, 1f, 29f);
        game.Run("frames 600");
        Assert.Equal(runaway, civilian.transform.position);
        game.Run("touch Civilian RunawayPos");
        Assert.False(civilian.activeSelf);
    }
}
