/// <summary>
/// The player's coins and tickets, kept in memory.
/// </summary>
public class PlayerManager {
	public static PlayerManager Instance = new PlayerManager();
	public int Coins;
	public int Tickets;

	public void AddCoins(int count) {
		Coins += count;
	}

	public void AddTickets(int count) {
		Tickets += count;
	}
}
