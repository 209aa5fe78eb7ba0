/*
 * Keeps the main camera's field of view times aspect constant, captured at Start.
 */
using UnityEngine;


public class CameraAspect : MonoBehaviour {

	public float defaultWidth;

    void Start()
    {
        defaultWidth = Camera.main.fieldOfView * Camera.main.aspect;
    }

    void Update()
    {
        Camera.main.fieldOfView = defaultWidth / Camera.main.aspect;
    }
}
