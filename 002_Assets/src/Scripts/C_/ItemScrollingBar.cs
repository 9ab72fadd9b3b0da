/*
 * Horizontal strip of hidden-item icons that the player scrolls by dragging. Init must run first:
 * it stores the item count, hides every icon and loads the stage's sprite collection, which
 * SetItem then uses to show and rescale the icon at an index. Drags count only between the top and
 * bottom limit objects. They are clamped so the first icon's x never passes 10.8 and the last used
 * icon's x never drops below 19.5.
 */
using UnityEngine;

public class ItemScrollingBar : MonoBehaviour {

	float yLimitTop;
	float yLimitBottom;

	public tk2dCamera UIcam;
	public GameObject bottomLimit;
	public GameObject topLimit;
	public tk2dSprite[] iconList;
	public GameObject[] itemFoundSignList;

	float dragFactor = 0.03f;
	private float xLimitLeft = 10.8f;
	private float xLimitRight = 19.5f;

	int numOfMissingItem;

	Vector2 iconSize = new Vector2(0.65f,0.65f);

	static ItemScrollingBar _instance;
	public static ItemScrollingBar Instance
	{
		get
		{
			if(!_instance)
			{
				_instance = FindObjectOfType(typeof(ItemScrollingBar)) as ItemScrollingBar;
				if(!_instance)
				{
					GameObject go = new GameObject();
					_instance = go.AddComponent<ItemScrollingBar>();
				}
			}
			return _instance;
		}
	}

	tk2dSpriteCollectionData spriteCollectionData;

	void OnEnable()
	{
		EventsManager.setHiddenItemE+=SetItem;
		Gesture.onDraggingE+=Drag;
	}

	void OnDisable()
	{
		EventsManager.setHiddenItemE-=SetItem;
		Gesture.onDraggingE-=Drag;
	}

	void SetItem(tk2dSprite sprite, int idx)
	{
		iconList[idx].SetSprite(spriteCollectionData, sprite.spriteId);
		iconList[idx].gameObject.SetActive(true);

		iconList[idx].scale = (Vector3)Util.Instance.RescaleIcon(iconList[idx],iconSize);

		Vector2 iconLength = Util.Instance.RescaleIcon(iconList[idx],iconSize);
	}

	// Use this for initialization
	void Start () {
		yLimitTop = topLimit.transform.position.y;
		yLimitBottom = bottomLimit.transform.position.y;
	}

	public void Init(int numOfMissingItems)
	{
		numOfMissingItem = numOfMissingItems;

		for(int i = 0; i < iconList.Length; i++)
		{	

			iconList[i].gameObject.SetActive(false);
		}

		print("SpriteCollection/"+StageData.Instance.currentStage.info.spriteCollectionName);

		this.spriteCollectionData = Resources.Load("SpriteCollection/"+StageData.Instance.currentStage.info.spriteCollectionName, typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
	}

	void Drag(DragInfo info)
	{
		Vector2 v2Pos = UIcam.ScreenCamera.ScreenToWorldPoint(info.pos);

		if((v2Pos.y>yLimitBottom) && (v2Pos.y<yLimitTop))
		{
			float xModX=info.delta.x * dragFactor;
			Vector3 pos = this.gameObject.transform.position;

			if(xModX > 0)
			{
				// If the first icon is at x 10.5 and xModX is 0.5, it would reach 11.0, which is
				// 0.2 over the limit. So xModX becomes 0.3 and the icon stops exactly on 10.8.
				if((iconList[0].transform.position.x+xModX)>xLimitLeft)
				{
					float posLeft = iconList[0].transform.position.x+xModX;
					float stillMove = posLeft-xLimitLeft;
					
					xModX = xModX-stillMove;
				}
			}
			else if(xModX < 0)
			{
				// The last icon used is at index numOfMissingItem-1, so this needs Init to have
				// set a count of at least one.
				if((iconList[numOfMissingItem-1].transform.position.x+xModX) < xLimitRight)
				{
					float posRight = iconList[numOfMissingItem-1].transform.position.x+xModX;
					float stillMove = posRight-xLimitRight;
					
					xModX = xModX-stillMove;
				}
			}

			pos.x+=xModX;

			this.gameObject.transform.position = pos;
		}
	}
}
