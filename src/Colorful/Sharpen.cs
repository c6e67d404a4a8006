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
            if(this.Strength == 0.0 || (double)this.Clamp == 0.0) {
                Graphics.Blit((Texture)source, destination);
                return;
            }
            this.Material.SetVector("_Params", new Vector4(this.Strength, this.Clamp, (float)(1.0 / ((double)source.width * 1.0)), (float)(1.0 / ((double)source.height * 1.0))));
            Graphics.Blit((Texture)source, destination, this.Material, (int)this.Mode);
        }
    }
}
