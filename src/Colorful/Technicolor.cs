/*
 * Color-correction effect that uploads inverted exposure and balance values plus a blend amount to
 * its material, then blits the source through it every frame.
 */
namespace Colorful {
    using UnityEngine;

    [UnityEngine.HelpURLAttribute("http://docs.effects.example/colorful/doc/color-correction/technicolor.html")]
    [UnityEngine.ExecuteInEditMode]
    [UnityEngine.AddComponentMenu("Colorful FX/Color Correction/Technicolor")]
    public class Technicolor : BaseEffect {
        [UnityEngine.RangeAttribute(0f, 8f)]
        public float Exposure = 4f;

        public Vector3 Balance = new Vector3(0.25f, 0.25f, 0.25f);

        [UnityEngine.RangeAttribute(0f, 1f)]
        [UnityEngine.TooltipAttribute("Blending factor.")]
        public float Amount = 0.5f;


        protected override void OnRenderImage(RenderTexture source, RenderTexture destination) {
            // Exposure is inverted before upload: the default 4 gives 4, the maximum 8 gives 0.
            this.Material.SetFloat("_Exposure", 8f - this.Exposure);
            // Each balance channel is inverted too, so the default 0.25 becomes 0.75.
            this.Material.SetVector("_Balance", Vector3.one - this.Balance);
            this.Material.SetFloat("_Amount", this.Amount);
            Graphics.Blit(source, destination, this.Material);
        }
    }
}
