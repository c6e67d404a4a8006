/*
 * Post-processing effect that sharpens the frame with one of two shader passes and hands strength,
 * clamp and texel size to the material. When either Strength or Clamp is zero, the source is
 * copied unchanged.
 */
namespace Colorful {
    using UnityEngine;

    [UnityEngine.HelpURLAttribute("http://docs.effects.example/colorful/doc/other-effects/sharpen.html")]
    [UnityEngine.ExecuteInEditMode]
    [UnityEngine.AddComponentMenu("Colorful FX/Other Effects/Sharpen")]
    public class Sharpen : BaseEffect {
        public enum Algorithm {
            TypeA,
            TypeB
        }

        [UnityEngine.TooltipAttribute("Sharpening algorithm to use.")]
        public Sharpen.Algorithm Mode = Sharpen.Algorithm.TypeB;

        [UnityEngine.RangeAttribute(0f, 5f)]
        [UnityEngine.TooltipAttribute("Sharpening Strength.")]
        public float Strength = 0.6f;

        [UnityEngine.RangeAttribute(0f, 1f)]
        [UnityEngine.TooltipAttribute("Limits the amount of sharpening a pixel will receive.")]
        public float Clamp = 0.05f;

        protected override void OnRenderImage(RenderTexture source, RenderTexture destination) {
            if(this.Strength == 0f || this.Clamp == 0f) {
                Graphics.Blit(source, destination);
                return;
            }
            // The z and w components are the reciprocal of the source size, e.g. 1/1920 and 1/1080
            // for a 1920x1080 source.
            this.Material.SetVector("_Params", new Vector4(this.Strength, this.Clamp, 1f / source.width, 1f / source.height));
            // The enum's integer value picks the pass: TypeA is pass 0, TypeB pass 1.
            Graphics.Blit(source, destination, this.Material, (int)this.Mode);
        }
    }
}
