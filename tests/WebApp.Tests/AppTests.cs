/*
 * Checks the app's browser page by launching the app through Phone.Launch, tapping buttons found
 * by their Btn-prefixed names and then reading the URL the WebView shows.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace WebApp
{
    public class AppTests
    {
        private const string Home = "https://app.portal.example/";
        private const string Favorites = "https://app.portal.example/merkliste/";
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts from a freshly launched
        /// app whose history holds only the start page.
        /// </summary>
        private readonly Page page = Phone.Launch().MainPage;

        private string Url => ((UrlWebViewSource)page.FindByName<WebView>("Browser").Source).Url;

        /// <summary>
        /// If no button carries the name, this ends in an exception instead of a URL.
        /// </summary>
        private string Tap(string button)
        {
            ((IButtonController)page.FindByName("Btn" + button)).SendClicked();
            return Url;
        }

        [Fact]
        public void StartOpensThePortal()
        {
            Assert.IsType<MainPage>(page);
            Assert.Equal(Home, Url);
        }

        [Fact]
        public void HomeAndFavoritesOpenTheirPages()
        {
            Assert.Equal(Favorites, Tap("Favorite"));
            Assert.Equal(Home, Tap("Home"));
        }

        [Fact]
        public void BackAndForwardStepOnlyThroughHistory()
        {
            // Back on the first page and Forward on the last page leave the URL unchanged.
            Assert.Equal(Home, Tap("Back"));
            Tap("Favorite");
            Assert.Equal(Home, Tap("Back"));
            Assert.Equal(Favorites, Tap("Forward"));
            Assert.Equal(Favorites, Tap("Forward"));
        }

        [Fact]
        [Trait("Network", "Off")]
        public void OfflineHomeAndFavoritesBlankThePageAndAlert()
        {
            var titles = new List<string>();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (sender, alert) => titles.Add(alert.Title), page);
            // Offline, the tap sets an empty URL, which still becomes a history entry: history is
            // Home then blank, so Back returns to Home.
            Assert.Equal("", Tap("Home"));
            Assert.Equal(Home, Tap("Back"));
            Assert.Equal("", Tap("Favorite"));
            Assert.Equal(new[] { "Bitte Internetverbindung herstellen", "Bitte Internetverbindung herstellen" }, titles);
        }
    }
}
