/*
 * Lets the player pick one or more categories, then starts a round of random questions drawn from
 * all their topics. The chosen categories live in selectedCategories and are compared by Id. Each
 * tap toggles a category there, and MarkSelectedCategories copies that state onto the adapter's
 * items so GetView can draw checkmarks. The start button gathers the topics of every chosen
 * category, draws questions, and opens QuestionScreen directly with the ids, Init true and the
 * Mode received from the caller.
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
using AppDemonstrator.Core.Business.Managers;
using AppDemonstrator.Core.Business;
using AndroidHUD;

namespace AppDemonstrator.Droid
{
    [Activity(NoHistory = true, Theme="@style/DefaultTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TopicSelectionScreen : Activity
    {
        /// <summary>
        /// Read from an int extra and cast back; a missing extra gives the AppMode value 0.
        /// </summary>
        private AppMode mode;

        private ListView lvCategoryList;
        private CategoryAdapter categoryAdapter;
        /// <summary>
        /// Holds the actual selection; the IsSelected flags on the adapter items are refreshed from
        /// this list.
        /// </summary>
        private List<Category> selectedCategories = new List<Category>();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here

            mode = (AppMode)Intent.GetIntExtra("Mode", 0);

            SetContentView(Resource.Layout.TopicSelectionLayout);

            LinearLayout llMainLayout = FindViewById<LinearLayout>(Resource.Id.llMainLayout);
            llMainLayout.SetBackgroundDrawable(Settings.BG);

            List<Category> categories = TopicManager.GetAllCategories();

            lvCategoryList = FindViewById<ListView>(Resource.Id.lvCategory);
            categoryAdapter = new CategoryAdapter(this, categories);
            lvCategoryList.Adapter = categoryAdapter;
            // Multiple choice mode is set, but checkmarks are drawn from the adapter items'
            // IsSelected flags, not from the ListView's checked state.
            lvCategoryList.ChoiceMode = Android.Widget.ChoiceMode.Multiple;

            lvCategoryList.ItemClick += (sender, e) =>
            {
                Category category = categoryAdapter[e.Position];

                // Wenn nicht ausgewählt, hinzufügen, sonst entfernen
                if (!IsCategorySelected(category))
                {
                    AddCategory(category);
                }
                else
                {
                    RemoveCategory(category);
                }

                // Runs after every toggle so the flags and the redrawn rows match the list.
                MarkSelectedCategories();
            };

            Button btnStartGame = FindViewById<Button>(Resource.Id.btnStartGame);
            btnStartGame.Click += (sender, e) =>
            {
                // With nothing chosen, an error HUD shows for two seconds and no round starts.
                if (selectedCategories.Count == 0)
                {
                    AndHUD.Shared.ShowErrorWithStatus(this, "Es wurden keine Themengebiete ausgewählt !", MaskType.Clear, TimeSpan.FromSeconds(2));
                    return;
                }

                List<Topic> selectedTopics = new List<Topic>();
                foreach (Category item in selectedCategories)
                {
                    // Topics are appended category by category, in selection order.
                    List<Topic> topics = TopicManager.GetTopicsOfCategory(item);
                    selectedTopics.AddRange(topics);
                }

                // TestSingle (career) rounds get 6 questions and every other mode gets 10, drawn
                // from all topics of the chosen categories. Duplicate topics are added as they
                // come.
                List<Question> questions = QuestionManager.GetRandomQuestions(selectedTopics, mode == AppMode.TestSingle ? 6 : 10);
                int[] questionIds = questions.Select(t => t.Id).ToArray<int>();

                // This path skips the countdown screen that quick mode goes through.
                Intent intent = new Intent(this, typeof(QuestionScreen));
                intent.PutExtra("QuestionIds", questionIds);
                intent.PutExtra("Init", true);
                intent.PutExtra("Mode", (int)mode);

                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };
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

            // Reapplied on resume so the list shows the current selection when the screen comes
            // back.
            MarkSelectedCategories();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            categoryAdapter.Dispose();
            categoryAdapter = null;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The left/right transition is applied after the default back handling has finished
            // the activity.
            OverridePendingTransition(Resource.Animation.ScreenTransitionOutLeft, Resource.Animation.ScreenTransitionOutRight);
        }

        /// <summary>
        /// For each row the flag is cleared first, then set if any selected category has the same
        /// Id. For example, rows with Ids 1, 2 and 3 and a selection holding Id 2 end as false,
        /// true, false. InvalidateViews then makes the list call GetView again so the checkmarks
        /// are redrawn.
        /// </summary>
        private void MarkSelectedCategories()
        {
            for (int i = 0; i < categoryAdapter.Count; i++)
            {
                categoryAdapter.SetSelected(i, false);

                for (int j = 0; j < selectedCategories.Count; j++)
                {
                    if (categoryAdapter[i].Id == selectedCategories[j].Id)
                    {
                        categoryAdapter.SetSelected(i, true);
                    }
                }
            }
            lvCategoryList.InvalidateViews();
        }

        public void AddCategory(Category category)
        {
            // This check keeps at most one entry per Id.
            if (!IsCategorySelected(category))
            {
               selectedCategories.Add(category);
            }  
        }

        public void RemoveCategory(Category category)
        {
            // Removal is by Id, so an entry with the same Id is removed even if it is a different
            // instance.
            selectedCategories.RemoveAll(t => t.Id == category.Id);
        }

        private bool IsCategorySelected(Category category)
        {
           // Takes the Id of the first entry with a matching Id and counts the category as
           // selected when that value is above zero; FirstOrDefault gives 0 when nothing matches.
           return selectedCategories.Where(t => t.Id == category.Id).Select<Category, int>(t => t.Id).FirstOrDefault<int>() > 0;
        }

        public void ClearCategorySelection()
        {
            selectedCategories.Clear();
        }


        /// <summary>
        /// Adapter over the given category list; it keeps no separate selection and only reads and
        /// writes each item's IsSelected flag.
        /// </summary>
        private class CategoryAdapter : BaseAdapter<Category>
        {
            private List<Category> items;
            private TopicSelectionScreen context;

            public CategoryAdapter(TopicSelectionScreen context, List<Category> items)
            {
                this.context = context;
                this.items = items;
            }

            public void SetSelected(int position, bool check)
            {
                // Positions outside 0 to Count-1 are ignored.
                if (position >= 0 && position < items.Count)
                {
                    items[position].IsSelected = check;
                }
            }

            #region implemented abstract members of BaseAdapter

            public override long GetItemId(int position)
            {
                // The row position also serves as the item id.
                return position;
            }

            public override Category this[int position]
            {
                get { return items[position]; }
            }

            public override int Count
            {
                get { return items.Count; }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = null;

                // Even and odd rows inflate two different item layouts; for example, positions 0
                // and 2 use the first layout and 1 and 3 the second.
                if (position % 2 == 0)
                {
                    // A new view is inflated on every call, and convertView is not reused.
                    view = context.LayoutInflater.Inflate(Resource.Layout.listviewCategoryItemlayout, null);
                }
                else
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.listviewCategoryItemlayout2, null);
                }

                TextView tvCategoryName = view.FindViewById<TextView>(Resource.Id.tvCategoryName);
                tvCategoryName.Text = items[position].Name;

                ImageView ivCheckmark = view.FindViewById<ImageView>(Resource.Id.ivCheckmark);
                if (items[position].IsSelected)
                {
                    ivCheckmark.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Invisible keeps the checkmark's space in the row layout, unlike Gone.
                    ivCheckmark.Visibility = ViewStates.Invisible;
                }

                return view;
            }

            #endregion
        }
    }
}
