/*
 * Holds the Text fields that CarsViewPresenter fills with coin and ticket counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarsView : MonoBehaviour {
	public Text txtCoin;
	public Text txtTickets;
}
