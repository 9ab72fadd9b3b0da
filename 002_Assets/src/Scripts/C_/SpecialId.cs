/*
 * Component holding a single public string id on its object.
 */
using UnityEngine;

public class SpecialId : MonoBehaviour {
	
	public string id;
}
