/*
 * Shows a three-step countdown over the shared background, then hands off to QuestionScreen. Three
 * separately loaded copies of the same fade-out animation are chained on one TextView. Each copy's
 * end starts the next, and the start handlers of the second and third lower the shown number. When
 * the last one ends, the Init, Mode and QuestionIds extras this activity received are forwarded to
 * QuestionScreen, and the activity finishes. OnDestroy cancels and releases all three animations.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using AppDemonstrator.Core;

namespace AppDemonstrator.Droid
{
    [Activity(NoHistory = true, Theme = "@style/CountdownTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CountdownScreen : Activity
    {
        private const string TAG = "CountdownScreen";

        private TextView tvCount;
        /// <summary>
        /// Counter shown on screen; OnCreate resets it to 3, and only the animation start handlers
        /// lower it, so it reads 3, then 2, then 1.
        /// </summary>
        private int count = 3;
        /// <summary>
        /// Three separate Animation instances are kept so each one can carry its own start and end
        /// handlers in the chain.
        /// </summary>
        private Animation scaleDown3;
        private Animation scaleDown2;
        private Animation scaleDown1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.CountdownLayout);

            RelativeLayout rlMainLayout = FindViewById<RelativeLayout>(Resource.Id.rlMainLayout);
            rlMainLayout.SetBackgroundDrawable(Settings.BG);

            count = 3;

            tvCount = FindViewById<TextView>(Resource.Id.tvMbyteCount);
            tvCount.Text = count.ToString();

            scaleDown3 = AnimationUtils.LoadAnimation(this, Resource.Animation.CountDownAnimFadeOut);
            scaleDown2 = AnimationUtils.LoadAnimation(this, Resource.Animation.CountDownAnimFadeOut);
            scaleDown1 = AnimationUtils.LoadAnimation(this, Resource.Animation.CountDownAnimFadeOut);

            // The first fade has no start handler, so 3 stays visible during it; this handler
            // turns 2 into 1 as the last fade begins.
            scaleDown1.AnimationStart += delegate
            {
                count--;
                tvCount.Text = count.ToString();
            };

            scaleDown1.AnimationEnd += delegate
            {
                // Informationen für Folge-Activity sammeln

                Intent intent = new Intent(this, typeof(QuestionScreen));
                // Extras are copied from the incoming intent with the fallbacks Init true and Mode
                // 0; QuestionIds has no fallback.
                intent.PutExtra("Init", Intent.GetBooleanExtra("Init", true));
                intent.PutExtra("Mode", Intent.GetIntExtra("Mode", 0));
                intent.PutExtra("QuestionIds", Intent.GetIntArrayExtra("QuestionIds"));

                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
                Finish();
            };

            scaleDown2.AnimationStart += delegate
            {
                count--;
                tvCount.Text = count.ToString();
            };

            scaleDown2.AnimationEnd += delegate
            {
                tvCount.StartAnimation(scaleDown1);
            };

            scaleDown3.AnimationEnd += delegate
            {
                tvCount.StartAnimation(scaleDown2);
            };

            // Starting the first fade drives the whole chain; nothing else advances the countdown.
            tvCount.StartAnimation(scaleDown3);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Activity im Vordergrund
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Persistens speichern, Ressourcen freigeben
            if (scaleDown3 != null)
            {
                scaleDown3.Cancel();
                scaleDown3.Dispose();
                scaleDown3 = null;
            }

            if (scaleDown2 != null)
            {
                scaleDown2.Cancel();
                scaleDown2.Dispose();
                scaleDown2 = null;
            }

            if (scaleDown1 != null)
            {
                scaleDown1.Cancel();
                scaleDown1.Dispose();
                scaleDown1 = null;
            }
        }
    }
}
