/*
 * Coin total shared by the whole process; it is a plain object, so scene reloads keep it.
 */
namespace DranoVel
{
    public class CoinManager
    {
        public static CoinManager Instance { get; } = new CoinManager();
        public int Coins { get; private set; }

        public void AddCoins(int amount)
        {
            Coins += amount;
        }
    }
}
