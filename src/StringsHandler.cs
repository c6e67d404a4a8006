/// <summary>
/// Every label, one entry a language in LanguagesDetector's order: English, Portuguese.
/// </summary>
public static class StringsHandler {

    /// <summary>
    /// LanguagesDetector yields only 0 or 1, so every array needs both entries, and a new language
    /// means an entry in each array plus a new index in the detector.
    /// </summary>
    public static string[] boost_title_list = { "Boosts", "Bônus" };
    /// <summary>
    /// The seven boost names follow the order of PreferencesGetter.boosts, e.g. name 1 matches
    /// 70seconds and name 4 matches form5.
    /// </summary>
    public static string[] boost_name_1_list = { "70 seconds", "70 segundos" };
    public static string[] boost_name_2_list = { "100 seconds", "100 segundos" };
    public static string[] boost_name_3_list = { "120 seconds", "120 segundos" };
    public static string[] boost_name_4_list = { "From 5", "A partir de 5" };
    public static string[] boost_name_5_list = { "From 10", "A partir de 10" };
    public static string[] boost_name_6_list = { "From 20", "A partir de 20" };
    public static string[] boost_name_7_list = { "Combo", "Combo" };
    public static string[] bt_cancel_list = { "Cancel", "Cancelar" };
    public static string[] makeAPause_list = { "Take a break", "Faça uma pausa" };
    public static string[] bt_continue_list = { "Continue", "Continuar" };
    public static string[] bt_newGame_list = { "New game", "Novo jogo" };
    public static string[] bt_quit_list = { "Quit", "Sair" };
    public static string[] bestScore_list = { "Best score!", "Melhor pontuação!" };
    public static string[] lb_topLevel_list = { "Top level!", "Nível recorde!" };
    public static string[] points_list = { "points", "pontos" };
    /// <summary>
    /// Options_UI_textSetter writes these two on the settings buttons.
    /// </summary>
    public static string[] bt_on_list = { "On", "Ligado" };
    public static string[] bt_off_list = { "Off", "Desligado" };
}
