/*
 * At Start, shows the assigned camera's target texture on this object's RawImage; skipped when no
 * camera is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSetUIRT : MonoBehaviour {
    public Camera uiCamera;
    void Start () {
		if(uiCamera != null)
        {
            var rt = uiCamera.targetTexture;
            var rawImg = GetComponent<RawImage>();
            rawImg.texture = rt;
        }
	}
}
