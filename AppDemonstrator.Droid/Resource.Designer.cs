using System;

namespace AppDemonstrator.Droid
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
public class Resource {
    
    static Resource() {
        Android.Runtime.ResourceIdManager.UpdateIdValues();
    }
    
    public static void UpdateIdValues() {
    }
    
    public class Animation {
        
        // aapt resource value: 0x7f040018
        public const int appear = 2130968600;
        
        // aapt resource value: 0x7f040000
        public const int bar = 2130968576;
        
        // aapt resource value: 0x7f040001
        public const int countdown = 2130968577;
        
        // aapt resource value: 0x7f040019
        public const int CountDownAnimFadeOut = 2130968601;
        
        // aapt resource value: 0x7f040002
        public const int fade_in = 2130968578;
        
        // aapt resource value: 0x7f04001a
        public const int fadein = 2130968602;
        
        // aapt resource value: 0x7f04001b
        public const int fadeout = 2130968603;
        
        // aapt resource value: 0x7f04001c
        public const int FromRightIn = 2130968604;
        
        // aapt resource value: 0x7f04001d
        public const int hitlist_dots = 2130968605;
        
        // aapt resource value: 0x7f04001e
        public const int hold = 2130968606;
        
        // aapt resource value: 0x7f04001f
        public const int playerscore_anim = 2130968607;
        
        // aapt resource value: 0x7f040003
        public const int push_up_in = 2130968579;
        
        // aapt resource value: 0x7f040004
        public const int rotate_text_90 = 2130968580;
        
        // aapt resource value: 0x7f040005
        public const int scale_overshoot = 2130968581;
        
        // aapt resource value: 0x7f040006
        public const int scale_up = 2130968582;
        
        // aapt resource value: 0x7f040007
        public const int scale_up_btn = 2130968583;
        
        // aapt resource value: 0x7f040020
        public const int ScaleAnimation = 2130968608;
        
        // aapt resource value: 0x7f040021
        public const int ScreenTransitionFadeIn = 2130968609;
        
        // aapt resource value: 0x7f040022
        public const int ScreenTransitionFadeOut = 2130968610;
        
        // aapt resource value: 0x7f040023
        public const int ScreenTransitionOutLeft = 2130968611;
        
        // aapt resource value: 0x7f040024
        public const int ScreenTransitionOutRight = 2130968612;
        
        // aapt resource value: 0x7f040008
        public const int slide_down = 2130968584;
        
        // aapt resource value: 0x7f040009
        public const int slide_down_btn = 2130968585;
        
        // aapt resource value: 0x7f04000a
        public const int slide_down_out = 2130968586;
        
        // aapt resource value: 0x7f040025
        public const int slide_from_left = 2130968613;
        
        // aapt resource value: 0x7f04000b
        public const int slide_in_left = 2130968587;
        
        // aapt resource value: 0x7f04000c
        public const int slide_in_left_hitlist = 2130968588;
        
        // aapt resource value: 0x7f04000d
        public const int slide_in_right = 2130968589;
        
        // aapt resource value: 0x7f040026
        public const int slide_in_up = 2130968614;
        
        // aapt resource value: 0x7f04000e
        public const int slide_left_btn = 2130968590;
        
        // aapt resource value: 0x7f04000f
        public const int slide_out_left = 2130968591;
        
        // aapt resource value: 0x7f040010
        public const int slide_out_right = 2130968592;
        
        // aapt resource value: 0x7f040011
        public const int slide_right_btn = 2130968593;
        
        // aapt resource value: 0x7f040027
        public const int slide_to_right = 2130968615;
        
        // aapt resource value: 0x7f040012
        public const int slide_up = 2130968594;
        
        // aapt resource value: 0x7f040013
        public const int slide_up_btn = 2130968595;
        
        // aapt resource value: 0x7f040014
        public const int slide_up_out = 2130968596;
        
        // aapt resource value: 0x7f040028
        public const int Timebar = 2130968616;
        
        // aapt resource value: 0x7f040015
        public const int timebar = 2130968597;
        
        // aapt resource value: 0x7f040029
        public const int ToRightOut = 2130968617;
        
        // aapt resource value: 0x7f040016
        public const int zoom_in = 2130968598;
        
        // aapt resource value: 0x7f040017
        public const int zoom_out = 2130968599;
        
        // aapt resource value: 0x7f04002a
        public const int ZoomIn = 2130968618;
        
        // aapt resource value: 0x7f04002b
        public const int ZoomOut = 2130968619;
        
        static Animation() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Animation() {
        }
    }
    
    public class Attribute {
        
        // aapt resource value: 0x7f010003
        public const int ahBarColor = 2130771971;
        
        // aapt resource value: 0x7f01000b
        public const int ahBarLength = 2130771979;
        
        // aapt resource value: 0x7f01000a
        public const int ahBarWidth = 2130771978;
        
        // aapt resource value: 0x7f010008
        public const int ahCircleColor = 2130771976;
        
        // aapt resource value: 0x7f010007
        public const int ahDelayMillis = 2130771975;
        
        // aapt resource value: 0x7f010009
        public const int ahRadius = 2130771977;
        
        // aapt resource value: 0x7f010004
        public const int ahRimColor = 2130771972;
        
        // aapt resource value: 0x7f010005
        public const int ahRimWidth = 2130771973;
        
        // aapt resource value: 0x7f010006
        public const int ahSpinSpeed = 2130771974;
        
        // aapt resource value: 0x7f010000
        public const int ahText = 2130771968;
        
        // aapt resource value: 0x7f010001
        public const int ahTextColor = 2130771969;
        
        // aapt resource value: 0x7f010002
        public const int ahTextSize = 2130771970;
        
        static Attribute() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Attribute() {
        }
    }
    
    public class Color {
        
        // aapt resource value: 0x7f07002a
        public const int color_btn_start_learn = 2131165226;
        
        // aapt resource value: 0x7f070038
        public const int color_btn_start_multi = 2131165240;
        
        // aapt resource value: 0x7f070031
        public const int color_btn_start_test = 2131165233;
        
        // aapt resource value: 0x7f070040
        public const int color_label_1_learn = 2131165248;
        
        // aapt resource value: 0x7f07004e
        public const int color_label_1_multi = 2131165262;
        
        // aapt resource value: 0x7f070047
        public const int color_label_1_test = 2131165255;
        
        // aapt resource value: 0x7f070041
        public const int color_label_2_learn = 2131165249;
        
        // aapt resource value: 0x7f07004f
        public const int color_label_2_multi = 2131165263;
        
        // aapt resource value: 0x7f070048
        public const int color_label_2_test = 2131165256;
        
        // aapt resource value: 0x7f070042
        public const int color_label_3_learn = 2131165250;
        
        // aapt resource value: 0x7f070050
        public const int color_label_3_multi = 2131165264;
        
        // aapt resource value: 0x7f070049
        public const int color_label_3_test = 2131165257;
        
        // aapt resource value: 0x7f070043
        public const int color_label_4_learn = 2131165251;
        
        // aapt resource value: 0x7f070051
        public const int color_label_4_multi = 2131165265;
        
        // aapt resource value: 0x7f07004a
        public const int color_label_4_test = 2131165258;
        
        // aapt resource value: 0x7f070044
        public const int color_label_5_learn = 2131165252;
        
        // aapt resource value: 0x7f070052
        public const int color_label_5_multi = 2131165266;
        
        // aapt resource value: 0x7f07004b
        public const int color_label_5_test = 2131165259;
        
        // aapt resource value: 0x7f070045
        public const int color_label_6_learn = 2131165253;
        
        // aapt resource value: 0x7f070053
        public const int color_label_6_multi = 2131165267;
        
        // aapt resource value: 0x7f07004c
        public const int color_label_6_test = 2131165260;
        
        // aapt resource value: 0x7f07003f
        public const int color_label_start_learn = 2131165247;
        
        // aapt resource value: 0x7f07004d
        public const int color_label_start_multi = 2131165261;
        
        // aapt resource value: 0x7f070046
        public const int color_label_start_test = 2131165254;
        
        // aapt resource value: 0x7f070054
        public const int color_results_1_learn = 2131165268;
        
        // aapt resource value: 0x7f070058
        public const int color_results_1_multi = 2131165272;
        
        // aapt resource value: 0x7f070056
        public const int color_results_1_test = 2131165270;
        
        // aapt resource value: 0x7f070055
        public const int color_results_2_learn = 2131165269;
        
        // aapt resource value: 0x7f070059
        public const int color_results_2_multi = 2131165273;
        
        // aapt resource value: 0x7f070057
        public const int color_results_2_test = 2131165271;
        
        // aapt resource value: 0x7f07002b
        public const int color_tile_1_learn = 2131165227;
        
        // aapt resource value: 0x7f070039
        public const int color_tile_1_multi = 2131165241;
        
        // aapt resource value: 0x7f070032
        public const int color_tile_1_test = 2131165234;
        
        // aapt resource value: 0x7f07002c
        public const int color_tile_2_learn = 2131165228;
        
        // aapt resource value: 0x7f07003a
        public const int color_tile_2_multi = 2131165242;
        
        // aapt resource value: 0x7f070033
        public const int color_tile_2_test = 2131165235;
        
        // aapt resource value: 0x7f07002d
        public const int color_tile_3_learn = 2131165229;
        
        // aapt resource value: 0x7f07003b
        public const int color_tile_3_multi = 2131165243;
        
        // aapt resource value: 0x7f070034
        public const int color_tile_3_test = 2131165236;
        
        // aapt resource value: 0x7f07002e
        public const int color_tile_4_learn = 2131165230;
        
        // aapt resource value: 0x7f07003c
        public const int color_tile_4_multi = 2131165244;
        
        // aapt resource value: 0x7f070035
        public const int color_tile_4_test = 2131165237;
        
        // aapt resource value: 0x7f07002f
        public const int color_tile_5_learn = 2131165231;
        
        // aapt resource value: 0x7f07003d
        public const int color_tile_5_multi = 2131165245;
        
        // aapt resource value: 0x7f070036
        public const int color_tile_5_test = 2131165238;
        
        // aapt resource value: 0x7f070030
        public const int color_tile_6_learn = 2131165232;
        
        // aapt resource value: 0x7f07003e
        public const int color_tile_6_multi = 2131165246;
        
        // aapt resource value: 0x7f070037
        public const int color_tile_6_test = 2131165239;
        
        // aapt resource value: 0x7f070004
        public const int correct_border = 2131165188;
        
        // aapt resource value: 0x7f070003
        public const int correct_end = 2131165187;
        
        // aapt resource value: 0x7f070002
        public const int correct_start = 2131165186;
        
        // aapt resource value: 0x7f070005
        public const int correct_text = 2131165189;
        
        // aapt resource value: 0x7f070026
        public const int disabled_and_focused_border = 2131165222;
        
        // aapt resource value: 0x7f070025
        public const int disabled_and_focused_end = 2131165221;
        
        // aapt resource value: 0x7f070029
        public const int disabled_and_focused_end_multi = 2131165225;
        
        // aapt resource value: 0x7f070024
        public const int disabled_and_focused_start = 2131165220;
        
        // aapt resource value: 0x7f070028
        public const int disabled_and_focused_start_multi = 2131165224;
        
        // aapt resource value: 0x7f070027
        public const int disabled_and_focused_text = 2131165223;
        
        // aapt resource value: 0x7f070020
        public const int disabled_border = 2131165216;
        
        // aapt resource value: 0x7f07001f
        public const int disabled_end = 2131165215;
        
        // aapt resource value: 0x7f070023
        public const int disabled_end_multi = 2131165219;
        
        // aapt resource value: 0x7f07001e
        public const int disabled_start = 2131165214;
        
        // aapt resource value: 0x7f070022
        public const int disabled_start_multi = 2131165218;
        
        // aapt resource value: 0x7f070021
        public const int disabled_text = 2131165217;
        
        // aapt resource value: 0x7f070018
        public const int focused_border = 2131165208;
        
        // aapt resource value: 0x7f070017
        public const int focused_end = 2131165207;
        
        // aapt resource value: 0x7f07001b
        public const int focused_end_multi = 2131165211;
        
        // aapt resource value: 0x7f07001d
        public const int focused_end_multi_1 = 2131165213;
        
        // aapt resource value: 0x7f070016
        public const int focused_start = 2131165206;
        
        // aapt resource value: 0x7f07001a
        public const int focused_start_multi = 2131165210;
        
        // aapt resource value: 0x7f07001c
        public const int focused_start_multi_1 = 2131165212;
        
        // aapt resource value: 0x7f070019
        public const int focused_text = 2131165209;
        
        // aapt resource value: 0x7f07000c
        public const int normal_border = 2131165196;
        
        // aapt resource value: 0x7f07000b
        public const int normal_end = 2131165195;
        
        // aapt resource value: 0x7f07000f
        public const int normal_end_multi = 2131165199;
        
        // aapt resource value: 0x7f07000a
        public const int normal_start = 2131165194;
        
        // aapt resource value: 0x7f07000e
        public const int normal_start_multi = 2131165198;
        
        // aapt resource value: 0x7f07000d
        public const int normal_text = 2131165197;
        
        // aapt resource value: 0x7f070012
        public const int pressed_border = 2131165202;
        
        // aapt resource value: 0x7f070011
        public const int pressed_end = 2131165201;
        
        // aapt resource value: 0x7f070015
        public const int pressed_end_multi = 2131165205;
        
        // aapt resource value: 0x7f070010
        public const int pressed_start = 2131165200;
        
        // aapt resource value: 0x7f070014
        public const int pressed_start_multi = 2131165204;
        
        // aapt resource value: 0x7f070013
        public const int pressed_text = 2131165203;
        
        // aapt resource value: 0x7f070001
        public const int timebar_green = 2131165185;
        
        // aapt resource value: 0x7f070000
        public const int timebar_red = 2131165184;
        
        // aapt resource value: 0x7f070008
        public const int wrong_border = 2131165192;
        
        // aapt resource value: 0x7f070007
        public const int wrong_end = 2131165191;
        
        // aapt resource value: 0x7f070006
        public const int wrong_start = 2131165190;
        
        // aapt resource value: 0x7f070009
        public const int wrong_text = 2131165193;
        
        static Color() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Color() {
        }
    }
    
    public class Dimension {
        
        // aapt resource value: 0x7f080004
        public const int button_height = 2131230724;
        
        // aapt resource value: 0x7f080000
        public const int button_padding = 2131230720;
        
        // aapt resource value: 0x7f080001
        public const int corner_radius = 2131230721;
        
        // aapt resource value: 0x7f080005
        public const int half_button_height = 2131230725;
        
        // aapt resource value: 0x7f080003
        public const int layer_padding = 2131230723;
        
        // aapt resource value: 0x7f080002
        public const int stroke_width = 2131230722;
        
        static Dimension() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Dimension() {
        }
    }
    
    public class Drawable {
        
        // aapt resource value: 0x7f02003f
        public const int background = 2130837567;
        
        // aapt resource value: 0x7f020040
        public const int background_dimm = 2130837568;
        
        // aapt resource value: 0x7f020000
        public const int Balken_Head = 2130837504;
        
        // aapt resource value: 0x7f020001
        public const int BG = 2130837505;
        
        // aapt resource value: 0x7f020002
        public const int BG_dimm = 2130837506;
        
        // aapt resource value: 0x7f020041
        public const int blue_button1 = 2130837569;
        
        // aapt resource value: 0x7f020042
        public const int blue_invisible = 2130837570;
        
        // aapt resource value: 0x7f020003
        public const int btn_normal = 2130837507;
        
        // aapt resource value: 0x7f020004
        public const int btn_pressed = 2130837508;
        
        // aapt resource value: 0x7f020005
        public const int busy = 2130837509;
        
        // aapt resource value: 0x7f020006
        public const int button_correct = 2130837510;
        
        // aapt resource value: 0x7f020007
        public const int button_gradient = 2130837511;
        
        // aapt resource value: 0x7f020008
        public const int button_grey = 2130837512;
        
        // aapt resource value: 0x7f020009
        public const int button_wrong = 2130837513;
        
        // aapt resource value: 0x7f020043
        public const int ButtonGreen = 2130837571;
        
        // aapt resource value: 0x7f020044
        public const int ButtonRed = 2130837572;
        
        // aapt resource value: 0x7f02000a
        public const int champ = 2130837514;
        
        // aapt resource value: 0x7f02000b
        public const int check = 2130837515;
        
        // aapt resource value: 0x7f02000c
        public const int coin = 2130837516;
        
        // aapt resource value: 0x7f02000d
        public const int disabled = 2130837517;
        
        // aapt resource value: 0x7f02000e
        public const int disabled_and_focused = 2130837518;
        
        // aapt resource value: 0x7f02000f
        public const int disabled_and_focused_multi = 2130837519;
        
        // aapt resource value: 0x7f020010
        public const int disabled_multi = 2130837520;
        
        // aapt resource value: 0x7f020011
        public const int dots = 2130837521;
        
        // aapt resource value: 0x7f020012
        public const int download = 2130837522;
        
        // aapt resource value: 0x7f020013
        public const int Duell = 2130837523;
        
        // aapt resource value: 0x7f020014
        public const int Einstellungen = 2130837524;
        
        // aapt resource value: 0x7f020015
        public const int Eule = 2130837525;
        
        // aapt resource value: 0x7f020016
        public const int falsch = 2130837526;
        
        // aapt resource value: 0x7f020017
        public const int focused = 2130837527;
        
        // aapt resource value: 0x7f020018
        public const int focused_multi = 2130837528;
        
        // aapt resource value: 0x7f020019
        public const int home = 2130837529;
        
        // aapt resource value: 0x7f02001a
        public const int ic_errorstatus = 2130837530;
        
        // aapt resource value: 0x7f020045
        public const int ic_GreySkull = 2130837573;
        
        // aapt resource value: 0x7f02001b
        public const int ic_launcher = 2130837531;
        
        // aapt resource value: 0x7f02001c
        public const int ic_successstatus = 2130837532;
        
        // aapt resource value: 0x7f020046
        public const int ic_Trophy = 2130837574;
        
        // aapt resource value: 0x7f02001d
        public const int Info = 2130837533;
        
        // aapt resource value: 0x7f020047
        public const int ingame = 2130837575;
        
        // aapt resource value: 0x7f02001e
        public const int Logo_wellenix = 2130837534;
        
        // aapt resource value: 0x7f02001f
        public const int Logo_SOLTERA = 2130837535;
        
        // aapt resource value: 0x7f020020
        public const int lose = 2130837536;
        
        // aapt resource value: 0x7f020021
        public const int normal = 2130837537;
        
        // aapt resource value: 0x7f020022
        public const int normal_multi = 2130837538;
        
        // aapt resource value: 0x7f020023
        public const int offline = 2130837539;
        
        // aapt resource value: 0x7f020024
        public const int online = 2130837540;
        
        // aapt resource value: 0x7f020025
        public const int pressed = 2130837541;
        
        // aapt resource value: 0x7f020026
        public const int pressed_multi = 2130837542;
        
        // aapt resource value: 0x7f020027
        public const int richtig = 2130837543;
        
        // aapt resource value: 0x7f020028
        public const int roundedbg = 2130837544;
        
        // aapt resource value: 0x7f020029
        public const int roundedbgdark = 2130837545;
        
        // aapt resource value: 0x7f02002a
        public const int selector_color = 2130837546;
        
        // aapt resource value: 0x7f02002b
        public const int selector_gradient = 2130837547;
        
        // aapt resource value: 0x7f02002c
        public const int selector_gradient_all_in_one = 2130837548;
        
        // aapt resource value: 0x7f02002d
        public const int selector_multi_gradients = 2130837549;
        
        // aapt resource value: 0x7f020048
        public const int settings_sound_off = 2130837576;
        
        // aapt resource value: 0x7f020049
        public const int settings_sound_on = 2130837577;
        
        // aapt resource value: 0x7f02002e
        public const int sieg = 2130837550;
        
        // aapt resource value: 0x7f02002f
        public const int sound_off = 2130837551;
        
        // aapt resource value: 0x7f020030
        public const int sound_on = 2130837552;
        
        // aapt resource value: 0x7f020031
        public const int Spielen = 2130837553;
        
        // aapt resource value: 0x7f020032
        public const int Spieler = 2130837554;
        
        // aapt resource value: 0x7f020033
        public const int splash = 2130837555;
        
        // aapt resource value: 0x7f020034
        public const int start = 2130837556;
        
        // aapt resource value: 0x7f020035
        public const int Statistik = 2130837557;
        
        // aapt resource value: 0x7f020036
        public const int stern = 2130837558;
        
        // aapt resource value: 0x7f020037
        public const int SymHundert = 2130837559;
        
        // aapt resource value: 0x7f020038
        public const int timebar = 2130837560;
        
        // aapt resource value: 0x7f020039
        public const int Ueben = 2130837561;
        
        // aapt resource value: 0x7f02003a
        public const int Ueberspringen = 2130837562;
        
        // aapt resource value: 0x7f02003b
        public const int uhr = 2130837563;
        
        // aapt resource value: 0x7f02003c
        public const int update_ico = 2130837564;
        
        // aapt resource value: 0x7f02003d
        public const int Weiter = 2130837565;
        
        // aapt resource value: 0x7f02003e
        public const int x_button = 2130837566;
        
        static Drawable() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Drawable() {
        }
    }
    
    public class Id {
        
        // aapt resource value: 0x7f0a0098
        public const int barGreen = 2131361944;
        
        // aapt resource value: 0x7f0a0099
        public const int barRed = 2131361945;
        
        // aapt resource value: 0x7f0a009a
        public const int btn_register_register = 2131361946;
        
        // aapt resource value: 0x7f0a009b
        public const int btnAccept = 2131361947;
        
        // aapt resource value: 0x7f0a0039
        public const int Text = 2131361849;
        
        // aapt resource value: 0x7f0a003c
        public const int btnAnswer1 = 2131361852;
        
        // aapt resource value: 0x7f0a003d
        public const int btnAnswer2 = 2131361853;
        
        // aapt resource value: 0x7f0a003f
        public const int btnAnswer3 = 2131361855;
        
        // aapt resource value: 0x7f0a0040
        public const int btnAnswer4 = 2131361856;
        
        // aapt resource value: 0x7f0a009c
        public const int btnCareerMode = 2131361948;
        
        // aapt resource value: 0x7f0a000f
        public const int btnChangePwd = 2131361807;
        
        // aapt resource value: 0x7f0a0045
        public const int btnDelete = 2131361861;
        
        // aapt resource value: 0x7f0a009d
        public const int btnDeleteAllPlayerData = 2131361949;
        
        // aapt resource value: 0x7f0a0033
        public const int btnDuell = 2131361843;
        
        // aapt resource value: 0x7f0a009e
        public const int btnFiftyFifty = 2131361950;
        
        // aapt resource value: 0x7f0a0036
        public const int btnInfo = 2131361846;
        
        // aapt resource value: 0x7f0a0032
        public const int btnLearn = 2131361842;
        
        // aapt resource value: 0x7f0a004c
        public const int btnLogin = 2131361868;
        
        // aapt resource value: 0x7f0a0007
        public const int btnNext = 2131361799;
        
        // aapt resource value: 0x7f0a009f
        public const int btnOnlineGame = 2131361951;
        
        // aapt resource value: 0x7f0a0031
        public const int btnPlaySingle = 2131361841;
        
        // aapt resource value: 0x7f0a007f
        public const int btnPublish = 2131361919;
        
        // aapt resource value: 0x7f0a00a0
        public const int btnQuickMode = 2131361952;
        
        // aapt resource value: 0x7f0a0071
        public const int btnRegister = 2131361905;
        
        // aapt resource value: 0x7f0a00a1
        public const int btnRegisterPlayer = 2131361953;
        
        // aapt resource value: 0x7f0a0077
        public const int btnRestorePwd = 2131361911;
        
        // aapt resource value: 0x7f0a00a2
        public const int btnSavePwd = 2131361954;
        
        // aapt resource value: 0x7f0a0051
        public const int btnSearch = 2131361873;
        
        // aapt resource value: 0x7f0a00a3
        public const int btnSendInvite = 2131361955;
        
        // aapt resource value: 0x7f0a0012
        public const int btnSendMail = 2131361810;
        
        // aapt resource value: 0x7f0a00a4
        public const int btnSendPassword = 2131361956;
        
        // aapt resource value: 0x7f0a0038
        public const int btnSettings = 2131361848;
        
        // aapt resource value: 0x7f0a0096
        public const int btnStart = 2131361942;
        
        // aapt resource value: 0x7f0a00a5
        public const int btnStartGame = 2131361957;
        
        // aapt resource value: 0x7f0a0034
        public const int btnStatistic = 2131361844;
        
        // aapt resource value: 0x7f0a00a6
        public const int btnStatistics = 2131361958;
        
        // aapt resource value: 0x7f0a0083
        public const int btnStatsLearn = 2131361923;
        
        // aapt resource value: 0x7f0a0089
        public const int btnStatsTestMulti = 2131361929;
        
        // aapt resource value: 0x7f0a0086
        public const int btnStatsTestSingle = 2131361926;
        
        // aapt resource value: 0x7f0a0078
        public const int btnToggleSound = 2131361912;
        
        // aapt resource value: 0x7f0a00a7
        public const int cbAccept = 2131361959;
        
        // aapt resource value: 0x7f0a00a8
        public const int ChangePwdScreenRoot = 2131361960;
        
        // aapt resource value: 0x7f0a0058
        public const int checkmark = 2131361880;
        
        // aapt resource value: 0x7f0a0005
        public const int chkAcceptAGB = 2131361797;
        
        // aapt resource value: 0x7f0a00a9
        public const int correctIcon = 2131361961;
        
        // aapt resource value: 0x7f0a00aa
        public const int dialogTitle = 2131361962;
        
        // aapt resource value: 0x7f0a00ab
        public const int et_register_email = 2131361963;
        
        // aapt resource value: 0x7f0a00ac
        public const int et_register_nick = 2131361964;
        
        // aapt resource value: 0x7f0a00ad
        public const int et_register_password = 2131361965;
        
        // aapt resource value: 0x7f0a0011
        public const int etEmail = 2131361809;
        
        // aapt resource value: 0x7f0a00ae
        public const int etForgotMail = 2131361966;
        
        // aapt resource value: 0x7f0a000d
        public const int etNewPwd = 2131361805;
        
        // aapt resource value: 0x7f0a000e
        public const int etNewPwd2 = 2131361806;
        
        // aapt resource value: 0x7f0a0048
        public const int etNickname = 2131361864;
        
        // aapt resource value: 0x7f0a00af
        public const int etNicknameOfOpponent = 2131361967;
        
        // aapt resource value: 0x7f0a004b
        public const int etPassword = 2131361867;
        
        // aapt resource value: 0x7f0a00b0
        public const int ForgotPasswordScreenRoot = 2131361968;
        
        // aapt resource value: 0x7f0a00b1
        public const int icBonus = 2131361969;
        
        // aapt resource value: 0x7f0a00b2
        public const int icBonusLayout = 2131361970;
        
        // aapt resource value: 0x7f0a00b3
        public const int icPoints = 2131361971;
        
        // aapt resource value: 0x7f0a0002
        public const int imageView1 = 2131361794;
        
        // aapt resource value: 0x7f0a0008
        public const int imageView2 = 2131361800;
        
        // aapt resource value: 0x7f0a008f
        public const int imageView4 = 2131361935;
        
        // aapt resource value: 0x7f0a00b4
        public const int infoScreenWeb = 2131361972;
        
        // aapt resource value: 0x7f0a00b5
        public const int iv_hitlist_dots = 2131361973;
        
        // aapt resource value: 0x7f0a00b6
        public const int iv_statsdialog_correctanswersbar = 2131361974;
        
        // aapt resource value: 0x7f0a00b7
        public const int iv_statsdialog_lernenbtn = 2131361975;
        
        // aapt resource value: 0x7f0a00b8
        public const int iv_statsdialog_multibtn = 2131361976;
        
        // aapt resource value: 0x7f0a00b9
        public const int iv_statsdialog_publishscore = 2131361977;
        
        // aapt resource value: 0x7f0a00ba
        public const int iv_statsdialog_singlebtn = 2131361978;
        
        // aapt resource value: 0x7f0a00bb
        public const int iv_statsdialog_totalanswersbar = 2131361979;
        
        // aapt resource value: 0x7f0a0037
        public const int ivWellenixLogo = 2131361847;
        
        // aapt resource value: 0x7f0a0067
        public const int ivBonusIcon = 2131361895;
        
        // aapt resource value: 0x7f0a0093
        public const int ivBullet = 2131361939;
        
        // aapt resource value: 0x7f0a00bc
        public const int ivCheckmark = 2131361980;
        
        // aapt resource value: 0x7f0a001f
        public const int ivDots = 2131361823;
        
        // aapt resource value: 0x7f0a006e
        public const int ivEule = 2131361902;
        
        // aapt resource value: 0x7f0a0013
        public const int ivHeadLineTop = 2131361811;
        
        // aapt resource value: 0x7f0a000b
        public const int ivInstalled = 2131361803;
        
        // aapt resource value: 0x7f0a00bd
        public const int ivLogoDrasatro = 2131361981;
        
        // aapt resource value: 0x7f0a00be
        public const int ivLogoWellenix = 2131361982;
        
        // aapt resource value: 0x7f0a006c
        public const int ivLose = 2131361900;
        
        // aapt resource value: 0x7f0a004f
        public const int ivMyOnlineStatus = 2131361871;
        
        // aapt resource value: 0x7f0a00bf
        public const int ivMyStatus = 2131361983;
        
        // aapt resource value: 0x7f0a0055
        public const int ivOnlineBobble = 2131361877;
        
        // aapt resource value: 0x7f0a00c0
        public const int ivPlayerStatus = 2131361984;
        
        // aapt resource value: 0x7f0a0064
        public const int ivPointsIcon = 2131361892;
        
        // aapt resource value: 0x7f0a007d
        public const int ivPublishScoreBg = 2131361917;
        
        // aapt resource value: 0x7f0a0030
        public const int ivRhLogo = 2131361840;
        
        // aapt resource value: 0x7f0a002d
        public const int ivRightFrame = 2131361837;
        
        // aapt resource value: 0x7f0a0094
        public const int ivSelected = 2131361940;
        
        // aapt resource value: 0x7f0a0084
        public const int ivStatsLearnIco = 2131361924;
        
        // aapt resource value: 0x7f0a008a
        public const int ivStatsTestMultiIco = 2131361930;
        
        // aapt resource value: 0x7f0a0087
        public const int ivStatsTestSingleIco = 2131361927;
        
        // aapt resource value: 0x7f0a00c1
        public const int ivTimeIco = 2131361985;
        
        // aapt resource value: 0x7f0a0068
        public const int ivTimeIcon = 2131361896;
        
        // aapt resource value: 0x7f0a005a
        public const int ivTotalAnswersBar = 2131361882;
        
        // aapt resource value: 0x7f0a005e
        public const int ivTotalCorrectAnswersBar = 2131361886;
        
        // aapt resource value: 0x7f0a006b
        public const int ivTrophy = 2131361899;
        
        // aapt resource value: 0x7f0a0006
        public const int linearLayout1 = 2131361798;
        
        // aapt resource value: 0x7f0a0079
        public const int linearLayout16 = 2131361913;
        
        // aapt resource value: 0x7f0a0014
        public const int linearLayout2 = 2131361812;
        
        // aapt resource value: 0x7f0a0021
        public const int linearLayout26 = 2131361825;
        
        // aapt resource value: 0x7f0a001d
        public const int linearLayout3 = 2131361821;
        
        // aapt resource value: 0x7f0a003b
        public const int linearLayout4 = 2131361851;
        
        // aapt resource value: 0x7f0a001c
        public const int linearLayout43 = 2131361820;
        
        // aapt resource value: 0x7f0a003e
        public const int linearLayout5 = 2131361854;
        
        // aapt resource value: 0x7f0a0082
        public const int linearLayout6 = 2131361922;
        
        // aapt resource value: 0x7f0a0043
        public const int linearLayout7 = 2131361859;
        
        // aapt resource value: 0x7f0a00c2
        public const int linPlayerInfoLayout = 2131361986;
        
        // aapt resource value: 0x7f0a00c3
        public const int linRegisterLoginLayout = 2131361987;
        
        // aapt resource value: 0x7f0a001e
        public const int list = 2131361822;
        
        // aapt resource value: 0x7f0a0073
        public const int ll29 = 2131361907;
        
        // aapt resource value: 0x7f0a0075
        public const int ll30 = 2131361909;
        
        // aapt resource value: 0x7f0a00c4
        public const int ll_hitlist_playerrank = 2131361988;
        
        // aapt resource value: 0x7f0a00c5
        public const int ll_hitlistdialog = 2131361989;
        
        // aapt resource value: 0x7f0a00c6
        public const int ll_registerdialog = 2131361990;
        
        // aapt resource value: 0x7f0a00c7
        public const int ll_statsdialog = 2131361991;
        
        // aapt resource value: 0x7f0a0000
        public const int llBG = 2131361792;
        
        // aapt resource value: 0x7f0a002f
        public const int llButtons = 2131361839;
        
        // aapt resource value: 0x7f0a0061
        public const int llGroupBottom = 2131361889;
        
        // aapt resource value: 0x7f0a00c8
        public const int llInnerTimebar = 2131361992;
        
        // aapt resource value: 0x7f0a00c9
        public const int llMainContainer = 2131361993;
        
        // aapt resource value: 0x7f0a00ca
        public const int llMainLayout = 2131361994;
        
        // aapt resource value: 0x7f0a0072
        public const int llOnlineData = 2131361906;
        
        // aapt resource value: 0x7f0a005f
        public const int llPercentBg = 2131361887;
        
        // aapt resource value: 0x7f0a0062
        public const int llPointsGroup = 2131361890;
        
        // aapt resource value: 0x7f0a0070
        public const int llRegisterControls = 2131361904;
        
        // aapt resource value: 0x7f0a0056
        public const int llScoreContainer1 = 2131361878;
        
        // aapt resource value: 0x7f0a008c
        public const int llStats = 2131361932;
        
        // aapt resource value: 0x7f0a0020
        public const int llThisPlayerRank = 2131361824;
        
        // aapt resource value: 0x7f0a00cb
        public const int llTimebar = 2131361995;
        
        // aapt resource value: 0x7f0a0041
        public const int llTimeBar = 2131361857;
        
        // aapt resource value: 0x7f0a0042
        public const int llTimeBarBg = 2131361858;
        
        // aapt resource value: 0x7f0a0057
        public const int llTotalAnswersBg = 2131361879;
        
        // aapt resource value: 0x7f0a005b
        public const int llTotalCorrectAnswersBg = 2131361883;
        
        // aapt resource value: 0x7f0a0029
        public const int loadingImage = 2131361833;
        
        // aapt resource value: 0x7f0a0027
        public const int loadingProgressBar = 2131361831;
        
        // aapt resource value: 0x7f0a002a
        public const int loadingProgressWheel = 2131361834;
        
        // aapt resource value: 0x7f0a00cc
        public const int lv_hitlist = 2131361996;
        
        // aapt resource value: 0x7f0a00cd
        public const int lvCategory = 2131361997;
        
        // aapt resource value: 0x7f0a0053
        public const int lvLastPlayer = 2131361875;
        
        // aapt resource value: 0x7f0a0095
        public const int lvTopics = 2131361941;
        
        // aapt resource value: 0x7f0a00ce
        public const int pb_statsdialog_publishbtnprogress = 2131361998;
        
        // aapt resource value: 0x7f0a00cf
        public const int PlayerConnectionScreenRoot = 2131361999;
        
        // aapt resource value: 0x7f0a0081
        public const int progressBar1 = 2131361921;
        
        // aapt resource value: 0x7f0a0001
        public const int relativeLayout1 = 2131361793;
        
        // aapt resource value: 0x7f0a0063
        public const int relativeLayout2 = 2131361891;
        
        // aapt resource value: 0x7f0a0047
        public const int relativeLayout4 = 2131361863;
        
        // aapt resource value: 0x7f0a0066
        public const int relativeLayout5 = 2131361894;
        
        // aapt resource value: 0x7f0a006a
        public const int relativeLayout7 = 2131361898;
        
        // aapt resource value: 0x7f0a002b
        public const int rl1 = 2131361835;
        
        // aapt resource value: 0x7f0a0035
        public const int rl2 = 2131361845;
        
        // aapt resource value: 0x7f0a0092
        public const int rlChkTopic = 2131361938;
        
        // aapt resource value: 0x7f0a002c
        public const int rlHeader = 2131361836;
        
        // aapt resource value: 0x7f0a00d0
        public const int rlMainLayout = 2131362000;
        
        // aapt resource value: 0x7f0a007c
        public const int rlPublishBg = 2131361916;
        
        // aapt resource value: 0x7f0a007e
        public const int rlPublishButton = 2131361918;
        
        // aapt resource value: 0x7f0a002e
        public const int rlSOLTERA = 2131361838;
        
        // aapt resource value: 0x7f0a0097
        public const int rlWebContainer = 2131361943;
        
        // aapt resource value: 0x7f0a0054
        public const int rrl = 2131361876;
        
        // aapt resource value: 0x7f0a006f
        public const int textView1 = 2131361903;
        
        // aapt resource value: 0x7f0a0028
        public const int textViewStatus = 2131361832;
        
        // aapt resource value: 0x7f0a00d1
        public const int tv_hitlist_name = 2131362001;
        
        // aapt resource value: 0x7f0a00d2
        public const int tv_hitlist_nmb = 2131362002;
        
        // aapt resource value: 0x7f0a00d3
        public const int tv_hitlist_score = 2131362003;
        
        // aapt resource value: 0x7f0a00d4
        public const int tv_hitlist_titel = 2131362004;
        
        // aapt resource value: 0x7f0a00d5
        public const int tv_register_forgotlogindata = 2131362005;
        
        // aapt resource value: 0x7f0a00d6
        public const int tv_register_nick2 = 2131362006;
        
        // aapt resource value: 0x7f0a00d7
        public const int tv_register_titel = 2131362007;
        
        // aapt resource value: 0x7f0a00d8
        public const int tv_statsdialog_correctanswerslabel = 2131362008;
        
        // aapt resource value: 0x7f0a00d9
        public const int tv_statsdialog_percents = 2131362009;
        
        // aapt resource value: 0x7f0a00da
        public const int tv_statsdialog_publishbtnlabel = 2131362010;
        
        // aapt resource value: 0x7f0a00db
        public const int tv_statsdialog_score = 2131362011;
        
        // aapt resource value: 0x7f0a00dc
        public const int tv_statsdialog_score_label = 2131362012;
        
        // aapt resource value: 0x7f0a00dd
        public const int tv_statsdialog_totalanswerslabel = 2131362013;
        
        // aapt resource value: 0x7f0a0004
        public const int tvAGBLink = 2131361796;
        
        // aapt resource value: 0x7f0a0065
        public const int tvBaseScore = 2131361893;
        
        // aapt resource value: 0x7f0a00de
        public const int tvBonus = 2131362014;
        
        // aapt resource value: 0x7f0a0069
        public const int tvBonusScore = 2131361897;
        
        // aapt resource value: 0x7f0a00df
        public const int tvCategoryName = 2131362015;
        
        // aapt resource value: 0x7f0a00e0
        public const int tvCorrectAnswers = 2131362016;
        
        // aapt resource value: 0x7f0a008e
        public const int tvCorrectAnswersLabel = 2131361934;
        
        // aapt resource value: 0x7f0a0010
        public const int tvCountdown = 2131361808;
        
        // aapt resource value: 0x7f0a000a
        public const int tvDescription = 2131361802;
        
        // aapt resource value: 0x7f0a0076
        public const int tvEmail = 2131361910;
        
        // aapt resource value: 0x7f0a00e1
        public const int tvEmailHint = 2131362017;
        
        // aapt resource value: 0x7f0a0049
        public const int tvEmailLabel = 2131361865;
        
        // aapt resource value: 0x7f0a004d
        public const int tvForgotPassword = 2131361869;
        
        // aapt resource value: 0x7f0a001a
        public const int tvHitlistNickname = 2131361818;
        
        // aapt resource value: 0x7f0a0019
        public const int tvHitlistRank = 2131361817;
        
        // aapt resource value: 0x7f0a001b
        public const int tvHitlistScore = 2131361819;
        
        // aapt resource value: 0x7f0a0018
        public const int tvHitlistTitle = 2131361816;
        
        // aapt resource value: 0x7f0a00e2
        public const int tvInfoPrivacy = 2131362018;
        
        // aapt resource value: 0x7f0a00e3
        public const int tvLabelCategory = 2131362019;
        
        // aapt resource value: 0x7f0a0052
        public const int tvLastPlayerLabel = 2131361874;
        
        // aapt resource value: 0x7f0a00e4
        public const int tvMbyteCount = 2131362020;
        
        // aapt resource value: 0x7f0a0009
        public const int tvName = 2131361801;
        
        // aapt resource value: 0x7f0a0074
        public const int tvNick = 2131361908;
        
        // aapt resource value: 0x7f0a0016
        public const int tvNickname = 2131361814;
        
        // aapt resource value: 0x7f0a0044
        public const int tvNumQuestions = 2131361860;
        
        // aapt resource value: 0x7f0a0050
        public const int tvOnlineStatus = 2131361872;
        
        // aapt resource value: 0x7f0a0060
        public const int tvPercent = 2131361888;
        
        // aapt resource value: 0x7f0a00e5
        public const int tvPercentage = 2131362021;
        
        // aapt resource value: 0x7f0a0090
        public const int tvPercentLabel = 2131361936;
        
        // aapt resource value: 0x7f0a00e6
        public const int tvPlayerEmail = 2131362022;
        
        // aapt resource value: 0x7f0a00e7
        public const int tvPlayerName = 2131362023;
        
        // aapt resource value: 0x7f0a0017
        public const int tvPlayerScore = 2131361815;
        
        // aapt resource value: 0x7f0a0080
        public const int tvPublishLabel = 2131361920;
        
        // aapt resource value: 0x7f0a004a
        public const int tvPwdLabel = 2131361866;
        
        // aapt resource value: 0x7f0a008d
        public const int tvQuestCountLabel = 2131361933;
        
        // aapt resource value: 0x7f0a003a
        public const int tvQuestion = 2131361850;
        
        // aapt resource value: 0x7f0a00e8
        public const int tvQuestionsCounter = 2131362024;
        
        // aapt resource value: 0x7f0a0015
        public const int tvRanking = 2131361813;
        
        // aapt resource value: 0x7f0a004e
        public const int tvRemoteTitle = 2131361870;
        
        // aapt resource value: 0x7f0a000c
        public const int tvSize = 2131361804;
        
        // aapt resource value: 0x7f0a0085
        public const int tvStatsBtnLearnLabel = 2131361925;
        
        // aapt resource value: 0x7f0a008b
        public const int tvStatsBtnMultiLabel = 2131361931;
        
        // aapt resource value: 0x7f0a0088
        public const int tvStatsBtnSingleLabel = 2131361928;
        
        // aapt resource value: 0x7f0a0091
        public const int tvStatsPercent = 2131361937;
        
        // aapt resource value: 0x7f0a007a
        public const int tvStatsScore = 2131361914;
        
        // aapt resource value: 0x7f0a007b
        public const int tvStatsScoreLabel = 2131361915;
        
        // aapt resource value: 0x7f0a0023
        public const int tvThisNick = 2131361827;
        
        // aapt resource value: 0x7f0a0022
        public const int tvThisRank = 2131361826;
        
        // aapt resource value: 0x7f0a0024
        public const int tvThisScore = 2131361828;
        
        // aapt resource value: 0x7f0a0003
        public const int tvTitle = 2131361795;
        
        // aapt resource value: 0x7f0a0025
        public const int tvTopicTitle = 2131361829;
        
        // aapt resource value: 0x7f0a0059
        public const int tvTotalAnswers = 2131361881;
        
        // aapt resource value: 0x7f0a005d
        public const int tvTotalCorrectAnswers = 2131361885;
        
        // aapt resource value: 0x7f0a006d
        public const int tvTotalScore = 2131361901;
        
        // aapt resource value: 0x7f0a0046
        public const int tvUsernameLabel = 2131361862;
        
        // aapt resource value: 0x7f0a00e9
        public const int viewEvalScreen = 2131362025;
        
        // aapt resource value: 0x7f0a0026
        public const int webView1 = 2131361830;
        
        // aapt resource value: 0x7f0a005c
        public const int wrong = 2131361884;
        
        // aapt resource value: 0x7f0a00ea
        public const int wrongIcon = 2131362026;
        
        static Id() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Id() {
        }
    }
    
    public class Layout {
        
        // aapt resource value: 0x7f030000
        public const int AcceptAGBLayout = 2130903040;
        
        // aapt resource value: 0x7f030001
        public const int BundleItemLayout = 2130903041;
        
        // aapt resource value: 0x7f030019
        public const int ChangePasswordScreen = 2130903065;
        
        // aapt resource value: 0x7f030002
        public const int ChangePwdLayout = 2130903042;
        
        // aapt resource value: 0x7f030003
        public const int CountdownLayout = 2130903043;
        
        // aapt resource value: 0x7f03001a
        public const int EmptyItem = 2130903066;
        
        // aapt resource value: 0x7f03001b
        public const int EvaluationScreen = 2130903067;
        
        // aapt resource value: 0x7f030004
        public const int ForgotPasswordDialogLayout = 2130903044;
        
        // aapt resource value: 0x7f03001c
        public const int ForgotPasswordScreen = 2130903068;
        
        // aapt resource value: 0x7f03001d
        public const int HitlistDialog = 2130903069;
        
        // aapt resource value: 0x7f030005
        public const int HitlistItem = 2130903045;
        
        // aapt resource value: 0x7f030006
        public const int HitlistItemHighlight = 2130903046;
        
        // aapt resource value: 0x7f030007
        public const int HitlistLayout = 2130903047;
        
        // aapt resource value: 0x7f030008
        public const int InfoLayout = 2130903048;
        
        // aapt resource value: 0x7f03001e
        public const int InfoScreen = 2130903070;
        
        // aapt resource value: 0x7f03001f
        public const int LastPlayerItem = 2130903071;
        
        // aapt resource value: 0x7f030020
        public const int layout_agbscreen = 2130903072;
        
        // aapt resource value: 0x7f030021
        public const int layout_loginregister = 2130903073;
        
        // aapt resource value: 0x7f030022
        public const int layout_website = 2130903074;
        
        // aapt resource value: 0x7f030023
        public const int listviewCategoryItemlayout = 2130903075;
        
        // aapt resource value: 0x7f030024
        public const int listviewCategoryItemlayout2 = 2130903076;
        
        // aapt resource value: 0x7f030009
        public const int loading = 2130903049;
        
        // aapt resource value: 0x7f03000a
        public const int loadingimage = 2130903050;
        
        // aapt resource value: 0x7f03000b
        public const int loadingprogress = 2130903051;
        
        // aapt resource value: 0x7f03000c
        public const int MainLayout = 2130903052;
        
        // aapt resource value: 0x7f030025
        public const int MainScreenLayout = 2130903077;
        
        // aapt resource value: 0x7f03000d
        public const int NoPlayerItem = 2130903053;
        
        // aapt resource value: 0x7f030026
        public const int PlayerConnectionScreen = 2130903078;
        
        // aapt resource value: 0x7f03000e
        public const int Question4AnswersLayout = 2130903054;
        
        // aapt resource value: 0x7f030027
        public const int QuestionScreen = 2130903079;
        
        // aapt resource value: 0x7f030028
        public const int rankinglist_item = 2130903080;
        
        // aapt resource value: 0x7f030029
        public const int rankinglist_item2 = 2130903081;
        
        // aapt resource value: 0x7f03002a
        public const int RegisterDialog = 2130903082;
        
        // aapt resource value: 0x7f03000f
        public const int RegisterDialogLayout = 2130903055;
        
        // aapt resource value: 0x7f030010
        public const int RemotePlayerConnectionLayout = 2130903056;
        
        // aapt resource value: 0x7f030011
        public const int RemotePlayerItem = 2130903057;
        
        // aapt resource value: 0x7f030012
        public const int ResultLayout = 2130903058;
        
        // aapt resource value: 0x7f030013
        public const int SettingsLayout = 2130903059;
        
        // aapt resource value: 0x7f030014
        public const int StatisticsLayout = 2130903060;
        
        // aapt resource value: 0x7f03002b
        public const int StatsDialog = 2130903083;
        
        // aapt resource value: 0x7f030015
        public const int TopicListItem1 = 2130903061;
        
        // aapt resource value: 0x7f030016
        public const int TopicListItem2 = 2130903062;
        
        // aapt resource value: 0x7f030017
        public const int TopicSelectionLayout = 2130903063;
        
        // aapt resource value: 0x7f030018
        public const int WebsiteLayout = 2130903064;
        
        static Layout() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Layout() {
        }
    }
    
    public class Raw {
        
        // aapt resource value: 0x7f050000
        public const int click = 2131034112;
        
        // aapt resource value: 0x7f050001
        public const int clock_ticking = 2131034113;
        
        // aapt resource value: 0x7f050002
        public const int clock_ticking_old = 2131034114;
        
        // aapt resource value: 0x7f050006
        public const int correct_bell = 2131034118;
        
        // aapt resource value: 0x7f050007
        public const int failure_trumpet = 2131034119;
        
        // aapt resource value: 0x7f050003
        public const int right = 2131034115;
        
        // aapt resource value: 0x7f050004
        public const int transition_heavenly = 2131034116;
        
        // aapt resource value: 0x7f050005
        public const int wrong = 2131034117;
        
        // aapt resource value: 0x7f050008
        public const int wrong_buzzer = 2131034120;
        
        static Raw() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Raw() {
        }
    }
    
    public class String {
        
        // aapt resource value: 0x7f060002
        public const int app_name = 2131099650;
        
        // aapt resource value: 0x7f06000c
        public const int bt_dialog_title = 2131099660;
        
        // aapt resource value: 0x7f060009
        public const int btn_info_label = 2131099657;
        
        // aapt resource value: 0x7f060003
        public const int btn_learn_label = 2131099651;
        
        // aapt resource value: 0x7f060018
        public const int btn_publish_score = 2131099672;
        
        // aapt resource value: 0x7f06000d
        public const int btn_scan_bt = 2131099661;
        
        // aapt resource value: 0x7f060008
        public const int btn_statistic_label = 2131099656;
        
        // aapt resource value: 0x7f060006
        public const int btn_test_battle_label = 2131099654;
        
        // aapt resource value: 0x7f060007
        public const int btn_test_battle_label_sub = 2131099655;
        
        // aapt resource value: 0x7f060004
        public const int btn_test_label = 2131099652;
        
        // aapt resource value: 0x7f060005
        public const int btn_test_label_sub = 2131099653;
        
        // aapt resource value: 0x7f060029
        public const int connect_remote_title = 2131099689;
        
        // aapt resource value: 0x7f060014
        public const int connecting_to_player = 2131099668;
        
        // aapt resource value: 0x7f06002d
        public const int domain = 2131099693;
        
        // aapt resource value: 0x7f060001
        public const int hello = 2131099649;
        
        // aapt resource value: 0x7f06001f
        public const int hitlist_nick = 2131099679;
        
        // aapt resource value: 0x7f06001e
        public const int hitlist_rank = 2131099678;
        
        // aapt resource value: 0x7f060020
        public const int hitlist_score = 2131099680;
        
        // aapt resource value: 0x7f06002e
        public const int hitlist_titel = 2131099694;
        
        // aapt resource value: 0x7f06001d
        public const int hitlist_title = 2131099677;
        
        // aapt resource value: 0x7f06001c
        public const int lbl_btn_publish = 2131099676;
        
        // aapt resource value: 0x7f06001a
        public const int lbl_correct_answers_bar = 2131099674;
        
        // aapt resource value: 0x7f06001b
        public const int lbl_percentage = 2131099675;
        
        // aapt resource value: 0x7f060017
        public const int lbl_score = 2131099671;
        
        // aapt resource value: 0x7f060021
        public const int lbl_score_title = 2131099681;
        
        // aapt resource value: 0x7f060019
        public const int lbl_total_answers_bar = 2131099673;
        
        // aapt resource value: 0x7f060000
        public const int library_name = 2131099648;
        
        // aapt resource value: 0x7f060027
        public const int msg_err_bundle_download = 2131099687;
        
        // aapt resource value: 0x7f060025
        public const int msg_err_nick_exists = 2131099685;
        
        // aapt resource value: 0x7f060028
        public const int msg_err_no_network = 2131099688;
        
        // aapt resource value: 0x7f060023
        public const int msg_err_server_not_available = 2131099683;
        
        // aapt resource value: 0x7f060026
        public const int msg_err_unknown = 2131099686;
        
        // aapt resource value: 0x7f060024
        public const int msg_err_wrong_pwd = 2131099684;
        
        // aapt resource value: 0x7f06002c
        public const int msg_no_quests_in_topics = 2131099692;
        
        // aapt resource value: 0x7f06002b
        public const int msg_no_topics_selected = 2131099691;
        
        // aapt resource value: 0x7f060022
        public const int msg_score_published = 2131099682;
        
        // aapt resource value: 0x7f060012
        public const int none_found = 2131099666;
        
        // aapt resource value: 0x7f060010
        public const int none_paired = 2131099664;
        
        // aapt resource value: 0x7f060016
        public const int not_connected = 2131099670;
        
        // aapt resource value: 0x7f06000b
        public const int off = 2131099659;
        
        // aapt resource value: 0x7f06000a
        public const int on = 2131099658;
        
        // aapt resource value: 0x7f060015
        public const int player_connected = 2131099669;
        
        // aapt resource value: 0x7f060011
        public const int scanning = 2131099665;
        
        // aapt resource value: 0x7f060013
        public const int select_device = 2131099667;
        
        // aapt resource value: 0x7f06000f
        public const int title_other_devices = 2131099663;
        
        // aapt resource value: 0x7f06000e
        public const int title_paired_devices = 2131099662;
        
        // aapt resource value: 0x7f06002a
        public const int topic_title = 2131099690;
        
        static String() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private String() {
        }
    }
    
    public class Style {
        
        // aapt resource value: 0x7f090003
        public const int CountdownTheme = 2131296259;
        
        // aapt resource value: 0x7f090001
        public const int DefaultTheme = 2131296257;
        
        // aapt resource value: 0x7f090005
        public const int SimpleButtonGreyBg = 2131296261;
        
        // aapt resource value: 0x7f090006
        public const int SingleGradient = 2131296262;
        
        // aapt resource value: 0x7f090004
        public const int Theme_AppDialog = 2131296260;
        
        // aapt resource value: 0x7f090000
        public const int Theme_Splash = 2131296256;
        
        // aapt resource value: 0x7f090007
        public const int Timebar = 2131296263;
        
        // aapt resource value: 0x7f090002
        public const int TopicSelectionTheme = 2131296258;
        
        static Style() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Style() {
        }
    }
    
    public class Styleable {
        
        // aapt resource value: {0x7f010000,0x7f010001,0x7f010002,0x7f010003,0x7f010004,0x7f010005,0x7f010006,0x7f010007,0x7f010008,0x7f010009,0x7f01000a,0x7f01000b}
        public static int[] ProgressWheel = new int[] {
                2130771968,
                2130771969,
                2130771970,
                2130771971,
                2130771972,
                2130771973,
                2130771974,
                2130771975,
                2130771976,
                2130771977,
                2130771978,
                2130771979};
        
        // aapt resource value: 3
        public const int ProgressWheel_ahBarColor = 3;
        
        // aapt resource value: 11
        public const int ProgressWheel_ahBarLength = 11;
        
        // aapt resource value: 10
        public const int ProgressWheel_ahBarWidth = 10;
        
        // aapt resource value: 8
        public const int ProgressWheel_ahCircleColor = 8;
        
        // aapt resource value: 7
        public const int ProgressWheel_ahDelayMillis = 7;
        
        // aapt resource value: 9
        public const int ProgressWheel_ahRadius = 9;
        
        // aapt resource value: 4
        public const int ProgressWheel_ahRimColor = 4;
        
        // aapt resource value: 5
        public const int ProgressWheel_ahRimWidth = 5;
        
        // aapt resource value: 6
        public const int ProgressWheel_ahSpinSpeed = 6;
        
        // aapt resource value: 0
        public const int ProgressWheel_ahText = 0;
        
        // aapt resource value: 1
        public const int ProgressWheel_ahTextColor = 1;
        
        // aapt resource value: 2
        public const int ProgressWheel_ahTextSize = 2;
        
        static Styleable() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Styleable() {
        }
    }
}
}
