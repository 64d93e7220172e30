/*
 * Copies one frame of this object's camera target RenderTexture into a same-sized Texture2D, after
 * waiting fifteen end-of-frame points. The camera must have a targetTexture.
 */
using System.Collections;
using UnityEngine;

public class CameraCapture : MonoBehaviour
{
    public Texture2D texture;
    private Camera cam;

    void Start()
    {
        cam = GetComponent<Camera>();
        texture = new Texture2D(cam.targetTexture.width, cam.targetTexture.height);
        StartCoroutine(RetrieveTexture());
    }

    private IEnumerator RetrieveTexture()
    {
        for (float i = 0; i < 15; i += 1f)
        {
            yield return new WaitForEndOfFrame();
        }
        // ReadPixels reads from the active RenderTexture, so the camera's target is made active
        // and the previous one is restored afterwards.
        RenderTexture currentRT = RenderTexture.active;
        RenderTexture.active = cam.targetTexture;
        texture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);
        texture.Apply();
        RenderTexture.active = currentRT;
        yield return null;
    }
}
