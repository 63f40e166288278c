/*
 * Main menu that connects each button and logo image to the screen it opens. Quick mode draws 10
 * random questions and passes their ids, with Init true and Mode Learn, to the countdown screen,
 * which forwards them to the question screen. Career mode opens topic selection with Mode
 * TestSingle, so questions are chosen there instead. Online game, statistics, settings and info
 * open their screens with no extras, and the two logo images open WebsiteScreen with a URL extra.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Business;
using AppDemonstrator.Core.Business.Managers;

namespace AppDemonstrator.Droid
{
    [Activity(Theme="@style/DefaultTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainScreen : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.MainScreenLayout);

            RelativeLayout rlMainLayout = FindViewById<RelativeLayout>(Resource.Id.rlMainLayout);
            rlMainLayout.SetBackgroundDrawable(Settings.BG);

            Button btnQuickMode = FindViewById<Button>(Resource.Id.btnQuickMode);
            btnQuickMode.Click += (sender, e) =>
            {
                // Only the question ids travel in the intent, built from the list's Id values in
                // list order; for example, questions with ids 4, 9 and 2 give [4, 9, 2].
                List<Question> questions = QuestionManager.GetRandomQuestions(10);
                int[] questionIds = questions.Select(t => t.Id).ToArray<int>();

                Intent intent = new Intent(this, typeof(CountdownScreen));
                intent.PutExtra("QuestionIds", questionIds);
                intent.PutExtra("Init", true);
                // AppMode is sent as its int value, and receivers such as TopicSelectionScreen
                // cast it back.
                intent.PutExtra("Mode", (int)AppMode.Learn);
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };

            Button btnOnlineGame = FindViewById<Button>(Resource.Id.btnOnlineGame);
            btnOnlineGame.Click += (sender, e) =>
            {
                StartActivity(typeof(PlayerConnectionScreen));
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };

            Button btnCareer = FindViewById<Button>(Resource.Id.btnCareerMode);
            btnCareer.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(TopicSelectionScreen));
                // Only Mode is sent here; TopicSelectionScreen reads it to draw 6 questions for
                // TestSingle instead of 10.
                intent.PutExtra("Mode", (int)AppMode.TestSingle);
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };

            Button btnStats = FindViewById<Button>(Resource.Id.btnStatistics);
            btnStats.Click += (sender, e) =>
            {
                StartActivity(typeof(StatisticsScreen));
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };

            ImageButton btnSettings = FindViewById<ImageButton>(Resource.Id.btnSettings);
            btnSettings.Click += (sender, e) =>
            {
                // Settings and info open with the default transition, because no
                // OverridePendingTransition follows.
                StartActivity(typeof(SettingsScreen));
            };

            ImageButton btnInfo = FindViewById<ImageButton>(Resource.Id.btnInfo);
            btnInfo.Click += (sender, e) =>
            {
                StartActivity(typeof(InfoScreen));
            };

            ImageView ivLogoDrasatro = FindViewById<ImageView>(Resource.Id.ivLogoDrasatro);
            ivLogoDrasatro.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(WebsiteScreen));
                // The target page travels as the URL extra.
                intent.PutExtra("URL", "http://www.customer.example/de/home.php");
                StartActivity(intent);
            };

            ImageView ivLogoBenn = FindViewById<ImageView>(Resource.Id.ivLogoWellenix);
            ivLogoBenn.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(WebsiteScreen));
                intent.PutExtra("URL", "http://www.maker.example");
                StartActivity(intent);
            };
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Activity im Vordergrund
        }

        protected override void OnResume()
        {
            base.OnResume();

            // A full garbage collection is forced each time the menu returns to the foreground,
            // for example after a settings screen is left.
            GC.Collect();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            // Finish is called without base.OnBackPressed, so Back closes the menu directly.
            Finish();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Touch events are passed through unchanged.
            return base.OnTouchEvent(e);
        }
    }
}
