/*
 * Expands and collapses a social menu. Releasing btnSocial springs the heart, new-badge, reward
 * and leaderboard objects up with staggered tweens and turns two colliders on. Releasing the
 * outside collider, a tk2dUIItem, springs them down and turns both colliders off again. Both
 * colliders start disabled in Start. The button sprite switches between its pressed and normal
 * names to match the open state.
 */
using UnityEngine;

public class SocialButtonAnimation : MonoBehaviour {

	public tk2dUIItem btnSocial;
	public GameObject btnHeart;
	public GameObject btnReward;
	public GameObject btnLeaderboard;
	public GameObject insideCollider;
	public tk2dUIItem outsideCollider;

	public GameObject heartNewIcon;

	// Use this for initialization
	void Start () {
		insideCollider.SetActive(false);
		outsideCollider.gameObject.SetActive(false);
	}
	
	void OnEnable() {
		btnSocial.OnDown += PressButton;
		btnSocial.OnUp += ShowButtons;
		outsideCollider.OnUp += HideButtons;
	}
	
	void OnDisable() {
		btnSocial.OnDown -= PressButton;
		btnSocial.OnUp -= ShowButtons;
		outsideCollider.OnUp -= HideButtons;
	}

	void PressButton() {
		EventsManager.OnSound_ButtonClick();
		// On press the click sound plays and the pressed sprite shows at once, before the menu
		// opens on release.
		btnSocial.GetComponent<tk2dSprite>().SetSprite("Button-Social-Pressed");
	}

	void ShowButtons() {
		// Set again on release so the button stays pressed-looking while the menu is open.
		btnSocial.GetComponent<tk2dSprite>().SetSprite("Button-Social-Pressed");

		// Delays of 0.1, 0.2 and 0.3 s with times of 0.7, 0.6 and 0.5 s make the heart, reward and
		// leaderboard all finish together at 0.8 s.
		iTween.ScaleTo(btnHeart, iTween.Hash(
						"x", 1,
						"y", 1,
						"islocal", false,
						"time", 0.7f,
						"delay", 0.1f,
						"easeType", iTween.EaseType.spring
						));

		iTween.ScaleTo(heartNewIcon, iTween.Hash(
						"x", 1,
						"y", 1,
						"islocal", false,
						"time", 0.7f,
						"delay", 0.1f,
						"easeType", iTween.EaseType.spring
						));
		
		iTween.ScaleTo(btnReward, iTween.Hash(
						"x", 1,
						"y", 1,
						"islocal", false,
						"time", 0.6f,
						"delay", 0.2f,
						"easeType", iTween.EaseType.spring
						));
		
		iTween.ScaleTo(btnLeaderboard, iTween.Hash(
						"x", 1,
						"y", 1,
						"islocal", false,
						"time", 0.5f,
						"delay", 0.3f,
						"easeType", iTween.EaseType.spring
						));

		insideCollider.SetActive(true);
		outsideCollider.gameObject.SetActive(true);
	}

	void HideButtons() {
		// Closing plays the click on release, since the outside collider has no OnDown handler.
		EventsManager.OnSound_ButtonClick();
		btnSocial.GetComponent<tk2dSprite>().SetSprite("Button-Social");

		// The collapse targets 0.001 rather than 0, with the same stagger, so it also finishes at
		// 0.8 s.
		iTween.ScaleTo(btnHeart, iTween.Hash(
						"x", 0.001,
						"y", 0.001,
						"islocal", false,
						"time", 0.7f,
						"delay", 0.1f,
						"easeType", iTween.EaseType.spring
						));

		iTween.ScaleTo(heartNewIcon, iTween.Hash(
						"x", 0.001,
						"y", 0.001,
						"islocal", false,
						"time", 0.7f,
						"delay", 0.1f,
						"easeType", iTween.EaseType.spring
						));
		
		iTween.ScaleTo(btnReward, iTween.Hash(
						"x", 0.001,
						"y", 0.001,
						"islocal", false,
						"time", 0.6f,
						"delay", 0.2f,
						"easeType", iTween.EaseType.spring
						));
		
		iTween.ScaleTo(btnLeaderboard, iTween.Hash(
						"x", 0.001,
						"y", 0.001,
						"islocal", false,
						"time", 0.5f,
						"delay", 0.3f,
						"easeType", iTween.EaseType.spring
						));

		insideCollider.SetActive(false);
		outsideCollider.gameObject.SetActive(false);
	}
}
