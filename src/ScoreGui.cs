using UnityEngine;

public class ScoreGui : MonoBehaviour
{
    static float _finalScore;

    public static float GetFinalScore()
    {
        return _finalScore;
    }

    // The game loop that counts the points hands in the score when a run ends.
    public static void SetFinalScore(float score)
    {
        _finalScore = score;
    }
}
