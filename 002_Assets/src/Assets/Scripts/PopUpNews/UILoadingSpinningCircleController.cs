/*
 * Shows a loading spinner by enabling its renderer and having a coroutine rotate it a fixed step
 * at a fixed interval. Disabling the object always stops and hides it.
 */
using UnityEngine;
using System.Collections;

public class UILoadingSpinningCircleController : MonoBehaviour {

    private Transform myTransform;
    private bool isRotating = false;
    public float rotationDelay = 0.1f;
    /// <summary>
    /// With the defaults, 36 degrees every 0.1 seconds gives one full turn per second in ten steps.
    /// </summary>
    public float rotationDegree = 36;
    
	void Awake () {
        myTransform = transform;
	}


    void OnDisable()
    {
        EndLoadingAnimation();
    }

    public void LoadingContentAnimation()
    {
        // Rotate sets isRotating before its first yield, so a second call cannot start a duplicate
        // coroutine.
        if (!isRotating)
        {
            renderer.enabled = true;
            StartCoroutine("Rotate");
        }
    }

    public void EndLoadingAnimation()
    {
        isRotating = false;
        renderer.enabled = false;
        StopCoroutine("Rotate");
    }

    IEnumerator Rotate()
    {
        isRotating = true;
        while (isRotating)
        {
            yield return new WaitForSeconds(rotationDelay);
            myTransform.Rotate(Vector3.back, rotationDegree);
        }
    }

}
