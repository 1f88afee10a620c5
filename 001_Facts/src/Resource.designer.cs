#pragma warning disable 1591

namespace Facts {
	
	
	/// <summary>Gets the Facts.Resource data.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.ApplicationName = global::Facts.Resource.String.ApplicationName;
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.Hello = global::Facts.Resource.String.Hello;
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int isChecked = 2130771968;
			
			// aapt resource value: 0x7f010003
			public const int checkedBackground = 2130771971;
			
			// aapt resource value: 0x7f010001
			public const int checkedSrc = 2130771969;
			
			// aapt resource value: 0x7f010004
			public const int uncheckedBackground = 2130771972;
			
			// aapt resource value: 0x7f010002
			public const int uncheckedSrc = 2130771970;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7f050000
			public const int ga_autoActivityTracking = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int ga_reportUncaughtExceptions = 2131034113;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int arrow = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int arrowShare = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int back = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int back_pressed = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int BackBlack = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int BackWhite = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int BitmapShareFacebookItem = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int BitmapSharePostItem = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int BitmapShareTwitterItem = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int BitmapShareVkontaktItem = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int ButtonBackground = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ButtonBackground2 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int ButtonBackgroundSelector = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int ButtonBlack = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ButtonImageSelector = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int ButtonsSplitter = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ButtonWhite = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int CategoriesBlack = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int CategoriesWhite = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int DailtyImageSelector = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int DailyBackgroundSelector = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int DailyBlack = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int DailyWhite = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int divider = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int favorite = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int favorite_pressed = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int fb_icon = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int fb_pressed_icon = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int Icon = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int InfoBlack = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int InfoWhite = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int mail_icon = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int mail_pressed_icon = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int share = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int share_pressed = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int sharebackground = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int ShareBlack = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int ShareWhite = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int splash = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int StarBlack = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int StarWhite = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int TabBackgroundSelector = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int TabCategoriesImageSelector = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int TabfavoritesImageSelector = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int TabInfoImageSelector = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int TextColorSelector = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int TwentyBackgroundSelector = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int TwentyBlack = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int TwentyImageSelector = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int TwentyWhite = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int twitter_icon = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int twitter_pressed_icon = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int vk_icon = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int vk_pressed_icon = 2130837557;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f07000b
			public const int AppList = 2131165195;
			
			// aapt resource value: 0x7f07000a
			public const int ListContainer = 2131165194;
			
			// aapt resource value: 0x7f070000
			public const int TitleTextView = 2131165184;
			
			// aapt resource value: 0x7f07000d
			public const int adAbout = 2131165197;
			
			// aapt resource value: 0x7f070002
			public const int adGroupTwentyItems = 2131165186;
			
			// aapt resource value: 0x7f070001
			public const int appLogoView = 2131165185;
			
			// aapt resource value: 0x7f070018
			public const int bItemShareFacebook = 2131165208;
			
			// aapt resource value: 0x7f07001b
			public const int bItemSharePost = 2131165211;
			
			// aapt resource value: 0x7f070019
			public const int bItemShareTwitter = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int bItemShareVkontakt = 2131165210;
			
			// aapt resource value: 0x7f070014
			public const int backButton = 2131165204;
			
			// aapt resource value: 0x7f070008
			public const int bg = 2131165192;
			
			// aapt resource value: 0x7f070004
			public const int dailyButton = 2131165188;
			
			// aapt resource value: 0x7f070016
			public const int favoriteButton = 2131165206;
			
			// aapt resource value: 0x7f070006
			public const int frameLayout1 = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int frameLayout2 = 2131165191;
			
			// aapt resource value: 0x7f07000e
			public const int frameLayout3 = 2131165198;
			
			// aapt resource value: 0x7f070010
			public const int groupName = 2131165200;
			
			// aapt resource value: 0x7f070011
			public const int itemIdenticator = 2131165201;
			
			// aapt resource value: 0x7f070009
			public const int lLine = 2131165193;
			
			// aapt resource value: 0x7f070005
			public const int linearLayout1 = 2131165189;
			
			// aapt resource value: 0x7f070017
			public const int nameGroupItems = 2131165207;
			
			// aapt resource value: 0x7f070012
			public const int pager = 2131165202;
			
			// aapt resource value: 0x7f070015
			public const int shareButton = 2131165205;
			
			// aapt resource value: 0x7f070013
			public const int shareItem = 2131165203;
			
			// aapt resource value: 0x7f07000f
			public const int text = 2131165199;
			
			// aapt resource value: 0x7f070003
			public const int twentyButton = 2131165187;
			
			// aapt resource value: 0x7f07000c
			public const int widget28 = 2131165196;
			
			// aapt resource value: 0x7f07001c
			public const int rlybg = 2131165212;
			
			// aapt resource value: 0x7f07001d
			public const int addMob = 2131165213;
			
			// aapt resource value: 0x7f07001e
			public const int lView = 2131165214;
			
			// aapt resource value: 0x7f07001f
			public const int tab_main_content = 2131165215;
			
			// aapt resource value: 0x7f070020
			public const int itemTextView = 2131165216;
			
			// aapt resource value: 0x7f070021
			public const int itemShareControl = 2131165217;
			
			// aapt resource value: 0x7f070022
			public const int groupTextView = 2131165218;
			
			// aapt resource value: 0x7f070023
			public const int itemsCountTextView = 2131165219;
			
			// aapt resource value: 0x7f070024
			public const int vkShareButton = 2131165220;
			
			// aapt resource value: 0x7f070025
			public const int twitterShareButton = 2131165221;
			
			// aapt resource value: 0x7f070026
			public const int fbButton = 2131165222;
			
			// aapt resource value: 0x7f070027
			public const int postButton = 2131165223;
			
			// aapt resource value: 0x7f070028
			public const int appName = 2131165224;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int AppCategoryTemplate = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AppListItemTemplate = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Categories = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int CategoriesTab = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Favorites = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int FavoritesTab = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int FriendlyApps = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Info = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int InfoTab = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Item = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ItemsCollection = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int ListItemTemplate = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int Main = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int ShareItemTemplate = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int TabCategoriesTemplate = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int TabFavoritesTemplate = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int TabInfoTemplate = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int more = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int tab_main = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int empty = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int itemView = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int itemsCollection = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int shareItem = 2130903062;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040004
			public const int adMobId = 2130968580;
			
			// aapt resource value: 0x7f040003
			public const int app_name = 2130968579;
			
			// aapt resource value: 0x7f040010
			public const int categories = 2130968592;
			
			// aapt resource value: 0x7f04000f
			public const int dailyitem = 2130968591;
			
			// aapt resource value: 0x7f040008
			public const int facebookClientId = 2130968584;
			
			// aapt resource value: 0x7f040011
			public const int favorites = 2130968593;
			
			// aapt resource value: 0x7f040006
			public const int friendlyApp = 2130968582;
			
			// aapt resource value: 0x7f040002
			public const int ga_trackingId = 2130968578;
			
			// aapt resource value: 0x7f040012
			public const int info = 2130968594;
			
			// aapt resource value: 0x7f040007
			public const int rateApp = 2130968583;
			
			// aapt resource value: 0x7f040005
			public const int rateMe = 2130968581;
			
			// aapt resource value: 0x7f04000e
			public const int twenty = 2130968590;
			
			// aapt resource value: 0x7f040009
			public const int twitterCallbackUrl = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int twitterConsumerKey = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int twitterConsumerSecret = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int vkClient_ID = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int vkRedirectUrl = 2130968589;
			
			// aapt resource value: 0x7f040013
			public const int shareEmailSubject = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int cautionMessage = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int friendlyApps = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int linkToMarketFriendlyApps = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int infosLabel = 2130968599;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f060000
			public const int Theme_Splash = 2131099648;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: { 7f010000,7f010001,7f010002,7f010003,7f010004 }
			public static int[] ImageToggleButton = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972};
			
			// aapt resource value: 0
			public const int ImageToggleButton_isChecked = 0;
			
			// aapt resource value: 3
			public const int ImageToggleButton_checkedBackground = 3;
			
			// aapt resource value: 1
			public const int ImageToggleButton_checkedSrc = 1;
			
			// aapt resource value: 4
			public const int ImageToggleButton_uncheckedBackground = 4;
			
			// aapt resource value: 2
			public const int ImageToggleButton_uncheckedSrc = 2;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
