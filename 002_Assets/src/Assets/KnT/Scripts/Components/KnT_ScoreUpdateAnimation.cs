/*
 * Counts this level's session score into the player's total on a results screen. Awake copies both
 * scores and reports them through EventsManager, then resets ScoreManager. Start shows them and
 * tweens the session figure down to zero while the total rises by the same amount over animTime
 * seconds. A stop event jumps both texts straight to their final values.
 */
using UnityEngine;

public class ScoreUpdateAnimation : MonoBehaviour {


    public tk2dTextMesh txtSessionScore;
    public tk2dTextMesh txtAccumulatedScore;

	private int finalScorePerSession;
	private int finalAccumulated;

	private int scorePerSession;
	private int accumulatedScore;

	private int selisih;
	private int accumulated;

	private readonly float animTime = 1.5f;

	void Awake() {
		scorePerSession = (int)ScoreManager.Instance.ScorePerSession;
		accumulatedScore = (int)GameData.Instance.score;

		selisih = scorePerSession;
		accumulated = accumulatedScore;

		finalScorePerSession = 0;
		// Example: total 100 and session 40 give a target of 140, reached as the session figure
		// falls from 40 to 0.
		finalAccumulated = accumulatedScore + scorePerSession;

        Debug.Log("CALLING SCORE UPDATE EVENT");
		EventsManager.OnAccumulateScore(scorePerSession);

		Debug.Log ("Flurry Clear Level");
		EventsManager.ClearLevel(StageData.Instance.currentStage.info.prefabName);

		// Reset runs only after both values have been copied, so the session score is not lost.
		ScoreManager.Instance.Reset();
	}
	
	void OnEnable () {
		UIEventsManager.lvComplete_StopAllAnimationE += StopScoreAnimation;
	}

	void OnDisable() {
		UIEventsManager.lvComplete_StopAllAnimationE -= StopScoreAnimation;
	}

	void Start () {
		SetScoreDisplay();
		AnimateScore();
	}

	void SetScoreDisplay() {
        txtSessionScore.text = scorePerSession.ToString();
        txtAccumulatedScore.text = accumulatedScore.ToString();
	}

	void AnimateScore() {
		// Only this tween reports completion, so AnimFinish fires once.
		iTween.ValueTo (gameObject, iTween.Hash (
			"from", selisih,
			"to", 0,
			"time", animTime,
			"onupdate", "OnScoreUpdate",
			"onComplete", "AnimFinish",
			"onCompleteTarget", gameObject
			));

		iTween.ValueTo (gameObject, iTween.Hash (
			"from", accumulated,
			"to", finalAccumulated,
			"time", animTime,
			"onupdate", "OnFinalScoreUpdate"
			));
	}

	void OnScoreUpdate(int param) {
		scorePerSession = param;
		SetScoreDisplay ();
	}

	void OnFinalScoreUpdate(int param) {
		accumulatedScore = param;
		SetScoreDisplay ();
	}

	void StopScoreAnimation() {
		// Sets end values only while tweens remain, so the finish event is not raised a second
		// time.
		if(iTween.Count() > 0) {
			scorePerSession = finalScorePerSession;
			accumulatedScore = finalAccumulated;
			SetScoreDisplay ();
			AnimFinish ();
		}

		iTween.Stop (gameObject);
	}

	void AnimFinish() {
		UIEventsManager.OnLvComplete_ScoreAnimFinished();
	}
}
