// The player's stand-in for the stage prefabs under Resources/StageCollection (Unity's prefabs are not in the
// repository; art loads blank): a Stages whose items are blank sprites spread over the screen, enough plain ones for
// the five Stages hides (at most one of them special), then the stage's special items, tagged KnT_SpecialItem and
// listed in order. The prefab is an inactive object of the scene, so nothing finds it until it is instantiated.
using System.Linq;
using UnityEngine;

namespace Player
{
    public static class StagePrefabs
    {
        const string Folder = "StageCollection/";
        const int PlainItems = 5;

        public static GameObject Build(string path)
        {
            Stage stage = !path.StartsWith(Folder) ? null
                : StageData.Instance.StageList.Values.FirstOrDefault(s => Folder + s.info.prefabName == path);
            if (stage == null) return null;
            var root = new GameObject(stage.info.prefabName);
            root.SetActive(false);
            var items = new GameObject[PlainItems + stage.numOfSpecialItem];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new GameObject("item" + i, typeof(tk2dSprite));
                items[i].transform.parent = root.transform;
                items[i].transform.localPosition = new Vector3(i % 5 * 2.5f - 5f, 2f - i / 5 * 4f, 0f); // two rows of five
                if (i >= PlainItems) items[i].tag = "KnT_SpecialItem";
            }
            Stages stages = root.AddComponent<Stages>();
            stages.stageName = "";
            stages.items = items;
            stages.specialItemList = items.Skip(PlainItems).ToArray();
            return root;
        }
    }
}
