namespace eldanix.Langs {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Lang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lang() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("eldanix.Langs.Lang", typeof(Lang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string app_konfig_title {
            get {
                return ResourceManager.GetString("app_konfig_title", resourceCulture);
            }
        }
        
        public static string app_licencja_title {
            get {
                return ResourceManager.GetString("app_licencja_title", resourceCulture);
            }
        }
        
        public static string app_main_title {
            get {
                return ResourceManager.GetString("app_main_title", resourceCulture);
            }
        }
        
        public static string app_odblist_title {
            get {
                return ResourceManager.GetString("app_odblist_title", resourceCulture);
            }
        }
        
        public static string btn_dodaj {
            get {
                return ResourceManager.GetString("btn_dodaj", resourceCulture);
            }
        }
        
        public static string btn_konfig {
            get {
                return ResourceManager.GetString("btn_konfig", resourceCulture);
            }
        }
        
        public static string btn_licencja {
            get {
                return ResourceManager.GetString("btn_licencja", resourceCulture);
            }
        }
        
        public static string btn_licencja1 {
            get {
                return ResourceManager.GetString("btn_licencja1", resourceCulture);
            }
        }
        
        public static string btn_licencja2 {
            get {
                return ResourceManager.GetString("btn_licencja2", resourceCulture);
            }
        }
        
        public static string btn_lista {
            get {
                return ResourceManager.GetString("btn_lista", resourceCulture);
            }
        }
        
        public static string btn_lista1 {
            get {
                return ResourceManager.GetString("btn_lista1", resourceCulture);
            }
        }
        
        public static string btn_usun_zalacznik {
            get {
                return ResourceManager.GetString("btn_usun_zalacznik", resourceCulture);
            }
        }
        
        public static string btn_wyjscie {
            get {
                return ResourceManager.GetString("btn_wyjscie", resourceCulture);
            }
        }
        
        public static string btn_wyslij {
            get {
                return ResourceManager.GetString("btn_wyslij", resourceCulture);
            }
        }
        
        public static string btn_zalacznik {
            get {
                return ResourceManager.GetString("btn_zalacznik", resourceCulture);
            }
        }
        
        public static string btn_zalacznik_txt {
            get {
                return ResourceManager.GetString("btn_zalacznik_txt", resourceCulture);
            }
        }
        
        public static string btn_zamknij {
            get {
                return ResourceManager.GetString("btn_zamknij", resourceCulture);
            }
        }
        
        public static string btn_zapisz_html {
            get {
                return ResourceManager.GetString("btn_zapisz_html", resourceCulture);
            }
        }
        
        public static string btn_zapisz_konfig {
            get {
                return ResourceManager.GetString("btn_zapisz_konfig", resourceCulture);
            }
        }
        
        public static string btn_zapisz_nag {
            get {
                return ResourceManager.GetString("btn_zapisz_nag", resourceCulture);
            }
        }
        
        public static string btn_zapisz_szablon {
            get {
                return ResourceManager.GetString("btn_zapisz_szablon", resourceCulture);
            }
        }
        
        public static string btn_zapisz_txt {
            get {
                return ResourceManager.GetString("btn_zapisz_txt", resourceCulture);
            }
        }
        
        public static string BtnWybierzToken {
            get {
                return ResourceManager.GetString("BtnWybierzToken", resourceCulture);
            }
        }
        
        public static string chk_zgoda {
            get {
                return ResourceManager.GetString("chk_zgoda", resourceCulture);
            }
        }
        
        public static string error_1 {
            get {
                return ResourceManager.GetString("error_1", resourceCulture);
            }
        }
        
        public static string error_10 {
            get {
                return ResourceManager.GetString("error_10", resourceCulture);
            }
        }
        
        public static string error_11 {
            get {
                return ResourceManager.GetString("error_11", resourceCulture);
            }
        }
        
        public static string error_12 {
            get {
                return ResourceManager.GetString("error_12", resourceCulture);
            }
        }
        
        public static string error_13 {
            get {
                return ResourceManager.GetString("error_13", resourceCulture);
            }
        }
        
        public static string error_14 {
            get {
                return ResourceManager.GetString("error_14", resourceCulture);
            }
        }
        
        public static string error_15 {
            get {
                return ResourceManager.GetString("error_15", resourceCulture);
            }
        }
        
        public static string error_16 {
            get {
                return ResourceManager.GetString("error_16", resourceCulture);
            }
        }
        
        public static string error_17 {
            get {
                return ResourceManager.GetString("error_17", resourceCulture);
            }
        }
        
        public static string error_18 {
            get {
                return ResourceManager.GetString("error_18", resourceCulture);
            }
        }
        
        public static string error_2 {
            get {
                return ResourceManager.GetString("error_2", resourceCulture);
            }
        }
        
        public static string error_3 {
            get {
                return ResourceManager.GetString("error_3", resourceCulture);
            }
        }
        
        public static string error_4 {
            get {
                return ResourceManager.GetString("error_4", resourceCulture);
            }
        }
        
        public static string error_5 {
            get {
                return ResourceManager.GetString("error_5", resourceCulture);
            }
        }
        
        public static string error_6 {
            get {
                return ResourceManager.GetString("error_6", resourceCulture);
            }
        }
        
        public static string error_7 {
            get {
                return ResourceManager.GetString("error_7", resourceCulture);
            }
        }
        
        public static string error_8 {
            get {
                return ResourceManager.GetString("error_8", resourceCulture);
            }
        }
        
        public static string error_9 {
            get {
                return ResourceManager.GetString("error_9", resourceCulture);
            }
        }
        
        public static string header_title {
            get {
                return ResourceManager.GetString("header_title", resourceCulture);
            }
        }
        
        public static string info_firma0 {
            get {
                return ResourceManager.GetString("info_firma0", resourceCulture);
            }
        }
        
        public static string info_firma1 {
            get {
                return ResourceManager.GetString("info_firma1", resourceCulture);
            }
        }
        
        public static string jezyk {
            get {
                return ResourceManager.GetString("jezyk", resourceCulture);
            }
        }
        
        public static string konfig_delay_max {
            get {
                return ResourceManager.GetString("konfig_delay_max", resourceCulture);
            }
        }
        
        public static string konfig_delay_max1 {
            get {
                return ResourceManager.GetString("konfig_delay_max1", resourceCulture);
            }
        }
        
        public static string konfig_delay_min {
            get {
                return ResourceManager.GetString("konfig_delay_min", resourceCulture);
            }
        }
        
        public static string konfig_email {
            get {
                return ResourceManager.GetString("konfig_email", resourceCulture);
            }
        }
        
        public static string konfig_haslo1 {
            get {
                return ResourceManager.GetString("konfig_haslo1", resourceCulture);
            }
        }
        
        public static string konfig_haslo2 {
            get {
                return ResourceManager.GetString("konfig_haslo2", resourceCulture);
            }
        }
        
        public static string konfig_nagl {
            get {
                return ResourceManager.GetString("konfig_nagl", resourceCulture);
            }
        }
        
        public static string konfig_opoznienie {
            get {
                return ResourceManager.GetString("konfig_opoznienie", resourceCulture);
            }
        }
        
        public static string konfig_port {
            get {
                return ResourceManager.GetString("konfig_port", resourceCulture);
            }
        }
        
        public static string konfig_smtp {
            get {
                return ResourceManager.GetString("konfig_smtp", resourceCulture);
            }
        }
        
        public static string lbl_adres {
            get {
                return ResourceManager.GetString("lbl_adres", resourceCulture);
            }
        }
        
        public static string lbl_html {
            get {
                return ResourceManager.GetString("lbl_html", resourceCulture);
            }
        }
        
        public static string lbl_licencja {
            get {
                return ResourceManager.GetString("lbl_licencja", resourceCulture);
            }
        }
        
        public static string lbl_nadawca {
            get {
                return ResourceManager.GetString("lbl_nadawca", resourceCulture);
            }
        }
        
        public static string lbl_temat {
            get {
                return ResourceManager.GetString("lbl_temat", resourceCulture);
            }
        }
        
        public static string lbl_txt {
            get {
                return ResourceManager.GetString("lbl_txt", resourceCulture);
            }
        }
        
        public static string lista_chkc {
            get {
                return ResourceManager.GetString("lista_chkc", resourceCulture);
            }
        }
        
        public static string lista_col1 {
            get {
                return ResourceManager.GetString("lista_col1", resourceCulture);
            }
        }
        
        public static string lista_col2 {
            get {
                return ResourceManager.GetString("lista_col2", resourceCulture);
            }
        }
        
        public static string lista_dodajtxt {
            get {
                return ResourceManager.GetString("lista_dodajtxt", resourceCulture);
            }
        }
        
        public static string lista_pole_email {
            get {
                return ResourceManager.GetString("lista_pole_email", resourceCulture);
            }
        }
        
        public static string lista_pole_nazwa {
            get {
                return ResourceManager.GetString("lista_pole_nazwa", resourceCulture);
            }
        }
        
        public static string log_delay_1 {
            get {
                return ResourceManager.GetString("log_delay_1", resourceCulture);
            }
        }
        
        public static string log_konfig_1 {
            get {
                return ResourceManager.GetString("log_konfig_1", resourceCulture);
            }
        }
        
        public static string log_konfig_2 {
            get {
                return ResourceManager.GetString("log_konfig_2", resourceCulture);
            }
        }
        
        public static string log_konfig_3 {
            get {
                return ResourceManager.GetString("log_konfig_3", resourceCulture);
            }
        }
        
        public static string log_konfig_4 {
            get {
                return ResourceManager.GetString("log_konfig_4", resourceCulture);
            }
        }
        
        public static string log_odbiorca_1 {
            get {
                return ResourceManager.GetString("log_odbiorca_1", resourceCulture);
            }
        }
        
        public static string log_odbiorca_2 {
            get {
                return ResourceManager.GetString("log_odbiorca_2", resourceCulture);
            }
        }
        
        public static string log_otworz_katalog {
            get {
                return ResourceManager.GetString("log_otworz_katalog", resourceCulture);
            }
        }
        
        public static string log_otworz_katalog1 {
            get {
                return ResourceManager.GetString("log_otworz_katalog1", resourceCulture);
            }
        }
        
        public static string log_text_0 {
            get {
                return ResourceManager.GetString("log_text_0", resourceCulture);
            }
        }
        
        public static string log_text_1 {
            get {
                return ResourceManager.GetString("log_text_1", resourceCulture);
            }
        }
        
        public static string log_text_10 {
            get {
                return ResourceManager.GetString("log_text_10", resourceCulture);
            }
        }
        
        public static string log_text_12 {
            get {
                return ResourceManager.GetString("log_text_12", resourceCulture);
            }
        }
        
        public static string log_text_14 {
            get {
                return ResourceManager.GetString("log_text_14", resourceCulture);
            }
        }
        
        public static string log_text_15 {
            get {
                return ResourceManager.GetString("log_text_15", resourceCulture);
            }
        }
        
        public static string log_text_16 {
            get {
                return ResourceManager.GetString("log_text_16", resourceCulture);
            }
        }
        
        public static string log_text_17 {
            get {
                return ResourceManager.GetString("log_text_17", resourceCulture);
            }
        }
        
        public static string log_text_2 {
            get {
                return ResourceManager.GetString("log_text_2", resourceCulture);
            }
        }
        
        public static string log_text_20 {
            get {
                return ResourceManager.GetString("log_text_20", resourceCulture);
            }
        }
        
        public static string log_text_21 {
            get {
                return ResourceManager.GetString("log_text_21", resourceCulture);
            }
        }
        
        public static string log_text_22 {
            get {
                return ResourceManager.GetString("log_text_22", resourceCulture);
            }
        }
        
        public static string log_text_23 {
            get {
                return ResourceManager.GetString("log_text_23", resourceCulture);
            }
        }
        
        public static string log_text_24 {
            get {
                return ResourceManager.GetString("log_text_24", resourceCulture);
            }
        }
        
        public static string log_text_25 {
            get {
                return ResourceManager.GetString("log_text_25", resourceCulture);
            }
        }
        
        public static string log_text_29 {
            get {
                return ResourceManager.GetString("log_text_29", resourceCulture);
            }
        }
        
        public static string log_text_3 {
            get {
                return ResourceManager.GetString("log_text_3", resourceCulture);
            }
        }
        
        public static string log_text_30 {
            get {
                return ResourceManager.GetString("log_text_30", resourceCulture);
            }
        }
        
        public static string log_text_31 {
            get {
                return ResourceManager.GetString("log_text_31", resourceCulture);
            }
        }
        
        public static string log_text_34 {
            get {
                return ResourceManager.GetString("log_text_34", resourceCulture);
            }
        }
        
        public static string log_text_35 {
            get {
                return ResourceManager.GetString("log_text_35", resourceCulture);
            }
        }
        
        public static string log_text_36 {
            get {
                return ResourceManager.GetString("log_text_36", resourceCulture);
            }
        }
        
        public static string log_text_37 {
            get {
                return ResourceManager.GetString("log_text_37", resourceCulture);
            }
        }
        
        public static string log_text_38 {
            get {
                return ResourceManager.GetString("log_text_38", resourceCulture);
            }
        }
        
        public static string log_text_39 {
            get {
                return ResourceManager.GetString("log_text_39", resourceCulture);
            }
        }
        
        public static string log_text_4 {
            get {
                return ResourceManager.GetString("log_text_4", resourceCulture);
            }
        }
        
        public static string log_text_40 {
            get {
                return ResourceManager.GetString("log_text_40", resourceCulture);
            }
        }
        
        public static string log_text_42 {
            get {
                return ResourceManager.GetString("log_text_42", resourceCulture);
            }
        }
        
        public static string log_text_5 {
            get {
                return ResourceManager.GetString("log_text_5", resourceCulture);
            }
        }
        
        public static string log_text_6 {
            get {
                return ResourceManager.GetString("log_text_6", resourceCulture);
            }
        }
        
        public static string log_text_7 {
            get {
                return ResourceManager.GetString("log_text_7", resourceCulture);
            }
        }
        
        public static string log_text_8 {
            get {
                return ResourceManager.GetString("log_text_8", resourceCulture);
            }
        }
        
        public static string log_text_9 {
            get {
                return ResourceManager.GetString("log_text_9", resourceCulture);
            }
        }
        
        public static string log_token_1 {
            get {
                return ResourceManager.GetString("log_token_1", resourceCulture);
            }
        }
        
        public static string log_token_10 {
            get {
                return ResourceManager.GetString("log_token_10", resourceCulture);
            }
        }
        
        public static string log_token_2 {
            get {
                return ResourceManager.GetString("log_token_2", resourceCulture);
            }
        }
        
        public static string log_token_3 {
            get {
                return ResourceManager.GetString("log_token_3", resourceCulture);
            }
        }
        
        public static string log_token_4 {
            get {
                return ResourceManager.GetString("log_token_4", resourceCulture);
            }
        }
        
        public static string log_token_5 {
            get {
                return ResourceManager.GetString("log_token_5", resourceCulture);
            }
        }
        
        public static string log_token_6 {
            get {
                return ResourceManager.GetString("log_token_6", resourceCulture);
            }
        }
        
        public static string log_token_7 {
            get {
                return ResourceManager.GetString("log_token_7", resourceCulture);
            }
        }
        
        public static string log_token_8 {
            get {
                return ResourceManager.GetString("log_token_8", resourceCulture);
            }
        }
        
        public static string log_token_9 {
            get {
                return ResourceManager.GetString("log_token_9", resourceCulture);
            }
        }
        
        public static string log_wybierz_odbiorce {
            get {
                return ResourceManager.GetString("log_wybierz_odbiorce", resourceCulture);
            }
        }
        
        public static string mail_1 {
            get {
                return ResourceManager.GetString("mail_1", resourceCulture);
            }
        }
        
        public static string mail_2 {
            get {
                return ResourceManager.GetString("mail_2", resourceCulture);
            }
        }
        
        public static string mail_3 {
            get {
                return ResourceManager.GetString("mail_3", resourceCulture);
            }
        }
        
        public static string mail_4 {
            get {
                return ResourceManager.GetString("mail_4", resourceCulture);
            }
        }
        
        public static string mail_5 {
            get {
                return ResourceManager.GetString("mail_5", resourceCulture);
            }
        }
        
        public static string mail_6 {
            get {
                return ResourceManager.GetString("mail_6", resourceCulture);
            }
        }
        
        public static string mail_7 {
            get {
                return ResourceManager.GetString("mail_7", resourceCulture);
            }
        }
        
        public static string mail_8 {
            get {
                return ResourceManager.GetString("mail_8", resourceCulture);
            }
        }
        
        public static string msg_czekam {
            get {
                return ResourceManager.GetString("msg_czekam", resourceCulture);
            }
        }
        
        public static string msg_potwierdzenie {
            get {
                return ResourceManager.GetString("msg_potwierdzenie", resourceCulture);
            }
        }
        
        public static string msg_zapisano {
            get {
                return ResourceManager.GetString("msg_zapisano", resourceCulture);
            }
        }
        
        public static string msg_zapisano_html {
            get {
                return ResourceManager.GetString("msg_zapisano_html", resourceCulture);
            }
        }
        
        public static string msg_zapisano_konfig {
            get {
                return ResourceManager.GetString("msg_zapisano_konfig", resourceCulture);
            }
        }
        
        public static string msg_zapisano_nag {
            get {
                return ResourceManager.GetString("msg_zapisano_nag", resourceCulture);
            }
        }
        
        public static string msg_zapisano_txt {
            get {
                return ResourceManager.GetString("msg_zapisano_txt", resourceCulture);
            }
        }
        
        public static string naglowek1 {
            get {
                return ResourceManager.GetString("naglowek1", resourceCulture);
            }
        }
        
        public static string naglowek2 {
            get {
                return ResourceManager.GetString("naglowek2", resourceCulture);
            }
        }

        public static string naglowek3 {
            get {
                return ResourceManager.GetString("naglowek3", resourceCulture);
            }
        }
        
        public static string naglowek4 {
            get {
                return ResourceManager.GetString("naglowek4", resourceCulture);
            }
        }
        
        public static string naglowek5 {
            get {
                return ResourceManager.GetString("naglowek5", resourceCulture);
            }
        }
        
        public static string naglowek6 {
            get {
                return ResourceManager.GetString("naglowek6", resourceCulture);
            }
        }
        
        public static string naglowek7 {
            get {
                return ResourceManager.GetString("naglowek7", resourceCulture);
            }
        }
        
        public static string naglowek8 {
            get {
                return ResourceManager.GetString("naglowek8", resourceCulture);
            }
        }
        
        public static string naglowek9 {
            get {
                return ResourceManager.GetString("naglowek9", resourceCulture);
            }
        }
        
        public static string ostrzezenie {
            get {
                return ResourceManager.GetString("ostrzezenie", resourceCulture);
            }
        }
        
        public static string plik_csv {
            get {
                return ResourceManager.GetString("plik_csv", resourceCulture);
            }
        }
        
        public static string status_blad {
            get {
                return ResourceManager.GetString("status_blad", resourceCulture);
            }
        }
        
        public static string status_blad_info_log {
            get {
                return ResourceManager.GetString("status_blad_info_log", resourceCulture);
            }
        }
        
        public static string status_gotowy {
            get {
                return ResourceManager.GetString("status_gotowy", resourceCulture);
            }
        }
        
        public static string status_wysylanie {
            get {
                return ResourceManager.GetString("status_wysylanie", resourceCulture);
            }
        }
        
        public static string status_zakonczono {
            get {
                return ResourceManager.GetString("status_zakonczono", resourceCulture);
            }
        }
        
        public static string tekst_licencji0 {
            get {
                return ResourceManager.GetString("tekst_licencji0", resourceCulture);
            }
        }
        
        public static string tekst_licencji1 {
            get {
                return ResourceManager.GetString("tekst_licencji1", resourceCulture);
            }
        }
        
        public static string tekst_licencji2 {
            get {
                return ResourceManager.GetString("tekst_licencji2", resourceCulture);
            }
        }
        
        public static string txt_licencja_blad {
            get {
                return ResourceManager.GetString("txt_licencja_blad", resourceCulture);
            }
        }
        
        public static string txt_licencja_blad_dane {
            get {
                return ResourceManager.GetString("txt_licencja_blad_dane", resourceCulture);
            }
        }
        
        public static string txt_licencja_blad_naglowek {
            get {
                return ResourceManager.GetString("txt_licencja_blad_naglowek", resourceCulture);
            }
        }
        
        public static string txt_licencja_brak {
            get {
                return ResourceManager.GetString("txt_licencja_brak", resourceCulture);
            }
        }
        
        public static string txt_licencja_niepoprawna {
            get {
                return ResourceManager.GetString("txt_licencja_niepoprawna", resourceCulture);
            }
        }
        
        public static string txt_nazwa_zalacznika {
            get {
                return ResourceManager.GetString("txt_nazwa_zalacznika", resourceCulture);
            }
        }
        
        public static string TxtTokenSciezka {
            get {
                return ResourceManager.GetString("TxtTokenSciezka", resourceCulture);
            }
        }
        
        public static string uwaga_plik_info1 {
            get {
                return ResourceManager.GetString("uwaga_plik_info1", resourceCulture);
            }
        }
        
        public static string uwaga_plik_info2 {
            get {
                return ResourceManager.GetString("uwaga_plik_info2", resourceCulture);
            }
        }
    }
}
