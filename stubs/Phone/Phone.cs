// Stands in for the phone's Xamarin.Forms platform: its services, the WebView's history, alerts and taps.
// No page is fetched and nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace WebApp
{
    public class Phone : IPlatformServices, ISystemResourcesProvider
    {
        public static App Launch()
        {
            Device.PlatformServices = new Phone();
            DependencyService.Register<ISystemResourcesProvider, Phone>();
            var app = new App();
            app.SendStart();
            app.MainPage.IsPlatformEnabled = true;
            // On a device an alert is shown as a dialog; here each alert is only printed as its
            // title, its message and its cancel label in brackets.
            MessagingCenter.Subscribe<Page, AlertArguments>(app, Page.AlertSignalName, (page, alert) =>
                Console.WriteLine($"{alert.Title}\n{alert.Message}\n[{alert.Cancel}]"), app.MainPage);
            var browser = app.MainPage.FindByName<WebView>("Browser");
            var history = new List<WebViewSource> { browser.Source };
            var index = 0;
            var moving = false;
            void Show(int to)
            {
                index = to;
                moving = true;
                browser.Source = history[index];
                moving = false;
                ((IWebViewController)browser).CanGoBack = index > 0;
                ((IWebViewController)browser).CanGoForward = index < history.Count - 1;
            }
            browser.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName != WebView.SourceProperty.PropertyName || moving)
                    return;
                // A device's web view keeps its own history. Here every Source assignment not made
                // by Show becomes a new entry, and any forward entries are dropped first.
                history.RemoveRange(index + 1, history.Count - index - 1);
                history.Add(browser.Source);
                Show(history.Count - 1);
            };
            ((IWebViewController)browser).GoBackRequested += (sender, e) => Show(index - 1);
            ((IWebViewController)browser).GoForwardRequested += (sender, e) => Show(index + 1);
            return app;
        }

        public static void Main()
        {
            var page = Launch().MainPage;
            var browser = page.FindByName<WebView>("Browser");
            Console.WriteLine(((UrlWebViewSource)browser.Source).Url);
            string word;
            while ((word = Console.ReadLine()) != null)
            {
                if (page.FindByName("Btn" + word) is IButtonController button)
                {
                    button.SendClicked();
                    Console.WriteLine(((UrlWebViewSource)browser.Source).Url);
                }
                else
                    Console.WriteLine($"{word} names no button");
            }
        }

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        /// <summary>
        /// On a device the platform services return a value or run the action; these members throw
        /// NotImplementedException instead, so app code that reaches them fails.
        /// </summary>
        public bool IsInvokeRequired => throw new NotImplementedException();
        public void BeginInvokeOnMainThread(Action action) => throw new NotImplementedException();
        public string RuntimePlatform => throw new NotImplementedException();
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public Ticker CreateTicker() => throw new NotImplementedException();
        public string GetHash(string input) => throw new NotImplementedException();
        public string GetMD5Hash(string input) => throw new NotImplementedException();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotImplementedException();
        public Color GetNamedColor(string name) => throw new NotImplementedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotImplementedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotImplementedException();
        public void OpenUriAction(Uri uri) => throw new NotImplementedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotImplementedException();
        public void QuitApplication() => throw new NotImplementedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotImplementedException();
    }
}
