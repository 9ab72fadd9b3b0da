/*
 * Shows a count on its LblNumber label; setting Count stores it and refreshes the text.
 */
using UnityEngine;

public class TTUIBadge : MonoBehaviour
{
  UILabel lblNumber;
  int count;

  public int Count
  {
    get
    {
      return count;
    }
    set
    {
      count = value;
      lblNumber.text = value.ToString();
    }
  }

  void Awake()
  {
    lblNumber = transform.Find("LblNumber").GetComponent<UILabel>();
  }
}
