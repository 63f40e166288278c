/*
 * Runs one quiz question per activity instance. Answering or timing out reveals the correct
 * choice, and Next starts a fresh QuestionScreen with the index, score, mode and fifty-fifty flag
 * passed as intent extras; after the last question it opens EvaluationScreen with the score and
 * match duration. The question list and the match start and end times are static, so they outlive
 * each instance; the list is loaded only when a screen receives the Init extra. Outside Learn mode
 * a timebar animation, a colour animator and a background countdown loop run together, and
 * StopCountdown tears them down.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using System.Threading.Tasks;
using System.Net.Sockets;
using Android.Content;
using Android.Media;
using AppDemonstrator.Core.Misc;
using Android.Util;
using AppDemonstrator.Core.Business;
using Android.Views;
using Android.Views.Animations;
using Android.Animation;
using Android.Content.PM;

namespace AppDemonstrator.Droid
{
    /// <summary>
    /// NoHistory keeps finished question screens off the back stack; together with OnPause calling
    /// Finish and the empty OnBackPressed, leaving the screen ends it rather than returning to it
    /// later.
    /// </summary>
    [Activity(Theme = "@style/DefaultTheme", ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public class QuestionScreen : Activity
    {
        const string TAG = "QuestionScreen";

        /// <summary>
        /// Shared by all instances, so later screens, which receive only an index, read the list
        /// loaded by the first one; OnDestroy sets it to null once the index has moved past the
        /// last question.
        /// </summary>
        static List<Core.Business.Question> questions = new List<Core.Business.Question>();

        Core.Business.Question thisQuestion;
        /// <summary>
        /// thisQuestionIndex is zero-based; correctAnswers is the running score, carried from
        /// screen to screen through the CorrectAnswers extra.
        /// </summary>
        int thisQuestionIndex,
            correctAnswers;
        Core.AppMode mode;

        Button[] btnAnswerButtons;
        ImageButton btnNextQuestion;
        Button btnFiftyFifty;
        LinearLayout llTimebar;

        ValueAnimator timebarColorAnim;

        /// <summary>
        /// stoppedActive is set when an answer, Next or OnPause ends the screen, so the timebar's
        /// end event and the pending sound are ignored; countdownAlive ends the background loop;
        /// transitToNextQuestion tells OnPause not to log out when the pause comes only from Next
        /// opening the following screen.
        /// </summary>
        bool stoppedActive = false,
             countdownAlive = true,
             transitToNextQuestion = false;

        /// <summary>
        /// Set when Init loads a new match and when the last question moves on; being static, both
        /// survive the chain of screens.
        /// </summary>
        static DateTime matchStartTime, matchEndTime;
        /// <summary>
        /// Elapsed time in whole milliseconds, truncated by the cast; for example 95.4 seconds
        /// gives 95400.
        /// </summary>
        int TotalMatchDurationMs { get { return (int)(matchEndTime - matchStartTime).TotalMilliseconds; } }

        MediaPlayer outOfTimeSound;

        /// <summary>
        /// Static so that only one BUMP request is in flight across successive screens; the
        /// callback clears it whatever the success value.
        /// </summary>
        static bool isRequestingServer = false;

        bool fiftyFiftyUsed = false;

        /// <summary>
        /// Kept in fields so OnDestroy can unsubscribe exactly the delegate instances that were
        /// subscribed.
        /// </summary>
        EventHandler[] eAnswerClicks;
        EventHandler eNextClick, eFiftyFiftyClick;

        protected override void OnCreate(Bundle bundle)
        {
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.QuestionScreen);

            LinearLayout llRoot = FindViewById<LinearLayout>(Resource.Id.linearLayout1);
            llRoot.SetBackgroundDrawable(Settings.BG);

            // Missing extras default to 0 and false, so a screen started without Init reads the
            // static list left by an earlier screen.
            mode = (Core.AppMode)Intent.GetIntExtra("Mode", 0);

            correctAnswers = Intent.GetIntExtra("CorrectAnswers", 0);

            bool init = Intent.GetBooleanExtra("Init", false);
            if (init)
            {
                // Questions are fetched in the order of the ids, which sets the order in which
                // they are asked.
                int[] ids = Intent.GetIntArrayExtra("QuestionIds");
                questions = new List<Core.Business.Question>();
                for (int i = 0; i < ids.Length; i++)
                {
                    questions.Add(Core.Business.Managers.QuestionManager.GetQuestion(ids[i]));
                }

                matchStartTime = DateTime.Now;
            }

            thisQuestionIndex = Intent.GetIntExtra("NextQuestion", 0);
            thisQuestion = new Question(questions[thisQuestionIndex]);
            
            // CorrectAnswer is one-based, hence the minus one; the answer object is captured
            // before shuffling so its new position can be found afterwards. Example: CorrectAnswer
            // 2 picks Answers[1]; if the shuffle moves that answer to index 3, CorrectAnswer
            // becomes 4.
            Answer correctAnswer = thisQuestion.Answers[thisQuestion.CorrectAnswer - 1];

            thisQuestion.Answers = Randomizer.Shuffle<Answer>(thisQuestion.Answers);

            thisQuestion.CorrectAnswer = thisQuestion.Answers.IndexOf(correctAnswer) + 1;

            TextView tvQ = FindViewById<TextView>(Resource.Id.tvQuestion);
            tvQ.Text = thisQuestion.QuestionText;

            // The array is sized from the answer count, but four buttons are looked up by id, so
            // this screen needs exactly four answers.
            btnAnswerButtons = new Button[thisQuestion.Answers.Count];
            btnAnswerButtons[0] = FindViewById<Button>(Resource.Id.btnAnswer1);
            btnAnswerButtons[1] = FindViewById<Button>(Resource.Id.btnAnswer2);
            btnAnswerButtons[2] = FindViewById<Button>(Resource.Id.btnAnswer3);
            btnAnswerButtons[3] = FindViewById<Button>(Resource.Id.btnAnswer4);

            eAnswerClicks = new EventHandler[btnAnswerButtons.Length];

            for (int i = 0; i < btnAnswerButtons.Length; i++)
            {
                btnAnswerButtons[i].Text = thisQuestion.Answers[i].AnswerText;

                // Each handler forwards to OnAnswerClick, which works out the answer number from
                // the clicked button's Id.
                eAnswerClicks[i] = (object sender, EventArgs e) => { OnAnswerClick(sender, e); };
                btnAnswerButtons[i].Click += eAnswerClicks[i];
            }

            btnFiftyFifty = FindViewById<Button>(Resource.Id.btnFiftyFifty);

            // Using fifty-fifty removes two answers and disables the button; the flag is passed on
            // through FiftyFiftyUsed, so later screens start with the button disabled.
            eFiftyFiftyClick = (object sender, EventArgs e) => { FiftyFifty(); DisableFiftyFifty(); };
            btnFiftyFifty.Click += eFiftyFiftyClick;

            if (mode == Core.AppMode.Learn)
            {
                btnFiftyFifty.Visibility = ViewStates.Invisible;
            }
            else
            {
                fiftyFiftyUsed = Intent.GetBooleanExtra("FiftyFiftyUsed", false);
                if (fiftyFiftyUsed)
                {
                    DisableFiftyFifty();
                }
            }

            btnNextQuestion = FindViewById<ImageButton>(Resource.Id.btnNext);

            eNextClick = (object sender, EventArgs e) => { GoNext(); };
            btnNextQuestion.Click += eNextClick;

            btnNextQuestion.Visibility = ViewStates.Invisible;

            llTimebar = FindViewById<LinearLayout>(Resource.Id.llTimebar);
            llTimebar.Visibility = ViewStates.Invisible;

            if (mode != Core.AppMode.Learn)
            {
                llTimebar.Visibility = ViewStates.Visible;

                // FillAfter holds the timebar at its end state; when the animation finishes,
                // TimeOut runs unless the screen was already stopped.
                Animation timebarAnim = AnimationUtils.LoadAnimation(this, Resource.Animation.Timebar);
                timebarAnim.FillEnabled = true;
                timebarAnim.FillAfter = true;

                timebarAnim.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) =>
                {
                    //animation has (automagically) ended

                    if (!stoppedActive)
                    {
                        TimeOut();
                    }
                };

                llTimebar.StartAnimation(timebarAnim);

                LinearLayout llInnerTimebar = FindViewById<LinearLayout>(Resource.Id.llInnerTimebar);

                // The inner bar's background moves between the two colours over 20000 ms, timed
                // separately from the Timebar animation resource.
                timebarColorAnim = ObjectAnimator.OfInt(llInnerTimebar, "backgroundColor",
                                                                 Android.Graphics.Color.Argb(255, 20, 150, 5).ToArgb(),
                                                                 Android.Graphics.Color.Argb(255, 170, 5, 5).ToArgb());

                timebarColorAnim.SetDuration(20000);
                timebarColorAnim.SetEvaluator(new ArgbEvaluator());
                timebarColorAnim.RepeatCount = 0;
                timebarColorAnim.RepeatMode = ValueAnimatorRepeatMode.Reverse;

                timebarColorAnim.Start();

                // The loop decrements i from 100 and waits 100 ms each pass, so i reaches 0 after
                // 100 waits, about 10 seconds, when the out-of-time sound is due. It then makes
                // one more wait and exits, or stops earlier once countdownAlive is cleared.
                Task.Factory.StartNew(async () =>
                {
                    for (int i = 100; countdownAlive && i-- >= 0; )
                    {
                        await Task.Delay(100);

                        if (i == 0 && Core.AppDemoManager.SoundOn)
                        {
                            // Created on the UI thread, where StopCountdown and TimeOut release this
                            // player. Skipped only where an answer, Next or pausing stopped the screen (each
                            // sets stoppedActive); a time-out does not, and Next or OnPause release it after.
                            RunOnUiThread(() =>
                            {
                                if (stoppedActive) return;
                                outOfTimeSound = MediaPlayer.Create(this, Resource.Raw.failure_trumpet);
                                outOfTimeSound.Start();
                            });
                        }
                    }
                });
            }

            TextView questionsCounter = FindViewById<TextView>(Resource.Id.tvQuestionsCounter);
            // Shown one-based; for example, index 2 of 10 questions reads 3/10.
            questionsCounter.Text = (thisQuestionIndex + 1).ToString() + "/" + questions.Count;

            // In TestMulti each screen sends BUMP to the server, unless a request sent by an
            // earlier screen has not yet called back.
            if (mode == Core.AppMode.TestMulti)
            {
                if (!isRequestingServer)
                {
                    isRequestingServer = true;
                    Core.NetworkingManager.SendMessageToServer("BUMP", (bool success) =>
                    {
                        isRequestingServer = false;
                    });
                }
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Any pause ends the question: the countdown stops, the activity finishes, and in
        /// TestMulti the session is logged out unless the pause comes from GoNext opening the next
        /// screen.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();

            stoppedActive = true;
            StopCountdown();

            if (mode == Core.AppMode.TestMulti && !transitToNextQuestion)
            {
                Core.NetworkingManager.Logout((bool success) =>
                {
                    Console.WriteLine("Logged out !");
                });
            }

            Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Unsubscribes the saved handlers and disposes the button wrappers, so the finished screen
        /// keeps no references to them.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Console.WriteLine("ONDESTROY called !");

            if (thisQuestion != null)
            {
                thisQuestion.Answers = null;
                thisQuestion = null;
            }

            if (btnAnswerButtons != null)
            {
                for (int i = 0; i < btnAnswerButtons.Length; i++)
                {
                    if (btnAnswerButtons[i] != null)
                    {
                        btnAnswerButtons[i].Click -= eAnswerClicks[i];
                        btnAnswerButtons[i].Dispose();
                        btnAnswerButtons[i] = null;
                    }
                }
                btnAnswerButtons = null;
            }

            if (btnNextQuestion != null) 
            {
                btnNextQuestion.Click -= eNextClick;
                btnNextQuestion.Dispose();
                btnNextQuestion = null;
            }

            if (btnFiftyFifty != null)
            {
                btnFiftyFifty.Click -= eFiftyFiftyClick;
                btnFiftyFifty.Dispose();
                btnFiftyFifty = null;
            }

            // The index equals the count only after GoNext has moved past the last question, so
            // the shared list is released only when the match ends.
            if (thisQuestionIndex == questions.Count)
            {
                questions = null;
            }
        }

        /// <summary>
        /// Learn mode never starts the timebar, the animators or the sound, so there is nothing to
        /// stop there.
        /// </summary>
        void StopCountdown()
        {
            if (mode == Core.AppMode.Learn)
            {
                return;
            }

            countdownAlive = false;

            llTimebar.Visibility = ViewStates.Invisible;
            llTimebar.ClearAnimation();

            if (timebarColorAnim != null)
            {
                timebarColorAnim.Cancel();
                timebarColorAnim.Dispose();
                timebarColorAnim = null;
            }

            if (outOfTimeSound != null)
            {
                outOfTimeSound.Stop();
                outOfTimeSound.Dispose();
                outOfTimeSound = null;
            }
        }

        /// <summary>
        /// Posted to the UI thread because it is reached from the animation's end event. A time-out
        /// disables every answer, reveals the correct one and counts as an answer in the mode's
        /// statistics, but it does not add to correctAnswers.
        /// </summary>
        void TimeOut()
        {
            RunOnUiThread(() =>
            {
                countdownAlive = false;

                if (outOfTimeSound != null)
                {
                    outOfTimeSound.Stop();
                    outOfTimeSound.Dispose();
                    outOfTimeSound = null;
                }

                foreach (Button b in btnAnswerButtons)
                {
                    b.Enabled = false;
                } 

                AnimateAnswer(thisQuestion.CorrectAnswer, true);

                btnFiftyFifty.Visibility = ViewStates.Invisible;
                btnNextQuestion.Visibility = ViewStates.Visible;

                if (mode == Core.AppMode.Learn)
                {
                    Core.AppDemoManager.StatsLearn.TotalAnswers+=1;
                }
                else if (mode == Core.AppMode.TestSingle)
                {
                    Core.AppDemoManager.StatsTestSingle.TotalAnswers+=1;
                }
                else
                {
                    Core.AppDemoManager.StatsTestMulti.TotalAnswers+=1;
                }
            });
        }

        /// <summary>
        /// FillAfter keeps the view at the end alpha; offset delays the start and duration sets the
        /// length, both in milliseconds.
        /// </summary>
        void FadeView(View view, int duration, int offset, float start, float end)
        {
            AlphaAnimation anim = new AlphaAnimation(start, end);
            anim.Duration = duration;
            anim.FillAfter = true;
            anim.StartOffset = offset;

            view.StartAnimation(anim);
        }

        /// <summary>
        /// The clicked button's position gives the one-based answer number, and every answer button
        /// is disabled so that only one answer counts.
        /// </summary>
        void OnAnswerClick(object sender, EventArgs e)
        {
            stoppedActive = true;
            StopCountdown();

            Button clickedButton = sender as Button;
            int answerNr = -1;
            for (int i = 0; i < btnAnswerButtons.Length; i++)
            {
                if (btnAnswerButtons[i].Id == clickedButton.Id)
                {
                    answerNr = i + 1;
                }
                btnAnswerButtons[i].Enabled = false;
            }

            if (mode == Core.AppMode.Learn)
            {
                Core.AppDemoManager.StatsLearn.TotalAnswers += 1;
            }
            else if (mode == Core.AppMode.TestSingle)
            {
                Core.AppDemoManager.StatsTestSingle.TotalAnswers += 1;
            }
            else
            {
                Core.AppDemoManager.StatsTestMulti.TotalAnswers += 1;
            }

            CheckAnswer(answerNr);
        }

        /// <summary>
        /// Left empty so the back button cannot leave a running question.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// nr is one-based, like CorrectAnswer; a wrong pick marks the chosen button red and the
        /// correct one green.
        /// </summary>
        void CheckAnswer(int nr)
        {
            if (thisQuestion.CorrectAnswer == nr) //Correct answer chosen
            {
                correctAnswers++;

                AnimateAnswer(nr, true);

                if (Core.AppDemoManager.SoundOn)
                {
                    using (MediaPlayer mP_correct = MediaPlayer.Create(this, Resource.Raw.correct_bell))
                    {
                        mP_correct.Start();
                    }
                }
            }
            else //Wrong answer chosen
            {
                AnimateAnswer(nr, false);
                AnimateAnswer(thisQuestion.CorrectAnswer, true);

                if (Core.AppDemoManager.SoundOn)
                {
                    using (MediaPlayer mP_fail = MediaPlayer.Create(this, Resource.Raw.wrong_buzzer))
                    {
                        mP_fail.Start();
                    }
                }
            }

            btnFiftyFifty.Visibility = ViewStates.Invisible;
            btnNextQuestion.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// nr is one-based, so answer 1 colours btnAnswerButtons[0].
        /// </summary>
        void AnimateAnswer(int nr, bool correct)
        {
            btnAnswerButtons[nr - 1].SetBackgroundResource(correct ? Resource.Drawable.ButtonGreen : Resource.Drawable.ButtonRed);
        }

        /// <summary>
        /// Both branches start the next screen and finish this one; transitToNextQuestion is set
        /// first so the OnPause that follows skips the TestMulti logout.
        /// </summary>
        void GoNext()
        {
            transitToNextQuestion = true;
            
            stoppedActive = true; //so that the animation won't call TimeOut()
            StopCountdown();

            thisQuestionIndex++;
            // Example: with 10 questions, leaving index 9 makes the index 10, so the evaluation
            // screen opens instead of another question.
            if (thisQuestionIndex < questions.Count)
            {
                Intent qIntent = new Intent(this, typeof(QuestionScreen));

                // Init is not passed, so the next screen reuses the static list and keeps the
                // existing matchStartTime.
                qIntent.PutExtra("NextQuestion", thisQuestionIndex);
                qIntent.PutExtra("CorrectAnswers", correctAnswers);
                qIntent.PutExtra("Mode", (int)mode);
                qIntent.PutExtra("FiftyFiftyUsed", fiftyFiftyUsed);
                
                StartActivity(qIntent);

                OverridePendingTransition(Resource.Animation.FromRightIn, Resource.Animation.ToRightOut);

                this.Finish();
            }
            else
            {
                matchEndTime = DateTime.Now;

                Intent evalIntent = new Intent(this, typeof(EvaluationScreen));

                evalIntent.PutExtra("Mode", (int)mode);
                evalIntent.PutExtra("MatchDuration", TotalMatchDurationMs);
                evalIntent.PutExtra("CorrectAnswers", correctAnswers);
                evalIntent.PutExtra("TotalQuestions", questions.Count);

                StartActivity(evalIntent);

                OverridePendingTransition(Resource.Animation.FromRightIn, Resource.Animation.ToRightOut);

                this.Finish();
            }
        }

        /// <summary>
        /// Picks two distinct wrong answers by redrawing both indices until neither matches the
        /// correct one. The indices are zero-based and CorrectAnswer is one-based, hence the plus
        /// one; with CorrectAnswer 3, index 2 is never kept.
        /// </summary>
        void FiftyFifty()
        {
            fiftyFiftyUsed = true;

            int ind1 = Randomizer.RandomNr(0, 4);
            int ind2 = Randomizer.RandomNr(0, 4);

            while(ind1+1 == thisQuestion.CorrectAnswer || ind2+1 == thisQuestion.CorrectAnswer || ind1==ind2)
            {
                ind1 = Randomizer.RandomNr(0, 4);
                ind2 = Randomizer.RandomNr(0, 4);
            }

            FadeView(btnAnswerButtons[ind1], 200, 0, 1f, 0.25f);
            FadeView(btnAnswerButtons[ind2], 200, 0, 1f, 0.25f);
            btnAnswerButtons[ind1].Enabled = false;
            btnAnswerButtons[ind2].Enabled = false;
        }

        /// <summary>
        /// Besides disabling the button, this dims it to a quarter of its opacity.
        /// </summary>
        void DisableFiftyFifty()
        {
            btnFiftyFifty.Enabled = false;
            btnFiftyFifty.Alpha = 0.25f;
        }
    }
}
