using UnityEngine;

/// <summary>
/// The index of the device's language in StringsHandler's lists: Portuguese 1, any other 0.
/// </summary>
public class LanguagesDetector {

    public static int languageToUse = Application.systemLanguage == SystemLanguage.Portuguese ? 1 : 0;
}
