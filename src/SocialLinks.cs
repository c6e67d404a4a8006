/*
 * Opens the store pages for rating and for the ad-free purchase with Application.OpenURL, taking
 * the addresses from public static fields.
 */
using UnityEngine;

public static class SocialLinks {

    public static string rateLink = "market://details?id=com.example.numbers";
    public static string appPurchaseLink = "market://details?id=com.example.numbers.noads";

    public static void OpenRateLink () {
        Application.OpenURL (rateLink);
    }

    public static void OpenAppPurchase () {
        Application.OpenURL (appPurchaseLink);
    }
}
