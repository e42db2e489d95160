/*
 * Tests the unlocking of missile types by score and the reuse of pooled missiles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>
/// The rules that the gameplay rests on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void ANewMissileTypeUnlocksEveryTimeToAddMissilesPointsAndNeverPastTheLast()
    {
        Load();
        Set(Game, "maxActiveMissile", 1000);
        // AddScore adds up, so the totals are 29, 30 and 1030. Type 1 must first appear at 30, and
        // even at 1030 no type past 2 may appear. Missiles from earlier rounds stay active, so the
        // set of types builds up round by round.
        var pointsAndTypes = new[] { (29, new[] { 0 }), (1, new[] { 0, 1 }), (1000, new[] { 0, 1, 2 }) };
        foreach ((int points, int[] types) in pointsAndTypes)
        {
            DranoVel.ScoreManager.Instance.AddScore(points);
            for (int i = 0; i < 40; i++)
            {
                Game.SpawnMissiles();
            }
            Assert.Equal(types, Active<MissileController>().Select(missile => missile.difficultyIndex).Distinct().OrderBy(type => type));
        }
    }

    [Fact]
    public void ThePoolsReuseInactiveObjectsOnly()
    {
        Load();
        Game.SpawnMissiles();
        GameObject first = Active<MissileController>()[0].gameObject;
        Game.SpawnMissiles();
        Assert.Equal(2, Active<MissileController>().Length);
        first.SetActive(false);
        Game.SpawnMissiles();
        Assert.True(first.activeSelf);
        // Three spawns leave only two pooled controllers, because the third spawn reused the
        // first.
        Assert.Equal(2, Get<List<MissileController>>(Game, "listMissilesControl").Count);
    }
}
