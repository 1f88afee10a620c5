// Stand-in for Google Analytics (Google.Analytics.Tracking): nothing is sent anywhere; each hit
// the app sends is printed as "analytics: category action label".
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Google.Analytics.Tracking
{
    public class EasyTracker
    {
        static readonly EasyTracker instance = new EasyTracker();

        public static EasyTracker GetInstance(Context ctx)
        {
            return instance;
        }

        public void ActivityStart(Activity activity)
        {
        }

        public void ActivityStop(Activity activity)
        {
        }

        public void Send(IDictionary<string, string> parameters)
        {
            Console.WriteLine("analytics: " + parameters["category"] + " " + parameters["action"] + " " + parameters["label"]);
        }
    }

    public class MapBuilder
    {
        readonly Dictionary<string, string> map = new Dictionary<string, string>();

        public static MapBuilder CreateEvent(string category, string action, string label, long? value)
        {
            var builder = new MapBuilder();
            builder.map["category"] = category;
            builder.map["action"] = action;
            builder.map["label"] = label;
            if (value != null)
                builder.map["value"] = value.ToString();
            return builder;
        }

        public IDictionary<string, string> Build()
        {
            return map;
        }
    }

    public class GAServiceManager
    {
        public static GAServiceManager Instance { get; } = new GAServiceManager();

        /// <summary>Hits are printed as they are sent, so there is no queue to dispatch.</summary>
        public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds)
        {
        }
    }
}
