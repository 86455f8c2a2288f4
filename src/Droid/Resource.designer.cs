#pragma warning disable 1591

namespace DorlaTor.Droid {
	
	
	/// <summary>
	///  Wrapper class for Xamarin.Android.Resource.designer.cs
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int contact = 2130837504;
            
			// aapt resource value: 0x7f020001
			public const int contactus = 2130837505;
            
			// aapt resource value: 0x7f020002
			public const int elearning_comply = 2130837506;
            
			// aapt resource value: 0x7f020003
			public const int elearning_gifts_hospitalities_expenses = 2130837507;
            
			// aapt resource value: 0x7f020004
			public const int elearning_jointpurchase = 2130837508;
            
			// aapt resource value: 0x7f020005
			public const int elearning_privacyworld = 2130837509;
            
			// aapt resource value: 0x7f020006
			public const int podcast_iconN = 2130837510;
            
			// aapt resource value: 0x7f020007
			public const int speakup = 2130837511;
            
			// aapt resource value: 0x7f020008
			public const int trade_association = 2130837512;
            
			// aapt resource value: 0x7f020009
			public const int video_iconN = 2130837513;
            
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f090000
			public const int contacts = 2131296256;
            
			// aapt resource value: 0x7f090001
			public const int content = 2131296257;
            
			// aapt resource value: 0x7f090002
			public const int content_frame = 2131296258;
            
			// aapt resource value: 0x7f090003
			public const int contenttitle = 2131296259;
            
			// aapt resource value: 0x7f090004
			public const int documents = 2131296260;
            
			// aapt resource value: 0x7f090005
			public const int home = 2131296261;
            
			// aapt resource value: 0x7f090006
			public const int image_view = 2131296262;
            
			// aapt resource value: 0x7f090007
			public const int language = 2131296263;
            
			// aapt resource value: 0x7f090008
			public const int learn = 2131296264;
            
			// aapt resource value: 0x7f090009
			public const int list = 2131296265;
            
			// aapt resource value: 0x7f09000a
			public const int podcasts = 2131296266;
            
			// aapt resource value: 0x7f09000b
			public const int text = 2131296267;
            
			// aapt resource value: 0x7f09000c
			public const int type = 2131296268;
            
			// aapt resource value: 0x7f09000d
			public const int videos = 2131296269;
            
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0a0000
			public const int abc_action_bar_title_item = 2131361792;
            
			// aapt resource value: 0x7f0a0001
			public const int abc_action_bar_up_container = 2131361793;
            
			// aapt resource value: 0x7f0a0002
			public const int abc_action_bar_view_list_nav_layout = 2131361794;
            
			// aapt resource value: 0x7f0a0003
			public const int abc_action_menu_item_layout = 2131361795;
            
			// aapt resource value: 0x7f0a0004
			public const int abc_action_menu_layout = 2131361796;
            
			// aapt resource value: 0x7f0a0005
			public const int abc_action_mode_bar = 2131361797;
            
			// aapt resource value: 0x7f0a0006
			public const int abc_action_mode_close_item_material = 2131361798;
            
			// aapt resource value: 0x7f0a0007
			public const int abc_activity_chooser_view = 2131361799;
            
			// aapt resource value: 0x7f0a0008
			public const int abc_activity_chooser_view_list_item = 2131361800;
            
			// aapt resource value: 0x7f0a0009
			public const int abc_alert_dialog_button_bar_material = 2131361801;
            
			// aapt resource value: 0x7f0a000a
			public const int abc_alert_dialog_material = 2131361802;
            
			// aapt resource value: 0x7f0a000b
			public const int abc_alert_dialog_title_material = 2131361803;
            
			// aapt resource value: 0x7f0a000c
			public const int abc_dialog_title_material = 2131361804;
            
			// aapt resource value: 0x7f0a000d
			public const int abc_expanded_menu_layout = 2131361805;
            
			// aapt resource value: 0x7f0a000e
			public const int abc_list_menu_item_checkbox = 2131361806;
            
			// aapt resource value: 0x7f0a000f
			public const int abc_list_menu_item_icon = 2131361807;
            
			// aapt resource value: 0x7f0a0010
			public const int abc_list_menu_item_layout = 2131361808;
            
			// aapt resource value: 0x7f0a0011
			public const int abc_list_menu_item_radio = 2131361809;
            
			// aapt resource value: 0x7f0a0012
			public const int abc_popup_menu_header_item_layout = 2131361810;
            
			// aapt resource value: 0x7f0a0013
			public const int abc_popup_menu_item_layout = 2131361811;
            
			// aapt resource value: 0x7f0a0014
			public const int abc_screen_content_include = 2131361812;
            
			// aapt resource value: 0x7f0a0015
			public const int abc_screen_simple = 2131361813;
            
			// aapt resource value: 0x7f0a0016
			public const int abc_screen_simple_overlay_action_mode = 2131361814;
            
			// aapt resource value: 0x7f0a0017
			public const int abc_screen_toolbar = 2131361815;
            
			// aapt resource value: 0x7f0a0018
			public const int abc_search_dropdown_item_icons_2line = 2131361816;
            
			// aapt resource value: 0x7f0a0019
			public const int abc_search_view = 2131361817;
            
			// aapt resource value: 0x7f0a001a
			public const int abc_select_dialog_material = 2131361818;
            
			// aapt resource value: 0x7f0a001b
			public const int bb_bottom_bar_item_container = 2131361819;
            
			// aapt resource value: 0x7f0a001c
			public const int bb_bottom_bar_item_container_tablet = 2131361820;
            
			// aapt resource value: 0x7f0a001d
			public const int bb_bottom_bar_item_fixed = 2131361821;
            
			// aapt resource value: 0x7f0a001e
			public const int bb_bottom_bar_item_fixed_tablet = 2131361822;
            
			// aapt resource value: 0x7f0a001f
			public const int bb_bottom_bar_item_shifting = 2131361823;
            
			// aapt resource value: 0x7f0a0020
			public const int BppWebFragment = 2131361824;
            
			// aapt resource value: 0x7f0a0021
			public const int design_bottom_navigation_item = 2131361825;
            
			// aapt resource value: 0x7f0a0022
			public const int design_bottom_sheet_dialog = 2131361826;
            
			// aapt resource value: 0x7f0a0023
			public const int design_layout_snackbar = 2131361827;
            
			// aapt resource value: 0x7f0a0024
			public const int design_layout_snackbar_include = 2131361828;
            
			// aapt resource value: 0x7f0a0025
			public const int design_layout_tab_icon = 2131361829;
            
			// aapt resource value: 0x7f0a0026
			public const int design_layout_tab_text = 2131361830;
            
			// aapt resource value: 0x7f0a0027
			public const int design_menu_item_action_area = 2131361831;
            
			// aapt resource value: 0x7f0a0028
			public const int design_navigation_item = 2131361832;
            
			// aapt resource value: 0x7f0a0029
			public const int design_navigation_item_header = 2131361833;
            
			// aapt resource value: 0x7f0a002a
			public const int design_navigation_item_separator = 2131361834;
            
			// aapt resource value: 0x7f0a002b
			public const int design_navigation_item_subheader = 2131361835;
            
			// aapt resource value: 0x7f0a002c
			public const int design_navigation_menu = 2131361836;
            
			// aapt resource value: 0x7f0a002d
			public const int design_navigation_menu_item = 2131361837;
            
			// aapt resource value: 0x7f0a002e
			public const int design_text_input_password_icon = 2131361838;
            
			// aapt resource value: 0x7f0a002f
			public const int ZalmenexFragment = 2131361839;
            
			// aapt resource value: 0x7f0a0030
			public const int ElearnFragment = 2131361840;
            
			// aapt resource value: 0x7f0a0031
			public const int ElearnFragmentLand = 2131361841;
            
			// aapt resource value: 0x7f0a0032
			public const int ElearningFragment = 2131361842;
            
			// aapt resource value: 0x7f0a0033
			public const int HomeFragment = 2131361843;
            
			// aapt resource value: 0x7f0a0034
			public const int HomeFragment2 = 2131361844;
            
			// aapt resource value: 0x7f0a0035
			public const int HomeFragmentGrid = 2131361845;
            
			// aapt resource value: 0x7f0a0036
			public const int item_choice_dialog = 2131361846;
            
			// aapt resource value: 0x7f0a0037
			public const int ItemAutoDropdown = 2131361847;
            
			// aapt resource value: 0x7f0a0038
			public const int ItemButton = 2131361848;
            
			// aapt resource value: 0x7f0a0039
			public const int ItemButton2 = 2131361849;
            
			// aapt resource value: 0x7f0a003a
			public const int ItemMenuButton = 2131361850;
            
			// aapt resource value: 0x7f0a003b
			public const int MainActivity = 2131361851;
            
			// aapt resource value: 0x7f0a003c
			public const int MenuItem = 2131361852;
            
			// aapt resource value: 0x7f0a003d
			public const int MenuItem2 = 2131361853;
            
			// aapt resource value: 0x7f0a003e
			public const int MenuItemHeader = 2131361854;
            
			// aapt resource value: 0x7f0a003f
			public const int MenuItemHeader2 = 2131361855;
            
			// aapt resource value: 0x7f0a0040
			public const int MenuItemsFragment = 2131361856;
            
			// aapt resource value: 0x7f0a0041
			public const int MenuItemsGrid = 2131361857;
            
			// aapt resource value: 0x7f0a0042
			public const int MenuYoutubeItem = 2131361858;
            
			// aapt resource value: 0x7f0a0043
			public const int MenuYoutubeItem2 = 2131361859;
            
			// aapt resource value: 0x7f0a0044
			public const int notification_action = 2131361860;
            
			// aapt resource value: 0x7f0a0045
			public const int notification_action_tombstone = 2131361861;
            
			// aapt resource value: 0x7f0a0046
			public const int notification_media_action = 2131361862;
            
			// aapt resource value: 0x7f0a0047
			public const int notification_media_cancel_action = 2131361863;
            
			// aapt resource value: 0x7f0a0048
			public const int notification_template_big_media = 2131361864;
            
			// aapt resource value: 0x7f0a0049
			public const int notification_template_big_media_custom = 2131361865;
            
			// aapt resource value: 0x7f0a004a
			public const int notification_template_big_media_narrow = 2131361866;
            
			// aapt resource value: 0x7f0a004b
			public const int notification_template_big_media_narrow_custom = 2131361867;
            
			// aapt resource value: 0x7f0a004c
			public const int notification_template_custom_big = 2131361868;
            
			// aapt resource value: 0x7f0a004d
			public const int notification_template_icon_group = 2131361869;
            
			// aapt resource value: 0x7f0a004e
			public const int notification_template_lines_media = 2131361870;
            
			// aapt resource value: 0x7f0a004f
			public const int notification_template_media = 2131361871;
            
			// aapt resource value: 0x7f0a0050
			public const int notification_template_media_custom = 2131361872;
            
			// aapt resource value: 0x7f0a0051
			public const int notification_template_part_chronometer = 2131361873;
            
			// aapt resource value: 0x7f0a0052
			public const int notification_template_part_time = 2131361874;
            
			// aapt resource value: 0x7f0a0053
			public const int PdfFragment = 2131361875;
            
			// aapt resource value: 0x7f0a0054
			public const int PodcastsFragment = 2131361876;
            
			// aapt resource value: 0x7f0a0055
			public const int progress_dialog_api = 2131361877;
            
			// aapt resource value: 0x7f0a0056
			public const int select_dialog_item_material = 2131361878;
            
			// aapt resource value: 0x7f0a0057
			public const int select_dialog_multichoice_material = 2131361879;
            
			// aapt resource value: 0x7f0a0058
			public const int select_dialog_singlechoice_material = 2131361880;
            
			// aapt resource value: 0x7f0a0059
			public const int support_simple_spinner_dropdown_item = 2131361881;
            
			// aapt resource value: 0x7f0a005a
			public const int tooltip = 2131361882;
            
			// aapt resource value: 0x7f0a005b
			public const int UnderConstructionFragment = 2131361883;
            
			// aapt resource value: 0x7f0a005c
			public const int WordPressFragment = 2131361884;
            
			// aapt resource value: 0x7f0a005d
			public const int YoutubeItemGrid = 2131361885;
            
			// aapt resource value: 0x7f0a005e
			public const int YoutubePodcastsItemGrid = 2131361886;
            
			// aapt resource value: 0x7f0a005f
			public const int genericList = 2131361887;
            
			// aapt resource value: 0x7f0a0060
			public const int pdf_layout = 2131361888;
            
			// aapt resource value: 0x7f0a0061
			public const int under_construction = 2131361889;
            
			// aapt resource value: 0x7f0a0062
			public const int youtubeRowDrawableLayoutNoPic = 2131361890;
            
			// aapt resource value: 0x7f0a0063
			public const int youtubeRowDrawableLayoutPic = 2131361891;
            
			// aapt resource value: 0x7f0a0064
			public const int youtubeRowHeaderLayout = 2131361892;
            
			// aapt resource value: 0x7f0a0065
			public const int youtubeRowLayoutNoPic = 2131361893;
            
			// aapt resource value: 0x7f0a0066
			public const int youtubeRowLayoutPic = 2131361894;
            
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_home_description = 2131427328;
            
			// aapt resource value: 0x7f0b0001
			public const int abc_action_bar_home_description_format = 2131427329;
            
			// aapt resource value: 0x7f0b0002
			public const int abc_action_bar_home_subtitle_description_format = 2131427330;
            
			// aapt resource value: 0x7f0b0003
			public const int abc_action_bar_up_description = 2131427331;
            
			// aapt resource value: 0x7f0b0004
			public const int abc_action_menu_overflow_description = 2131427332;
            
			// aapt resource value: 0x7f0b0005
			public const int abc_action_mode_done = 2131427333;
            
			// aapt resource value: 0x7f0b0006
			public const int abc_activity_chooser_view_see_all = 2131427334;
            
			// aapt resource value: 0x7f0b0007
			public const int abc_activitychooserview_choose_application = 2131427335;
            
			// aapt resource value: 0x7f0b0008
			public const int abc_capital_off = 2131427336;
            
			// aapt resource value: 0x7f0b0009
			public const int abc_capital_on = 2131427337;
            
			// aapt resource value: 0x7f0b000a
			public const int abc_font_family_body_1_material = 2131427338;
            
			// aapt resource value: 0x7f0b000b
			public const int abc_font_family_body_2_material = 2131427339;
            
			// aapt resource value: 0x7f0b000c
			public const int abc_font_family_button_material = 2131427340;
            
			// aapt resource value: 0x7f0b000d
			public const int abc_font_family_caption_material = 2131427341;
            
			// aapt resource value: 0x7f0b000e
			public const int abc_font_family_display_1_material = 2131427342;
            
			// aapt resource value: 0x7f0b000f
			public const int abc_font_family_display_2_material = 2131427343;
            
			// aapt resource value: 0x7f0b0010
			public const int abc_font_family_display_3_material = 2131427344;
            
			// aapt resource value: 0x7f0b0011
			public const int abc_font_family_display_4_material = 2131427345;
            
			// aapt resource value: 0x7f0b0012
			public const int abc_font_family_headline_material = 2131427346;
            
			// aapt resource value: 0x7f0b0013
			public const int abc_font_family_menu_material = 2131427347;
            
			// aapt resource value: 0x7f0b0014
			public const int abc_font_family_subhead_material = 2131427348;
            
			// aapt resource value: 0x7f0b0015
			public const int abc_font_family_title_material = 2131427349;
            
			// aapt resource value: 0x7f0b0016
			public const int abc_search_hint = 2131427350;
            
			// aapt resource value: 0x7f0b0017
			public const int abc_searchview_description_clear = 2131427351;
            
			// aapt resource value: 0x7f0b0018
			public const int abc_searchview_description_query = 2131427352;
            
			// aapt resource value: 0x7f0b0019
			public const int abc_searchview_description_search = 2131427353;
            
			// aapt resource value: 0x7f0b001a
			public const int abc_searchview_description_submit = 2131427354;
            
			// aapt resource value: 0x7f0b001b
			public const int abc_searchview_description_voice = 2131427355;
            
			// aapt resource value: 0x7f0b001c
			public const int abc_shareactionprovider_share_with = 2131427356;
            
			// aapt resource value: 0x7f0b001d
			public const int abc_shareactionprovider_share_with_application = 2131427357;
            
			// aapt resource value: 0x7f0b001e
			public const int abc_toolbar_collapse_description = 2131427358;
            
			// aapt resource value: 0x7f0b001f
			public const int app_name = 2131427359;
            
			// aapt resource value: 0x7f0b0020
			public const int appbar_scrolling_view_behavior = 2131427360;
            
			// aapt resource value: 0x7f0b0021
			public const int bottom_sheet_behavior = 2131427361;
            
			// aapt resource value: 0x7f0b0022
			public const int bottombar_orders = 2131427362;
            
			// aapt resource value: 0x7f0b0023
			public const int bottombar_products = 2131427363;
            
			// aapt resource value: 0x7f0b0024
			public const int bottombar_user = 2131427364;

            // aapt resource value: 0x7f0b0025
            public const int character_counter_pattern = 2131427365;
            
			// aapt resource value: 0x7f0b0026
			public const int common_google_play_services_enable_button = 2131427366;
            
			// aapt resource value: 0x7f0b0027
			public const int common_google_play_services_enable_text = 2131427367;
            
			// aapt resource value: 0x7f0b0028
			public const int common_google_play_services_enable_title = 2131427368;
            
			// aapt resource value: 0x7f0b0029
			public const int common_google_play_services_install_button = 2131427369;
            
			// aapt resource value: 0x7f0b002a
			public const int common_google_play_services_install_text = 2131427370;
            
			// aapt resource value: 0x7f0b002b
			public const int common_google_play_services_install_title = 2131427371;
            
			// aapt resource value: 0x7f0b002c
			public const int common_google_play_services_notification_ticker = 2131427372;
            
			// aapt resource value: 0x7f0b002d
			public const int common_google_play_services_unknown_issue = 2131427373;
            
			// aapt resource value: 0x7f0b002e
			public const int common_google_play_services_unsupported_text = 2131427374;
            
			// aapt resource value: 0x7f0b002f
			public const int common_google_play_services_update_button = 2131427375;
            
			// aapt resource value: 0x7f0b0030
			public const int common_google_play_services_update_text = 2131427376;
            
			// aapt resource value: 0x7f0b0031
			public const int common_google_play_services_update_title = 2131427377;
            
			// aapt resource value: 0x7f0b0032
			public const int common_google_play_services_updating_text = 2131427378;
            
			// aapt resource value: 0x7f0b0033
			public const int common_google_play_services_wear_update_text = 2131427379;
            
			// aapt resource value: 0x7f0b0034
			public const int common_open_on_phone = 2131427380;
            
			// aapt resource value: 0x7f0b0035
			public const int common_signin_button_text = 2131427381;
            
			// aapt resource value: 0x7f0b0036
			public const int common_signin_button_text_long = 2131427382;
            
			// aapt resource value: 0x7f0b0037
			public const int connection_error = 2131427383;
            
			// aapt resource value: 0x7f0b0038
			public const int default_web_client_id = 2131427384;
            
			// aapt resource value: 0x7f0b0039
			public const int dialog_loading = 2131427385;
            
			// aapt resource value: 0x7f0b003a
			public const int dummy_value = 2131427386;
            
			// aapt resource value: 0x7f0b003b
			public const int fcm_fallback_notification_channel_label = 2131427387;
            
			// aapt resource value: 0x7f0b003c
			public const int firebase_database_url = 2131427388;
            
			// aapt resource value: 0x7f0b003d
			public const int gcm_defaultSenderId = 2131427389;
            
			// aapt resource value: 0x7f0b003e
			public const int gcm_fallback_notification_channel_label = 2131427390;
            
			// aapt resource value: 0x7f0b003f
			public const int google_api_key = 2131427391;
            
			// aapt resource value: 0x7f0b0040
			public const int google_app_id = 2131427392;
            
			// aapt resource value: 0x7f0b0041
			public const int google_crash_reporting_api_key = 2131427393;
            
			// aapt resource value: 0x7f0b0042
			public const int google_storage_bucket = 2131427394;
            
			// aapt resource value: 0x7f0b0043
			public const int hello = 2131427395;
            
			// aapt resource value: 0x7f0b0044
			public const int library_name = 2131427396;
            
			// aapt resource value: 0x7f0b0045
			public const int password_toggle_content_description = 2131427397;
            
			// aapt resource value: 0x7f0b0046
			public const int path_password_eye = 2131427398;
            
			// aapt resource value: 0x7f0b0047
			public const int path_password_eye_mask_strike_through = 2131427399;
            
			// aapt resource value: 0x7f0b0048
			public const int path_password_eye_mask_visible = 2131427400;
            
			// aapt resource value: 0x7f0b0049
			public const int path_password_strike_through = 2131427401;
            
			// aapt resource value: 0x7f0b004a
			public const int search_menu_title = 2131427402;
            
			// aapt resource value: 0x7f0b004b
			public const int status_bar_notification_info_overflow = 2131427403;
            
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
