using UnityEngine;

namespace ZENDADOR.FogOfWar
{
    static class FOWUtils
    {
        /// <summary>
        /// Draw gizmos for fog of war map
        /// </summary>
        /// <param name="position">world position</param>
        /// <param name="xSize">world x size</param>
        /// <param name="ySize">world y size</param>
        /// <param name="texWidth">texture width</param>
        /// <param name="texHeight">texture height</param>
        /// <param name="heightRange">raycasting height range</param>
        public static void DrawFogOfWarGizmos(Vector3 position, float xSize, float ySize, int texWidth, int texHeight, float heightRange)
        {
            // A non-positive height range draws nothing, even when the sizes are valid.
            if (heightRange <= 0)
            {
                return;
            }
            // This also guards the divisions below against zero texture sizes.
            if (xSize <= 0 || ySize <= 0 || texWidth <= 0 || texHeight <= 0)
            {
                return;
            }
            Gizmos.color = Color.green;

            // World size of one cell. For example, an xSize of 100 over 50 texels gives 2 units
            // per cell.
            float deltaX = xSize / texWidth;
            float deltaY = ySize / texHeight;

            // position is the centre of the map, so the grid starts at its lower-left corner.
            Vector3 beginPosition = position - new Vector3(xSize / 2, ySize / 2, 0);
            //draw vertical lines
            for (int x = 0; x <= texWidth; ++x)
            {
                // The loop bound is inclusive, so texWidth cells get texWidth + 1 lines and both
                // outer edges are drawn.
                Vector3 begin = beginPosition + new Vector3(x * deltaX, 0, 0);
                Vector3 end = beginPosition + new Vector3(x * deltaX, ySize, 0);
                Gizmos.DrawLine(begin, end);
            }
            //draw horizontal lines
            for (int y = 0; y <= texHeight; ++y)
            {
                Vector3 begin = beginPosition + new Vector3(0, y * deltaY, 0);
                Vector3 end = beginPosition + new Vector3(xSize, y * deltaY, 0);
                Gizmos.DrawLine(begin, end);
            }
            //draw the box
            Gizmos.color = Color.blue;
            Gizmos.DrawWireCube(position, new Vector3(xSize, ySize, 0));
        }

        /// <summary>
        /// Check if a cell is a obstacle
        /// </summary>
        /// <param name="beginx"></param>
        /// <param name="beginy"></param>
        /// <param name="deltax"></param>
        /// <param name="deltay"></param>
        /// <param name="heightRange"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool IsObstacle(float beginx, float beginy, float deltax, float deltay, float heightRange, int x, int y)
        {
            // Samples the cell centre. For example, with beginx 0, deltax 2 and x 3, posx is 7.
            float posx = beginx + x * deltax + deltax * 0.5f;
            float posy = beginy + y * deltay + deltay * 0.5f;
            //cast ray so we get height field
            Ray ray = new Ray(new Vector3(posx, beginy + heightRange, posy), Vector3.down);
            // Any collider hit within heightRange of the ray's origin marks the cell as an
            // obstacle.
            if (Physics.Raycast(ray, heightRange))
            {
                return true;
            }
            return false;
        }
    }
}
