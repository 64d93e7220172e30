using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the scene's UI root: opens and closes the panels, one under each UILogicGlobalEnum, in the
/// main canvas or the top and show layers above it.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager self;

    public GameObject mainCanvas;
    public GameObject topCanvas;
    public GameObject showCanvas;

    private Dictionary<UILogicGlobalEnum, UILogicBase> _uiLogics = new Dictionary<UILogicGlobalEnum, UILogicBase>();

    void Awake()
    {
        self = this;
    }

    public GameObject GetMainCanvasObj()
    {
        return mainCanvas;
    }

    /// <summary>
    /// Opens the panel under the main canvas; a panel already open under e is returned as it is.
    /// </summary>
    public UILogicBase CreateUILogic(UILogicGlobalEnum e)
    {
        return CreateUILogicIn(e, mainCanvas);
    }

    public UILogicBase CreateUILogicInTop(UILogicGlobalEnum e)
    {
        return CreateUILogicIn(e, topCanvas);
    }

    public UILogicBase CreateUILogicInShow(UILogicGlobalEnum e)
    {
        return CreateUILogicIn(e, showCanvas);
    }

    private UILogicBase CreateUILogicIn(UILogicGlobalEnum e, GameObject layer)
    {
        UILogicBase logic;
        if (_uiLogics.TryGetValue(e, out logic) && logic != null)
        {
            return logic;
        }
        var prefab = Resources.Load<GameObject>(InfoUILogicToPrefab.data[e]);
        logic = InstantiatePrefab(prefab, layer.transform).GetComponent<UILogicBase>();
        _uiLogics[e] = logic;
        return logic;
    }

    /// <summary>
    /// Destroys the panel kept under e, if any.
    /// </summary>
    public void DestoryUILogic(UILogicGlobalEnum e)
    {
        UILogicBase logic;
        if (_uiLogics.TryGetValue(e, out logic))
        {
            _uiLogics.Remove(e);
            if (logic != null)
            {
                Destroy(logic.gameObject);
            }
        }
    }

    public GameObject InstantiatePrefab(GameObject go, Transform parent)
    {
        return Instantiate(go, parent);
    }
}
