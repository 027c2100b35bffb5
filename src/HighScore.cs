using System.Collections.Generic;
using UnityEngine;

// An asset, so the list outlives a scene reload.
public class HighScore : ScriptableObject
{
    public List<PlayerScore> _highScoresList = new List<PlayerScore>();

    public class PlayerScore
    {
        public float Score;
        public string Name;

        public PlayerScore(float score, string name)
        {
            Score = score;
            Name = name;
        }
    }
}
