/*
 * Runs a prize wheel. StartBonusGame disables both buttons and starts a coroutine that spins
 * CenterPoint. When the spin ends, Check picks the prize image nearest the check marker,
 * re-enables the buttons and passes the index to GetAward, which grants coins or tickets and
 * refreshes the coin and ticket displays. isStart stays set for the whole spin and blocks a second
 * start or a close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bonus : MonoBehaviour {
	public Button btnBack;
	public Button btnBonusStart;
	public Image[] imgBonus;
	public Image check;
	public Transform CenterPoint;
	public AnimationCurve ac;
	public AnimationCurve ac2;
	private float minx;
	public bool isStart;

	/// <summary>
	/// True whenever no spin is running.
	/// </summary>
	public bool IsOK {
		get {
			return !isStart;
		}
	}

	public void StartBonusGame() {
		if (isStart) {
			return;
		}
		isStart = true;
		btnBack.interactable = false;
		btnBonusStart.interactable = false;
		StartCoroutine(StartGame());
	}

	public void BackBonusGame() {
		if (isStart) {
			return;
		}
		// Hides the check marker's parent object, but does nothing while a spin is running.
		check.transform.parent.gameObject.SetActive(false);
	}

	IEnumerator StartGame() {
		float timer = 0;
		// Integer Range excludes the max, so peak speed is 1500–1999 degrees per second and the
		// spin lasts 7–10 whole seconds.
		float peakSpeed = UnityEngine.Random.Range(1500, 2000);
		float speed = 0;
		int duration = UnityEngine.Random.Range(7, 11);
		// The last frame can push timer past duration, so curve input may slightly exceed 1.
		while (timer <= duration) {
			yield return 1;
			timer += Time.deltaTime;
			// Speed follows curve ac over normalized time; for example, 5 s into a 10 s spin it is
			// ac(0.5) times peakSpeed.
			speed = ac.Evaluate(timer / duration) * peakSpeed;
			CenterPoint.Rotate(Vector3.forward * Time.deltaTime * speed);
		}
		Check();
	}

	public void Check() {
		// Starts at index 0 and switches only on a strictly smaller angle, so ties keep the lower
		// index, and an empty array yields award 0.
		int awardId = 0;
		for (int i = 0; i < imgBonus.Length; i ++) {
			if (Vector3.Angle(check.transform.position - CenterPoint.position, imgBonus[i].transform.position - CenterPoint.position) < 
				Vector3.Angle(check.transform.position - CenterPoint.position, imgBonus[awardId].transform.position - CenterPoint.position)) {
				awardId = i;
			}
		}
		isStart = false;
		btnBack.interactable = true;
		btnBonusStart.interactable = true;
		GetAward(awardId);
	}

	private void GetAward(int awardId) {
		// Indices outside 0–5 grant nothing, but the displays are still refreshed.
		switch (awardId) {
		case 0:
			PlayerManager.Instance.AddCoins(500);
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage(string.Format("Get {0} Coins", 500));
			break;
		case 1:
			PlayerManager.Instance.AddTickets(1);
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage(string.Format("Get {0} Ticket", 1));
			break;
		case 2:
			PlayerManager.Instance.AddTickets(2);
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage(string.Format("Get {0} Tickets", 2));
			break;
		case 3:
			PlayerManager.Instance.AddCoins(5000);
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage(string.Format("Get {0} Coins", 5000));
			break;
		case 4:
			PlayerManager.Instance.AddCoins(1000);
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage(string.Format("Get {0} Coins", 1000));
			break;
		case 5:
			PlayerManager.Instance.AddTickets(2);
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage(string.Format("Get {0} Tickets", 2));
			break;
		}
		ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
		ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
	}
}
