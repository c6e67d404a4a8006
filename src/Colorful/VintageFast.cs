/*
 * Applies a named preset as a 3D lookup table, loading its texture from Resources only when the
 * chosen filter changes and leaving the grading itself to the base lookup filter.
 */
namespace Colorful {
    using UnityEngine;

    [UnityEngine.HelpURLAttribute("http://docs.effects.example/colorful/doc/color-correction/vintage-fast.html")]
    [UnityEngine.ExecuteInEditMode]
    [UnityEngine.AddComponentMenu("Colorful FX/Color Correction/Vintage (Fast)")]
    public class VintageFast : LookupFilter3D {
        public Vintage.InstragramFilter Filter;

        protected Vintage.InstragramFilter m_CurrentFilter;

        protected override void OnRenderImage(RenderTexture source, RenderTexture destination) {
            // m_CurrentFilter remembers the last applied choice, so the load runs once per change
            // rather than every frame.
            if(this.Filter != this.m_CurrentFilter) {
                this.m_CurrentFilter = this.Filter;
                if(this.Filter == Vintage.InstragramFilter.Off) {
                    this.LookupTexture = null;
                } else {
                    // The path is the enum member's name under InstagramFast; a member X loads
                    // InstagramFast/X.
                    this.LookupTexture = Resources.Load<Texture2D>("InstagramFast/" + this.Filter.ToString());
                }
            }
            base.OnRenderImage(source, destination);
        }
    }
}
