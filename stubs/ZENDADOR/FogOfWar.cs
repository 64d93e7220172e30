// Stand-in for the rest of the fog-of-war package: the mask calculator's base, the field and map
// data, and the mask texture as a grid of visible cells.
using UnityEngine;

namespace ZENDADOR.FogOfWar
{
    public abstract class MaskCalcluatorBase
    {
        public void Calculate(FOWFieldData field, FOWMap map)
        {
            RealtimeCalculate(field, map);
        }

        protected abstract void RealtimeCalculate(FOWFieldData field, FOWMap map);

        public abstract void Release();
    }

    public class FOWFieldData
    {
        public Vector3 position;
        public float radius;
    }

    public class FOWMap
    {
        public Vector3 beginPosition;
        public float invDeltaX;
        public float invDeltaY;
        public int texWidth;
        public int texHeight;
        public FOWMaskTexture maskTexture;
    }

    public class FOWMaskTexture
    {
        readonly bool[,] visible;

        public FOWMaskTexture(int width, int height)
        {
            visible = new bool[width, height];
        }

        public void SetAsVisible(int x, int y)
        {
            visible[x, y] = true;
        }

        public bool IsVisible(int x, int y)
        {
            return visible[x, y];
        }
    }
}
