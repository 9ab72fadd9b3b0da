/*
 * Builds the two horizontal stage lists at scene start, one for the Kokoro chain and one for the
 * Tomo chain. Both chains are walked in step from their first stages through their NEXT neighbour
 * keys. Each stage gets a clone of its list's prefab, placed one tile width right of the previous
 * one. Each clone is named after the stage key, which is the name SelectChapterManager reads on
 * tap. The tile's icon is then darkened, and its lock badge shown, when the stage cannot be
 * played.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectChapterUI : MonoBehaviour {

    public tk2dUILayout prefabChapterKokoro;
    public tk2dUILayout prefabChapterTomo;

    public tk2dUIScrollableArea kokoroScrollableArea;
    public tk2dUIScrollableArea tomoScrollableArea;

	void Start () 
	{
        InitScrollableBar();	
	}

    void InitScrollableBar()
    {
        // The templates are detached and disabled so they are not shown themselves. Clones made
        // from them start inactive.
        prefabChapterKokoro.transform.parent = null;
        prefabChapterKokoro.gameObject.SetActive(false);
        prefabChapterTomo.transform.parent = null;
        prefabChapterTomo.gameObject.SetActive(false);
        
        float xPos = 0;

        // Tile width, taken from the Kokoro prefab's layout bounds, is the step for both lists.
        // For example, a width of 200 places tiles at x 0, 200 and 400.
        float bound = prefabChapterKokoro.GetMaxBounds().x - prefabChapterKokoro.GetMinBounds().x;

        Dictionary<string, Stage> items = StageData.Instance.StageList;

        Stage currStageKokoro = StageData.Instance.firstKokoroStage;
        string stageKokoroKey = currStageKokoro.info.key;
        
        Stage currStageTomo = StageData.Instance.firstTomoStage;
        string stageTomoKey = currStageTomo.info.key;

        // The walk stops at the first Kokoro NEXT key that is missing from StageList. Only the
        // Kokoro key is checked, so the Tomo chain must be at least as long, or
        // items[stageTomoKey] throws KeyNotFoundException.
        while (items.ContainsKey(stageKokoroKey))
        {
            currStageKokoro = items[stageKokoroKey];
            currStageTomo = items[stageTomoKey];

            tk2dUILayout tempUILayoutKokoro 
                = Instantiate(prefabChapterKokoro) as tk2dUILayout;

            tk2dUILayout tempUILayoutTomo 
                = Instantiate(prefabChapterTomo) as tk2dUILayout;

            tempUILayoutKokoro.transform.parent = kokoroScrollableArea.contentContainer.transform;

            tempUILayoutTomo.transform.parent = tomoScrollableArea.contentContainer.transform;

            tempUILayoutKokoro.transform.localPosition = new Vector3(xPos, 0, 0);
            tempUILayoutTomo.transform.localPosition = new Vector3(xPos, 0, 0);

            // Clones are activated before CustomizeListObject because GetComponentsInChildren,
            // without includeInactive, skips inactive objects.
            tempUILayoutKokoro.gameObject.SetActive(true);
            tempUILayoutTomo.gameObject.SetActive(true);

            tempUILayoutKokoro.name = currStageKokoro.info.key;
            tempUILayoutTomo.name = currStageTomo.info.key;

            CustomizeListObject(tempUILayoutKokoro.transform, currStageKokoro);
            CustomizeListObject(tempUILayoutTomo.transform, currStageTomo);

            xPos += bound;

            stageKokoroKey = currStageKokoro.info.GetNeighborId("NEXT");
            stageTomoKey = currStageTomo.info.GetNeighborId("NEXT");
        }

        // Both lists get the tile count times the width; for example, 3 tiles at 200 give 600.
        kokoroScrollableArea.ContentLength = xPos;
        tomoScrollableArea.ContentLength = xPos;


    }

    void CustomizeListObject(Transform contentRoot, Stage stage)
    {
        Transform[] childs = contentRoot.GetComponentsInChildren<Transform>();

        foreach (Transform child in childs)
        {
            if (child.name.Equals("_StageIcon"))
            {
                child.gameObject.GetComponent<tk2dSprite>().SetSprite(stage.info.icon);

                // A stage is unavailable when it is locked, or when it is not free and
                // specialLevelPurchased is false. This is the same split SelectChapterManager uses
                // on tap.
                if ((stage.isLocked)||(!stage.isFree&&!GameData.Instance.specialLevelPurchased))
                {
                    child.gameObject.GetComponent<tk2dSprite>().color = Config.darkenButton;
                }
            }
            else if (child.name.Equals("_LockedIcon"))
            {
                if ((stage.isLocked)||(!stage.isFree&&!GameData.Instance.specialLevelPurchased))
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }
}
