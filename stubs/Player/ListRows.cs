// The player's stand-in for the list-row prefabs of the Unity scenes SELECTSTAGE and SHOP: after a scene is built,
// the placeholders the lists clone their rows from get the child objects the scripts look up by name, the tapped one
// with a BoxCollider2D touch area (its parent, the row, names the stage or item); the Tomo list lies below the
// Kokoro one, and the camera the screens tap through is the scene's main camera (tagged MainCamera, as in Unity).
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Player
{
    public static class ListRows
    {
        public static void Start()
        {
            Action<string> build = Application.SceneBuilder;
            Application.SceneBuilder = name => { build(name); Dress(); };
        }

        static void Dress()
        {
            var stages = Object.FindObjectOfType<SelectChapterUI>();
            if (stages != null)
            {
                foreach (tk2dUILayout row in new[] { stages.prefabChapterKokoro, stages.prefabChapterTomo })
                {
                    Node("_StageIcon", row.transform, 0.9f, typeof(tk2dSprite)); // a row is one unit wide (its layout's bounds)
                    Node("_LockedIcon", row.transform, 0f);
                }
                stages.tomoScrollableArea.transform.position = new Vector3(0f, -2f, 0f);
                Object.FindObjectOfType<SelectChapterManager>().mainCam.tag = "MainCamera";
            }
            var shop = Object.FindObjectOfType<ShopUI>();
            if (shop != null)
            {
                Node("ItemSprite", shop.contentLayoutI.transform, 2.5f, typeof(tk2dSprite)); // items lie 3 units apart
                foreach (string label in new[] { "ItemName", "Description", "ItemPrice" })
                    Node(label, shop.contentLayoutI.transform, 0f, typeof(tk2dTextMesh));
                Object.FindObjectOfType<ShopManager>().mainCam.tag = "MainCamera";
            }
        }

        // A child at the row's origin; a touch area of that size when size > 0.
        static void Node(string name, Transform row, float size, params Type[] components)
        {
            var obj = new GameObject(name);
            obj.transform.parent = row;
            obj.transform.localPosition = Vector3.zero;
            foreach (Type type in components) obj.AddComponent(type);
            if (size > 0f) obj.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        }
    }
}
