// The player's scene table (Unity's scenes are not in the repository): one line per scene, naming the scene's
// entry MonoBehaviours (resolved by name from the game's build, else a package's or the engine's; a type not built is
// skipped with a log line). "Type#Tag" names the entry's object Tag and tags it so (the objects a script finds by tag).
// "Type+Other" puts the Other components (the ones the entry finds on its own object) beside it first;
// "Type:field=Type;field=Type" fills those fields with that component: the scene's own entry of that type if
// there is one, else a new placeholder object named after the field; "field=Type+Other" gives that placeholder the
// Other components too; a GameObject field given one of the game's scripts is a panel (a pop-up the script shows
// with SetActive(true)) and starts hidden, one to a scene (fields naming the same script share it); "field=N" fills
// an array or list field with N hidden placeholders. A pop-up box closed through UIEventsManager.closePopUpE carries
// PopUpEffect ("box=Script+PopUpEffect"), which hides it.
// Parts: what a game script's prefab gives its placeholder fields, wherever the player creates that script (as an
// entry or a placeholder), in the same "field=Type+Other" form: only fields the script reads components from.
using System;
using System.Collections.Generic;

namespace Player
{
    public static class Scenes
    {
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "INTERSECTION", new[] { "AudioManager.Instance", "IntersectionController", "PopUpNewsGameData", "TTManager", "TTUIManager" } },
            { "POPUPNEWS", new[] { "GameData.Instance", "PopUpNewsController:myImagePopUpDownloader1=ImagePopUpDownloader;myImagePopUpDownloader2=ImagePopUpDownloader;myImagePopUpDownloader3=ImagePopUpDownloader;myImagePopUpDownloader4=ImagePopUpDownloader;uiLoading=UILoadingSpinningCircleController", "PopUpNewsGameData", "UILoadingSpinningCircleController+tk2dSprite" } },
            { "MAINMENU", new[] { "AudioManager.Instance", "GameData.Instance", "Manager:exitConfirmation=ExitConfirmationGeneral+PopUpEffect;optionContainer=OptionManager+PopUpEffect", "NewMainMenuAnimation", "OptionHomeButtonAnimation", "SocialButtonAnimation", "RayAnimation", "CloudAnimation+tk2dSprite", "ShiningBg", "ButtonEffect+tk2dUIItem+tk2dSprite", "InMobiMainMenu", "TTUIManager" } },
            { "SELECTSTAGE", new[] { "StageData.Instance", "CutSceneData.Instance", "AlbumData.Instance", "SelectChapterManager:UseHeartConfirmationBox=UseHeartConfirmationBox+PopUpEffect;NoHeartConfirmationBox=NoHeartConfirmation+PopUpEffect;PaidItemNotificationBox=NotificationBox+PopUpEffect", "SelectChapterUI", "Timer", "ButtonEffect+tk2dUIItem+tk2dSprite", "TTManager", "TTUIManager" } },
            { "TUTORIAL", new[] { "HowToPlayManager:objList=3;btnPrev=tk2dUIItem+tk2dSprite" } },
            { "CUTSCENE", new[] { "CutSceneManager" } },
            { "LOADING", new[] { "LoadingUI:loadingBar=tk2dUIProgressBar" } },
            { "GAMEPLAY", new[] { "tk2dCamera#MainCamera", "tk2dCamera#UICam", "ParticleSystem#CorrectParticle", "ParticleSystem#WrongParticle", "ParticleSystem#SpecialParticle", "ParticleSystem#HintParticle", "ScoreNotif+tk2dTextMesh#CorrectScoreText", "ScoreNotif+tk2dTextMesh#WrongScoreText", "_GameController:_camera=tk2dCamera;useHintBox=HintPopUp+PopUpEffect", "ItemScrollingBar:iconList=5;itemFoundSignList=5", "BonusBar", "PauseManager:pauseBox=PausePopUp+PopUpEffect;exitConfirmationBox=ExitConfirmationPopUp;specialItemNotif=SpecialItemNotif+tk2dSprite;useHintBox=HintPopUp+PopUpEffect", "ScoreManager", "ScoreListener" } },
            { "LEVELCOMPLETE", new[] { "LevelCompleteManager:noEnergyConfirmationBox=NoHeartConfirmation+PopUpEffect;useEnergyConfirmationBox=UseEnergyNextChapter+PopUpEffect;paidItemNotificationBox=NotificationBox+PopUpEffect", "ScoreUpdateAnimation", "ButtonAnimation", "ShiningBg", "InMobiLevelComplete", "TTUIManager" } },
            { "SHOP", new[] { "GameData.Instance", "ShopData.Instance", "UnibillController", "ShopManager:confirmationBox=ShopConfirmationManager+PopUpEffect", "ShopUI", "ButtonEffect+tk2dUIItem+tk2dSprite" } },
            { "SELECTALBUM", new[] { "AlbumData.Instance", "NewAlbumItemAnimation" } },
            { "CREDIT", new[] { "CreditManager" } },
            { "TESTUI", new[] { "TTManager", "TTUIManager", "TestUI" } },
        };

        public static readonly Dictionary<string, string> Parts = new Dictionary<string, string>
        {
            { "NoHeartConfirmation", "noVideoConfirmation=tk2dSprite;noVideoText=tk2dTextMesh" },
            { "ShopConfirmationManager", "cannotPurchaseConfirmation=tk2dSprite;cannotPurchaseConfirmationText=tk2dTextMesh" },
            { "OptionManager", "chkMusic=tk2dUIItem+tk2dSprite;chkSound=tk2dUIItem+tk2dSprite" },
            { "UseEnergyNextChapter", "btnCancel=tk2dUIItem;btnPlay=tk2dUIItem" },
            { "SocialButtonAnimation", "btnSocial=tk2dUIItem+tk2dSprite" },
            { "_GameController", "btnHint=tk2dUIItem+tk2dSprite+ButtonEffect;upperRightAnchor=tk2dCameraAnchor;lowerLeftAnchor=tk2dCameraAnchor" },
        };
    }
}
