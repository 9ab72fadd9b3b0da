using UnityEngine;

/// <summary>
/// Loads Unity scenes by the name of a SceneName value and keeps track of the current, last and
/// pending scenes. It is a find-or-create singleton that survives scene loads when it creates
/// itself.
/// </summary>
public class SceneManager: MonoBehaviour {

    /// <summary>
    /// ToString of each value is passed as the scene name, so every value must match a scene name
    /// exactly.
    /// </summary>
    public enum SceneName{
        INTERSECTION,
        POPUPNEWS,
        MAINMENU, 
        SELECTSTAGE, 
        SELECTALBUM, 
        SHOP, 
        GAMEPLAY, 
        CREDIT, 
        LEVELCOMPLETE, 
        CUTSCENE,
        LOADING,
        TUTORIAL
    }

    public static SceneManager _instance;
    public SceneName lastScene;
    public SceneName currentScene;
    public SceneName nextScene;
    public AsyncOperation async;

    public static SceneManager Instance
    {
        get
        {
            if(!_instance)
            {   
                _instance = FindObjectOfType(typeof(SceneManager)) as SceneManager;
                if (!_instance)
                {
                    var obj = new GameObject("_SceneManager");
                    _instance = obj.AddComponent<SceneManager>();
                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Parses ignoring case, so "mainmenu" gives SceneName.MAINMENU; unknown text throws.
    /// </summary>
    public static T ParseEnum<T>(string value)
    {
        return (T) System.Enum.Parse(typeof(T), value, true);

    }

    void Start ()
    {
        currentScene = SceneName.MAINMENU;
        lastScene = currentScene;
    }

    public AsyncOperation TransferSceneWithLoading(SceneName name) {
        lastScene = currentScene;
        currentScene = name;
        return Application.LoadLevelAsync(name.ToString());
    }

    /// <summary>
    /// The LOADING scene can read nextScene to know where to go next.
    /// </summary>
    public void LoadNextScene(SceneName name) {
        nextScene = name;
        TransferScene(SceneName.LOADING);
    }

    public void TransferScene(SceneName name)
    {
        lastScene = currentScene;
        currentScene = name;
        Application.LoadLevel(name.ToString());
    }

    /// <summary>
    /// Swaps current and last, so two calls in a row move back and forth between the same two
    /// scenes.
    /// </summary>
    public void TransferToLastScene()
    {
        SceneName temp = currentScene;
        currentScene = lastScene;
        lastScene = temp;
        print("CURRENT SCENE =" + currentScene);
        print("LAST SCENE =" + lastScene);
        Application.LoadLevel(currentScene.ToString());

    }
}
