/*
 * Holds one public string constant that other scripts read as an Android key.
 */
using UnityEngine;

public class Gamekey : MonoBehaviour 
{
	public const string Inmobi_Key_Android = "YOUR_INMOBI_APP_ID";
}
