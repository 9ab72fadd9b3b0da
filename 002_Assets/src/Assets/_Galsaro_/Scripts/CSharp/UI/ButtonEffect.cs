/*
 * Swaps a tk2d sprite between two named frames as a tk2dUIItem is pressed and released, and plays
 * the click sound on each press. Handlers are attached in OnEnable and removed in OnDisable, so a
 * disabled button stops reacting.
 */
using UnityEngine;

/// <summary>
/// Button event receiver.
/// </summary>
public class ButtonEffect : MonoBehaviour
{
    public string normalSprite;
    public string pressedSprite;

    private tk2dUIItem myButton;
    private tk2dSprite mySprite;

    private void Awake()
    {
        // Awake runs before OnEnable, so both components are fetched before any handler is
        // attached to them.
        myButton = gameObject.GetComponent<tk2dUIItem>();
        mySprite = gameObject.GetComponent<tk2dSprite>();
    }

    private void OnEnable()
    {
        myButton.OnDown += PressButton;
        myButton.OnRelease += ReleaseButton;
        // OnRelease and OnUp both lead to ReleaseButton, so either event restores the normal
        // frame.
        myButton.OnUp += ReleaseButton;
    }

    private void OnDisable()
    {
        myButton.OnDown -= PressButton;
        myButton.OnUp -= ReleaseButton;
        myButton.OnRelease -= ReleaseButton;
    }

    private void PressButton()
    {
        mySprite.SetSprite(pressedSprite);
        // Play sound.
        EventsManager.OnSound_ButtonClick();
    }

    private void ReleaseButton()
    {
        mySprite.SetSprite(normalSprite);
    }
}
