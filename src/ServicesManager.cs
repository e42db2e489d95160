/*
 * Reports a score to a leaderboard through Social.ReportScore and logs only when the service
 * reports failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServicesManager : MonoBehaviour
{
    public void PostScoreToLeaderboard(string leaderboardId, int score)
    {
        Social.ReportScore(score, leaderboardId, success =>
        {
            if (!success)
            {
                Debug.Log("Leaderboard post failed");
            }
        });
    }
}
