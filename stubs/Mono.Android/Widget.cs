// Stand-in for Mono.Android: Android.Widget. Text sizes and colours are taken and not shown,
// as the console prints text only.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Phone;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public enum BufferType
        {
            Normal = 0
        }

        public string Text { get; set; }

        public Java.Lang.ICharSequence TextFormatted
        {
            set { Text = value?.ToString(); }
        }

        public void SetText(string text, BufferType type)
        {
            Text = text;
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
        }

        public void SetTextColor(Color color)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        internal Drawable Image;

        public ImageView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Image = drawable;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            Image = bm == null ? null : new BitmapDrawable(bm);
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(View view, int position, long id)
            {
                View = view;
                Position = position;
                Id = id;
            }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    /// <summary>Its rows are the views its adapter gives, one for each position.</summary>
    public class ListView : AdapterView
    {
        public ListView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public BaseAdapter Adapter { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>
        /// Handlers get a fresh row from the adapter, not the row on screen as in Android.
        /// </summary>
        internal void PerformItemClick(int position)
        {
            var row = Adapter.GetView(position, null, this);
            ItemClick?.Invoke(this, new ItemClickEventArgs(row, position, Adapter.GetItemId(position)));
        }

        /// <summary>
        /// Every enumeration builds a new view for each position with no convertView, unlike
        /// Android, which builds only the rows in view and reuses old ones.
        /// </summary>
        internal override IEnumerable<View> Shown => Enumerable.Range(0, Adapter?.Count ?? 0).Select(i => Adapter.GetView(i, null, this));
    }

    public enum ShowDividers
    {
        None = 0
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public ShowDividers ShowDividers { get; set; }
    }

    /// <summary>
    /// Each tab embeds the activity of its content intent, created when the tab is first shown.
    /// The shown tab's activity follows its host through the lifecycle; the others stay paused.
    /// </summary>
    public class TabHost : FrameLayout
    {
        readonly List<TabSpec> tabs = new List<TabSpec>();
        int current = -1;

        public TabHost(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public TabWidget TabWidget => FindViewById<TabWidget>(Device.TabsId);

        internal Activity CurrentActivity => tabs[current].Activity;

        public class TabSpec : Java.Lang.Object
        {
            internal View Indicator;
            internal Intent Content;
            internal Activity Activity;

            public TabSpec SetIndicator(View view)
            {
                Indicator = view;
                return this;
            }

            public TabSpec SetContent(Intent intent)
            {
                Content = intent;
                return this;
            }
        }

        public TabSpec NewTabSpec(string tag)
        {
            // The tag is ignored here, while Android keeps it so that a tab can be chosen or read
            // by tag.
            return new TabSpec();
        }

        public void AddTab(TabSpec tabSpec)
        {
            tabs.Add(tabSpec);
            // The indicator gets no click handler here, while in Android the tab widget switches
            // to a tab when its indicator is clicked.
            TabWidget.AddView(tabSpec.Indicator);
            if (current < 0)
                Show(0);
        }

        internal void Show(int index)
        {
            var host = (Activity)Context;
            if (current >= 0)
                CurrentActivity.MoveTo(Min(host.State, Lifecycle.Started));
            var tab = tabs[index];
            current = index;
            tab.Activity = tab.Activity ?? Device.Create(tab.Content, host);
            tab.Activity.MoveTo(host.State);
            var content = FindViewById<FrameLayout>(Device.TabContentId);
            content.Children.Clear();
            content.AddView(tab.Activity.Content);
        }

        internal void Follow(Lifecycle state)
        {
            for (int i = 0; i < tabs.Count; i++)
                tabs[i].Activity?.MoveTo(i == current ? state : Min(state, Lifecycle.Started));
        }

        static Lifecycle Min(Lifecycle a, Lifecycle b)
        {
            return a < b ? a : b;
        }
    }
}
