/// <summary>
/// Writes PlayerManager's current coins and tickets into the view's texts, which change only when
/// these methods are called.
/// </summary>
public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView> {
	public void UpdateCoin() {
		view.txtCoin.text = PlayerManager.Instance.Coins.ToString();
	}

	public void UpdateTickets() {
		view.txtTickets.text = PlayerManager.Instance.Tickets.ToString();
	}
}
