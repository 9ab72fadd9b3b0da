/*
 * Plays the opening cut scene for the current stage: it shows the chapter's character, dialog box,
 * title and description, then a play button that leads into gameplay. Awake records the on-screen
 * targets, and InitScene then parks the chosen chapter's objects off screen and hides the other
 * chapter's set. AnimateCharacter starts a chain of iTween tweens, and each tween names the next
 * method in its onComplete. The button handler is attached in OnEnable, which Unity calls after
 * Awake, so btnPlay is already chosen by then.
 */
using UnityEngine;

public class CutSceneManager : MonoBehaviour {

	/// <summary>
	/// Root objects of the two chapter layouts; Init deactivates the one that does not match the
	/// stage's chapter.
	/// </summary>
	public GameObject cutsceneKokoro;
	public GameObject cutsceneTomo;

	public tk2dUIItem btnPlayKokoro;
	public tk2dUIItem btnPlayTomo;

	public tk2dSprite kokoroSprite;
    public tk2dSprite tomoSprite;
    public tk2dSprite kokoroDialogBox;
    public tk2dSprite tomoDialogBox;
	public tk2dTextMesh titleKokoro;
	public tk2dTextMesh titleTomo;
    public tk2dTextMesh txtDescriptionKokoro;
    public tk2dTextMesh txtDescriptionTomo;

    int randomKorT;

    /// <summary>
    /// Set by InitScene to one chapter's objects; every later step works only through these
    /// references.
    /// </summary>
    private tk2dSprite selectedCharacter;
    private tk2dSprite selectedDialogBox;
    private tk2dTextMesh selectedTitle;
    private tk2dTextMesh selectedDescription;

    /// <summary>
    /// On-screen targets, read from where the objects stand in the scene before InitScene moves
    /// them off screen.
    /// </summary>
    private float characterDestinationX;
    private float dialogBoxDestinationY;
    private float playButtonDestinationY;

    /// <summary>
    /// Both colours are black and differ only in alpha, so the fades take text from invisible
    /// (alpha 0) to fully opaque (alpha 1).
    /// </summary>
    private readonly Color startColor = new Color(0, 0, 0, 0);
    private readonly Color destinationColor = new Color(0, 0, 0, 1);

    int sceneNumber;
    int randomPose;

    Stage currentStage;
    Scene selectedScene;
    string description, title;
    tk2dUIItem btnPlay;

    void OnEnable()
    {
        btnPlay.OnUp += ContinueToStage;
    }

    void OnDisable()
    {
        btnPlay.OnUp -= ContinueToStage;
    }

	/// <summary>
	/// The two y targets are read before Init because InitScene overwrites those positions. Both
	/// chapters use the Kokoro dialog box and Kokoro button y values as their targets. The order
	/// Init, SetText, AnimateCharacter is needed because the later steps read the selected* fields
	/// that Init sets.
	/// </summary>
	void Awake(){

        dialogBoxDestinationY = kokoroDialogBox.transform.position.y;
        playButtonDestinationY = btnPlayKokoro.transform.position.y;

        Init();
        SetText();
        AnimateCharacter();

	}

    void Init(){
        currentStage = StageData.Instance.currentStage;
        title = currentStage.info.title;

        print("CURRENT STAGE = " + currentStage.info.key);
        // Indexing throws KeyNotFoundException if CutSceneData has no text for this stage key, and
        // needs CutSceneData.data to be filled already.
        description = CutSceneData.Instance.data[currentStage.info.key];

       

        InitScene(currentStage.info.chapter);
        // Only the exact string "Kokoro" picks this branch; any other chapter value is treated as
        // Tomo.
        if (currentStage.info.chapter.Equals("Kokoro"))
        {
            SetKokoroSprite();
            cutsceneTomo.SetActive(false);
        }
        else
        {
            SetTomoSprite();
            cutsceneKokoro.SetActive(false);
        }
    }

    void InitScene(string Chapter)
    {
        // position, tempo and coordinates are copies of the character, dialog box and button
        // positions, edited below and then written back.
        Vector3 position, tempo, coordinates;
        coordinates = new Vector3();

        if (Chapter.Equals("Kokoro")){

            selectedCharacter = kokoroSprite;
            selectedDialogBox = kokoroDialogBox;
            selectedTitle = titleKokoro;
            selectedDescription = txtDescriptionKokoro;
            btnPlay = btnPlayKokoro;

            // Read before position.x is changed, so the slide-in target is the placed spot and not
            // the off-screen start.
            characterDestinationX = kokoroSprite.transform.position.x;
            position = kokoroSprite.transform.position;
            tempo = kokoroDialogBox.transform.position;
            coordinates = btnPlayKokoro.transform.position;
            // Kokoro enters from the left (x = -7) and Tomo from the right (x = 7).
            position.x = -7;

        }else{  // Tomo is the only other option for ChapterID

            selectedCharacter = tomoSprite;
            selectedDialogBox = tomoDialogBox;
            selectedTitle = titleTomo;
            selectedDescription = txtDescriptionTomo;
            btnPlay = btnPlayTomo;

            characterDestinationX = tomoSprite.transform.position.x;
            position = tomoSprite.transform.position;
            tempo = tomoDialogBox.transform.position;
            coordinates = btnPlayTomo.transform.position;
            position.x = 7;

        }



        // Text starts transparent so the later ValueTo fades can reveal it.
        selectedTitle.color = startColor;
        selectedDescription.color = startColor;

        selectedCharacter.transform.position = position;

        // The dialog box starts above the view (y = 7) and the button below it (y = -5), and both
        // move back to the y values Awake recorded.
        tempo.y = 7;
        selectedDialogBox.transform.position = tempo;

        coordinates.y = -5;
        btnPlay.transform.position = coordinates;

    }

    void ContinueToStage()
    {
        // Goes through the LOADING scene, with GAMEPLAY stored as SceneManager.nextScene.
        SceneManager.Instance.LoadNextScene(SceneManager.SceneName.GAMEPLAY);
    }

    void SetKokoroSprite()
    {
        // The int overload of Random.Range excludes its upper bound, so randomPose is 0 to 4.
        // Values 3 and 4 both reach the last branch, so pose3 comes up 2 times in 5.
        randomPose = Random.Range(0, 5);
        if (randomPose == 0)
        {
            kokoroSprite.GetComponent<tk2dSprite>().SetSprite("Story-Kokoro");
        }
        else if (randomPose == 1)
        {
            kokoroSprite.GetComponent<tk2dSprite>().SetSprite("kokoro_pose1");
        }
        else if (randomPose == 2)
        {
            kokoroSprite.GetComponent<tk2dSprite>().SetSprite("kokoro_pose2");
        }
        else
        {
            kokoroSprite.GetComponent<tk2dSprite>().SetSprite("kokoro_pose3");
        }
    }

    void SetTomoSprite()
    {
        // Same selection as SetKokoroSprite: 0 to 4, with 3 and 4 both giving tomo_pose3.
        randomPose = Random.Range(0, 5);
        if (randomPose == 0)
        {
            tomoSprite.GetComponent<tk2dSprite>().SetSprite("Story-Tomo");
        }
        else if (randomPose == 1)
        {
            tomoSprite.GetComponent<tk2dSprite>().SetSprite("tomo_pose1");
        }
        else if (randomPose == 2)
        {
            tomoSprite.GetComponent<tk2dSprite>().SetSprite("tomo_pose2");
        }
        else
        {
            tomoSprite.GetComponent<tk2dSprite>().SetSprite("tomo_pose3");
        }
    }

    void SetText()
    {
		selectedTitle.text = title;
		selectedDescription.text = description;
    }

    /// <summary>
    /// Start of the chain: character (0.7 s), dialog box (0.7 s), title fade (0.4 s), description
    /// fade (0.5 s), then play button (0.7 s). The callbacks are given as method-name strings on
    /// this gameObject, so renaming any of these methods breaks the chain.
    /// </summary>
    void AnimateCharacter()
    {
        iTween.MoveTo(selectedCharacter.gameObject, iTween.Hash("x", characterDestinationX,
                                                        "islocal", false,
                                                        "time", 0.7f,
                                                        "easetype", iTween.EaseType.easeInSine,
                                                        "onComplete", "AnimateDialogBox",
                                                        "onCompleteTarget", gameObject
                                                        ));
    }

    void AnimateDialogBox()
    {
        iTween.MoveTo(selectedDialogBox.gameObject, iTween.Hash("y", dialogBoxDestinationY,
                                                        "islocal", false,
                                                        "time", 0.7f,
                                                        "easetype", iTween.EaseType.easeInQuart,
                                                        "onComplete", "TitleTextFadeIn",
                                                        "onCompleteTarget", gameObject
                                                        ));
    }

    void TitleTextFadeIn()
    {
        // ValueTo animates no object directly: it tweens a Color from startColor to
        // destinationColor and passes each value to TitleTextUpdate.
        iTween.ValueTo(gameObject, iTween.Hash("from", startColor, "to", destinationColor,
                                         "time", 0.4f, "onupdate", "TitleTextUpdate",
                                        "onComplete", "DescriptionTextFadeIn",
                                        "onCompleteTarget", gameObject));
    }

    void DescriptionTextFadeIn()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", startColor, "to", destinationColor,
                                         "time", 0.5f, "onupdate", "DescriptionTextUpdate",
                                         "onComplete", "AnimatePlayButton",
                                         "onCompleteTarget", gameObject));
    }

    void AnimatePlayButton()
    {
        // The last link in the chain has no onComplete, so the sequence ends here.
        iTween.MoveTo(btnPlay.gameObject, iTween.Hash("y", playButtonDestinationY,
                                                        "islocal", false,
                                                        "time", 0.7f,
                                                        "easetype", iTween.EaseType.easeInSine
                                                        ));
    }

    /// <summary>
    /// Receives the interpolated colour from DescriptionTextFadeIn on each update.
    /// </summary>
    void DescriptionTextUpdate(Color color)
    {
        selectedDescription.GetComponent<tk2dTextMesh>().color = color;
    }

    void TitleTextUpdate(Color color)
    {
        selectedTitle.GetComponent<tk2dTextMesh>().color = color;
    }

    void Update()
    {
        // The Escape key goes straight to stage select and skips the loading scene.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
        }
    }
}
