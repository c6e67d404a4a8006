/*
 * Color-correction effect that sends a reference white to its material and renders with the pass
 * chosen by Mode. Reset picks a default white that depends on whether the project uses linear
 * color space.
 */
namespace Colorful {
    using UnityEngine;

    [UnityEngine.HelpURLAttribute("http://docs.effects.example/colorful/doc/color-correction/white-balance.html")]
    [UnityEngine.ExecuteInEditMode]
    [UnityEngine.AddComponentMenu("Colorful FX/Color Correction/White Balance")]
    public class WhiteBalance : BaseEffect {
        public enum BalanceMode {
            Simple,
            Complex
        }

        [UnityEngine.TooltipAttribute("Reference white point or midtone value.")]
        [UnityEngine.ColorUsageAttribute(false)]
        public Color White = new Color(0.5f, 0.5f, 0.5f);

        [UnityEngine.TooltipAttribute("Algorithm used.")]
        public WhiteBalance.BalanceMode Mode = WhiteBalance.BalanceMode.Complex;

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor; in linear space
        /// the default is 0.72974 per channel instead of 0.5.
        /// </summary>
        protected virtual void Reset() {
            if(!CLib.IsLinearColorSpace()) {
                this.White = new Color(0.5f, 0.5f, 0.5f);
            } else {
                this.White = new Color(0.72974f, 0.72974f, 0.72974f);
            }
        }

        protected override void OnRenderImage(RenderTexture source, RenderTexture destination) {
            this.Material.SetColor("_White", this.White);
            // Simple uses pass 0 and Complex pass 1.
            Graphics.Blit(source, destination, this.Material, (int)this.Mode);
        }
    }
}
