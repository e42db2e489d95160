/*
 * Score shared by the whole process; scene reloads keep it, and only Reset sets it back to 0.
 */
namespace DranoVel
{
    public class ScoreManager
    {
        public static ScoreManager Instance { get; } = new ScoreManager();
        public int Score { get; private set; }

        public void Reset()
        {
            Score = 0;
        }
        public void AddScore(int amount)
        {
            Score += amount;
        }
    }
}
