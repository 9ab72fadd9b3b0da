/*
 * Returns from the credits screen to the main menu when the back button is released or when Escape
 * is released.
 */
using UnityEngine;

public class CreditManager : MonoBehaviour {
    public tk2dUIItem btnBack; 

	// Use this for initialization
	void Start () {
        var oriPos = btnBack.transform.position;
	}

    void OnEnable()
    {
        // Subscribing here and removing the handler in OnDisable keeps the button wired only while
        // this component is active.
        btnBack.OnUp += BackToMain;
    }

    void OnDisable()
    {
        btnBack.OnUp -= BackToMain;
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.Instance.TransferScene(SceneManager.SceneName.MAINMENU);
        }
	}

    void BackToMain()
    {
        SceneManager.Instance.TransferScene(SceneManager.SceneName.MAINMENU);
    }

   
}
