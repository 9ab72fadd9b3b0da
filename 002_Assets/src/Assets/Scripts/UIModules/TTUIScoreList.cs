/*
 * Builds a vertical leaderboard list inside a UIScrollView from score rows and match rows. Each
 * Add method instantiates a prefab and parents it here. It then stacks the row below the existing
 * ones, initializes its component with the score and match or leaderboard, records it and resets
 * the scroll. AddMatchChallenge and AddMatchDisabled share prefabMatchChallenge and differ only in
 * the boolean passed to Init. ClearList destroys all recorded rows so the next row starts at the
 * top.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTUIScoreList : MonoBehaviour
{
  public GameObject prefabMatchAsk;
  public GameObject prefabMatchChallenge;
  public GameObject prefabMatchContinue;
  public GameObject prefabScore;

  /// <summary>
  /// Row spacing in local units, e.g. the fifth row (four present) sits at y = 125 - 4 * 70 = -155.
  /// </summary>
  const float SCORE_HEIGHT = 70;

  UIScrollView scrollView;
  /// <summary>
  /// Recorded rows; its Count sets the next row's position.
  /// </summary>
  List<GameObject> scoresList;

  void Awake()
  {
    scoresList = new List<GameObject>();
    scrollView = GetComponent<UIScrollView>();
  }

  public void ClearList()
  {
    foreach(GameObject score in scoresList)
    {
      Destroy(score);
    }
    scoresList.Clear();

    // Resetting after the clear makes the scroll view recompute its bounds from the now empty
    // list.
    scrollView.ResetPosition();
  }

  public void AddScore(TTScore score)
  {
    GameObject instance = Instantiate(prefabScore) as GameObject;
    // Parented before position and scale so both are local to this list; scale is reset because
    // assigning parent keeps world scale.
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - scoresList.Count * SCORE_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    instance.GetComponent<TTUIScore>().Init(score);

    scoresList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddMatchAsk(TTScore score, TTMatch match)
  {
    GameObject instance = Instantiate(prefabMatchAsk) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - scoresList.Count * SCORE_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    // The prefab must carry TTUIMatchAsk for this Init call to find its component.
    instance.GetComponent<TTUIMatchAsk>().Init(score, match);

    scoresList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddMatchContinue(TTScore score, TTMatch match)
  {
    GameObject instance = Instantiate(prefabMatchContinue) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - scoresList.Count * SCORE_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    instance.GetComponent<TTUIMatchContinue>().Init(score, match);

    scoresList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddMatchChallenge(TTScore score, TTLeaderboard leaderboard)
  {
    GameObject instance = Instantiate(prefabMatchChallenge) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - scoresList.Count * SCORE_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    // Passes true for the active challenge row; AddMatchDisabled builds the same prefab with
    // false.
    instance.GetComponent<TTUIMatchChallenge>().Init(score, leaderboard, true);

    scoresList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddMatchDisabled(TTScore score, TTLeaderboard leaderboard)
  {
    GameObject instance = Instantiate(prefabMatchChallenge) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - scoresList.Count * SCORE_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    // Same prefab as AddMatchChallenge; the false flag is the only difference.
    instance.GetComponent<TTUIMatchChallenge>().Init(score, leaderboard, false);

    scoresList.Add(instance);

    scrollView.ResetPosition();
  }
}
