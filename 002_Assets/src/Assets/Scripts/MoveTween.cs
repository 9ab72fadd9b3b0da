using UnityEngine;
using System.Collections;

/// <summary>
/// Pans the content on x while an arrow button is held, then eases it back inside the limits on
/// release.
/// </summary>
public class MoveTween : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//need to use vector3 to set initial value
        
		//later on use this value to determine distance of move;
		distance = new Vector3(0.08f,0,0);
		
		//triggers coroutine to move left also true
		isMoving = true;
		print("start called");
	}
	
	void OnEnable(){
		btnLeft.OnDown += MoveLeft;
		btnRight.OnDown += MoveRight;
		
		btnLeft.OnUp += StopMoving;
		btnRight.OnUp += StopMoving;
	}
	
	void OnDisable(){
		
		btnLeft.OnDown -= MoveLeft;
		btnRight.OnDown -= MoveRight;
		
		btnLeft.OnUp -= StopMoving;
		btnRight.OnUp -= StopMoving;
	}

	
	/// <summary>
	/// The shared flag ends every running move loop at its next check, whichever button started it.
	/// </summary>
	void StopMoving(){
		isMoving = false;
		Debug.Log("stop called");
		
		//position adjust if there is to much or to less offset
		StartCoroutine(AdjustToLimit());
		
	}
	
	void MoveLeft(){
		StartCoroutine(MoveToLeft());
		Debug.Log("move left");
	}
	
	void MoveRight(){
		StartCoroutine(MoveToRight());
		Debug.Log("move right");
	}
	
	/// <summary>
	/// Steps 0.08 on x per wait. WaitForSeconds resumes no sooner than the next frame, so this is
	/// at most one step per frame.
	/// </summary>
	IEnumerator MoveToLeft(){
		
		isMoving = true;
		while(isMoving == true){
			content.gameObject.transform.localPosition -= distance;
			yield return new WaitForSeconds(0.01f);
		}
		
	}
	
	IEnumerator MoveToRight(){
		
		isMoving = true;
		while(isMoving == true){
			content.gameObject.transform.localPosition += distance;
			yield return new WaitForSeconds(0.01f);
		}
		
	}
	
	/// <summary>
	/// Valid range is x from -3.73383 to 0. The return moves in steps of 0.16, so it stops at the
	/// first position at or inside the limit. For example, from 0.1 one step lands at -0.06.
	/// </summary>
	IEnumerator AdjustToLimit(){
		
		
		if(content.gameObject.transform.localPosition.x > 0){
			//go back to left slowly
			//adjust position to default
			while(content.gameObject.transform.localPosition.x > 0){
				content.gameObject.transform.localPosition -= (distance * 2);
				// A 0.0001 s wait still yields one frame, so this is one step per frame.
				yield return new WaitForSeconds(0.0001f);
			}
			
		}else if(content.gameObject.transform.localPosition.x < -3.73383){
			//go back to right 
			//adjust position to limit
			
			while(content.gameObject.transform.localPosition.x < -3.73383){
				content.gameObject.transform.localPosition += (distance * 2);
				yield return new WaitForSeconds(0.0001f);
			}
		}
		
	}
	
	//components
	public tk2dUIItem btnLeft;
	public tk2dUIItem btnRight;
	public GameObject content;//the one being panned left and right
	
	public Vector3 distance;
	
	public bool isMoving;
	
	
	
	
}
