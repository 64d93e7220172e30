// Stand-in for the Unity engine's cameras and renderer: nothing is drawn; each type keeps what the
// code reads, and Gizmos keeps what it was asked to draw.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public RenderTexture targetTexture;
        public float orthographicSize = 5f;

        /// <summary>
        /// The camera tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                var go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        float PixelsPerUnit
        {
            get { return Screen.height / (2 * orthographicSize); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3((position.x - centre.x) * PixelsPerUnit + Screen.width / 2f, (position.y - centre.y) * PixelsPerUnit + Screen.height / 2f, position.z - centre.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit + centre.x, (position.y - Screen.height / 2f) / PixelsPerUnit + centre.y, position.z + centre.z);
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        /// <summary>
        /// Host-facing: how many temporaries are out.
        /// </summary>
        public static int temporaryCount;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public static RenderTexture GetTemporary(int width, int height, int depth)
        {
            temporaryCount++;
            return new RenderTexture(width, height, depth);
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            temporaryCount--;
        }
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The render texture that the last ReadPixels read.
        /// </summary>
        public Texture readFrom;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            readFrom = RenderTexture.active;
        }

        public void Apply()
        {
        }
    }

    public class Shader : Object
    {
        public bool isSupported = true;
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static readonly List<(Color color, Vector3 from, Vector3 to)> lines = new List<(Color, Vector3, Vector3)>();
        public static readonly List<(Color color, Vector3 center, Vector3 size)> wireCubes = new List<(Color, Vector3, Vector3)>();

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            lines.Add((color, from, to));
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
            wireCubes.Add((color, center, size));
        }
    }
}
