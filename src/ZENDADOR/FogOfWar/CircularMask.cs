using UnityEngine;
using System.Linq;

namespace ZENDADOR.FogOfWar
{
    class CircularMask : MaskCalcluatorBase
    {
        public CircularMask()
        {
        }
        /// <summary>
        /// Override this function to provide your own mask calculation for real time fog of war map
        /// </summary>
        /// <param name="field"></param>
        /// <param name="map"></param>
        protected override void RealtimeCalculate(FOWFieldData field, FOWMap map)
        {
            var position = field.position;

            // Radius in whole cells, truncated. For example, a radius of 5 with invDeltaX 0.5
            // gives 2.
            int dx = (int)(field.radius * map.invDeltaX);
            int dy = (int)(field.radius * map.invDeltaY);

            int xrsqr = dx * dx;

            // FloorToInt makes positions before beginPosition give negative cells instead of
            // truncating toward zero.
            int originx = Mathf.FloorToInt((position.x - map.beginPosition.x) * map.invDeltaX);
            int originy = Mathf.FloorToInt((position.y - map.beginPosition.y) * map.invDeltaY);

            //relevant area for update
            int xbegin = Mathf.Max(0, originx - dx);
            int ybegin = Mathf.Max(0, originy - dy);
            // End bounds are exclusive, one past origin + d, and capped at the texture size, so
            // SetAsVisible only receives indices inside the texture.
            int xend = Mathf.Min(map.texWidth, originx + dx + 1);
            int yend = Mathf.Min(map.texHeight, originy + dy + 1);

            for (int x = xbegin; x < xend; ++x)
            {
                for (int y = ybegin; y < yend; ++y)
                {
                    int xoffsetsqr = x - originx;
                    xoffsetsqr *= xoffsetsqr;
                    int yoffsetsqr = y - originy;
                    yoffsetsqr *= yoffsetsqr;

                    int distancesqr = xoffsetsqr + yoffsetsqr;
                    // The test is inclusive. With dx 2, offset (2,0) is revealed and (2,1) is not.
                    if (distancesqr <= xrsqr)
                    {
                        map.maskTexture.SetAsVisible(x, y);
                    }
                }
            }
        }

        public override void Release()
        {
            
        }
    }
}
