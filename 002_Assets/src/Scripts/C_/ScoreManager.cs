using UnityEngine;

public class ScoreManager : MonoBehaviour {

	//This is a singleton; it stays alive until LEVELCOMPLETE has read the session score
	private static ScoreManager _instance = null;

	public SecureInt ScorePerSession;
	public SecureInt lastActionScore;

	public static ScoreManager Instance {
		get {
			if (!_instance)
			{
				// nope, create a new one (Awake marks it "don't destroy on load")
				new GameObject("ScoreManager").AddComponent<ScoreManager>();
			}

			return _instance;
		}
	}

	void Awake()
	{
		// the GAMEPLAY scene brings its own ScoreManager each time: keep the one already alive
		if (_instance && _instance != this)
		{
			Destroy(gameObject);
			return;
		}

		_instance = this;
		DontDestroyOnLoad(_instance);
	}

	void OnEnable()
	{
		EventsManager.startGameE += Reset;
		EventsManager.correctItemE += AddCorrectItemScore;
		EventsManager.wrongItemE += AddWrongItemScore;
		EventsManager.specialItemE += AddSpecialItemScore;
	}

	void OnDisable()
	{
		EventsManager.startGameE -= Reset;
		EventsManager.correctItemE -= AddCorrectItemScore;
		EventsManager.wrongItemE -= AddWrongItemScore;
		EventsManager.specialItemE -= AddSpecialItemScore;
	}

	public void Reset()
	{
		ScorePerSession = 0;
		lastActionScore = 0;
	}

	void AddCorrectItemScore()
	{
		AddScore(FindScore(Config.CorrectItemScore));
	}

	void AddSpecialItemScore()
	{
		AddScore(FindScore(Config.SpecialItemScore));
	}

	void AddWrongItemScore()
	{
		AddScore(Config.WrongItemScore);
	}

	//a find: (base score + fever bonus left on the bar) times the score multiplier
	int FindScore(int baseScore)
	{
		int feverBonus = (int)(Config.FeverBonusScore * BonusBar.GetBonusTime());
		return (baseScore + feverBonus) * GameData.Instance.scoreMultiplier;
	}

	void AddScore(int score)
	{
		lastActionScore = score;
		ScorePerSession += lastActionScore;

		EventsManager.OnUpdateScore();
	}
}
