/*
 * Animates a Colorful HueSaturationValue effect on the same object toward a chosen hue, saturation
 * and value offset, moving each channel by at most one unit per frame. Seven preset triples are
 * picked at random without repeats. Once all seven have been used, the effect fades back to zero
 * and the pool refills. Callers start a colour with AssigneColorization or SetColorization, and
 * Update carries it out. ResetEverithing stops any animation and clears the effect at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Colorful;

public class ScreensColorization : MonoBehaviour {

    /// <summary>
    /// Each triple holds the target hue, saturation and value offsets in that order, as
    /// SetColorization reads them.
    /// </summary>
    private List<float> colorTransparent = new List<float> { 0, 0, 0 };
    private List<float> color1 = new List<float> { -10, 0, 0 };
    private List<float> color2 = new List<float> { -25, -20, 0 };
    private List<float> color3 = new List<float> { -160, 0, 0 };
    private List<float> color4 = new List<float> { 15, 0, 0 };
    private List<float> color5 = new List<float> { 155, -20, -10 };
    private List<float> color6 = new List<float> { 95, -30, -10 };
    private List<float> color7 = new List<float> { 138, -30, -5 };
    private float differenceHue;
    private float differenceSaturation;
    private float differenceValue;
    /// <summary>
    /// True while Update still has to move the effect toward the difference fields.
    /// </summary>
    private bool isToAnimateSaturation;

    private List<List<float>> colors = new List<List<float>>();
    /// <summary>
    /// Indices into colors that have not been used yet in the current cycle.
    /// </summary>
    private List<int> indexUsable = new List<int>();

    // Use this for initialization
    void Start () {
        isToAnimateSaturation = false;
        differenceHue = 0;
        differenceSaturation = 0;
        differenceValue = 0;

        // The order here fixes the indices 0 to 6 that indexUsable refers to.
        colors.Add(color1);
        colors.Add(color2);
        colors.Add(color3);
        colors.Add(color4);
        colors.Add(color5);
        colors.Add(color6);
        colors.Add(color7);

        // Starts an animation back to zero from whatever values the effect already had, rather
        // than setting them directly.
        SetColorization(colorTransparent);
        RegenerateIndexUsable();
    }
	
	// Update is called once per frame
	void Update () {
        // The animation stops only when all three channels equal their targets exactly.
        if (isToAnimateSaturation) {
            if (GetComponent<HueSaturationValue>().MasterHue == differenceHue && GetComponent<HueSaturationValue>().MasterSaturation == differenceSaturation
                && GetComponent<HueSaturationValue>().MasterValue == differenceValue) {
                print("COLORIZED "); isToAnimateSaturation = false;
            } else {
                print("COLORIZING ");
                // Each channel moves one unit per frame, or only the remaining gap when that gap
                // is below one, so it never overshoots. For example, hue goes from 0 to color3's
                // -160 in 160 frames, and toward 2.5 it goes 1, 2, then 2.5.
                if (differenceHue > GetComponent<HueSaturationValue>().MasterHue) {
                    if (differenceHue - GetComponent<HueSaturationValue>().MasterHue < 1) {
                        GetComponent<HueSaturationValue>().MasterHue += differenceHue - GetComponent<HueSaturationValue>().MasterHue;
                    } else {
                        GetComponent<HueSaturationValue>().MasterHue += 1;
                    }
                } else {
                    if (GetComponent<HueSaturationValue>().MasterHue - differenceHue < 1) {
                        GetComponent<HueSaturationValue>().MasterHue -= GetComponent<HueSaturationValue>().MasterHue - differenceHue;
                    } else {
                        GetComponent<HueSaturationValue>().MasterHue -= 1;
                    }
                }

                if (differenceSaturation > GetComponent<HueSaturationValue>().MasterSaturation) {
                    if (differenceSaturation - GetComponent<HueSaturationValue>().MasterSaturation < 1) {
                        GetComponent<HueSaturationValue>().MasterSaturation += differenceSaturation - GetComponent<HueSaturationValue>().MasterSaturation;
                    } else {
                        GetComponent<HueSaturationValue>().MasterSaturation += 1;
                    }
                } else {
                    if (GetComponent<HueSaturationValue>().MasterSaturation - differenceSaturation < 1) {
                        GetComponent<HueSaturationValue>().MasterSaturation -= GetComponent<HueSaturationValue>().MasterSaturation - differenceSaturation;
                    } else {
                        GetComponent<HueSaturationValue>().MasterSaturation -= 1;
                    }
                }


                if (differenceValue > GetComponent<HueSaturationValue>().MasterValue) {
                    if (differenceValue - GetComponent<HueSaturationValue>().MasterValue < 1) {
                        GetComponent<HueSaturationValue>().MasterValue += differenceValue - GetComponent<HueSaturationValue>().MasterValue;
                    } else {
                        GetComponent<HueSaturationValue>().MasterValue += 1;
                    }
                } else {
                    if (GetComponent<HueSaturationValue>().MasterValue - differenceValue < 1) {
                        GetComponent<HueSaturationValue>().MasterValue -= GetComponent<HueSaturationValue>().MasterValue - differenceValue;
                    } else {
                        GetComponent<HueSaturationValue>().MasterValue -= 1;
                    }
                }
            }
        }
    }

    public void ResetEverithing() {
        isToAnimateSaturation = false;
        differenceHue = 0;
        differenceSaturation = 0;
        differenceValue = 0;

        // Unlike SetColorization, this writes zero into the effect immediately, with no animation.
        SetTransparent();
        RegenerateIndexUsable();
    }

    public void RegenerateIndexUsable() {
        if (indexUsable.Count > 0) {
            indexUsable.Clear();
        }
        // The bound of 7 must match the number of presets added to colors in Start.
        for (int i = 0; i < 7; i++) {
            indexUsable.Add(i);
        }
    }

    public void AssigneColorization() {
        // After all seven presets have been drawn, this call refills the pool and fades the effect
        // back to zero, and the next call starts a new cycle.
        if (indexUsable.Count ==0) {
            RegenerateIndexUsable();
            SetColorization(colorTransparent);
        } else {
            // Random.Range with integers excludes the upper bound, so this picks any remaining
            // position. Removing the value afterwards keeps the same preset from repeating within
            // a cycle.
            int random = indexUsable[Random.Range(0, indexUsable.Count)];
            print("INDEXXXXX = " + random);
            indexUsable.Remove(random);
            SetColorization(colors[random]);
        }
    }
    

    /// <summary>
    /// Expects at least three entries. It only records the targets and sets the flag, leaving the
    /// change itself to Update.
    /// </summary>
    public void SetColorization(List<float> colorToAssigne) {
        differenceHue = colorToAssigne[0];
        differenceSaturation = colorToAssigne[1];
        differenceValue = colorToAssigne[2];
        print("HUE DIFF " + differenceHue);
        print("SATURATION " + differenceSaturation);
        print("VALUE " + differenceValue);
        isToAnimateSaturation = true;
    }

    public void SetTransparent() {
        GetComponent<HueSaturationValue>().MasterHue = 0;
        GetComponent<HueSaturationValue>().MasterSaturation = 0;
        GetComponent<HueSaturationValue>().MasterValue = 0;
    }

}
