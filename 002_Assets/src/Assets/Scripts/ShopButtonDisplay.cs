using UnityEngine;

public class ShopButtonDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		btnLeft.SetActive(false);
		btnRight.SetActive(true);
	}
	
	/// <summary>
	/// At x 0 or more only the left button is hidden. At -16.06638 or less only the right one is.
	/// Between them both are shown again.
	/// </summary>
	void FixedUpdate(){
		
		//just be sure that the number for position is correct, can change anytime
		
		
		if (content.transform.localPosition.x >= 0){
			
			btnLeft.SetActive(false);
			
		}else if (content.transform.localPosition.x <= -16.066380){
			
			btnRight.SetActive(false);
			
		}else{
			
			btnLeft.SetActive(true);
			btnRight.SetActive(true);
			
		}
		
	}
	
	public GameObject btnLeft;
	public GameObject btnRight;
	public GameObject content;
}
