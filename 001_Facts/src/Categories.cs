/*
 * Fragment that lists content groups and reports taps and button presses to its host through
 * events. On view creation it wires two buttons to raise GoToTwenty and GoToDaily, loads an ad,
 * and builds the data. Related apps are mixed into the repository's groups at random positions,
 * and the result is snapshotted into the groups array. Tapping a related entry opens its URL, and
 * tapping any other group stores it in Group and raises GoToCategory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using VELDATIX.Data.Core;
using Com.Google.Ads;

namespace Facts
{
    internal class Categories : ListFragment
    {
        private GroupItem[] groups;
        private ListViewAdapter listAdapter;
        private AdView aVMob;

        public Categories()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var binding = inflater.Inflate(Resource.Layout.Categories, null);
            Button goToTwentyButton = binding.FindViewById<Button>(Resource.Id.twentyButton);
            goToTwentyButton.Click +=
                (e, l) =>
                {
                    OnGoToTwenty();
                };
            Button goToDailyButton = binding.FindViewById<Button>(Resource.Id.dailyButton);
            goToDailyButton.Click +=
                (e, l) =>
                {
                    OnGoToDaily();
                };
            aVMob = binding.FindViewById<AdView>(Resource.Id.adGroupTwentyItems);
            aVMob.LoadAd(new AdRequest());
            InitData();
            return binding;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Attaches the adapter that InitData created during OnCreateView, each time the
            // fragment resumes.
            ListAdapter = listAdapter;
        }

        private void InitData()
        {
            // Related apps are inserted into the shared Groups list itself, which LoadItems has
            // just parsed anew, so each call of InitData adds one copy of every related entry.
            DataRepository.Instance.LoadItems(Activity.Assets);
            var random = new Random();
            foreach (RelatedApp related in CurrentInfo.RelatedApps)
            {
                // The upper bound of Random.Next is exclusive, so with 5 groups the index is 0 to
                // 4 and the entry is never appended after the last group. The count grows with
                // each insert, so later related entries can land before earlier ones.
                int next = random.Next(0, DataRepository.Instance.Service.Groups.Count);
                DataRepository.Instance.Service.Groups.Insert(next, new RelatedGroupItem
                                                                        {
                                                                            Name = related.Name,
                                                                            URL = related.URL,
                                                                            Group = new List<DataItem>()
                                                                        });
            }
            // OnListItemClick indexes this snapshot by the tapped position.
            groups = DataRepository.Instance.Service.Groups.ToArray();
            listAdapter = new ListViewAdapter(Activity);
        }

        public override void OnListItemClick(ListView l,View v,int position,long id)
        {
            base.OnListItemClick(l, v, position, id);
            // Related entries hold a URL and an empty Group, so they open the URL with ActionView
            // instead of raising GoToCategory.
            if (groups[position] is RelatedGroupItem)
            {
                var url = Android.Net.Uri.Parse((groups[position] as RelatedGroupItem).URL);
                Intent intent = new Intent(Intent.ActionView, url);
                this.StartActivity(intent);
            }
            else
            {
                // Group is set before the event is raised so the handler can read the chosen group
                // from it.
                Group = groups[position];
                OnGoToCategory();
            }
        }

        public GroupItem Group { get; private set; }

        public event EventHandler GoToCategory;
        private void OnGoToCategory()
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list even if a subscriber detaches in between.
            EventHandler handler = GoToCategory;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public event EventHandler GoToTwenty;
        private void OnGoToTwenty()
        {
            EventHandler handler = GoToTwenty;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public event EventHandler GoToDaily;
        private void OnGoToDaily()
        {
            EventHandler handler = GoToDaily;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
