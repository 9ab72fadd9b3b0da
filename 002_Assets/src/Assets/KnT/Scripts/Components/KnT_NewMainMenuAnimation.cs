/*
 * Plays the main-menu intro. Start launches iTween tweens on the star, logo, mask, clouds and
 * buttons with staggered delays. Any key or mouse press snaps everything to its end state through
 * SetDefaultPosition. animationIsRunning is shared by that skip path and the 3.5 s timer
 * coroutine, so whichever runs first disables LimiterCollider and starts the looping idle
 * animations: star punch, logo bounce and cloud punch. When the star's scale tween completes, the
 * static animateRayE event is raised for subscribers such as RayAnimation.
 */
using UnityEngine;
using System.Collections;

public class NewMainMenuAnimation : MonoBehaviour {
	
	public GameObject kokoro;
	public GameObject tomo;
	public GameObject kokoronotomo_logo;
	public GameObject cloud_kanan;
	public GameObject cloud_kiri;
	public GameObject star;
	public GameObject hidden_logo_mask;
	public GameObject LimiterCollider;

	public GameObject btnPlay;
	public GameObject btnAlbum;
	public GameObject btnShop;
	public GameObject btnOption;
	public GameObject btnSocial;

	public delegate void AnimateRayE();
	/// <summary>
	/// Static, so listeners subscribe without a reference to this component. It is raised once per
	/// intro, from the star scale tween's completion.
	/// </summary>
	public static event AnimateRayE animateRayE;

	private float destinationY;
	private float sourceY;

	/// <summary>
	/// True from Start until the skip or the timer runs. This lets only the first of them set the
	/// final state and start the idle loops.
	/// </summary>
	private bool animationIsRunning;

	//default postion
	private Vector3 defaultKNTLogoPosition = new Vector3(-0.08368093f, 2.1f, -1.8f);
	private Vector3 defaultStarPosition = new Vector3(-0.08877677f, 0.7647727f, -0.16f);
	private Vector3 defaultScale = new Vector3(1, 1, 1);
	private Vector3 defaultBtnPlay = new Vector3(-0.06f, -1.5f, -2);
	/// <summary>
	/// The mask is parked here when skipping; its intro tween also heads for local x 10.
	/// </summary>
	private Vector3 moveItAway = new Vector3(10f, 10f, 10f);
	
	// Use this for initialization
	void Start () {
		animationIsRunning = true;

		// The clouds stay hidden until the logo drop completes (ActivateCloud callback) or the
		// intro is skipped.
		cloud_kanan.SetActive(false);
		cloud_kiri.SetActive(false);

		StartAnimation();
	}
	
	// Update is called once per frame
	void Update () {
		// Input.anyKeyDown also counts mouse buttons, so a click skips the intro too. Once
		// animationIsRunning is false, later presses do nothing.
		if(Input.anyKeyDown) {
			FinishAnimation();
		}
	}

	void FinishAnimation() {
		if(animationIsRunning) {
			animationIsRunning = false;
			SetDefaultPosition();
		}
	}

	void StartAnimation() {
		// Fallback end of the intro: the button scale-ins finish at 3.2 s (delay 2.7 + time 0.5),
		// and this fires at 3.5 s unless a skip came first.
		StartCoroutine("WaitAndSetColliderFalse");

		//rotation star
		iTween.RotateFrom (star, iTween.Hash (
			"z", 150,
			"islocal", true,
			"speed", 300,
			"time", 2.0f,
			"easeType", iTween.EaseType.linear
		));

		//star zoom in & boom!
		iTween.ScaleTo (star, iTween.Hash (
			"x", 1,
			"y", 1,
			"islocal", true,
			"time", 1,
			"onComplete", "AnimateRay",
			"onCompleteTarget", gameObject,
			"easeType", iTween.EaseType.spring
		));

		//kokoro no tomo logo moving
		//KnT Logo Animation
		iTween.MoveTo (kokoronotomo_logo, iTween.Hash (
			"y", defaultKNTLogoPosition.y,
			"islocal", true,
			"time", .4f,
			"delay", 1,
			"easeType", iTween.EaseType.spring,
			"onComplete", "ActivateCloud",
			"onCompleteTarget", gameObject
		));

		//hidden logo move out
		iTween.MoveTo (hidden_logo_mask, iTween.Hash (
			"x", 10,
			"islocal", true,
			"time", 2.8f,
			"delay", 1.4f
		));

		//cloud zoom in
		iTween.ScaleTo(kokoro, iTween.Hash(
			"x", 1,
			"y", 1,
			"islocal", true,
			"time", 1,
			"delay", 1.7f
		));

		iTween.ScaleTo(tomo, iTween.Hash(
			"x", 1,
			"y", 1,
			"islocal", true,
			"time", 1,
			"delay", 2
		));

		// Only btnPlay slides in. Album, Shop, Option and Social all scale from their scene scale
		// to 1, starting together at 2.7 s.
		iTween.MoveTo(btnPlay, iTween.Hash(
			"y", -1.5,
			"islocal", false,
			"time", .5f,
			"delay", 2.2f,
			"easeType", iTween.EaseType.linear
		));

		iTween.ScaleTo(btnAlbum, iTween.Hash(
			"x", 1,
			"y", 1,
			"islocal", false,
			"time", .5f,
			"delay", 2.7f,
			"easeType", iTween.EaseType.linear
		));

		iTween.ScaleTo(btnShop, iTween.Hash(
			"x", 1,
			"y", 1,
			"islocal", false,
			"time", .5f,
			"delay", 2.7f,
			"easeType", iTween.EaseType.linear
		));
		
		iTween.ScaleTo(btnOption, iTween.Hash(
			"x", 1,
			"y", 1,
			"islocal", false,
			"time", .5f,
			"delay", 2.7f,
			"easeType", iTween.EaseType.linear
		));

		iTween.ScaleTo(btnSocial, iTween.Hash(
			"x", 1,
			"y", 1,
			"islocal", false,
			"time", .5f,
			"delay", 2.7f,
			"easeType", iTween.EaseType.linear
		));
	}

	/// <summary>
	/// Reached from the logo tween's onComplete and from SetDefaultPosition, so on a skip the
	/// clouds show without waiting for the logo.
	/// </summary>
	void ActivateCloud() {
		cloud_kanan.SetActive(true);
		cloud_kiri.SetActive(true);
	}

	/// <summary>
	/// Called by iTween through its onComplete message on this object when the star scale-in ends;
	/// it only forwards to the static event.
	/// </summary>
	void AnimateRay() {
		onAnimateRay();
	}

	public static void onAnimateRay() {
		// The event is null when nothing has subscribed, so it is raised only when at least one
		// listener exists.
		if (animateRayE != null) {
			animateRayE();
		}
	}

	void SetDefaultPosition() {

		//first mencegah orang mencet lagi, semantara
		//second, set all to default position
		//third, start cloud float animation
		//4th, start ray rotation animation
		//5th, start star LOGO rotation
		//6th, start main menu bouncing

		if(iTween.tweens.Count > 0) {
			print("itween more than zero");
			iTween.Stop(gameObject);
		}

		// Runs on the skip path. The collider is turned off 0.3 s later and the idle loops start
		// 0.5 s after that, 0.8 s after the key press.
		StartCoroutine(ImmediateSetColliderFalse());

		// Identity rotation puts the star where the RotateFrom tween would have ended, at its
		// unrotated local rotation.
		star.gameObject.transform.localRotation = Quaternion.identity;

		star.gameObject.transform.localPosition = defaultStarPosition;
		star.gameObject.transform.localScale = defaultScale;

		kokoronotomo_logo.gameObject.transform.localPosition = defaultKNTLogoPosition;
		kokoro.gameObject.transform.localScale = defaultScale;
		tomo.gameObject.transform.localScale = defaultScale;
		
		// Moved out of view instead of deactivated.
		hidden_logo_mask.transform.localPosition = moveItAway;

		ActivateCloud();

		btnPlay.transform.localPosition = defaultBtnPlay;
		btnShop.gameObject.transform.localScale = defaultScale;
		btnOption.gameObject.transform.localScale = defaultScale;
		btnAlbum.gameObject.transform.localScale = defaultScale;
		btnSocial.gameObject.transform.localScale = defaultScale;
	}

	/// <summary>
	/// The skip path skips the animationIsRunning check, because FinishAnimation has already
	/// cleared the flag before starting this.
	/// </summary>
	IEnumerator ImmediateSetColliderFalse() {
		yield return new WaitForSeconds(0.3f);
		LimiterCollider.SetActive(false);

		yield return new WaitForSeconds(0.5f);

		AnimateStarLogo();
	}

	/// <summary>
	/// If the intro was skipped earlier, animationIsRunning is already false and this coroutine
	/// ends without acting, so the idle loops are not started twice.
	/// </summary>
	IEnumerator WaitAndSetColliderFalse() {
		yield return new WaitForSeconds(3.5f);
		if(animationIsRunning) {
			LimiterCollider.SetActive(false);
			animationIsRunning = false;
		
			AnimateStarLogo();
		}
	}

	void AnimateStarLogo() {
		iTween.PunchRotation(star, iTween.Hash("z", 5f, "time", 3f, "delay", 0.5f, "looptype", "loop"));

		// The logo bounces between its default y 2.1 and 2.35. The star punch loops every 3 s
		// after a 0.5 s delay.
		sourceY = defaultKNTLogoPosition.y;
		destinationY = sourceY + 0.25f;
		
		BounceUp();

		AnimateCloud();
	}

	void AnimateCloud() {
		iTween.PunchRotation(cloud_kanan, iTween.Hash("z", 4f, "time", 1.5f, "delay", 0f, "looptype", "loop"));
		iTween.PunchRotation(cloud_kiri, iTween.Hash("z", 4f, "time", 1.5f, "delay", 0f, "looptype", "loop"));

	}

	/// <summary>
	/// BounceUp and BounceDown start each other through onComplete and never stop from this class.
	/// Each cycle is 0.2 s delay plus 0.6 s linear rise, then a 0.8 s spring fall.
	/// </summary>
	void BounceUp() {
		iTween.MoveTo (kokoronotomo_logo, iTween.Hash (
			"y", destinationY,
			"islocal", true,
			"time", .6f,
			"delay", .2f,
			"easeType", iTween.EaseType.linear,
			"onComplete", "BounceDown",
			"onCompleteTarget", gameObject
			));
	}

	void BounceDown() {
		iTween.MoveTo (kokoronotomo_logo, iTween.Hash (
			"y", sourceY,
			"islocal", true,
			"time", .8f,
			"easeType", iTween.EaseType.spring,
			"onComplete", "BounceUp",
			"onCompleteTarget", gameObject
			));
	}
}
