using UnityEngine;

/// <summary>
/// A presenter that holds its view; the last one to wake is the static Instance.
/// </summary>
public class ViewPresenterMono<TPresenter, TView> : MonoBehaviour where TPresenter : ViewPresenterMono<TPresenter, TView> {
	public static TPresenter Instance;
	public TView view;

	protected void Awake() {
		Instance = (TPresenter)this;
	}
}
