// Stands in for the part of the Colorful effects library that the game's effects build on: a
// material per effect, passed its parameters, and a blit through it (Graphics stands in for drawing).
using UnityEngine;

namespace Colorful {

    public class BaseEffect : MonoBehaviour {
        public Shader Shader;
        protected Material m_Material;

        public Material Material {
            get {
                if (m_Material == null) {
                    m_Material = new Material (Shader);
                }
                return m_Material;
            }
        }

        protected virtual void OnRenderImage (RenderTexture source, RenderTexture destination) {
            Graphics.Blit (source, destination);
        }
    }

    public class LookupFilter3D : BaseEffect {
        public Texture2D LookupTexture;

        protected override void OnRenderImage (RenderTexture source, RenderTexture destination) {
            if (LookupTexture == null) {
                Graphics.Blit (source, destination);
                return;
            }
            Material.SetTexture ("_LookupTex", LookupTexture);
            Graphics.Blit (source, destination, Material);
        }
    }

    public class Vintage {
        public enum InstragramFilter { Off, Aden }
    }

    public class HueSaturationValue : BaseEffect {
        public float MasterHue, MasterSaturation, MasterValue;

        protected override void OnRenderImage (RenderTexture source, RenderTexture destination) {
            Material.SetVector ("_Master", new Vector4 (MasterHue / 360f, MasterSaturation / 100f, MasterValue / 100f, 0));
            Graphics.Blit (source, destination, Material);
        }
    }

    public static class CLib {
        public static bool IsLinearColorSpace () {
            return QualitySettings.activeColorSpace == ColorSpace.Linear;
        }
    }
}
