/*
 * Drives a Facebook login panel as a small state machine. Awake finds the three view groups and
 * registers five nested state objects, each given a back reference to this component, and the
 * machine starts in Idle; every enable then switches to CheckStatus. CheckStatus waits for the
 * Facebook session to be ready, then routes to LoggedIn or LoggedOut. Those states set up the
 * welcome buttons and call TTLoginManager, moving to Failed on a false result and closing the
 * panel on success. Each visible state resets the view on entry and exit, and removes in OnExit
 * the click handlers it added in OnEnter.
 */
using System;
using UnityEngine;

public class TTUILogin : TTFSMSystemMonoBehaviour
{
  /// <summary>
  /// Child groups cached by name in Awake; the nested states toggle them directly through their
  /// parent reference.
  /// </summary>
  Transform grpHeader;
  Transform grpWelcome;
  Transform grpError;

  /// <summary>
  /// One instance per state is reused across transitions, so the button references and saved
  /// positions held inside the states persist between visits.
  /// </summary>
  Idle s_Idle = null;
  CheckStatus s_CheckStatus = null;
  LoggedIn s_LoggedIn = null;
  LoggedOut s_LoggedOut = null;
  Failed s_Failed = null;

  #region Unity

  void Awake()
  {
    grpHeader = transform.Find("GrpHeader");
    grpWelcome = transform.Find("GrpWelcome");
    grpError = transform.Find("GrpError");

    // InitFSM runs here so the states exist before OnEnable first calls GoToState(s_CheckStatus);
    // Unity runs Awake before OnEnable on the same component.
    InitFSM();
  }

  void OnEnable()
  {
    GoToState(s_CheckStatus);
  }

  #endregion

  void InitFSM()
  {
    s_Idle = new Idle();
    s_CheckStatus = new CheckStatus();
    s_LoggedIn = new LoggedIn();
    s_LoggedOut = new LoggedOut();
    s_Failed = new Failed();

    AddState(s_Idle);
    AddState(s_CheckStatus);
    AddState(s_LoggedIn);
    AddState(s_LoggedOut);
    AddState(s_Failed);

    // The parent fields are NonSerialized, so they are assigned here at runtime; states use them
    // to reach the groups and to request transitions.
    s_Idle.parent = this;
    s_CheckStatus.parent = this;
    s_LoggedIn.parent = this;
    s_LoggedOut.parent = this;
    s_Failed.parent = this;

    // Idle has no hooks, so nothing is configured until OnEnable moves on to CheckStatus.
    GoToState(s_Idle);
  }

  /// <summary>
  /// Baseline layout: header shown, welcome and error hidden; states call this on entry and exit so
  /// each starts from the same view.
  /// </summary>
  void ResetView()
  {
    grpHeader.gameObject.SetActive(true);
    grpWelcome.gameObject.SetActive(false);
    grpError.gameObject.SetActive(false);
  }

  /// <summary>
  /// Shared exit path for cancel and for successful login or logout: it parks the machine in Idle
  /// when a state is active, then has TTUIManager hide the login panel.
  /// </summary>
  public void OnQuitLogin()
  {
    if(CurrentState != null)
    {
      GoToState(s_Idle);
    }
    TTUIManager.Instance.HideLogin();
  }

  [Serializable]
  class Idle : TTFSMState
  {
    /// <summary>
    /// Keeps the back reference out of Unity serialization of this Serializable class.
    /// </summary>
    [NonSerialized]
    public TTUILogin parent;
  }

  [Serializable]
  class CheckStatus : TTFSMState
  {
    [NonSerialized]
    public TTUILogin parent;

    Transform btnLogin;
    Transform btnCancel;

    public override void OnEnter()
    {
      ITTSocialLogin session = TTLoginManager.loginSessions[TTLoginType.Facebook];
      // Subscribes before testing readiness so a later LoginReady still routes the state; OnExit
      // removes the same handler.
      session.LoginReady += CheckLoginStatus;

      // Already ready means decide now; otherwise both welcome buttons are hidden while waiting
      // for LoginReady.
      if(TTManager.IsFacebookReady)
      {
        CheckLoginStatus();
      }
      else
      {
        btnLogin = parent.grpWelcome.Find("BtnLogin");
        btnCancel = parent.grpWelcome.Find("BtnCancel");
        btnLogin.gameObject.SetActive(false);
        btnCancel.gameObject.SetActive(false);
      }
    }

    public override void OnExit()
    {
      ITTSocialLogin session = TTLoginManager.loginSessions[TTLoginType.Facebook];
      session.LoginReady -= CheckLoginStatus;
    }

    /// <summary>
    /// Chooses LoggedIn or LoggedOut from TTManager.IsFacebookLoggedIn.
    /// </summary>
    void CheckLoginStatus()
    {
      if(TTManager.IsFacebookLoggedIn)
      {
        parent.GoToState(parent.s_LoggedIn);
      }
      else
      {
        parent.GoToState(parent.s_LoggedOut);
      }
    }
  }

  [Serializable]
  class LoggedOut : TTFSMState
  {
    [NonSerialized]
    public TTUILogin parent;

    Transform btnLogin;
    Transform btnCancel;

    public override void OnEnter()
    {
      parent.ResetView();
      parent.grpWelcome.gameObject.SetActive(true);

      btnLogin = parent.grpWelcome.Find("BtnLogin");
      btnCancel = parent.grpWelcome.Find("BtnCancel");

      btnLogin.Find("Label").GetComponent<UILabel>().text = "Login to Facebook";
      btnLogin.gameObject.SetActive(true);
      btnCancel.gameObject.SetActive(true);

      // Handlers added on every entry are removed in OnExit, so repeated visits do not stack them.
      UIEventListener.Get(btnLogin.gameObject).onClick += HandleLogin;
      UIEventListener.Get(btnCancel.gameObject).onClick += HandleCancel;
    }

    void HandleLogin(GameObject sender)
    {
      TTUIManager.Instance.ShowLoading();
      // The loading overlay is hidden in the callback whatever the result; true closes the panel,
      // false shows the error group through Failed.
      TTLoginManager.Login(TTLoginType.Facebook, (result) => {
        TTUIManager.Instance.HideLoading();
        if(result)
        {
          parent.OnQuitLogin();
        }
        else
        {
          parent.GoToState(parent.s_Failed);
        }
      });
    }

    void HandleCancel(GameObject sender)
    {
      parent.OnQuitLogin();
    }

    public override void OnExit()
    {
      UIEventListener.Get(btnLogin.gameObject).onClick -= HandleLogin;
      UIEventListener.Get(btnCancel.gameObject).onClick -= HandleCancel;

      parent.ResetView();
    }
  }

  [Serializable]
  class LoggedIn : TTFSMState
  {
    [NonSerialized]
    public TTUILogin parent;

    Transform btnLogin;
    Transform btnCancel;

    Vector3 btnLoginOrigin;

    public override void OnEnter()
    {
      parent.ResetView();
      parent.grpWelcome.gameObject.SetActive(true);

      btnLogin = parent.grpWelcome.Find("BtnLogin");
      btnCancel = parent.grpWelcome.Find("BtnCancel");

      // Saves the original position and centres the login button at x = 0 while Cancel is hidden,
      // e.g. (-80, 10, 0) becomes (0, 10, 0); OnExit restores the saved value.
      btnLoginOrigin = btnLogin.localPosition;
      btnLogin.localPosition = new Vector3(0, btnLoginOrigin.y, btnLoginOrigin.z);

      btnLogin.Find("Label").GetComponent<UILabel>().text = "Logout from Facebook";
      btnLogin.gameObject.SetActive(true);

      btnCancel.gameObject.SetActive(false);

      UIEventListener.Get(btnLogin.gameObject).onClick += HandleLogout;
    }

    void HandleLogout(GameObject sender)
    {
      TTUIManager.Instance.ShowLoading();
      TTLoginManager.Logout(TTLoginType.Facebook, (result) => {
        TTUIManager.Instance.HideLoading();
        if(result)
        {
          // On success the machine is left in Idle and the panel closed; on failure Failed shows
          // the error group.
          parent.GoToState(parent.s_Idle);
          parent.OnQuitLogin();
        }
        else
        {
          parent.GoToState(parent.s_Failed);
        }
      });
    }

    public override void OnExit()
    {
      btnLogin.localPosition = btnLoginOrigin;

      UIEventListener.Get(btnLogin.gameObject).onClick -= HandleLogout;

      parent.ResetView();
    }
  }

  [Serializable]
  class Failed : TTFSMState
  {
    [NonSerialized]
    public TTUILogin parent;

    Transform btnRetry;
    Transform btnCancel;

    public override void OnEnter()
    {
      parent.ResetView();
      parent.grpError.gameObject.SetActive(true);

      btnRetry = parent.grpError.Find("BtnRetry");
      btnCancel = parent.grpError.Find("BtnCancel");

      // Failed has its own Retry and Cancel buttons under grpError, wired on entry and unwired in
      // OnExit.
      UIEventListener.Get(btnRetry.gameObject).onClick += HandleRetry;
      UIEventListener.Get(btnCancel.gameObject).onClick += HandleCancel;
    }

    void HandleRetry(GameObject sender)
    {
      // Retry asks the base machine for the previous state, which here is LoggedOut or LoggedIn,
      // and that state rebuilds the welcome view on entry.
      parent.GoToPreviousState();
    }

    void HandleCancel(GameObject sender)
    {
      parent.OnQuitLogin();
    }

    public override void OnExit()
    {
      UIEventListener.Get(btnRetry.gameObject).onClick -= HandleRetry;
      UIEventListener.Get(btnCancel.gameObject).onClick -= HandleCancel;

      parent.ResetView();
    }
  }
}
