using System;
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [AddComponentMenu("Image Effects/Cell Image Effect")]
    public class CellImageEffect : MonoBehaviour
    {
        /// <summary>
        /// Static, so every instance shares one material. It is built from the blurShader of
        /// whichever instance first asks. Any instance's OnDisable destroys it, and the next access
        /// rebuilds it.
        /// </summary>
        static Material m_Material = null;
        protected Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material(blurShader);
                }
                return m_Material;
            }
        }

        public Shader blurShader = null;

        /// <summary>
        /// The camera draws into this texture rather than the screen. ImageSetUIRT shows it on a
        /// RawImage.
        /// </summary>
        RenderTexture targetRt;

        #region 迭代次数

        // Blur iterations - larger number means more blur.
        [Range(0, 20)]
        public int iterations = 3;

        // Blur spread for each iteration. Lower values
        // give better looking blur, but require more iterations to
        // get large blurs. Value is usually between 0.5 and 1.0.
        [Range(0.0f, 1.0f)]
        public float blurSpread = 0.6f; //模糊的跨度大小

        #endregion

        protected void OnDisable()
        {
            if (m_Material)
            {
                DestroyImmediate(m_Material);
            }
        }

        protected void OnDestroy()
        {
            // Runs the same cleanup again. The material destroyed in OnDisable now compares equal
            // to null, so it is skipped. The camera keeps targetRt while disabled; it goes here.
            OnDisable();

            if (targetRt != null)
            {
                var camera = GetComponent<Camera>();
                Destroy(camera.targetTexture);
                camera.targetTexture = null;
            }
        }

        private void Awake()
        {
            // Sized once to the screen at Awake. Later resolution changes are not followed.
            targetRt = new RenderTexture(Screen.width, Screen.height, 24); 
            var camera = GetComponent<Camera>();
            camera.targetTexture = targetRt;
        }

        protected void Start()
        {
            // Disable if we don't support image effects
            if (!SystemInfo.supportsImageEffects)
            {
                // Once disabled, OnRenderImage stops, but the camera still draws unblurred into
                // targetRt.
                enabled = false;
                return;
            }

            // Disable the image effect if the shader can't
            // run on the users graphics card
            if (!blurShader || !material.shader.isSupported)
            {
                enabled = false;
                return;
            }
        }

        // Performs one blur iteration.
        public void FourTapCone(RenderTexture source, RenderTexture dest, int iteration)
        {
            // The tap offset grows each pass. With blurSpread 0.6, passes 0, 1 and 2 use 0.5, 1.1
            // and 1.7.
            float off = 0.5f + iteration * blurSpread;

            Graphics.BlitMultiTap(source, dest, material,
                new Vector2(-off, -off),
                new Vector2(-off, off),
                new Vector2(off, off),
                new Vector2(off, -off));
        }

        private void DownSample4x(RenderTexture source, RenderTexture dest)
        {
            float off = 1.0f;//以第0梯度模糊为基础贴图
            Graphics.BlitMultiTap(source, dest, material,
                new Vector2(-off, -off),
                new Vector2(-off, off),
                new Vector2(off, off),
                new Vector2(off, -off));
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // A quarter in each axis, by integer division: 1920x1080 becomes 480x270.
            int rtW = source.width / 4; //降低分辨率
            int rtH = source.height / 4;
            RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0);

            //将屏幕图像复制到缓冲区
            DownSample4x(source, buffer);

            // Blur the small texture
            for (int i = 0; i < iterations; i++)
            {
                RenderTexture buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0);
                FourTapCone(buffer, buffer2, i);
                // The previous buffer is released only after it has been read. With iterations 0,
                // the downsampled image goes out directly.
                RenderTexture.ReleaseTemporary(buffer);
                buffer = buffer2;
            }

            Graphics.Blit(buffer, destination);//复制缓冲区图像到目标缓冲区上
            // Every temporary taken this frame is released here.
            RenderTexture.ReleaseTemporary(buffer);//释放缓冲区
        }
    }
}
