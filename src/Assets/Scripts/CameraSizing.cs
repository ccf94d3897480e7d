/*
 * Sets the orthographic camera size once at start, first from exact resolutions and then from
 * aspect-ratio bands; any other screen keeps the camera's existing size.
 */
using UnityEngine;

public class CameraSizing : MonoBehaviour
{

	void Start()
	{
	  float screenRatio = (float)Screen.width/(float)Screen.height;
	  
    if (Screen.width == 480 && Screen.height == 320)
    {
      Camera.main.orthographicSize = 10.5f;
    }
    else if (Screen.width == 960 && Screen.height == 640)
    {
      Camera.main.orthographicSize = 10.5f;
    }
    else if (Screen.width == 1024 && Screen.height == 768)
    {
      Camera.main.orthographicSize = 11;
    }
    // 16:9
    else if (screenRatio > 1.74f && screenRatio < 1.8f)
    {
      Camera.main.orthographicSize = 10.5f;
    }
    else if (screenRatio > 1.47f && screenRatio < 1.53f)
    {
      Camera.main.orthographicSize = 10.5f;
    }
    else if (screenRatio > 1.3f && screenRatio < 1.36f)
    {
      Camera.main.orthographicSize = 11;
    }
  }
  
	void Update()
	{
	
	}
}
