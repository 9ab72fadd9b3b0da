/*
 * Keeps a text mesh showing the session score, refreshing it on start and on each update-score
 * event.
 */
using UnityEngine;

public class ScoreListener : MonoBehaviour {
	
	public tk2dTextMesh txtScore;

	void Start(){
		UpdateScore();
	}

	void OnEnable () {
		EventsManager.updateScoreE += UpdateScore;
	}
	
	void OnDisable(){
		EventsManager.updateScoreE -= UpdateScore;
	}
	
	void UpdateScore()
	{		
		txtScore.text = ScoreManager.Instance.ScorePerSession.ToString();
		txtScore.Commit();
	}
}
