/// <summary>
/// Static, writable tuning values for the distance to the ball and for the timing of ball steals.
/// </summary>
public class GameDifficultyParameters
{
    public static float minDistanceFromBall = 4f;
    public static bool opponentPlayerWaitingToStealBall = true;
    public static bool OwnPlayGetBall = true;
    public static float waitingTimeToStealBall = 5f;
}
