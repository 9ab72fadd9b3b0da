/*
 * While both shine objects are active, rotates each one a fixed step about z every frame, keeping
 * its x and y euler angles.
 */
using UnityEngine;

public class ShiningBg : MonoBehaviour {

	public GameObject shine1;
	public GameObject shine2;

	// Update is called once per frame
	void Update () {
		if(shine1.activeSelf && shine2.activeSelf) {
			move ();
		}
	}

	/// <summary>
	/// Unity reports eulerAngles.z in the 0 to 360 range, so each call lowers z by 0.5 degrees. The
	/// step is per frame, not deltaTime-scaled: 30 degrees per second at 60 fps.
	/// </summary>
	void move() {
		bool updated = true;

		//only for shine 1
		float rotation1 = shine1.transform.rotation.eulerAngles.z;
		if(updated) {
			if(rotation1 > -90) {
				rotation1 -= .5f;
			} else {
				rotation1 += .5f;
			}
		}

		shine1.transform.rotation = Quaternion.Euler(new Vector3(shine1.transform.rotation.eulerAngles.x, 
		                                                              shine1.transform.rotation.eulerAngles.y,
		                                                 			  rotation1));

		//only for shine 2
		float rotation2 = shine2.transform.rotation.eulerAngles.z;

		if(rotation2 > -90) {
			rotation2 -= .5f;
		} else {
			rotation2 += .5f;
		}

		shine2.transform.rotation = Quaternion.Euler(new Vector3(shine2.transform.rotation.eulerAngles.x, 
		                                                              shine2.transform.rotation.eulerAngles.y,
		                                                 			  rotation2));
	}
}
