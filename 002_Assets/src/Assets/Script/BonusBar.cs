/*
 * Shrinks this object's x scale as a countdown runs from the fever duration, so the bar's width
 * shows the fraction of time left. Pause and continue events, including the by-event ones, freeze
 * and resume it, and each wrong-item event takes two seconds off. The fraction is static, so other
 * code reads it through GetBonusTime.
 */
using UnityEngine;
using VoihtuO0oO00O0oOoo0O0oo;

public class BonusBar : MonoBehaviour {
	
	public static float time;
	public static float ongoingTime;
	public static float timeLeft;
	public static GameObject staticGameObject;
	static float newScale;
	Vector3 objScale;
	bool isPause;
	readonly SecureFloat mistakeDecrease = 2f;

	void OnEnable(){	
		EventsManager.pauseGameE += PauseGame;		
		EventsManager.continueGameE += ContinueGame;
		EventsManager.pauseGameByEventE	+= PauseGame;		
		EventsManager.continueGameByEventE += ContinueGame;
		EventsManager.wrongItemE += DecreaseTimeByWrongTap; //decrease time from mistaking item tap	
	}
	
	void OnDisable(){
		EventsManager.pauseGameE -= PauseGame;		
		EventsManager.continueGameE -= ContinueGame;
		EventsManager.pauseGameByEventE	-= PauseGame;		
		EventsManager.continueGameByEventE -= ContinueGame;
		EventsManager.wrongItemE -= DecreaseTimeByWrongTap;
	}



	// Use this for initialization
	void Start () {	
		isPause = false;
		newScale = 1;

		// Casting truncates the duration to whole seconds, so 7.8 becomes 7, and time is the
		// denominator for the bar fraction.
		time = (int)GameData.Instance.feverDuration;
		timeLeft = time;
		objScale = this.gameObject.transform.localScale;
	}

	void PauseGame()
	{
		isPause = true;
	}

	void ContinueGame()
	{
		isPause = false;
	}

	void DecreaseTimeByWrongTap(){

		timeLeft = timeLeft - mistakeDecrease;

		if(timeLeft<0)
		{
			timeLeft=0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!isPause)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft > 0){
				// With time 10 and timeLeft 2.5 the scale is 0.25. Once time runs out, the else
				// branch pins both to 0, so the division never runs with nothing left.
				newScale = timeLeft/time;
			}
			else
			{
				timeLeft = 0;
				newScale = 0;
			}
			
			objScale.x = newScale;
			this.gameObject.transform.localScale = objScale;
		}
		
	}
	
	public static float GetBonusTime(){
		return newScale;
	}
}
