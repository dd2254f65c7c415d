using UnityEngine;

public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView> {
	/// <summary>
	/// Shows the tip again, since the pop-up hides it when it ends.
	/// </summary>
	public void UpdateTipMessage(string message) {
		view.txtTip.text = message;
		view.gameObject.SetActive(true);
		UIAnimation.Instance.TipViewAni((RectTransform)view.transform);
	}
}
