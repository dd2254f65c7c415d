/*
 * Holds the Text that TipViewPresenter fills and shows for each tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipView : MonoBehaviour {
	public Text txtTip;
}
