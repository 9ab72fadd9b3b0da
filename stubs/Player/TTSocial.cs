// The player's part in the TT social layer. It starts the Kinvey stand-in (stubs/Kinvey), keeping its data in
// the data folder (a fresh folder starts from the seed), and points the game's Kinvey host at it through a
// WebRequest prefix. It also stands in for the TT UI prefabs of the Unity scenes: after a scene is built, each
// TTUIManager gets its NGUI panels and list rows, hidden, holding the child objects the scripts look up by name.
using System;
using System.IO;
using System.Net;
using KinveyStandIn;
using UnityEngine;

namespace Player
{
    public static class TTSocial
    {
        public static KinveyServer Kinvey { get; private set; }
        static string stateFile;

        public static void Start(string dataFolder)
        {
            string file = Path.Combine(dataFolder, "kinvey-state.json");
            if (Kinvey == null || file != stateFile)
            {
                if (Kinvey != null) Kinvey.Dispose();
                Kinvey = KinveyServer.Start(file);
                stateFile = file;
            }
            WebRequest.RegisterPrefix("https://baas.kinvey.com", new KinveyPrefix());
            Action<string> build = Application.SceneBuilder;
            Application.SceneBuilder = name => { build(name); DressUIManagers(); };
        }

        class KinveyPrefix : IWebRequestCreate
        {
            public WebRequest Create(Uri uri) { return WebRequest.CreateHttp(Kinvey.Url.TrimEnd('/') + uri.PathAndQuery); }
        }

        static void DressUIManagers()
        {
            foreach (GameObject g in Engine.AllObjects())
            {
                TTUIManager manager = g.GetComponent<TTUIManager>();
                if (manager != null && manager.uiLogin == null) Dress(manager);
            }
        }

        static void Dress(TTUIManager manager)
        {
            Transform root = manager.transform;
            // the scene builder's blank placeholders give way to the panels
            if (manager.uiModal != null) UnityEngine.Object.Destroy(manager.uiModal);
            if (manager.uiLoading != null) UnityEngine.Object.Destroy(manager.uiLoading);
            GameObject login = Node("Login", root, false);
            Node("GrpHeader", login.transform);
            GameObject welcome = Node("GrpWelcome", login.transform);
            Node("Label", Node("BtnLogin", welcome.transform).transform, typeof(UILabel));
            Node("BtnCancel", welcome.transform);
            GameObject error = Node("GrpError", login.transform);
            Node("BtnRetry", error.transform);
            Node("BtnCancel", error.transform);
            manager.uiLogin = login.AddComponent<TTUILogin>();

            GameObject prefabs = Node("Prefabs", root, false);
            manager.uiScoreList = List<TTUIScoreList>("Leaderboard", root);
            manager.uiScoreList.prefabScore = Row<TTUIScore>("Score", prefabs.transform, "LblScore");
            manager.uiScoreList.prefabMatchAsk = Row<TTUIMatchAsk>("MatchAsk", prefabs.transform, "LblScore", "BtnAccept");
            manager.uiScoreList.prefabMatchChallenge = Row<TTUIMatchChallenge>("MatchChallenge", prefabs.transform, "LblScore", "BtnChallenge");
            manager.uiScoreList.prefabMatchContinue = Row<TTUIMatchContinue>("MatchContinue", prefabs.transform, "LblScore", "BtnContinue");
            GameObject requestAsk = Row<TTUIRequestAsk>("RequestAsk", prefabs.transform, "LblDesc", "BtnAccept", "BtnDeny");
            GameObject requestReceive = Row<TTUIRequestReceive>("RequestReceive", prefabs.transform, "LblDesc", "BtnRedeem");
            GameObject requestItem = Row<TTUIRequestItem>("RequestItem", prefabs.transform, "BtnRequest");
            manager.uiNewsList = List<TTUINewsList>("Notifications", root);
            manager.uiNewsList.prefabNotificationAsk = Row<TTUINotificationAsk>("NotificationAsk", prefabs.transform, "LblLevel", "BtnAccept");
            manager.uiNewsList.prefabNotificationContinue = Row<TTUINotificationContinue>("NotificationContinue", prefabs.transform, "LblLevel", "BtnContinue");
            manager.uiNewsList.prefabNotificationResult = Row<TTUINotificationResult>("NotificationResult", prefabs.transform, "LblLevel", "LblResult", "BtnDismiss");
            manager.uiNewsList.prefabRequestAsk = requestAsk;
            manager.uiNewsList.prefabRequestReceive = requestReceive;
            manager.uiFriendsList = List<TTUIFriendsList>("Request", root);
            manager.uiFriendsList.prefabRequestItem = requestItem;
            manager.uiRequestNotificationsList = List<TTUIRequestNotificationsList>("RequestNotifications", root);
            manager.uiRequestNotificationsList.prefabRequestItem = requestItem;
            manager.uiRequestNotificationsList.prefabRequestAsk = requestAsk;
            manager.uiRequestNotificationsList.prefabRequestReceive = requestReceive;

            manager.uiModal = Node("Modal", root, false);
            Node("LblTitle", manager.uiModal.transform, typeof(UILabel));
            Node("LblDescription", manager.uiModal.transform, typeof(UILabel));
            Node("ImgPhoto1", manager.uiModal.transform, typeof(UITexture));
            Node("ImgPhoto2", manager.uiModal.transform, typeof(UITexture));
            Node("BtnOk", manager.uiModal.transform);
            Node("BtnCancel", manager.uiModal.transform);
            manager.uiLoading = Node("Loading", root, false);
        }

        // A hidden panel with its BtnClose and its scrolled list.
        static T List<T>(string name, Transform root) where T : Component
        {
            GameObject panel = Node(name, root, false);
            Node("BtnClose", panel.transform);
            return Node("List", panel.transform, typeof(UIScrollView)).AddComponent<T>();
        }

        // A row prefab: a name, a photo, the given labels (Lbl...) and buttons (Btn...), then the row's script.
        static GameObject Row<T>(string name, Transform prefabs, params string[] parts) where T : Component
        {
            GameObject row = Node(name, prefabs);
            Node("LblName", row.transform, typeof(UILabel));
            Node("ImgPhoto", row.transform, typeof(UITexture));
            foreach (string part in parts) Node(part, row.transform, part.StartsWith("Btn") ? typeof(UIButton) : typeof(UILabel));
            row.AddComponent<T>();
            return row;
        }

        static GameObject Node(string name, Transform parent, params Type[] components)
        {
            return Node(name, parent, true, components);
        }

        static GameObject Node(string name, Transform parent, bool active, params Type[] components)
        {
            var obj = new GameObject(name);
            obj.SetActive(false);
            obj.transform.parent = parent;
            foreach (Type type in components) obj.AddComponent(type);
            obj.SetActive(active);
            return obj;
        }
    }
}
