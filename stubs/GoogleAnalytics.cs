// Stand-in for the analytics service: an event is printed instead of sent.
public class GoogleAnalytics {
    public static GoogleAnalytics Instance = new GoogleAnalytics();

    public void LogEvent(string eventAction, string eventCategory, string eventLabel, long value) {
        System.Console.WriteLine("Analytics: " + eventCategory + " / " + eventAction + " / '" + eventLabel + "' / " + value);
    }
}
