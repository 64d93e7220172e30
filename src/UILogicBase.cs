/*
 * Common base for the UI panels; it adds only a parameterless callback delegate type.
 */
using UnityEngine;

public class UILogicBase : MonoBehaviour
{
    public delegate void OnClickCallBack();
}
