using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TTUIManager : TTSingletonMonoBehaviour<TTUIManager>
{
  // Each list sits in its panel next to the panel's BtnClose; the modal has LblTitle, LblDescription,
  // ImgPhoto1.., BtnOk and BtnCancel. The panels start hidden.
  public TTUILogin uiLogin;
  public TTUIScoreList uiScoreList;
  public TTUINewsList uiNewsList;
  public TTUIFriendsList uiFriendsList;
  public TTUIRequestNotificationsList uiRequestNotificationsList;
  public GameObject uiModal;
  public GameObject uiLoading;

  public bool uiShown;

  public Action LoginExit;
  public Action LeaderboardExit;
  public Action RequestExit;
  public Action CheckNotificationExit;
  public Action RequestNotificationExit;
  public Action SubmitScoreFinished;
  public Action SubmitMatchScoreFinished;

  const int PAGE_ROWS = 5;
  const float ROW_HEIGHT = 70;

  Action<TTModalResult> modalCallback;
  string requestItemId;
  int requestQuantity;

  #region Login

  public void ShowLogin()
  {
    uiShown = true;
    uiLogin.gameObject.SetActive(true);
  }

  public void HideLogin()
  {
    uiLogin.gameObject.SetActive(false);
    uiShown = false;
    Exit(ref LoginExit);
  }

  // Shows the login panel first when no one is logged in; goes on only if the login succeeded.
  void AfterLogin(Action loggedIn, Action cancelled)
  {
    if(TTManager.IsFacebookLoggedIn)
    {
      loggedIn();
      return;
    }
    LoginExit = () => {
      if(TTManager.IsFacebookLoggedIn) loggedIn();
      else cancelled();
    };
    ShowLogin();
  }

  #endregion

  #region Leaderboard

  public void ShowLeaderboard(string leaderboardId, int startingPage)
  {
    AfterLogin(() => {
      Open(uiScoreList, HideLeaderboard);
      uiScoreList.ClearList();
      ShowLoading();
      TTLeaderboardManager.RetrieveLeaderboard(leaderboardId, (leaderboard) => {
        if(leaderboard == null)
        {
          HideLoading();
          ShowError("There is an error in loading the leaderboard, please try again later.", HideLeaderboard);
          return;
        }
        TTFBSocial.RetrieveFacebookIDs((ids) => {
          TTFBSocial.RetrieveUsers(ids, (friends) => {
            if(friends == null)
            {
              TTLeaderboardManager.RetrieveGlobalScores(leaderboardId, TTLeaderboardTimeframe.AllTime, (scores) => {
                HideLoading();
                if(scores != null) foreach(TTScore score in scores) uiScoreList.AddScore(score);
                ShowPage(uiScoreList, startingPage);
              });
              return;
            }
            TTLeaderboardManager.RetrieveSocialScores(leaderboardId, friends, TTLeaderboardTimeframe.AllTime, (scores) => {
              TTLeaderboardManager.RetrieveMatches(leaderboardId, (matches) => {
                HideLoading();
                if(scores != null) foreach(TTScore score in scores) AddScoreRow(score, leaderboard, matches);
                ShowPage(uiScoreList, startingPage);
              });
            });
          });
        }, true);
      });
    }, () => Exit(ref LeaderboardExit));
  }

  void AddScoreRow(TTScore score, TTLeaderboard leaderboard, TTMatch[] matches)
  {
    string userId = TTLoginManager.User.ObjectID;
    if(score.User.ObjectID == userId || !leaderboard.MatchmakingSupported)
    {
      uiScoreList.AddScore(score);
      return;
    }
    TTMatch match = matches == null ? null : matches.FirstOrDefault((x) => x.Attacker.ObjectID == score.User.ObjectID || x.Defender.ObjectID == score.User.ObjectID);
    if(match == null || match.Status == TTMatchStatus.ENDED)
    {
      uiScoreList.AddMatchChallenge(score, leaderboard);
    }
    else if(match.Attacker.ObjectID == userId && match.Status == TTMatchStatus.CREATED)
    {
      uiScoreList.AddMatchContinue(score, match);
    }
    else if(match.Defender.ObjectID == userId && match.Status == TTMatchStatus.PENDING)
    {
      uiScoreList.AddMatchAsk(score, match);
    }
    else
    {
      uiScoreList.AddMatchDisabled(score, leaderboard);
    }
  }

  public void HideLeaderboard()
  {
    Panel(uiScoreList).SetActive(false);
    uiShown = false;
    Exit(ref LeaderboardExit);
  }

  #endregion

  #region Notifications

  public void ShowNotifications(int startingPage)
  {
    AfterLogin(() => {
      Open(uiNewsList, HideNotifications);
      FillNotifications(startingPage);
    }, () => Exit(ref CheckNotificationExit));
  }

  void FillNotifications(int startingPage)
  {
    uiNewsList.ClearList();
    ShowLoading();
    TTLeaderboardManager.RetrieveAllMatches((matches) => {
      TTRequestManager.RetrieveAllRequests((requests) => {
        HideLoading();
        string userId = TTLoginManager.User.ObjectID;
        if(matches != null)
        {
          foreach(TTMatch match in matches)
          {
            if(match.Defender.ObjectID == userId) uiNewsList.AddNotificationAsk(match);
            else if(match.Status == TTMatchStatus.CREATED) uiNewsList.AddNotificationContinue(match);
            else uiNewsList.AddNotificationResult(match, match.Winner == userId ? Color.green : Color.red);
          }
        }
        if(requests != null)
        {
          foreach(TTRequest request in requests)
          {
            if(request.Giver.ObjectID == userId) uiNewsList.AddRequestAsk(request);
            else uiNewsList.AddRequestReceive(request);
          }
        }
        ShowPage(uiNewsList, startingPage);
      });
    });
  }

  public void HideNotifications()
  {
    Panel(uiNewsList).SetActive(false);
    uiShown = false;
    Exit(ref CheckNotificationExit);
  }

  public void RefreshNotifications()
  {
    if(Panel(uiNewsList).activeSelf) FillNotifications(0);
    if(Panel(uiRequestNotificationsList).activeSelf) FillRequestNotifications(0);
  }

  #endregion

  #region Requests

  public void ShowRequest(string itemId, int quantity)
  {
    AfterLogin(() => {
      Open(uiFriendsList, HideRequest);
      uiFriendsList.ClearList();
      ShowLoading();
      TTRequestManager.RetrieveItem(itemId, (item) => {
        if(item == null)
        {
          HideLoading();
          ShowError("There is an error in loading the item, please try again later.", HideRequest);
          return;
        }
        TTFBSocial.RetrieveFacebookIDs((ids) => {
          TTFBSocial.RetrieveUsers(ids, (friends) => {
            HideLoading();
            if(friends != null) foreach(TTFriend friend in friends) uiFriendsList.AddRequest(friend, item, quantity);
          });
        });
      });
    }, () => Exit(ref RequestExit));
  }

  void HideRequest()
  {
    Panel(uiFriendsList).SetActive(false);
    uiShown = false;
    Exit(ref RequestExit);
  }

  public void ShowRequestNotifications(string itemId, int quantity, int startingPage)
  {
    AfterLogin(() => {
      requestItemId = itemId;
      requestQuantity = quantity;
      Open(uiRequestNotificationsList, HideRequestNotifications);
      FillRequestNotifications(startingPage);
    }, () => Exit(ref RequestNotificationExit));
  }

  void FillRequestNotifications(int startingPage)
  {
    uiRequestNotificationsList.ClearList();
    ShowLoading();
    TTRequestManager.RetrieveItem(requestItemId, (item) => {
      if(item == null)
      {
        HideLoading();
        ShowError("There is an error in loading the item, please try again later.", HideRequestNotifications);
        return;
      }
      TTRequestManager.RetrieveRequests(new string[] { item.ObjectID }, (requests) => {
        string userId = TTLoginManager.User.ObjectID;
        if(requests != null)
        {
          foreach(TTRequest request in requests)
          {
            if(request.Giver.ObjectID == userId) uiRequestNotificationsList.AddRequestAsk(request);
            else uiRequestNotificationsList.AddRequestReceive(request);
          }
        }
        TTFBSocial.RetrieveFacebookIDs((ids) => {
          TTFBSocial.RetrieveUsers(ids, (friends) => {
            HideLoading();
            if(friends != null) foreach(TTFriend friend in friends) uiRequestNotificationsList.AddRequest(friend, item, requestQuantity);
            ShowPage(uiRequestNotificationsList, startingPage);
          });
        });
      });
    });
  }

  void HideRequestNotifications()
  {
    Panel(uiRequestNotificationsList).SetActive(false);
    uiShown = false;
    Exit(ref RequestNotificationExit);
  }

  #endregion

  #region Scores

  public void ShowSubmitScore(string leaderboardId, int score)
  {
    AfterLogin(() => {
      ShowLoading();
      TTLeaderboardManager.SubmitScore(leaderboardId, score, (result) => {
        HideLoading();
        if(!result)
        {
          ShowError("There is an error in submitting your score, please try again later.", () => Exit(ref SubmitScoreFinished));
          return;
        }
        Exit(ref SubmitScoreFinished);
      });
    }, () => Exit(ref SubmitScoreFinished));
  }

  public void ShowSubmitMatchScore(string matchId, int score)
  {
    AfterLogin(() => {
      ShowLoading();
      TTLeaderboardManager.RetrieveMatch(matchId, (match) => {
        string userId = TTLoginManager.User.ObjectID;
        if(match == null || (match.Attacker.ObjectID != userId && match.Defender.ObjectID != userId))
        {
          HideLoading();
          ShowError("There is an error in loading the match, please try again later.", () => Exit(ref SubmitMatchScoreFinished));
          return;
        }
        bool isAttacker = match.Attacker.ObjectID == userId;
        TTFriend opponent = isAttacker ? match.Defender : match.Attacker;
        string winner = string.Empty;
        string message = "I scored " + score.ToString("N0") + " in " + match.Leaderboard.Name + ", can you beat me?";
        if(!isAttacker)
        {
          bool defenderWins = match.Leaderboard.Sort < 0 ? score > match.AttackerScore : score < match.AttackerScore;
          winner = defenderWins ? match.Defender.ObjectID : match.Attacker.ObjectID;
          message = (defenderWins ? "I beat your score in " : "You won our challenge in ") + match.Leaderboard.Name + ": " + score.ToString("N0") + " against " + match.AttackerScore.ToString("N0") + ".";
        }
        TTLeaderboardManager.SubmitMatchScore(matchId, isAttacker ? "attacker" : "defender", score, winner, (result) => {
          if(!result)
          {
            HideLoading();
            ShowError("There is an error in submitting your score, please try again later.", () => Exit(ref SubmitMatchScoreFinished));
            return;
          }
          TTLeaderboardManager.PostMatchMessage(message, opponent.GetSocialNetworkData(TTLoginType.Facebook).UserID, (posted) => {
            HideLoading();
            Exit(ref SubmitMatchScoreFinished);
          });
        });
      });
    }, () => Exit(ref SubmitMatchScoreFinished));
  }

  #endregion

  #region Modal and loading

  public void ShowModal(TTModalType type, Dictionary<string, object> parameters, Action<TTModalResult> callback = null)
  {
    modalCallback = callback;
    uiModal.transform.Find("LblTitle").GetComponent<UILabel>().text = (string)parameters["title"];
    uiModal.transform.Find("LblDescription").GetComponent<UILabel>().text = (string)parameters["description"];
    string[] images = parameters.ContainsKey("images") ? (string[])parameters["images"] : new string[0];
    for(int i = 0; i < images.Length; i++)
    {
      Transform photo = uiModal.transform.Find("ImgPhoto" + (i + 1));
      if(photo != null && images[i] != null && images[i] != string.Empty) photo.gameObject.AddComponent<DownloadTexture>().url = images[i];
    }
    UIEventListener.Get(uiModal.transform.Find("BtnOk").gameObject).onClick = (go) => HideModal(TTModalResult.ok);
    UIEventListener.Get(uiModal.transform.Find("BtnCancel").gameObject).onClick = (go) => HideModal(TTModalResult.cancel);
    uiModal.transform.Find("BtnCancel").gameObject.SetActive(type == TTModalType.okcancel);
    uiModal.SetActive(true);
  }

  void HideModal(TTModalResult result)
  {
    uiModal.SetActive(false);
    Action<TTModalResult> callback = modalCallback;
    modalCallback = null;
    if(callback != null) callback(result);
  }

  void ShowError(string description, Action closed)
  {
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    parameters.Add("title", "Error");
    parameters.Add("description", description);
    ShowModal(TTModalType.ok, parameters, (result) => closed());
  }

  public void ShowLoading()
  {
    uiLoading.SetActive(true);
  }

  public void HideLoading()
  {
    uiLoading.SetActive(false);
  }

  #endregion

  static GameObject Panel(Component list)
  {
    return list.transform.parent.gameObject;
  }

  void Open(Component list, Action hide)
  {
    UIEventListener.Get(Panel(list).transform.Find("BtnClose").gameObject).onClick = (go) => hide();
    Panel(list).SetActive(true);
    uiShown = true;
  }

  // Scrolls a list so that its rows from startingPage on are in view.
  static void ShowPage(Component list, int startingPage)
  {
    Vector3 position = list.transform.localPosition;
    list.transform.localPosition = new Vector3(position.x, startingPage * PAGE_ROWS * ROW_HEIGHT, position.z);
  }

  static void Exit(ref Action exit)
  {
    Action callback = exit;
    exit = null;
    if(callback != null) callback();
  }
}
